/*
 * Drives a panel where the player picks an investment tier from a table, pays yuanbao for it or
 * tops up from a lower tier, and sees that tier's reward rows. The bought tier and the reward
 * bitmask come from mission data and are re-read on every refresh; only the picked tier is kept
 * locally, in SelectIndex. Picking goes through an event: a YuanBaoPlusSelectTag fires
 * Event_SelectYuanBao, and SelectUpdateInfo rebuilds the reward list. Buying goes through a
 * confirm box to InvestBtn or AddInvestBtnOnClick, which send a CG_YuanBaoInvest_Ask. An
 * Event_YuanBanInestReq event then lands in UpdateReqInfo, which redraws money, tips and rows.
 */
using Games.LogicObj;
using Games.Mission;
using Shark;
using System;
using System.Collections.Generic;
using UnityEngine;


public class YuanBaoInvestPlusLogic : ComponentBase
{
    /// <summary>
    /// Widgets are read by fixed position from the attribute list, so the prefab's list must keep
    /// this order, entries 0 to 16. itemRoot01 and itemRoot02 are created once and are passed with
    /// the reward grid and the selector grid to every HideChildren and GetChild call.
    /// </summary>
    public override void Awake()
    {
        List<GameObject> Objlist = GetAttrList().m_lstGameObj;
        m_GiftGrid = Objlist[0].GetComponent<UIGrid>();
        m_GiftScrollView = Objlist[1].GetComponent<UIScrollView>();
        m_GiftTypeObj = Objlist[2];
        m_BindYuanBao = Objlist[3].GetComponent<UILabel>();
        m_YuanBao = Objlist[4].GetComponent<UILabel>();

        m_Tips1 = Objlist[5].GetComponent<UILabel>();
        m_Tips2 = Objlist[6].GetComponent<UILabel>();
        m_Tips3 = Objlist[7].GetComponent<UILabel>();

        m_Type1 = Objlist[8];
        m_Type2 = Objlist[9];
        m_Type3 = Objlist[10];
        m_SelectPanel = Objlist[11];
        m_SelectGrid = Objlist[12].GetComponent<UIGrid>();
        m_SelectTypeObj = Objlist[13];
        m_SelectLable = Objlist[14].GetComponent<UILabel>();
        m_SelectBg = Objlist[15];
        m_OnClickBg = Objlist[16];
        
        if (itemRoot01 == null) {
            itemRoot01=UIManager.CreateEmptyNode(gameObject);
        }
        if (itemRoot02 == null) {
            itemRoot02=UIManager.CreateEmptyNode(gameObject);
        }
        
        // The help button is found by name two levels above the scroll view; if it is renamed or
        // moved, Find returns null and the .gameObject access throws.
        UIEventListener.Get(m_GiftScrollView.transform.parent.parent.Find("Help").gameObject).onClick = OnClickHelp;
        UIEventListener.Get(m_Type1.transform.Find("Sprite").gameObject).onClick = OnClickKaiTong;
        UIEventListener.Get(m_Type2.transform.Find("Sprite").gameObject).onClick = OnClickAddInvest;
        UIEventListener.Get(m_SelectPanel.transform.Find("Mask").gameObject).onClick = OnCloseSelect;
        UIEventListener.Get(m_OnClickBg).onClick = SelectBtnOnClick;

        EffectManager.Instance.CreateEffect(6005, m_Type1);
        // A non-zero mission value means a tier is already bought, and the panel opens on it. Zero
        // keeps the default SelectIndex of 13.
        int Data = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionDataIdYuanBaoInvest);
        if (Data != 0)
        {
            SelectIndex = Data;
        }
        InitGift(SelectIndex);
        // OnEnable is called directly here, so the events are registered and the money labels
        // filled before the first draw.
        OnEnable();
        UIAnimationUtil.Animation_4(m_GiftGrid, m_GiftScrollView);
    }
    
    /// <summary>
    /// Registration here is paired with removal in OnDisable, so the panel reacts to selection and
    /// invest events only while enabled.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_SelectYuanBao, SelectUpdateInfo);
        CEventManager.Instance.RegisterEvent(EEventType.Event_YuanBanInestReq, UpdateReqInfo);

        m_BindYuanBao.text = GameManager.gameManager.PlayerDataPool.Money.GetMoney_BindYuanBao().ToString();
        m_YuanBao.text = GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao().ToString();
    }


    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_SelectYuanBao, SelectUpdateInfo);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_YuanBanInestReq, UpdateReqInfo);
    }

    public void OnClickHelp(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(134201).Replace("\\n", "\n"),StrDictionary.GetClientDictionaryString(134200));
    }

    /// <summary>
    /// Handles Event_YuanBanInestReq. The list is rebuilt for the bought tier from mission data,
    /// not for SelectIndex, so after a purchase it shows the tier just recorded.
    /// </summary>
    public void UpdateReqInfo()
    {
        m_BindYuanBao.text = GameManager.gameManager.PlayerDataPool.Money.GetMoney_BindYuanBao().ToString();
        m_YuanBao.text = GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao().ToString();
        int Data = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionDataIdYuanBaoInvest);
        InitTipPanel(Data);
        UpdateShopInfo();
        InitGift(Data);
    }

    /// <summary>
    /// Handles Event_SelectYuanBao from a selector tag. It stores the tier, rebuilds the reward
    /// rows for it and closes the selector. OnCloseSelect never reads its argument, so passing null
    /// is fine.
    /// </summary>
    public void SelectUpdateInfo(int Index)
    {
        SelectIndex = Index;
        InitGift(Index);
        OnCloseSelect(null);
    }

    /// <summary>
    /// Adds YuanBaoInvestPlusItem to any grid child that lacks it and calls UpdateIsLingQuBtn on
    /// each one. Afterwards it fires the red-point check event.
    /// </summary>
    public void UpdateShopInfo()
    {
        for (int i = 0; i < m_GiftGrid.GetChildList().Count; i++)
        {
            this.CheckAndAddComp<YuanBaoInvestPlusItem>(m_GiftGrid.GetChildList()[i].gameObject).UpdateIsLingQuBtn();
        }
        CEventManager.Instance.FireEvent(EEventType.Event_CheckChongZhoRedPoint);
    }


    /// <summary>
    /// OK callback of the box opened by OnClickKaiTong. The local m_YuanBao is the int balance and
    /// shadows the label field. If the balance is below the picked tier's MoneyConsum, VipShop
    /// opens instead of a request being sent.
    /// </summary>
    public void InvestBtn(object param)
    {
        int m_YuanBao = GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao();
        FB_SYHYuanBaoInvestType InvestType = FB_SYHYuanBaoInvestTypeProvider.Instance.GetDataById(SelectIndex);
        if (InvestType == null)
        {
            return;
        }

        if (m_YuanBao < InvestType.MoneyConsum)
        {
             UIManager.ShowUI(UIInfo.VipShop);
            return;
        }

        CG_YuanBaoInvest_Ask Ask = new CG_YuanBaoInvest_Ask();
        Ask.OptType = 3;
        Ask.YuanBaoInvestType = SelectIndex;
        NetworkSystem.Instance.SendMessage(Ask);
    }

    /// <summary>
    /// OK callback of the box opened by OnClickAddInvest. Only the cost difference is required.
    /// Example: picked cost 1000 and bought cost 300 need 700, so a balance of 650 opens VipShop.
    /// If either tier has no table row, the method returns without doing anything.
    /// </summary>
    public void AddInvestBtnOnClick(object param)
    {
        int m_YuanBao = GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao();
        FB_SYHYuanBaoInvestType InvestType = FB_SYHYuanBaoInvestTypeProvider.Instance.GetDataById(SelectIndex);
           
        int Data = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionDataIdYuanBaoInvest);
        FB_SYHYuanBaoInvestType InvestType1 = FB_SYHYuanBaoInvestTypeProvider.Instance.GetDataById(Data);
        if (InvestType == null || InvestType1 == null)
        {
            return;
        }

        if (m_YuanBao < (InvestType.MoneyConsum - InvestType1.MoneyConsum))
        {
             UIManager.ShowUI(UIInfo.VipShop);
            return;
        }
        
        CG_YuanBaoInvest_Ask Ask = new CG_YuanBaoInvest_Ask();
        Ask.OptType = 4;
        Ask.YuanBaoInvestType = SelectIndex;
        NetworkSystem.Instance.SendMessage(Ask);
    }


    /// <summary>
    /// A reward row belongs to tier OpenIndex when ID / 100 equals it, and ID % 100 is the bit
    /// tested in the prize mask. For ID 1305 that is tier 13, bit 5. If OpenIndex has no type row,
    /// the method returns before the old rows are hidden. The tip panel at the end is drawn for the
    /// bought tier oIndex, not for OpenIndex.
    /// </summary>
    public void InitGift(int OpenIndex)
    {
        int oIndex = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionDataIdYuanBaoInvest);

        FB_SYHYuanBaoInvestType typedata = FB_SYHYuanBaoInvestTypeProvider.Instance.GetDataById(OpenIndex);
        if (typedata == null)
        {
            return;
        }

        m_SelectLable.text = typedata.MoneyConsum.ToString();

        // Hides the current rows under itemRoot01 and scrolls back to the start before refilling.
        NGUITools.HideChildren(m_GiftGrid, itemRoot01);
        m_GiftScrollView.ResetPosition();
        List<FB_SYHYuanBaoInvest> dataList = FB_SYHYuanBaoInvestProvider.Instance.ListData;
        List<FB_SYHYuanBaoInvest> newList = new List<FB_SYHYuanBaoInvest>();
        for (int i = 0; i < dataList.Count; i++)
        {
            newList.Add(dataList[i]);
        }
        if (newList.Count > 0)
        {
            // Two passes over the same rows: the first adds rows whose bit is clear and the second
            // rows whose bit is set. Table order is kept within each group.
            for (int i = 0; i < newList.Count; i++)
            {
                if (newList[i].ID / 100 == OpenIndex)
                {
                    if (GetYuanBaoInvest(newList[i].ID % 100))
                    {
                        GameObject list01 = NGUITools.GetChild(m_GiftGrid.gameObject, itemRoot01, m_GiftTypeObj);
                        this.CheckAndAddComp<YuanBaoInvestPlusItem>(list01).InitItem(newList[i], newList[i].ID);
                    }
                }
            }
            for (int i = 0; i < newList.Count; i++)
            {
                if (newList[i].ID / 100 == OpenIndex)
                {
                    if (!GetYuanBaoInvest(newList[i].ID % 100))
                    {
                        GameObject list01 = NGUITools.GetChild(m_GiftGrid.gameObject, itemRoot01, m_GiftTypeObj);
                        this.CheckAndAddComp<YuanBaoInvestPlusItem>(list01).InitItem(newList[i], newList[i].ID);
                    }
                }
            }
        }
        // The money labels are refreshed here too, because SelectUpdateInfo reaches this path
        // without calling UpdateReqInfo.
        m_BindYuanBao.text = GameManager.gameManager.PlayerDataPool.Money.GetMoney_BindYuanBao().ToString();
        m_YuanBao.text = GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao().ToString();
        InitTipPanel(oIndex);
    }

    /// <summary>
    /// Returns true when bit Index of the YuanBaoInvestPrize mission value is clear. Example: value
    /// 0b0100 gives false for Index 2 and true for Index 0.
    /// </summary>
    public bool GetYuanBaoInvest(int Index)
    {
        int Data = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionDataIdYuanBaoInvestPrize);
        if ((Data & (1 << Index)) == 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Type is the bought tier and SelectIndex the picked one. Type 13, or a Type equal to the
    /// pick, shows only Tips3 and m_Type3. Any other non-zero Type shows the bought cost, the
    /// difference and m_Type2, whose sprite calls OnClickAddInvest. Zero shows the full picked cost
    /// and m_Type1, whose sprite calls OnClickKaiTong. A missing table row returns early and leaves
    /// the previous widgets as they were.
    /// </summary>
    public void InitTipPanel(int Type)
    {
        FB_SYHYuanBaoInvestType noOpen = FB_SYHYuanBaoInvestTypeProvider.Instance.GetDataById(Type);

        FB_SYHYuanBaoInvestType open = FB_SYHYuanBaoInvestTypeProvider.Instance.GetDataById(SelectIndex);
        if (Type == 13 || Type == SelectIndex)
        {
            if (noOpen == null)
            {
                return;
            }

            m_Tips3.text = StrDictionary.GetClientDictionaryString(134001, noOpen.MoneyConsum);
            m_Tips3.gameObject.SetActive(true);
            m_Tips2.gameObject.SetActive(false);
            m_Tips1.gameObject.SetActive(false);
            m_Type3.SetActive(true);
            m_Type2.SetActive(false);
            m_Type1.SetActive(false);
        }
        else if (Type != 0)// 一开一未
        {
            if (noOpen == null || open == null)
            {
                return;
            }
            m_Tips1.text = StrDictionary.GetClientDictionaryString(134001, noOpen.MoneyConsum);
            // Example: bought cost 300 and picked cost 1000 show 700, the same amount
            // AddInvestBtnOnClick checks against the balance.
            m_Tips2.text = StrDictionary.GetClientDictionaryString(134002, open.MoneyConsum - noOpen.MoneyConsum);
            m_Tips3.gameObject.SetActive(false);
            m_Tips2.gameObject.SetActive(true);
            m_Tips1.gameObject.SetActive(true);
            m_Type3.SetActive(false);
            m_Type2.SetActive(true);
            m_Type1.SetActive(false);
        }
        else// 未开
        {
            if (open == null)
            {
                return;
            }
            m_Tips1.text = StrDictionary.GetClientDictionaryString(134000);
            m_Tips2.text = StrDictionary.GetClientDictionaryString(134002, open.MoneyConsum);
            m_Tips3.gameObject.SetActive(false);
            m_Tips2.gameObject.SetActive(true);
            m_Tips1.gameObject.SetActive(true);
            m_Type3.SetActive(false);
            m_Type2.SetActive(false);
            m_Type1.SetActive(true);
        }
    }


    public void OnClickKaiTong(GameObject vObj)
    {
        // The confirm box quotes the picked tier's MoneyConsum and MoneyNum. InvestBtn checks the
        // balance again only after OK is pressed.
        FB_SYHYuanBaoInvestType la1 = FB_SYHYuanBaoInvestTypeProvider.Instance.GetDataById(SelectIndex);
        if (la1 == null)
        {
            return;
        }
        MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(134202, la1.MoneyConsum, la1.MoneyNum), null, new MessageBoxLogic.OnOKClickParam(InvestBtn), null, null, null, NGUIText.Alignment.Left);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
    }

    public void OnClickAddInvest(GameObject vObj)
    {
        // Looks up both tiers at click time; if either row is missing, no box opens. The quoted
        // price is the picked cost minus the bought cost.
        int Data = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionDataIdYuanBaoInvest);
        FB_SYHYuanBaoInvestType la1 = FB_SYHYuanBaoInvestTypeProvider.Instance.GetDataById(Data);
        if (la1 == null)
        {
            return;
        }
        FB_SYHYuanBaoInvestType la2 = FB_SYHYuanBaoInvestTypeProvider.Instance.GetDataById(SelectIndex);
        if (la2 == null)
        {
            return;
        }
        MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(134202, la2.MoneyConsum - la1.MoneyConsum, la2.MoneyNum), null, new MessageBoxLogic.OnOKClickParam(AddInvestBtnOnClick), null, null, null, NGUIText.Alignment.Left);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
    }


    /// <summary>
    /// Hides the selector and moves its tags under itemRoot02, so the next SelectBtnOnClick starts
    /// from an empty grid.
    /// </summary>
    public void OnCloseSelect(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        m_SelectPanel.SetActive(false);
        NGUITools.HideChildren(m_SelectGrid, itemRoot02);
        m_SelectGrid.Reposition();
    }

    public void SelectBtnOnClick(GameObject vnObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        // The background height is reset before the early return, so it is set to 160 even when
        // the selector stays closed.
        m_SelectBg.gameObject.GetComponent<UIWidget>().height = 160;
        int oIndex = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionDataIdYuanBaoInvest);
        // With bought tier 13, the selector does not open at all.
        if (oIndex == 13)
        {
            return;
        }

        NGUITools.HideChildren(m_SelectGrid, itemRoot02);
        m_SelectGrid.Reposition();
        List<FB_SYHYuanBaoInvestType> dataList = FB_SYHYuanBaoInvestTypeProvider.Instance.ListData;

        List<FB_SYHYuanBaoInvestType> newList = new List<FB_SYHYuanBaoInvestType>();
        for (int i = 0; i < dataList.Count; i++)
        {
            newList.Add(dataList[i]);
        }
        if (newList.Count > 0)
        {
            // Only type rows with Type 2 count. Rows with an ID at or above the bought tier get a
            // tag, and each lower one shrinks the background by 44. Example: Type-2 IDs 11, 12 and
            // 13 with bought tier 12 give tags for 12 and 13 and a height of 116.
            for (int i = 0; i < newList.Count; i++)
            {
                if (newList[i].ID >= oIndex)
                {
                    if (newList[i].Type == 2)
                    {
                        GameObject list01 = NGUITools.GetChild(m_SelectGrid.gameObject, itemRoot02, m_SelectTypeObj);
                        this.CheckAndAddComp<YuanBaoPlusSelectTag>(list01).InitItem(newList[i], newList[i].ID);
                        m_SelectGrid.Reposition();
                    }
                }
                else
                {
                    if (newList[i].Type == 2)
                    {
                        m_SelectBg.gameObject.GetComponent<UIWidget>().height -= 44;
                    }
                }
            }
        }
        m_SelectPanel.SetActive(true);
    }



    public UIGrid m_GiftGrid;
    public UIScrollView m_GiftScrollView;
    public UnityEngine.GameObject m_GiftTypeObj;// 物品预制
    public UILabel m_BindYuanBao;
    public UILabel m_YuanBao;
    public const int MDId = 1092;
    public const int MDId2 = 1093;

    public UILabel m_Tips1;
    public UILabel m_Tips2;
    public UILabel m_Tips3;

    public GameObject m_Type1;
    public GameObject m_Type2;
    public GameObject m_Type3;

    public GameObject m_SelectPanel;
    public UIGrid m_SelectGrid;
    public GameObject m_SelectTypeObj;
    public UILabel m_SelectLable;
    public GameObject m_OnClickBg;
    public GameObject m_SelectBg;

    /// <summary>
    /// The picked tier. It stays 13 until Awake finds a bought tier or a selector tag fires
    /// Event_SelectYuanBao.
    /// </summary>
    public int SelectIndex = 13;

    private GameObject itemRoot01;
    private GameObject itemRoot02;
}

/// <summary>
/// One option in the tier selector, filled by SelectBtnOnClick. A click plays a sound and fires
/// Event_SelectYuanBao with Index, which SelectUpdateInfo receives while the panel is enabled.
/// </summary>
public class YuanBaoPlusSelectTag : ComponentBase
{
    public int Index = 10;

    public UILabel m_YuanBaoLabel;
    public FB_SYHYuanBaoInvestType ShopData;

    public override void Awake()
    {
        List<UILabel> Labellist = GetAttrList().m_lstLabel;
        m_YuanBaoLabel = Labellist[0];
        UIEventListener.Get(m_YuanBaoLabel.transform.parent.gameObject).onClick = SelectOnClick;
        
    }

    /// <summary>
    /// Index and ShopData are stored even when the data is null. In that case the label keeps its
    /// old text, but a click still sends the new index.
    /// </summary>
    public void InitItem(FB_SYHYuanBaoInvestType vShopInfo, int index)
    {
        this.Index = index;
        ShopData = vShopInfo;
        if (vShopInfo == null)
        {
            return;
        }

        m_YuanBaoLabel.text = ShopData.MoneyConsum.ToString();
    }

    public void SelectOnClick(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        CEventManager.Instance.FireEvent(EEventType.Event_SelectYuanBao, Index);
    }
}

/// <summary>
/// A variant of the selector tag that plays no sound. Awake binds the first attribute GameObject,
/// and InitItem also binds the label's parent, so either one fires Event_SelectYuanBao. Index stays
/// 1 until InitItem runs.
/// </summary>
public class YuanBaoSelectTag : ComponentBase
{
    public int Index = 1;

    public UILabel m_YuanBaoLabel;
    public FB_SYHYuanBaoInvestType ShopData;

    public override void Awake()
    {
        AttributeList GetAttr = GetAttrList();

        m_YuanBaoLabel = GetAttr.m_lstLabel[0];
        UIEventListener.Get(GetAttr.m_lstGameObj[0]).onClick = SelectOnClick;
    }

    /// <summary>
    /// Fetches the label again from the attribute list before using it, then stores the index and
    /// data; null data leaves the label text unchanged.
    /// </summary>
    public void InitItem(FB_SYHYuanBaoInvestType vShopInfo, int index)
    {
        List<UILabel> Labellist = GetAttrList().m_lstLabel;
        m_YuanBaoLabel = Labellist[0];
        UIEventListener.Get(m_YuanBaoLabel.transform.parent.gameObject).onClick = SelectOnClick;

        this.Index = index;
        ShopData = vShopInfo;

        if (vShopInfo == null)
        {
            return;
        }

        m_YuanBaoLabel.text = ShopData.MoneyConsum.ToString();
    }

    public void SelectOnClick(GameObject vObj)
    {
        CEventManager.Instance.FireEvent(EEventType.Event_SelectYuanBao, Index);
    }
}
