/*
 * Shows the charm ranking tab of the marry activity. Awake reads the activity type, builds one
 * reward row per matching FB_CharmLoveRankRewardBase entry, wires the buttons and requests both
 * the male and female charm rank lists. Replies arrive through Event_UpdateRankList in
 * UpdateRankList, which splits off the player's own entry, finds the player's rank in the list for
 * their sex and fills the rank and charm labels. The flag bRefreshByInit decides whether a reply
 * only updates those labels or also opens MarryRankPanel with the list; the two open-list buttons
 * clear it before requesting again. Four shortcut buttons route through SetBtnOnClick by their
 * child index.
 */
using Shark;
using System;
using System.Collections.Generic;
using UnityEngine;
using Games.Item;

public class MarryCharmRank : ComponentBase
{
    /// <summary>
    /// Public so MarryLoverActivityPanel can take this label and write its countdown into it on
    /// every Update.
    /// </summary>
    public UILabel m_TimeLabel;
    UILabel m_RankLabel;
    UILabel m_CharmNumLabel;
    UIGrid m_Grid;
    GameObject m_RankItem;
    MarryRankPanel m_RankPanel;
    int m_BitNum;
    /// <summary>
    /// True while replies belong to the requests sent in InitAttr, so UpdateRankList only fills
    /// labels. Either open-list button clears it and it stays false from then on, so every later
    /// reply also shows the popup.
    /// </summary>
    bool bRefreshByInit = true;

    string m_Str1;

    /// <summary>
    /// The player's own entry, taken from the end of the latest male or female reply; both types
    /// share it, so it holds whichever reply came last.
    /// </summary>
    SMDRankUnit m_MyRankUnit;
    List<SMDRankUnit> m_MaleRankList = new List<SMDRankUnit>();
    List<SMDRankUnit> m_FemaleRankList = new List<SMDRankUnit>();

    int activityType = 0;
    public override void Awake()
    {
        // Read before InitAttr, which keeps only reward rows whose ActivityType equals this value.
        activityType = GameManager.gameManager.ServerCfg.MarryPerfectActivityType;
        InitAttr();
        OnEnable();
    }

    void InitAttr()
    {
        m_Str1 = StrDictionary.GetClientDictionaryString(172025);
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(11504);
        AttributeList comp = GetAttrList();
        m_TimeLabel = comp.m_lstLabel[0];
        m_RankLabel = comp.m_lstLabel[1];
        m_CharmNumLabel = comp.m_lstLabel[2];
        m_Grid = comp.m_lstGameObj[0].GetComponent<UIGrid>();
        m_RankItem = comp.m_lstGameObj[1];
        m_RankPanel = CheckAndAddComp<MarryRankPanel>(comp.m_lstGameObj[2]);

        List<FB_CharmLoveRankRewardBase> lstReward = FB_CharmLoveRankRewardBaseProvider.Instance.ListData;
        GameObject rankItem2 = comp.m_lstGameObj[3];
        // One row per reward entry of this activity type, cloned from the template m_RankItem into
        // the grid; entries of other types are skipped.
        for (int i = 0; i < lstReward.Count; i++)
        {
            if (lstReward[i].ActivityType == activityType)
            {
                GameObject itemObj = GameObject.Instantiate(m_RankItem, m_Grid.transform);
                itemObj.SetActive(true);
                InitRankItem(itemObj.transform, lstReward[i]);
            }
        }
        Transform rankItem2Tra = rankItem2.transform;
        // Children are renamed to their index so SetBtnOnClick can parse the name back: 0 opens
        // the shop tab, 1 the flower purchase, 2 the mission tab and 3 the flower request. The
        // child order therefore fixes each button's action.
        for (int i = 0; i < rankItem2Tra.childCount; i++)
        {
            GameObject go = rankItem2Tra.GetChild(i).gameObject;
            go.name = i.ToString();
            UIEventListener.Get(go).onClick = SetBtnOnClick;
        }
        m_Grid.Reposition();

        comp.m_lstUIButton[0].onClick.Add(new EventDelegate(OpenMaleRankPanelOnClick));
        comp.m_lstUIButton[1].onClick.Add(new EventDelegate(OpenFemaleRankPanelOnClick));
        comp.m_lstUIButton[2].onClick.Add(new EventDelegate(ClosePanel));
        comp.m_lstUIButton[3].onClick.Add(new EventDelegate(OnClickHelp));

        // Marks the two requests below as initial, so their replies fill the labels without
        // opening the popup.
        bRefreshByInit = true;
        //向服务器请求排行数据
        GameManager.gameManager.RankManager.GetRankList((int)ERankType.LoverCharmMale, 0);
        GameManager.gameManager.RankManager.GetRankList((int)ERankType.LoverCharmFemale, 0);
    }

    public override void OnEnable()
    {
        UIManager.AddCacheUIInfo((int)MarryLoverActivityPanel.MarryActivityType.CharmRank);
        CEventManager.Instance.RegisterEvent<int, List<SMDRankUnit>>(EEventType.Event_UpdateRankList, UpdateRankList);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int, List<SMDRankUnit>>(EEventType.Event_UpdateRankList, UpdateRankList);
    }

    /// <summary>
    /// Fills one reward row. Slot 0 gets the job-specific reward when the row has one, general
    /// rewards fill the following slots, and any slots left over are hidden.
    /// </summary>
    void InitRankItem(Transform vRankItem, FB_CharmLoveRankRewardBase vData)
    {
        Transform traRewardGrid = vRankItem.Find("ItemList/ScrollView/Grid");
        if (traRewardGrid != null)
        {
            int nIndex = 0;
            //特殊处理第一排第一个奖励
            int nMenPai = GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 - 1;
            if (nMenPai < vData.RewardByJobListLength && vData.GetRewardByJobList(nMenPai) != -1)
            {
                GameObject rewardItemObj = traRewardGrid.GetChild(nIndex).gameObject;
                rewardItemObj.SetActive(true);
                UIItemCtrl comp = CheckAndAddComp<UIItemCtrl>(rewardItemObj);
                Games.Item.CItem item = new Games.Item.CItem();
                item.ItemId = vData.GetRewardByJobList(nMenPai);
                // The job reward is always shown with count 1; general rewards take their count
                // from RewardNumList.
                item.ItemCount = 1;
                item.BindFlag = vData.IsBind;
                comp.ChangeItem(item, m_BitNum);
                comp.SetBtnOnClickNoneBtnAndNoneGetPath();
                ++nIndex;
            }
            // Entries equal to -1 are skipped and use no slot, and filling stops once the slots
            // run out. Example: a job reward, RewardList {a, -1, b} and 4 slots give slots 0 to 2
            // shown and slot 3 hidden.
            for (int j = 0; j < vData.RewardListLength; j++)
            {
                if (vData.GetRewardList(j) != -1 && nIndex < traRewardGrid.childCount)
                {
                    GameObject rewardItemObj = traRewardGrid.GetChild(nIndex).gameObject;
                    rewardItemObj.SetActive(true);
                    UIItemCtrl comp = CheckAndAddComp<UIItemCtrl>(rewardItemObj);
                    Games.Item.CItem item = new Games.Item.CItem();
                    item.ItemId = vData.GetRewardList(j);
                    item.ItemCount = vData.GetRewardNumList(j);
                    item.BindFlag = vData.IsBind;
                    comp.ChangeItem(item, m_BitNum);
                    comp.SetBtnOnClickNoneBtnAndNoneGetPath();
                    ++nIndex;
                }
            }
            for (int i = nIndex; i < traRewardGrid.childCount; i++)
            {
                traRewardGrid.GetChild(i).gameObject.SetActive(false);
            }
        }
        // The same variable is reused for the row's title label.
        traRewardGrid = vRankItem.Find("Label");
        if (traRewardGrid != null)
        {
            traRewardGrid.GetComponent<UILabel>().text = vData.Label;
        }
    }

    /// <summary>
    /// Handles every rank list reply. For the two charm types the last element is taken as the
    /// player's own unit and removed from vList itself, so both the stored list and the list passed
    /// to the popup hold only the ranked players. An empty reply keeps the previously stored list.
    /// </summary>
    void UpdateRankList(int nType, List<SMDRankUnit> vList)
    {
        int nMyRankId = -1;
        if (nType == (int)ERankType.LoverCharmMale)
        {
            if (vList.Count > 0)
            {
                m_MyRankUnit = vList[vList.Count - 1];
                vList.RemoveAt(vList.Count - 1);
                m_MaleRankList = vList;
            }
            // The labels change only when the reply matches the player's sex; a reply for the
            // other sex just stores its list.
            if (GameManager.gameManager.PlayerDataPool.AttrData.Sex == (int)ESEX.MALE)
            {
                int nMyCharmNum;
                nMyRankId = GetMyRankId(m_MaleRankList, out nMyCharmNum);
                // Overwrites the own unit's RankId with the position found in the list, or -1 when
                // absent, before the unit is passed to the popup.
                if (m_MyRankUnit != null) m_MyRankUnit.RankId = nMyRankId;
                if (nMyRankId != -1)
                {
                    m_RankLabel.text = nMyRankId.ToString();
                    m_CharmNumLabel.text = nMyCharmNum.ToString();
                }
                else
                {
                    // When the player is not in the list, shows dictionary string m_Str1 in place
                    // of a rank, and the charm value from the own unit, or 0 when there is no
                    // unit.
                    m_RankLabel.text = m_Str1;
                    if (m_MyRankUnit != null)
                    {
                        m_CharmNumLabel.text = m_MyRankUnit.IntParam1.ToString();
                    }
                    else
                    {
                        m_CharmNumLabel.text = "0";
                    }
                }
            }
        }
        else if (nType == (int)ERankType.LoverCharmFemale)
        {
            if (vList.Count > 0)
            {
                m_MyRankUnit = vList[vList.Count - 1];
                vList.RemoveAt(vList.Count - 1);
                m_FemaleRankList = vList;
            }

            if (GameManager.gameManager.PlayerDataPool.AttrData.Sex == (int)ESEX.FEMALE)
            {
                int nMyCharmNum;
                nMyRankId = GetMyRankId(m_FemaleRankList, out nMyCharmNum);
                if (m_MyRankUnit != null) m_MyRankUnit.RankId = nMyRankId;
                if (nMyRankId != -1)
                {
                    m_RankLabel.text = nMyRankId.ToString();
                    m_CharmNumLabel.text = nMyCharmNum.ToString();
                }
                else
                {
                    m_RankLabel.text = m_Str1;
                    m_CharmNumLabel.text = m_MyRankUnit != null ? m_MyRankUnit.IntParam1.ToString() : "0";
                }
            }
        }
        // After an open-list button click, any reply opens the popup with the trimmed list and the
        // own unit.
        if (!bRefreshByInit)
        {
            UIAnimationUtil.AddPopUIAnimation((int)UIWindowZOrderInfo.POPUP_WINDOW, m_RankPanel.gameObject, false);
            m_RankPanel.gameObject.SetActive(true);
            m_RankPanel.RefreshRank(nType, vList, m_MyRankUnit);
        }
    }
    /// <summary>
    /// Returns the 1-based position of the main player's GUID in vList, or -1 if it is absent; e.g.
    /// a match at index 2 gives rank 3. The charm value stays 0 when the matched entry has no
    /// IntParam1 set.
    /// </summary>
    int GetMyRankId(List<SMDRankUnit> vList, out int nMyCharmNum)
    {
        int nMyRankId = -1;
        nMyCharmNum = 0;
        for (int i = 0; i < vList.Count; i++)
        {
            SMDRankUnit vPlayer = vList[i];
            if (ObjManager.Instance.MainPlayer.GUID == vPlayer.Guid)
            {
                nMyRankId = i + 1;
                if (!vPlayer.IntParam1Specified)
                {
                    break;
                }
                nMyCharmNum = vPlayer.IntParam1;
                break;
            }
        }
        return nMyRankId;
    }

    private void OpenMaleRankPanelOnClick()
    {
        // Clearing the flag makes the reply to this request open the popup.
        bRefreshByInit = false;
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)Audio.UISoundEnum.BTN_OTHER, 1f);
        GameManager.gameManager.RankManager.GetRankList((int)ERankType.LoverCharmMale, 0);
    }

    private void OpenFemaleRankPanelOnClick()
    {
        bRefreshByInit = false;
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)Audio.UISoundEnum.BTN_OTHER, 1f);
        GameManager.gameManager.RankManager.GetRankList((int)ERankType.LoverCharmFemale, 0);
    }

    void OpenMarryShopOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)Audio.UISoundEnum.BTN_OTHER, 1f);
        // MarryLoverActivityPanel registers InitPanel for this event, so this switches the window
        // to tab 3, the shop.
        CEventManager.Instance.FireEvent(EEventType.Event_OnDiamondTabSelect, 3);
    }

    void BuyFlowerOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)Audio.UISoundEnum.BTN_OTHER, 1f);
        ShopHelper.OpenShopBuyItemById(103050001);
    }

    void OpenMarryCopyScenePanelOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)Audio.UISoundEnum.BTN_OTHER, 1f);
        // Shows UI 519 first, then switches to tab 2, the mission tab, in the callback.
        UIManager.ShowUI(519, (bool bSync, object[] vParam) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_OnDiamondTabSelect, 2);
        });
    }

    void RequestFlowerOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)Audio.UISoundEnum.BTN_OTHER, 1f);
        EChannalType eChannelType = EChannalType.World;
        // Returns silently when the world channel refuses a new message.
        if (!GameManager.gameManager.ChatManager.CanSendChatMessage(eChannelType))
        {
            return;
        }

        string szMsg1 = StrDictionary.GetClientDictionaryString(172000, Singleton<ObjManager>.Instance.MainPlayer.BaseAttr.RoleName);
        // The chat link starts at the last '[' in the formatted text.
        UrlData urlData = ChatTool.CreateUrlData(szMsg1, szMsg1.LastIndexOf("["), EChatUrlType.ApplyMarry, Singleton<ObjManager>.Instance.MainPlayer.BaseAttr.RoleName);
        CG_ChatSendMsg msg = new CG_ChatSendMsg();
        msg.MsgType = (int)eChannelType;
        msg.Message = urlData.ShowStr;
        msg.UrlData.Add(urlData);
        NetworkSystem.Instance.SendMessage(msg);
    }

    /// <summary>
    /// Maps the clicked child's index name to its action; names that do not parse, and indices
    /// above 3, do nothing.
    /// </summary>
    void SetBtnOnClick(GameObject vGo)
    {
        int nSortId = -1;
        if (!int.TryParse(vGo.name, out nSortId))
        {
            return;
        }
        switch (nSortId)
        {
            case 0:
                {
                    OpenMarryShopOnClick();
                    break;
                }
            case 1:
                {
                    BuyFlowerOnClick();
                    break;
                }
            case 2:
                {
                    OpenMarryCopyScenePanelOnClick();
                    break;
                }
            case 3:
                {
                    RequestFlowerOnClick();
                    break;
                }
        }
    }

    private void ClosePanel()
    {
        SetRootObjActive(false);
    }

    public void OnClickHelp()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)Audio.UISoundEnum.BTN_HELP, 1f);
        // The dictionary text stores line breaks as the two characters backslash and n, which are
        // turned into real newlines here.
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(172004).Replace("\\n", "\n"), StrDictionary.GetClientDictionaryString(172003), NGUIText.Alignment.Left);
    }
}
