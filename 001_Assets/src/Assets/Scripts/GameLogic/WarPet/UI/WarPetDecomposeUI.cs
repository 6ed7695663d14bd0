/*
 * Shows the player's decomposable war-pet items in a fixed grid, lets the player pick items one at
 * a time, by category or all at once, totals the reward for the picked cells and sends the chosen
 * item GUIDs to the server. Awake wires the prefab controls, copies the decompose list out of
 * WarPetData and lays out the grid. The category buttons refill m_ShowItemList through
 * ShowListItem and then re-run InitItemList. m_SelectList holds grid cells rather than items, and
 * UpdateSelectMoney runs after each change to it so the total label and the decompose button stay
 * in step. When the server reports success, the selected cells play effects and the window fades
 * out and closes.
 */
using System;
using System.Collections.Generic;
using Games.Item;
using Shark;
using UnityEngine;

public class WarPetDecomposeUI : ComponentBase
{
    private UIScrollView m_ScrollView;
    private UIGrid m_Grid;
    private UICommonTitle m_title;
    private GameObject m_EffectPoint;
    private GameObject m_ItemPrefab;
    //下拉菜单遮罩
    private GameObject m_MaskBg;
    private GameObject m_DownArrow;
    private GameObject m_UpArrrow;
    private GameObject itemRoot01;
    private UILabel m_MoneyLabel;
    private UILabel m_DecomposeLabel;
    private UIButton m_DecomposeBtn;
    private UIButton m_UpBtn;
    private UIButton m_SkillBtn;
    private UIButton m_TalentBtn;
    private UIButton m_FragBtn;
    private UIButton m_ShowAllBtn;
    private UIButton m_SelectAllBtn;
    private UIButton m_ContatinerBtn;
    private GameObject m_CheckSprit;
    private int m_Exp = 0;
    private List<CItem> m_CacheSelectList = new List<CItem>();
    /// <summary>
    /// Items currently eligible for the grid after category filtering; InitItemList re-sorts them
    /// with WarPetData.SortFenJieItem on every rebuild.
    /// </summary>
    private List<CItem> m_ShowItemList = new List<CItem>();
    /// <summary>
    /// Grid cells chosen for decomposing, not items; ShowListItem clears it before the cells are
    /// given different items.
    /// </summary>
    private List<UIItemCtrl> m_SelectList = new List<UIItemCtrl>();

    private string DECOMPOSE_EFFECT_NAME = "WS_UI_SWzhanjia_fenjie_01";

    /// <summary>
    /// Number of grid cells InitItemList fills; items past the 60th in m_ShowItemList get no cell
    /// and cannot be picked.
    /// </summary>
    private const int BAGCOUNT = 60;

    private int MaskQuily = 2;
    /// <summary>
    /// Value from Utils.GetBitNumOfItemShowTypeList(10400), handed to every filled cell's
    /// ChangeItem.
    /// </summary>
    private int bitNum = 0;
    /// <summary>
    /// True while select-all is on; InitItemList then adds every filled cell to m_SelectList.
    /// </summary>
    private bool bSeletBtnAll = false;

    /// <summary>
    /// Read from the shared player data pool on each access rather than cached.
    /// </summary>
    private WarPetData WarPetData
    {
        get { return GameManager.gameManager.PlayerDataPool.WarPetData; }
    }

    public override void Awake()
    {
        bitNum = Utils.GetBitNumOfItemShowTypeList(10400);
        Init();
        // GetDecomposeItemList hands out a list that is given back with RecycleDItemLst, so its
        // entries are copied into m_ShowItemList before it is returned.
        List<CItem> list = WarPetData.GetDecomposeItemList();
        m_ShowItemList.AddRange(list);
        WarPetData.RecycleDItemLst(list);
        
        InitItemList();
        // Starts with select-all off and the category drop-down closed, with the up arrow showing.
        m_CheckSprit.SetActive(false);
        m_MaskBg.SetActive(false);
        m_UpArrrow.SetActive(true);
        m_DownArrow.SetActive(false);
        // OnEnable is called directly so the success listener is registered by the time Awake
        // ends.
        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_WarPetDecomposeSuccess, OnDecomposeSuccess);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_WarPetDecomposeSuccess, OnDecomposeSuccess);
    }

    public override void OnDestroy()
    {
        // Destroys the grid cells under itemRoot01, drops references, and unregisters the success
        // listener through OnDisable.
        NGUITools.DestroyChildren(itemRoot01.transform);
        m_MoneyLabel = null;
        m_DecomposeLabel = null;
        m_ScrollView = null;
        m_Grid = null;
        m_DecomposeBtn = null;
        itemRoot01 = null;
        m_SelectList.Clear();
        m_CacheSelectList.Clear();
        m_ShowItemList.Clear();
        OnDisable();
    }

    private void Init()
    {
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }

        // The attribute list indexes are fixed by the prefab: objects 0–7 and labels 0–1 are the
        // controls below, button 1 opens the drop-down, button 7 closes it and button 8 filters to
        // JingYanDan items.
        AttributeList attrList = this.GetAttrList();
        m_ScrollView = attrList.m_lstGameObj[0].GetComponent<UIScrollView>();
        m_Grid = attrList.m_lstGameObj[1].GetComponent<UIGrid>();
        m_title = CheckAndAddComp<UICommonTitle>(attrList.m_lstGameObj[2], true, null);
        //战甲分解
        m_title.Init(593, true, false, MONEYTYPE.MONEY_BIND, MONEYTYPE.MONEY_TICKET, MONEYTYPE.MONEY_TIAN_BI,
            MONEYTYPE.NONE);
        m_EffectPoint = attrList.m_lstGameObj[3];
        m_ItemPrefab = attrList.m_lstGameObj[4];
        m_MaskBg = attrList.m_lstGameObj[5];
        m_DownArrow = attrList.m_lstGameObj[6];
        m_UpArrrow = attrList.m_lstGameObj[7];

        m_MoneyLabel = attrList.m_lstLabel[0];
        m_DecomposeLabel = attrList.m_lstLabel[1];
        m_DecomposeBtn = attrList.m_lstUIButton[0];
        m_SkillBtn = attrList.m_lstUIButton[2];
        m_TalentBtn = attrList.m_lstUIButton[3];
        m_FragBtn = attrList.m_lstUIButton[4];
        m_ShowAllBtn = attrList.m_lstUIButton[5];
        m_SelectAllBtn = attrList.m_lstUIButton[6];
        // The decompose and select-all buttons use UIEventListener.onClick, which replaces any
        // earlier handler, while the other buttons append EventDelegates.
        UIEventListener.Get(m_DecomposeBtn.gameObject).onClick = DecomposeBtnOnClick;
        attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(UpArrowOnClick));
        attrList.m_lstUIButton[7].onClick.Add(new EventDelegate(DownArrowOnClick));

        m_SkillBtn.onClick.Add(new EventDelegate(ShowSkill));
        m_TalentBtn.onClick.Add(new EventDelegate(ShowTalent));
        m_FragBtn.onClick.Add(new EventDelegate(ShowFrag));
        m_ShowAllBtn.onClick.Add(new EventDelegate(ShowAll));
        attrList.m_lstUIButton[8].onClick.Add(new EventDelegate(ShowJingYanDan));
        UIEventListener.Get(attrList.m_lstUIButton[6].gameObject).onClick = SelectAllBtn;
        // The child named True is the check mark, and its active state is what
        // SelectAllBtn(GameObject) reads as the current select-all state.
        m_CheckSprit = m_SelectAllBtn.gameObject.transform.Find("True").gameObject;
    }

    /// <summary>
    /// 初始化物品列表
    /// </summary>
    private void InitItemList()
    {
        // Recomputes the total from whatever m_SelectList already holds, before the cells are
        // reassigned.
        UpdateSelectMoney();
        List<CItem> list = m_ShowItemList;
        //  背包中  装备
        WarPetData.SortFenJieItem(list);

        ////////////  item列表  /////////////
        NGUITools.HideChildren(m_Grid, itemRoot01);

        int listCount = list.Count;
        // The loop always runs BAGCOUNT times; cells at index listCount or above are emptied with
        // ChangeItem(null).
        for (int i = 0; i < BAGCOUNT; i++)
        {
            //将道具添加
            GameObject item = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_ItemPrefab);
            UIItemCtrl itemCtrl = CheckAndAddComp<UIItemCtrl>(item, true, null);
            if (i < listCount)
            {
                // With select-all on, each filled cell joins m_SelectList, and SelectAllBtn()
                // marks them after the loop.
                if (bSeletBtnAll && !m_SelectList.Contains(itemCtrl))
                    m_SelectList.Add(itemCtrl);
                itemCtrl.ChangeItem(list[i],bitNum);
                UIEventListener.Get(item).onClick = OnSelectItem;
                
                ///////   精元丹默认选中   ///////////
                if (WarPetData.HasWarPetJingYanDan())
                {
                    FB_WarPetItemDecompose warPetDecompose = FB_WarPetItemDecomposeProvider.Instance.GetDataById(itemCtrl.Item.ItemId);
                    if (warPetDecompose != null)
                    {
                        if (warPetDecompose.Type == (int)EWarPetItemType.JingYanDan)
                        {
                            if (!m_SelectList.Contains(itemCtrl))
                                m_SelectList.Add(itemCtrl);
                            itemCtrl.SetSelect(true);
                            UpdateSelectMoney();
                        }
              
                    }
              
                }
            }
            else
            {
                itemCtrl.ChangeItem(null);
            }
        }

        if (bSeletBtnAll)
            SelectAllBtn();
        m_Grid.Reposition();
        m_ScrollView.ResetPosition();
    }

    /// <summary>
    /// 全选按钮
    /// </summary>
    private void SelectAllBtn()
    {
        for (int i = 0; i < m_SelectList.Count; i++)
        {
            m_SelectList[i].SetSelect(true);
            UpdateSelectMoney();
        }
    }

    /// <summary>
    /// 更新分解获取所得银币
    /// </summary>
    private void UpdateSelectMoney()
    {
        // Sums Decompose × ItemCount over the selected cells; for example, cells with entries 50×3
        // and 20×1 give m_Exp = 150 + 20 = 170.
        int getMoney = 0;
        m_Exp = 0;
        for (int i = 0; i < m_SelectList.Count; i++)
        {
            UIItemCtrl itemCtrl = m_SelectList[i];
            FB_WarPetItemDecompose warPetDecompose = FB_WarPetItemDecomposeProvider.Instance.GetDataById(itemCtrl.Item.ItemId);
            if (warPetDecompose != null)
            {
                getMoney = warPetDecompose.Decompose*itemCtrl.Item.ItemCount;
            }
            m_Exp += getMoney;
        }

        m_MoneyLabel.text = GetMoneyBigCount(m_Exp);
        // The decompose button is clickable only when the total is positive.
        m_DecomposeBtn.isEnabled = (m_Exp > 0);
    }

    /// <summary>
    /// 比如: 0.01w 转换 100w
    /// </summary>
    /// <param name="nMoney"></param>
    /// <returns></returns>
    public static string GetMoneyBigCount(long nMoney)
    {
        // Integer division picks the first threshold the value reaches and drops the remainder;
        // for example, 2,500,000 passes the 1,000,000 test and is divided by 10,000, giving "250"
        // followed by dictionary string 1663033, while 999,999 is returned as plain digits.
        if (nMoney/10000000000000000 > 0)
        {
            nMoney /= 10000000000000000;
            return nMoney + StrDictionary.GetClientDictionaryString(1663030);
        }
        else if (nMoney/1000000000000 > 0)
        {
            nMoney /= 1000000000000;
            return nMoney + StrDictionary.GetClientDictionaryString(1663031);
        }
        else if (nMoney/100000000 > 0)
        {
            nMoney /= 100000000;
            return nMoney + StrDictionary.GetClientDictionaryString(1663032);
        }
        else if (nMoney/1000000 > 0)
        {
            nMoney /= 10000;
            return nMoney + StrDictionary.GetClientDictionaryString(1663033);
        }
        else
            return nMoney.ToString();
    }

    /// <summary>
    /// 选中Item
    /// </summary>
    /// <param name="go"></param>
    private void OnSelectItem(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundConst.OpenUISound);
        UIItemCtrl select = CheckAndAddComp<UIItemCtrl>(go, true, null);

        // Ignores taps on empty cells and on items whose GUID is negative.
        if (select == null)
            return;
        if (select.Item == null)
            return;
        if (select.Item.ItemGuid < 0)
            return;

        //判断是否有值,有值则取消
        if (select.IsSelect)
        {
            m_SelectList.Remove(select);
            select.SetSelect(false);
        }
        else //无值则加入
        {
            if (!m_SelectList.Contains(select))
                m_SelectList.Add(select);
            select.SetSelect(true);
        }

        // Lights the check mark once the selected cell count reaches the shown item count.
        bool bSelectAll = m_SelectList.Count >= m_ShowItemList.Count;
        m_CheckSprit.SetActive(bSelectAll);

        UpdateSelectMoney();
    }

    /// <summary>
    /// 碎片按钮
    /// </summary>
    private void ShowFrag()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundConst.ButtonClickSound);
        ShowListItem(WarPetItemType.Type_Frag);
    }

    private void ShowAll()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundConst.ButtonClickSound);
        ShowListItem(WarPetItemType.Type_All);
    }

    /// <summary>
    /// 技能书分解类型ID = 2
    /// </summary>
    private void ShowSkill()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundConst.ButtonClickSound);
        ShowListItem(WarPetItemType.Type_Skill);
    }

    /// <summary>
    ///天赋书类型的分解ID = 1
    /// </summary>
    private void ShowTalent()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundConst.ButtonClickSound);
        ShowListItem(WarPetItemType.Type_Talent);
    }

    /// <summary>
    ///经验丹
    /// </summary>
    private void ShowJingYanDan()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundConst.ButtonClickSound);
        ShowListItem(WarPetItemType.Type_JingYanDan);
    }

    /// <summary>
    /// 根据分解ID显示item
    /// </summary>
    /// <param name="vType"></param>
    private void ShowListItem(WarPetItemType vType)
    {
        // Rebuilds m_ShowItemList from a fresh decompose list, keeping entries whose decompose
        // table Type matches the chosen category (Type_All keeps every entry), then closes the
        // drop-down and lays out the grid again.
        List<CItem> lst = WarPetData.GetDecomposeItemList();
        m_ShowItemList.Clear();
        // Selection is cleared because the cells are about to hold different items.
        m_SelectList.Clear();
        for (int i = 0; i < lst.Count; ++i)
        {
            var waprPet = FB_WarPetItemDecomposeProvider.Instance.GetDataById(lst[i].ItemId);
            if (vType == WarPetItemType.Type_Frag)
            {
                if (waprPet.Type == (int)EWarPetItemType.SuiPian)
                    m_ShowItemList.Add(lst[i]);
            }
            else if (vType == WarPetItemType.Type_Talent)
            {
                if (waprPet.Type == (int)EWarPetItemType.TianFu)
                    m_ShowItemList.Add(lst[i]);
            }
            else if (vType == WarPetItemType.Type_Skill)
            {
                if(waprPet.Type == (int)EWarPetItemType.SKill)
                    m_ShowItemList.Add(lst[i]);
            }
            else if (vType == WarPetItemType.Type_JingYanDan)
            {
                if(waprPet.Type == (int)EWarPetItemType.JingYanDan)
                    m_ShowItemList.Add(lst[i]);
            }
            else
            {
                 m_ShowItemList.Add(lst[i]);

            }
           
        }
        // The fetched list is handed back only after its entries have been copied.
        WarPetData.RecycleDItemLst(lst);
        SetContainName(vType);
        m_MaskBg.SetActive(false);
        m_DownArrow.SetActive(false);
        m_UpArrrow.SetActive(true);
        InitItemList();
    }

    /// <summary>
    /// 改变选中嵌套名
    /// </summary>
    /// <param name="vType"></param>
    private void SetContainName(WarPetItemType vType)
    {
        // Stays 0 for a value the switch does not list; every WarPetItemType value here has its
        // own label id.
        int langId = 0;
        switch (vType)
        {
            case WarPetItemType.Type_All:
                langId = 30008091;
                break;
            case WarPetItemType.Type_Frag:
                langId = 30008092;
                break;
            case WarPetItemType.Type_Talent:
                langId = 30008093;
                break;
            case WarPetItemType.Type_Skill:
                langId = 30008094;
                break;
            case WarPetItemType.Type_JingYanDan:
                langId = 30008098;
                break;
        }

        UIManager.SetLabel(m_DecomposeLabel, StrDictionary.GetClientDictionaryString(langId));
    }


    /// <summary>
    /// 分解处理
    /// </summary>
    /// <param name="vGo"></param>
    private void DecomposeBtnOnClick(GameObject vGo)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundConst.ButtonClickSound);
        // Nothing is sent when no cell is selected.
        if (m_SelectList.Count == 0)
            return;
        // When WarPetData reports a high-quality item in the selection, a confirm box names it and
        // only ClickOk sends the request; otherwise the request goes out at once.
        if (WarPetData.HaveGoodQuality(m_SelectList))
        {
            string name = StrDictionary.GetClientDictionaryString(30008112, WarPetData.GetGoodItem(m_SelectList));
            string content = StrDictionary.GetClientDictionaryString(1662401);
            MessageBoxLogic.OpenOKCancelBox(name, content, ClickOk);
        }
        else
        {
            SendMsg();
        }
    }

    private void ClickOk()
    {
        // Sends CG_Level2PwdShow ahead of the decompose request.
        CG_Level2PwdShow msg = new CG_Level2PwdShow();
        NetworkSystem.Instance.SendMessage(msg);
        SendMsg();
    }

    private void SendMsg()
    {
        // Collects the GUID of each selected cell's item into one CG_DecomposeWarPetItem message.
        List<long> list = new List<long>();

        for (int i = 0; i < m_SelectList.Count; i++)
        {
            // Set once per selected cell, so it ends at 0.5 for any non-empty selection.
            GameManager.gameManager.PlayerDataPool.CombatPowerDelayTime = 0.5f;
            list.Add(m_SelectList[i].Item.ItemGuid);
        }

        CG_DecomposeWarPetItem msg = new CG_DecomposeWarPetItem();
        msg.DecomposeList.AddRange(list);
        NetworkSystem.Instance.SendMessage(msg);
    }

    /// <summary>
    /// 分解成功后处理(唤起序列动画)
    /// </summary>
    private void OnDecomposeSuccess()
    {
        // m_SelectList is not cleared here, so the loop below works on the chosen cells plus any
        // that InitItemList adds back.
        InitItemList(); //重新装入经验值
        for (int i = 0; i < m_SelectList.Count; i++)
        {
            // The absorb effect plays on a cell unless mission flag FJ_GetHappyHighQiuality is set
            // and the item's quality is 4 or more; the decompose sound plays for every selected
            // cell.
            if (!GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.FJ_GetHappyHighQiuality) || m_SelectList[i].Item.GetQuality() < 4)
            {
                EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_shenpu_07_tunshi", m_SelectList[i].gameObject, 0,
                "WS_UI_shenpu_07_tunshi", 1000);
            }
            GameManager.gameManager.SoundManager.PlaySoundEffect(SoundConst.WarPetDecompose);
        }
        EffectManager.Instance.CreateEffect("WSUIEffect/WS_ui_shenwen_06", m_EffectPoint, 0, "WS_ui_shenwen_06", 1000);
        // Without a TweenAlpha on this object the window stays open; with one, a one-second
        // reverse fade ends in OnCloseBtnClick.
        TweenAlpha comAlpha = gameObject.GetComponent<TweenAlpha>();
        if (comAlpha != null)
        {
            comAlpha.duration = 1f;
			comAlpha.SetOnFinished(new EventDelegate.Callback(OnCloseBtnClick));
            comAlpha.PlayReverse();
        }
    }

    public void OnCloseBtnClick()
    {
        // Fires Event_UpdateInfoAfterLingBaoDecompose before closing the window.
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateInfoAfterLingBaoDecompose, null);
        UIManager.CloseUI((int)EUIType.WarPetDecomposeUI);
    }

    /// <summary>
    /// 全选按钮
    /// </summary>
    /// <param name="vGo"></param>
    private void SelectAllBtn(GameObject vGo)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundConst.ButtonClickSound);
        // The check mark's state is the toggle: turning it off empties m_SelectList and zeroes the
        // total, while turning it on only sets bSeletBtnAll and leaves InitItemList to add and
        // mark every filled cell.
        if (m_CheckSprit.activeSelf)
        {
            m_CheckSprit.SetActive(false);
            bSeletBtnAll = false;
            m_SelectList.Clear();
            UpdateSelectMoney();
        }
        else
        {
            m_CheckSprit.SetActive(true);
            bSeletBtnAll = true;
        }

        InitItemList();
    }

    private void DownArrowOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundConst.ButtonClickSound);
        m_MaskBg.SetActive(false);
        m_DownArrow.SetActive(false);
        m_UpArrrow.SetActive(true);
    }

    /// <summary>
    /// Opens the category drop-down by showing the mask and the down arrow; DownArrowOnClick
    /// reverses this.
    /// </summary>
    private void UpArrowOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundConst.ButtonClickSound);
        m_MaskBg.SetActive(true);
        m_DownArrow.SetActive(true);
        m_UpArrrow.SetActive(false);
    }

    /// <summary>
    /// Categories for ShowListItem; each one maps to an EWarPetItemType in the filter and to a
    /// label id in SetContainName.
    /// </summary>
    private enum WarPetItemType
    {
        Type_All = 0,
        Type_Frag = 1,
        Type_Talent = 2,
        Type_Skill = 3,
        Type_JingYanDan = 4,
    }
}
