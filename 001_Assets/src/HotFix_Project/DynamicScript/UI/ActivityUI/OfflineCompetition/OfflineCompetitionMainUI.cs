/*
 * Drives the main competition screen. Awake binds widgets, builds an OfflineCompetitionFakeObject
 * whose models show through ShowTexture via a scene camera's render texture, and sends
 * CG_Arena_Ask with Action 0. Event handlers then refresh the screen from PlayerDataPool.
 * SyncArenaData fills ranks, honour, the challenge count and rank rewards, then calls
 * ShowRankPlayer, which lays out player slots and their models. OnEnable and OnDisable pair event
 * registration with showing and hiding the fake scene. OnDestroy runs OnDisable and deletes all
 * models. The other buttons send further CG_Arena_Ask actions or open UIs 846, 847 and 849.
 */
using System.Collections.Generic;
using Games.FakeObject;
using Shark;
using UnityEngine;

public class OfflineCompetitionMainUI : ComponentBase
{
    private UICommonTitle m_title;
    private GameObject m_itemPre;
    private GameObject m_RewardItemRoot;
    private GameObject m_playerShowRoot;

    private GameObject m_noRankTip;

    private UILabel m_myTopRank;
    private UILabel m_myRank;
    private UILabel m_rongYu;
    private UILabel m_challengeCount;

    /// <summary>
    /// Read once in Awake and passed to every reward item's ChangeItem.
    /// </summary>
    private int m_BitNum;
    private UIGrid m_playerShowGrid;
    private UIGrid m_rankRewardItemGrid;
    private UIButton m_TopThreeBtn;
    private UIButton m_BackChallengeBtn;
    private UIButton m_ChangeBtn;
    private UITexture ShowTexture;

    /// <summary>
    /// Owns the per-slot player models that ShowMemberModel fills by slot index.
    /// </summary>
    private OfflineCompetitionFakeObject offlineCompetitionFakeObject;

    /// <summary>
    /// The indexes follow the prefab's attribute lists. Buttons 1, 6 and 7 are also kept in fields
    /// because ShowRankPlayer toggles them.
    /// </summary>
    private void InitInspector()
    {
        var vAttrList = GetAttrList();
        List<GameObject> GameObjList = vAttrList.m_lstGameObj;

        m_title = CheckAndAddComp<UICommonTitle>(GameObjList[0]);
        m_title.Init(845);

        m_itemPre = GameObjList[1];
        m_RewardItemRoot = GameObjList[2];
        m_rankRewardItemGrid = m_RewardItemRoot.GetComponent<UIGrid>();
        m_playerShowRoot = GameObjList[3];
        m_playerShowGrid = m_playerShowRoot.GetComponent<UIGrid>();

        m_noRankTip = GameObjList[4];

        List<UILabel> LabelsList = vAttrList.m_lstLabel;
        m_myTopRank = LabelsList[0];
        m_myRank = LabelsList[1];
        m_rongYu = LabelsList[2];
        m_challengeCount = LabelsList[3];
        ShowTexture = vAttrList.m_lstTexture[0];
        List<UIButton> UiBtnsList = vAttrList.m_lstUIButton;
        UiBtnsList[0].onClick.Add(new EventDelegate(OnChallengeCountAddBtnClick));
        m_TopThreeBtn = UiBtnsList[1];
        m_TopThreeBtn.onClick.Add(new EventDelegate(OnTopThreeBtnClick));
        UiBtnsList[2].onClick.Add(new EventDelegate(OnRongYuShopBtnClick));
        UiBtnsList[3].onClick.Add(new EventDelegate(OnRankRewardBtnClick));
        UiBtnsList[4].onClick.Add(new EventDelegate(OnTopRankRewardBtnClick));
        UiBtnsList[5].onClick.Add(new EventDelegate(OnTiaoZhanJiLuBtnClick));
        m_ChangeBtn = UiBtnsList[6];
        m_ChangeBtn.onClick.Add(new EventDelegate(OnChangeBtnClick));
        m_BackChallengeBtn = UiBtnsList[7];
        m_BackChallengeBtn.onClick.Add(new EventDelegate(OnBackChallengeBtnClick));

    }

    /// <summary>
    /// OnEnable runs last here because SetFakeObj uses both offlineCompetitionFakeObject and
    /// ShowTexture, which only exist after the steps above.
    /// </summary>
    public override void Awake()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(22010);
        InitInspector();

        offlineCompetitionFakeObject = new OfflineCompetitionFakeObject();
        offlineCompetitionFakeObject.InitOfflineCompetitionFakeObject(GameManager.gameManager.ActiveScene
            .OfflineCompetitionFakeObjTrans, false);

        // ShowTexture displays whatever the fake-object camera renders into its target texture.
        ShowTexture.mainTexture = GameManager.gameManager.ActiveScene.OfflineCompetitionFakeObjRoot.GetComponent<Camera>().targetTexture;
        AskData();
        OnEnable();
    }

    void AskData()
    {
        var sendMsg = new Shark.CG_Arena_Ask();
        sendMsg.Action = 0;
        Shark.NetworkSystem.Instance.SendMessage(sendMsg);
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_OfflineCompetitionSyncData, SyncArenaData);
        CEventManager.Instance.RegisterEvent(EEventType.Event_OfflineCompetitionTopThreeData, ShowRankPlayer);
        CEventManager.Instance.RegisterEvent(EEventType.Event_OfflineCompetitionBuyTicketRet, RefreshCount);
        SetFakeObj(true);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OfflineCompetitionSyncData, SyncArenaData);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OfflineCompetitionTopThreeData, ShowRankPlayer);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OfflineCompetitionBuyTicketRet, RefreshCount);
        SetFakeObj(false);
    }

    /// <summary>
    /// Unregisters events and hides the models before deleting them. DeleteFakeObj hides them a
    /// second time.
    /// </summary>
    public override void OnDestroy()
    {
        OnDisable();
        DeleteFakeObj();
    }

    /// <summary>
    /// Uses the same formula as the buy panel. With Ticket 1 and Challenges 2, it shows "4/6".
    /// </summary>
    void RefreshCount()
    {
        int maxTicket = 5 + GameManager.gameManager.PlayerDataPool.OfflineCompetionUserData.Ticket;
        m_challengeCount.text = (maxTicket - GameManager.gameManager.PlayerDataPool.OfflineCompetionUserData.Challenges) + "/" + maxTicket;
    }

    void SyncArenaData()
    {
        // Only ranks 1 to 3000 are shown as numbers. Zero or anything above 3000 shows dictionary
        // string 1669185.
        if (GameManager.gameManager.PlayerDataPool.OfflineCompetionUserData.RecordHigh > 0 && GameManager.gameManager.PlayerDataPool.OfflineCompetionUserData.RecordHigh <= 3000)
        {
            m_myTopRank.text = GameManager.gameManager.PlayerDataPool.OfflineCompetionUserData.RecordHigh.ToString();
        }
        else
        {
            m_myTopRank.text = StrDictionary.GetClientDictionaryString(1669185);
        }
        if (GameManager.gameManager.PlayerDataPool.OfflineCompetionCurRank > 0 && GameManager.gameManager.PlayerDataPool.OfflineCompetionCurRank <= 3000)
        {
            m_myRank.text = GameManager.gameManager.PlayerDataPool.OfflineCompetionCurRank.ToString();
            m_noRankTip.SetActive(false);
            m_RewardItemRoot.SetActive(true);
            var listRankReward = FB_ArenaRewardProvider.Instance.ListData;
            //计算奖励
            for (int i = 0; i < listRankReward.Count; i++)
            {
                // Picks the first RewardType 1 row whose RankMin..RankMax range holds the current
                // rank. Rank 15 matches a 11–20 row, and the break stops the search there.
                if (listRankReward[i].RewardType == 1 && GameManager.gameManager.PlayerDataPool.OfflineCompetionCurRank >= listRankReward[i].RankMin && GameManager.gameManager.PlayerDataPool.OfflineCompetionCurRank <= listRankReward[i].RankMax)
                {
                    for (int j = 0; j < listRankReward[i].ItemIdListLength; j++)
                    {
                        if (listRankReward[i].GetItemIdList(j) > 0)
                        {

                            GameObject itemObj;
                            // Slot j matches the row's item index, so existing children are reused
                            // and the prefab is added only past the last child.
                            if (j < m_RewardItemRoot.transform.childCount)
                            {
                                itemObj = m_RewardItemRoot.transform.GetChild(j).gameObject;
                            }
                            else
                            {
                                itemObj = NGUITools.AddChild(m_RewardItemRoot, m_itemPre);
                            }
                            Games.Item.CItem item = new Games.Item.CItem();
                            item.ItemId = listRankReward[i].GetItemIdList(j);
                            item.ItemCount = listRankReward[i].GetItemCountList(j);

                            UIItemCtrl uiItem = CheckAndAddComp<UIItemCtrl>(itemObj);
                            uiItem.ChangeItem(item, m_BitNum);
                            uiItem.SetBtnOnClickNoneBtn();
                        }
                    }
                    // Repositions once after all items are placed, so the grid lays them out in
                    // order.
                    m_rankRewardItemGrid.Reposition();
                    break;
                }
            }
        }
        else
        {
            m_myRank.text = StrDictionary.GetClientDictionaryString(1669185);
            m_noRankTip.SetActive(true);
            m_RewardItemRoot.SetActive(false);
        }

        m_rongYu.text = GameManager.gameManager.PlayerDataPool.OfflineCompetionUserData.Honor.ToString();
        int maxTicket = 5 + GameManager.gameManager.PlayerDataPool.OfflineCompetionUserData.Ticket;
        m_challengeCount.text = (maxTicket - GameManager.gameManager.PlayerDataPool.OfflineCompetionUserData.Challenges) + "/" + maxTicket;
        // Refreshes the player slots on every sync, not only on the top-three event.
        ShowRankPlayer();
    }

    /// <summary>
    /// 展示PVP排行
    /// </summary>
    void ShowRankPlayer()
    {
        // More than three ranked entries shows the top-three button and hides the back button.
        // Three or fewer shows the back button. The fake object is re-initialised with false or
        // true to match.
        if (GameManager.gameManager.PlayerDataPool.OfflineCompetionRankList.Count > 3)
        {
            m_TopThreeBtn.gameObject.SetActive(true);
            m_BackChallengeBtn.gameObject.SetActive(false);
            offlineCompetitionFakeObject.InitOfflineCompetitionFakeObject(GameManager.gameManager.ActiveScene
                .OfflineCompetitionFakeObjTrans, false);
        }
        else
        {
            m_TopThreeBtn.gameObject.SetActive(false);
            m_BackChallengeBtn.gameObject.SetActive(true);
            offlineCompetitionFakeObject.InitOfflineCompetitionFakeObject(GameManager.gameManager.ActiveScene
                .OfflineCompetitionFakeObjTrans,true);
        }

        // Loops over the existing slot children, not the rank list. Entries past the last slot are
        // not shown, and slots past the last entry are hidden.
        for (int i = 0; i < m_playerShowRoot.transform.childCount; i++)
        {
            if (i < GameManager.gameManager.PlayerDataPool.OfflineCompetionRankList.Count)
            {
                if (!m_playerShowRoot.transform.GetChild(i).gameObject.activeSelf)
                {
                    m_playerShowRoot.transform.GetChild(i).gameObject.SetActive(true);
                }
                SMDArenaRankUnit sMDArenaRankUnit = GameManager.gameManager.PlayerDataPool.OfflineCompetionRankList[i];
                // The second argument repeats the more-than-three test made above.
                CheckAndAddComp<OfflineCompetitionPlayerShowItem>(m_playerShowRoot.transform.GetChild(i).gameObject).Init(sMDArenaRankUnit, GameManager.gameManager.PlayerDataPool.OfflineCompetionRankList.Count > 3);

                // Copies the rank entry's identity and appearance fields into a TeamMemberUnit so
                // the fake object can build the model for slot i.
                TeamMemberUnit memberUnit = new TeamMemberUnit();
                memberUnit.CharGuid = sMDArenaRankUnit.Guid;
                memberUnit.Combat = sMDArenaRankUnit.CombatPower;
                memberUnit.Name = sMDArenaRankUnit.Name;
                memberUnit.IsRobot = sMDArenaRankUnit.Robot;
                memberUnit.Sex = sMDArenaRankUnit.Gender;
                memberUnit.MenPai = sMDArenaRankUnit.Menpai;
                memberUnit.WingId = sMDArenaRankUnit.WingId;
                memberUnit.AvatarColorInfo = sMDArenaRankUnit.AvatarColorInfo;
                memberUnit.WeaponId = sMDArenaRankUnit.WeaponModelID;
                memberUnit.HairId = sMDArenaRankUnit.HairModelID;
                memberUnit.ClothId = sMDArenaRankUnit.ClothModelID;
                memberUnit.Realm = sMDArenaRankUnit.realmBigLevel;
                
                ShowMemberModel(i, memberUnit);
            }
            else
            {
                m_playerShowRoot.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
        m_playerShowGrid.Reposition();
        // The change button follows the same more-than-three rule as the top-three button.
        m_ChangeBtn.gameObject.SetActive(GameManager.gameManager.PlayerDataPool.OfflineCompetionRankList.Count > 3);
    }

    #region FakePlayer


    void ShowMemberModel(int nPos, TeamMemberUnit vUnit)
    {
        if (vUnit == null)
        {
            return;
        }
        offlineCompetitionFakeObject.InitOfflineCompetitionModel(nPos, vUnit);
    }

    void DeleteMemberModel(int nPos)
    {
        offlineCompetitionFakeObject.DeleteOfflineCompetitionMemberModel(nPos);
    }
    #endregion

    /// <summary>
    /// Showing turns on the scene's fake-object root, the texture and all models; hiding reverses
    /// all three.
    /// </summary>
    void SetFakeObj(bool nActive)
    {
        if (nActive)
        {
            GameManager.gameManager.ActiveScene.ShowOfflineCompetitionFakeObj();
            ShowTexture.gameObject.SetActive(true);
            offlineCompetitionFakeObject.SetAllModel();
        }
        else
        {
            GameManager.gameManager.ActiveScene.HideOfflineCompetitionFakeObj();
            ShowTexture.gameObject.SetActive(false);
            offlineCompetitionFakeObject.SetAllModel(false);
        }
    }

    void DeleteFakeObj()
    {
        SetFakeObj(false);
        offlineCompetitionFakeObject.DeleteAllModel();
    }
    /// <summary>
    /// Returns early if UI 847 already exists, so the buy panel opens only once.
    /// </summary>
    void OnChallengeCountAddBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        GameObject ui = UIManager.GetUIByUIInfo(847);
        if (ui != null)
        {
            return;
        }
        UIManager.ShowUI(847);
    }
    void OnTopThreeBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        var sendMsg = new Shark.CG_Arena_Ask();
        sendMsg.Action = 5;
        Shark.NetworkSystem.Instance.SendMessage(sendMsg);
    }
    /// <summary>
    /// Only plays the click sound.
    /// </summary>
    void OnRongYuShopBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
    }

    void OnRankRewardBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // Fires from the ShowUI callback with 0; the top-rank reward button does the same with 1.
        UIManager.ShowUI(846, (bSync, vParam) =>
        {
            CEventManager.Instance.FireEvent<int>(EEventType.Event_OfflineCompetitionRewardShowPanel, 0);
        });
    }

    void OnTopRankRewardBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        UIManager.ShowUI(846, (bSync, vParam) =>
        {
            CEventManager.Instance.FireEvent<int>(EEventType.Event_OfflineCompetitionRewardShowPanel, 1);
        });
    }

    void OnTiaoZhanJiLuBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        //显示战绩界面
        GameObject ui = UIManager.GetUIByUIInfo(849);
        if (ui != null)
        {
            return;
        }
        UIManager.ShowUI(849);
    }

    /// <summary>
    /// Sends the same Action 1 request as the back button.
    /// </summary>
    void OnChangeBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        var sendMsg = new Shark.CG_Arena_Ask();
        sendMsg.Action = 1;
        Shark.NetworkSystem.Instance.SendMessage(sendMsg);
    }
    
    void OnBackChallengeBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        var sendMsg = new Shark.CG_Arena_Ask();
        sendMsg.Action = 1;
        Shark.NetworkSystem.Instance.SendMessage(sendMsg);
    }
}
