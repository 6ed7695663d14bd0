/*
 * Drives an investment panel with four parts: a grid of reward rows for the selected invest type,
 * the player's two money balances, three alternative action/tip panels (m_Type1-3), and a pop-up
 * list of selectable types. Two mission data values hold the state: MDId holds an invest type id,
 * where 0 selects the m_Type1 panel, and MDId2 holds a bitmask with one bit per reward row.
 * SelectIndex is the type being viewed and is changed through Event_SelectYuanBao.
 * Event_YuanBanInestReq triggers a full refresh, and Event_BuyYuanBaoInvest routes to the open or
 * add action. Both reward rows and select tags are pooled under two hidden nodes, which are reused
 * on each rebuild.
 */
using Shark;
using System;
using System.Collections.Generic;
using Games.UI.LiBao;
using Games.Item;
using Games.UI.YuanBaoInvest;
using UnityEngine;

public class YuanBaoInvestLogic: ComponentBase
{
    /// <summary>
    /// The type being viewed. It starts at 3 and is replaced in Awake by the MDId value when that
    /// value is non-zero.
    /// </summary>
    public int SelectIndex = 3;
    public UIGrid m_GiftGrid = null;
    public UIScrollView m_GiftScrollView = null;
    public GameObject m_GiftTypeObj = null;
    public UILabel m_BindYuanBao = null;
    public UILabel m_YuanBao = null;
    public const int MDId = 1017;
    public const int MDId2 = 1018;
    public UILabel m_Tips1 = null;
    public UILabel m_Tips2 = null;
    public UILabel m_Tips3 = null;
    private GameObject m_Tips1LB4 = null;
    private GameObject m_Tips1LB3 = null;
    
    public GameObject m_Type1 = null;
    public GameObject m_Type2 = null;
    public GameObject m_Type3 = null;

	public GameObject m_SelectPanel = null;
	public UIGrid m_SelectGrid = null;
	public GameObject m_SelectTypeObj = null;
    public UILabel m_SelectLable = null;
    public GameObject m_SelectBg = null;
    public GameObject m_OnClickBg = null;
    /// <summary>
    /// These are pool parents: NGUITools.HideChildren parks old rows here and NGUITools.GetChild
    /// reuses them, so they must exist before InitGift or SelectBtnOnClick run.
    /// </summary>
    GameObject itemRoot01 = null;
    GameObject itemRoot02 = null;

    /// <summary>
    /// The objs indices 0-16 must match the prefab's attribute list order. m_Tips1 must also have
    /// children named lb3 and lb4, and m_SelectBg's parent must have a child named Mask.
    /// </summary>
    public override void Awake()
    {
        AttributeList al = GetAttrList();
        List<GameObject> objs = al.m_lstGameObj;

        m_GiftGrid = objs[0].GetComponent<UIGrid>();
        m_GiftScrollView = objs[1].GetComponent<UIScrollView>();
        m_GiftTypeObj = objs[2];
        m_BindYuanBao = objs[3].GetComponent<UILabel>();
        m_YuanBao = objs[4].GetComponent<UILabel>();
        m_Tips1 = objs[5].GetComponent<UILabel>();
        m_Tips2 = objs[6].GetComponent<UILabel>();
        m_Tips3 = objs[7].GetComponent<UILabel>();
        m_Tips1LB4 = m_Tips1.gameObject.transform.Find("lb4").gameObject;
        m_Tips1LB3 = m_Tips1.gameObject.transform.Find("lb3").gameObject;


        m_Type1 = objs[8];
        m_Type2 = objs[9];
        m_Type3 = objs[10];

        m_SelectPanel = objs[11];
		m_SelectGrid = objs[12].GetComponent<UIGrid>();
		m_SelectTypeObj = objs[13];
        m_SelectLable = objs[14].GetComponent<UILabel>();
        m_SelectBg= objs[15];
        m_OnClickBg = objs[16];

        UIEventListener.Get(m_Type1.transform.Find("Sprite").gameObject).onClick = OnClickKaiTong;
        UIEventListener.Get(m_Type2.transform.Find("Sprite").gameObject).onClick = OnClickAddInvest;
        UIEventListener.Get(m_OnClickBg).onClick = SelectBtnOnClick;
        UIEventListener.Get(m_SelectBg.transform.parent.Find("Mask").gameObject).onClick = OnCloseSelect;

        List<UIButton> lstUIButton  = al.m_lstUIButton;
        if (lstUIButton.Count > 0)
        {
            Utils.RegistButtonOnClickEnvent(lstUIButton[0], HelpBtnOnClick);
        }

        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }

        if (itemRoot02 == null)
        {
            itemRoot02 = UIManager.CreateEmptyNode(gameObject);
        }

        EffectManager.Instance.CreateEffect(6005, m_Type1);

        int index = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)MDId);

        if(index!=0)
        {
            SelectIndex = index;
        }

        // The grid is built before OnEnable registers the events and fills the balances. Awake
        // calls OnEnable itself.
        InitGift(SelectIndex);
        OnEnable();

        UIAnimationUtil.Animation_4(m_GiftGrid, m_GiftScrollView, 0);
    }

    public override void OnEnable()
    {
        // Each registration here has a matching UnRegisterEvent in OnDisable, so handlers are not
        // added twice across enable cycles.
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_SelectYuanBao, SelectUpdateInfo);
        CEventManager.Instance.RegisterEvent(EEventType.Event_YuanBanInestReq, UpdateReqInfo);
        CEventManager.Instance.RegisterEvent(EEventType.Event_BuyYuanBaoInvest, OnClickOpenOrAdd);

        m_BindYuanBao.text = GameManager.gameManager.PlayerDataPool.Money.GetMoney_BindYuanBao().ToString();
        m_YuanBao.text = GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao().ToString();
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_SelectYuanBao, SelectUpdateInfo);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_YuanBanInestReq, UpdateReqInfo);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_BuyYuanBaoInvest, OnClickOpenOrAdd);
    }
    /// <summary>
    /// The tip panel is chosen from the stored MDId type, but the grid is rebuilt for that stored
    /// type too, not for SelectIndex.
    /// </summary>
    public void UpdateReqInfo()
    {
        m_BindYuanBao.text = GameManager.gameManager.PlayerDataPool.Money.GetMoney_BindYuanBao().ToString();
        m_YuanBao.text = GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao().ToString();

        int index = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)MDId);
        InitTipPanel(index);
        UpdateShopInfo();
        InitGift(index);
    }

    public void SelectUpdateInfo(int Index)
    {
        SelectIndex = Index;

        InitGift(Index);
        OnCloseSelect(null);
    }

    /// <summary>
    /// This refreshes only the button state of rows already in the grid, without rebuilding them,
    /// and then asks for the red point to be rechecked.
    /// </summary>
    public void UpdateShopInfo()
    {
        for (int i = 0; i < m_GiftGrid.GetChildList().Count; i++)
        {
            GameObject vObj = m_GiftGrid.GetChildList()[i].gameObject;
            YuanBaoInvestItem item = this.CheckAndAddComp<YuanBaoInvestItem>(vObj);
            item.UpdateIsLingQuBtn();
        }

        CEventManager.Instance.FireEvent(EEventType.Event_CheckChongZhoRedPoint);
    }

    /// <summary>
    /// Requires the full MoneyConsum of the selected type in YuanBao. If the player has less, the
    /// recharge UI opens and no request is sent.
    /// </summary>
    public void InvestBtn(object param)
    {
        int iMoney = GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao();

        var dataConfig = FB_SYHYuanBaoInvestTypeProvider.Instance.GetDataById(SelectIndex);
        if (dataConfig == null)
        {
            return;
        }
        var consume = dataConfig.MoneyConsum;
        if (iMoney < consume)
        {
            //资源不足
            UIManager.ShowUI(UIInfo.RechargeBackUI);
            return;
        }
        CG_YuanBaoInvest_Ask ask = new CG_YuanBaoInvest_Ask();
        ask.OptType = 0;
        ask.YuanBaoInvestType = SelectIndex;
        NetworkSystem.Instance.SendMessage(ask);

    }
    public void AddInvestBtnOnClick(object param)
    {
        int iMoney = GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao();
        var dataConfig = FB_SYHYuanBaoInvestTypeProvider.Instance.GetDataById(SelectIndex);
        int id = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)MDId);
        var dataBuyedConfig = FB_SYHYuanBaoInvestTypeProvider.Instance.GetDataById(id);

        if ( dataConfig == null || dataBuyedConfig == null)
            return;

        // Only the difference from the type already stored under MDId is required. For example, a
        // selected cost of 3000 and a stored cost of 1000 needs 2000.
        var consume = dataConfig.MoneyConsum - dataBuyedConfig.MoneyConsum;
        if (iMoney < consume)
        {
            //资源不足
            UIManager.ShowUI(UIInfo.RechargeBackUI);
            return;
        }

        CG_YuanBaoInvest_Ask ask = new CG_YuanBaoInvest_Ask();
        ask.OptType = 1;
        ask.YuanBaoInvestType = SelectIndex;
        NetworkSystem.Instance.SendMessage(ask);
    }

    /// <summary>
    /// OpenIndex selects which rows are shown and which cost appears in m_SelectLable. The tip
    /// panel, however, always follows the stored MDId type.
    /// </summary>
    public void InitGift(int OpenIndex)
    {

        int Index = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)MDId);

        var kaitongdata = FB_SYHYuanBaoInvestTypeProvider.Instance.GetDataById(OpenIndex);

        if (kaitongdata == null)
        {
            return;
        }
        m_SelectLable.text = kaitongdata.MoneyConsum.ToString();

        // Existing rows are returned to the pool and the scroll is reset before the rows are
        // rebuilt.
        NGUITools.HideChildren(m_GiftGrid, itemRoot01);
        m_GiftScrollView.ResetPosition();

        List<FB_SYHYuanBaoInvest> ListDatas = FB_SYHYuanBaoInvestProvider.Instance.ListData;
        List<FB_SYHYuanBaoInvest> Temp = new List<FB_SYHYuanBaoInvest>();
        for (int i = 0; i < ListDatas.Count; i++)
        {
            Temp.Add(ListDatas[i]);

        }
        if (Temp.Count > 0)
        {
            // The rows are built in two passes: first rows whose mask bit is clear, then rows
            // whose bit is set, so set-bit rows end up last. For example, with OpenIndex 2 and the
            // mask 0b100, row 202 comes after 201 and 203.
            for (int i = 0; i < Temp.Count; i++)
            {
                if ((Temp[i].ID / 100 == OpenIndex) && GetYuanBaoInvest(Temp[i].ID % 100))
                {
                    GameObject go = NGUITools.GetChild(m_GiftGrid.gameObject, itemRoot01, m_GiftTypeObj);
                    YuanBaoInvestItem item = this.CheckAndAddComp<YuanBaoInvestItem>(go);
                    item.InitItem(Temp[i], Temp[i].ID);
                }
            }

            for (int i = 0; i < Temp.Count; i++)
            {
                if (Temp[i].ID / 100 == OpenIndex && !GetYuanBaoInvest(Temp[i].ID % 100))
                {
                    GameObject go = NGUITools.GetChild(m_GiftGrid.gameObject, itemRoot01, m_GiftTypeObj);
                    YuanBaoInvestItem item = this.CheckAndAddComp<YuanBaoInvestItem>(go);
                    item.InitItem(Temp[i], Temp[i].ID);
                }
            }
        }

        m_BindYuanBao.text = GameManager.gameManager.PlayerDataPool.Money.GetMoney_BindYuanBao().ToString();
        m_YuanBao.text = GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao().ToString();
        InitTipPanel(Index);
        m_GiftGrid.Reposition();
    }

    /// <summary>
    /// Returns true when bit Index of the MDId2 value is clear. It uses the same mask test as the
    /// row items.
    /// </summary>
    public bool GetYuanBaoInvest(int Index)
    {
        int Open = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)MDId2);
        if ((Open & (1 << Index)) == 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Type is the stored MDId type. Type 3, or a Type equal to SelectIndex, shows m_Type3. Any
    /// other non-zero Type shows m_Type2, and 0 shows m_Type1. A missing config returns early and
    /// leaves the panels as they were.
    /// </summary>
    public void InitTipPanel(int Type)
    {
        var dataConfig = FB_SYHYuanBaoInvestTypeProvider.Instance.GetDataById(Type);
        var selectDataConfig = FB_SYHYuanBaoInvestTypeProvider.Instance.GetDataById(SelectIndex);

        if (Type == 3|| Type== SelectIndex)
        {
            if (dataConfig == null)
                return;
            m_Type3.SetActive(true);
            m_Type2.SetActive(false);
            m_Type1.SetActive(false);

        }
        else
        {
            if (Type != 0)
            {
                if (dataConfig == null || selectDataConfig==null)
                    return;
                m_Type3.SetActive(false);
                m_Type2.SetActive(true);
                m_Type1.SetActive(false);
            }
            else
            {
                if (selectDataConfig == null)
                    return;
                m_Type3.SetActive(false);
                m_Type2.SetActive(false);
                m_Type1.SetActive(true);
            }
        }

        // Id 3 serves as the top tier whose cost is the reference for the tip numbers.
        var maxData = FB_SYHYuanBaoInvestTypeProvider.Instance.GetDataById(3);
        int Number = 0;
        if (Type==0)
        {

            Number = maxData.MoneyConsum;
            m_Tips1.text = StrDictionary.GetClientDictionaryString(134000, Number);
        }
        else
        {
            // For example, a Type cost of 1000 against a top cost of 5000 gives Number 4000 with
            // string 134001. A Type already at or above the top cost shows the top cost with
            // 134002.
            if (dataConfig.MoneyConsum < maxData.MoneyConsum)
            {
                Number = maxData.MoneyConsum - dataConfig.MoneyConsum;
                m_Tips1.text = StrDictionary.GetClientDictionaryString(134001, Number);
            }
            else
            {
                Number = maxData.MoneyConsum;
                m_Tips1.text = StrDictionary.GetClientDictionaryString(134002, Number);
            }
        }

        // Numbers of four or more digits switch the sibling label from lb3 to lb4.
        if (Number < 1000)
        {
            m_Tips1LB4.SetActive(false);
            m_Tips1LB3.SetActive(true);
        }
        else
        {
            m_Tips1LB4.SetActive(true);
            m_Tips1LB3.SetActive(false);
        }
    }

    /// <summary>
    /// The action follows whichever panel is active. When m_Type3 is active, nothing happens.
    /// </summary>
    public void OnClickOpenOrAdd()
    {
        if (m_Type1.activeSelf)
        {
            OnClickKaiTong(null);
        }
        else if (m_Type2.activeSelf)
        {
            OnClickAddInvest(null);
        }
    }

    public void OnClickKaiTong(GameObject vObj)
    {
        //播放音效
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundTable.eSound_Click);
        // This does not send the invest request. It sends a CG_Level2PwdShow message with type 10,
        // while the add action uses type 11.
        CG_Level2PwdShow NetMsg = new CG_Level2PwdShow();
        NetMsg.type = 10;
        NetworkSystem.Instance.SendMessage(NetMsg);
    }

    public void OnClickAddInvest(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundTable.eSound_Click);
        CG_Level2PwdShow NetMsg = new CG_Level2PwdShow();
        NetMsg.type = 11;
        NetworkSystem.Instance.SendMessage(NetMsg);
    }


    /// <summary>
    /// Closing returns all select tags to the pool so the next opening rebuilds them.
    /// </summary>
    public void OnCloseSelect(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundTable.eSound_Click);
        m_SelectPanel.SetActive(false);
        NGUITools.HideChildren(m_SelectGrid, itemRoot02);
        m_SelectGrid.Reposition(); 
    }

    public void SelectBtnOnClick(GameObject vnObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundTable.eSound_Click);
        // The background height is reset to 156 before every build, so the shrinking below does
        // not accumulate across openings.
        m_SelectBg.gameObject.GetComponent<UIWidget>().height =156;
        int Index = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)MDId);

        // When the stored type is 3, the list is not built and the panel does not open.
        if (Index == 3)
            return;

        NGUITools.HideChildren(m_SelectGrid,itemRoot02);
        m_SelectGrid.Reposition();

        List<FB_SYHYuanBaoInvestType> ListDatas = FB_SYHYuanBaoInvestTypeProvider.Instance.ListData;
        List<FB_SYHYuanBaoInvestType> Temp = new List<FB_SYHYuanBaoInvestType>();
        for (int i = 0; i < ListDatas.Count; i++)
        {
           
             Temp.Add(ListDatas[i]);
        
        }
        if (Temp.Count > 0)
        {
            for (int i = 0; i < Temp.Count; i++)
            {
                // Only Type 1 configs with an id at or above the stored type get a tag. Each
                // config below it shrinks the background by 50. For example, a stored type of 2
                // with configs 1-3 leaves a height of 106.
                if (Temp[i].ID >= Index)
                {
                    if (Temp[i].Type == 1)
                    {
                        GameObject go = NGUITools.GetChild(m_SelectGrid.gameObject, itemRoot02, m_SelectTypeObj);
                        YuanBaoSelectTag item = this.CheckAndAddComp<YuanBaoSelectTag>(go);
                        item.InitItem(Temp[i], Temp[i].ID);
                        m_SelectGrid.Reposition();
                    }
                }
                else
                {
                    
                    m_SelectBg.gameObject.GetComponent<UIWidget>().height = m_SelectBg.gameObject.GetComponent<UIWidget>().height - 50;
                }
            }
        }

        m_SelectPanel.SetActive(true);
    }

    private void HelpBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundTable.eSound_Click);

        string strMsg = StrDictionary.GetClientDictionaryString(134055);
        // The help text stores line breaks as the two characters backslash and n, which are turned
        // into real newlines here.
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(134056).Replace("\\n", "\n"), strMsg);
    }
}
