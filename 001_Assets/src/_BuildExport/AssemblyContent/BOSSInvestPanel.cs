/*
 * Shows the boss-invest reward list with the player's bound and unbound yuanbao counts and an
 * activation prompt. Awake takes widgets by position from the attribute list and picks the RMB or
 * yuanbao purchase description from client config 3451. It then builds the list through Init. Init
 * rebuilds one BOSSInvestTag row per table entry, and runs again whenever
 * Event_UpdateBOSSInvestPanel fires while the panel is enabled. Each row's order and state depend
 * on the bit of EMDID_BossInvest that matches its table ID, read through GetBOSSInvest.
 */
using System.Collections.Generic;
using Games;
using Games.Item;
using Games.Mission;
using Shark;
using UnityEngine;

public class BOSSInvestPanel : ComponentBase
{
    public GameObject m_CanActiveBOSSInvest;
    public GameObject m_NoActiveBOSSInvest;
    public UILabel m_BindYuanBaoNum;
    public UILabel m_YuanBaoNum;
    public UIGrid m_Grid;
    public UIScrollView m_ScrollView;
    public GameObject m_BossInvestTag;
    public GameObject m_YuanBaoInvest;
    public GameObject m_YuanBaoBuyDesc;
    public GameObject m_RMBBuyDesc;
    public const int YuanBaoInvestOpen = 100;
    public const int YuanBaoInvestEnd = 100;
    private GameObject itemRoot01;
    /// <summary>
    /// Stays -1 when config 3451 is missing; any value not above 0 shows the yuanbao description
    /// instead of the RMB one.
    /// </summary>
    private int m_rmbId = -1;

    public override void Awake()
    {
        // The empty node is created only once and is passed to HideChildren on every Init.
        if(itemRoot01 == null)
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        // Widgets are taken by fixed index 0 to 9, so the prefab's attribute list must keep
        // exactly this order.
        List<GameObject> children = GetAttrList().m_lstGameObj;
        m_CanActiveBOSSInvest = children[0];
        m_NoActiveBOSSInvest = children[1];
        m_BindYuanBaoNum = children[2].GetComponent<UILabel>();
        m_YuanBaoNum = children[3].GetComponent<UILabel>();
        m_Grid = children[4].GetComponent<UIGrid>();
        m_ScrollView = children[5].GetComponent<UIScrollView>();
        m_BossInvestTag = children[6];
        m_YuanBaoInvest = children[7];
        m_YuanBaoBuyDesc = children[8];
        m_RMBBuyDesc = children[9];
        UIEventListener.Get(m_CanActiveBOSSInvest.transform.Find("Bg").gameObject).onClick = OnClickKaiTong;
        EffectManager.Instance.CreateEffect(6005, m_CanActiveBOSSInvest);

        FB_ClientConfig config = FB_ClientConfigProvider.Instance.GetDataById(3451);
        if (config != null)
        {
            m_rmbId = config.Param;
        }

        // The RMB id is written to the shared player data pool as well as kept in m_rmbId.
        GameManager.gameManager.PlayerDataPool.BossInvertRMBId = m_rmbId;
        if (m_rmbId > 0)
        {
            m_YuanBaoBuyDesc.SetActive(false);
            m_RMBBuyDesc.SetActive(true);
        }
        else
        {
            m_YuanBaoBuyDesc.SetActive(true);
            m_RMBBuyDesc.SetActive(false);
        }
        // Init runs before OnEnable is called here, so the first list is built before the update
        // event is subscribed.
        Init();
        OnEnable();

        UIAnimationUtil.Animation_4(m_Grid, m_ScrollView);
    }

    public override void OnEnable()
    {
        CEventManager.Instance.FireEvent(EEventType.Event_CheckChongZhoRedPoint);
        CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint);
        // Paired with the unregister in OnDisable, so Init reacts to update events only while the
        // panel is enabled.
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateBOSSInvestPanel, Init);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateBOSSInvestPanel, Init);
    }

    public void Init()
    {
        m_Grid.HideChildren(itemRoot01);
        List<FB_BossInvest> datas = FB_BossInvestProvider.Instance.ListData;
        // Null table rows are dropped first, so the two passes below see only real rows.
        List<FB_BossInvest> list = new List<FB_BossInvest>();
        for (int i = 0; i < datas.Count; i++)
        {
            FB_BossInvest data = datas[i];
            if (data != null)
            {
                list.Add(data);
            }
        }

        if (list.Count > 0)
        {
            // Two passes over the same rows put entries whose bit is clear first and entries whose
            // bit is set after them; for IDs 1 to 4 with only bit 2 set, the order is 1, 3, 4, 2.
            for (int i = 0; i < list.Count; i++)
            {
                FB_BossInvest data = list[i];
                if (data != null)
                {
                    if (GetBOSSInvest(data.ID))
                    {
                        GameObject child = NGUITools.AddChild(m_Grid.gameObject, m_BossInvestTag);
                        CheckAndAddComp<BOSSInvestTag>(child).Init(data);
                        m_Grid.Reposition();
                    }
                }
            }

            for (int i = 0; i < list.Count; i++)
            {
                FB_BossInvest data = list[i];
                if (data != null)
                {
                    if (GetBOSSInvest(data.ID) == false)
                    {
                        GameObject child = NGUITools.AddChild(m_Grid.gameObject, m_BossInvestTag);
                        CheckAndAddComp<BOSSInvestTag>(child).Init(data);
                        m_Grid.Reposition();
                    }
                }
            }
        }

        // Final reposition and scroll reset after all rows exist, followed by a red-point check
        // and a refresh of the top counters.
        m_Grid.Reposition();
        m_ScrollView.ResetPosition();
        CEventManager.Instance.FireEvent(EEventType.Event_CheckChongZhoRedPoint);
        UpdateTopInfo();
    }

    /// <summary>
    /// Shifts the scroll content by nIndex cell heights, with negative indexes clamped to 0. The
    /// panel moves up while its clip offset moves the opposite way, so the visible window stays in
    /// place; for nIndex 3 and cellHeight 100, position y is 300 and clipOffset y is -300.
    /// </summary>
    public void GoToList(int nIndex)
    {
        if (nIndex < 0)
        {
            nIndex = 0;
        }

        m_ScrollView.transform.localPosition = new Vector3(0, nIndex * m_Grid.cellHeight, 0);
        m_ScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(0, -nIndex * m_Grid.cellHeight);
    }

    public void UpdateTopInfo()
    {
        m_BindYuanBaoNum.text = GameManager.gameManager.PlayerDataPool.Money.GetMoney_BindYuanBao().ToString();
        m_YuanBaoNum.text = GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao().ToString();
        // A mission value of exactly 1 shows the already-active object; any other value shows the
        // activation button.
        if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDID_OpenBossInves) != 1)
        {
            m_CanActiveBOSSInvest.SetActive(true);
            m_NoActiveBOSSInvest.SetActive(false);
        }
        else
        {
            m_CanActiveBOSSInvest.SetActive(false);
            m_NoActiveBOSSInvest.SetActive(true);
        }
    }

    /// <summary>
    /// Returns true when bit Index of EMDID_BossInvest is clear and false when it is set; ID 3
    /// tests mask 8. C# uses only the low five bits of an int shift count, so Index 32 tests bit 0
    /// again.
    /// </summary>
    public bool GetBOSSInvest(int Index)
    {
        if ((GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDID_BossInvest) & (1 << Index)) == 0)
        {
            return true;
        }

        return false;
    }

    public void OnClickKaiTong(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // Only plays a sound and sends the password-prompt message with type 9; no local state
        // changes here.
        CG_Level2PwdShow show = new CG_Level2PwdShow();
        show.type = (byte)9;
        NetworkSystem.Instance.SendMessage(show);
    }

    private void OnClickOk(object param)
    {
        // Checks the unbound yuanbao balance against MoneyConsum of invest-type row 1 before
        // sending AskType 1. A missing row sends nothing, and a short balance opens UI 281
        // instead.
        int nYuanBao = GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao();
        FB_BossInvestType tab = FB_BossInvestTypeProvider.Instance.GetDataById(1);
        if (tab == null)
        {
            return;
        }
        if (nYuanBao < tab.MoneyConsum)
        {
            UIManager.ShowUI(281);
            return;
        }
        CG_BOSSInvest_Ask tMsg = new CG_BOSSInvest_Ask();
        tMsg.AskType = 1;
        NetworkSystem.Instance.SendMessage(tMsg);
    }

    public void OnClickHelp(GameObject vObj)
    {
        // Dictionary text holds line breaks as a backslash followed by n, which are turned into
        // real newlines for the tips box.
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(38203).Replace("\\n", "\n"), StrDictionary.GetClientDictionaryString(38202));
    }

}
