/*
 * Shows the player's decomposable soul-power items in a fixed grid, lets the player toggle which
 * ones to break down, and shows the summed currency yield per coin type. Awake builds the widgets,
 * copies the item list from the player data pool, and pre-selects certain items. Each selection
 * change recomputes the five totals and enables the decompose button. Pressing the button sends
 * the chosen item guids to the server and closes the panel. A success event refreshes the grid and
 * plays effects on the selected slots.
 */
using Shark;
using System;
using System.Collections.Generic;
using UnityEngine;
using Games.Item;

public class SoulPowerDecomposeUI : ComponentBase
{
    private UIScrollView m_ScrollView;
    private UIGrid m_Grid; 
    private UICommonTitle m_title;
    private GameObject m_EffectPoint;
    private GameObject m_ItemPrefab;
    private GameObject m_MaskBg;
    private GameObject itemRoot01;
    private UILabel m_MoneyLabel1;
    private UILabel m_MoneyLabel2;
    private UILabel m_MoneyLabel3;
    private UILabel m_MoneyLabel4;
    private UILabel m_MoneyLabel5;
    private UIButton m_DecomposeBtn;
    private UIButton m_ContatinerBtn;
    List<Games.Item.CItem> m_CacheSelectList = new List<Games.Item.CItem>();
    List<Games.Item.CItem> m_ShowItemList = new List<Games.Item.CItem>();

    private int m_Exp1;
    private int m_Exp2;
    private int m_Exp3;
    private int m_Exp4;
    private int m_Exp5;


    List<UIItemCtrl> m_SelectList = new List<UIItemCtrl>();
    const int BAGCOUNT = 63;
    /// <summary>
    /// Not read by any method in this class; the success effects use their own literal names.
    /// </summary>
    string DECOMPOSE_EFFECT_NAME = "WS_UI_SWzhanjia_fenjie_01";
    /// <summary>
    /// Display bit mask passed to every UIItemCtrl.ChangeItem call. It is computed once in Awake.
    /// </summary>
    int bitNum = 0;
    /// <summary>
    /// True only during the first InitItemList call. Later refreshes therefore keep the player's
    /// manual selection instead of re-applying the automatic pre-selection.
    /// </summary>
    bool m_IsAwake = true;

    SoulPowerData SoulPowerData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.SoulPowerData;
        }
    }

    public override void Awake()
    {
        // The bit mask must exist before InitItemList, because that method passes it to each slot.
        bitNum = Utils.GetBitNumOfItemShowTypeList((int)CLIENT_ITEM_SHOW_TYPE.CIST_SOULDECOMPOSE);
        // Init must run first: UpdateSelectMoney, inside InitItemList, writes to the labels and
        // the button that Init assigns.
        Init();
        List<CItem> ssList = this.SoulPowerData.GetDecomposeItemList();
        // Copies the items out, so the fetched list can be returned through RecycleCItemLst while
        // this panel keeps its own list.
        m_ShowItemList.AddRange(ssList);
        this.SoulPowerData.RecycleCItemLst(ssList);
        InitItemList();
        SelectAllBtn();
        m_MaskBg.SetActive(false);
        // Registers the success listener. The matching unregister runs from OnDestroy through
        // OnDisable.
        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_SoulPowerDecomposeSuccess, OnDecomposeSuccess);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SoulPowerDecomposeSuccess, OnDecomposeSuccess);
    }

    public override void OnDestroy()
    {
        NGUITools.DestroyChildren(itemRoot01.transform);
        m_MoneyLabel1 = null;
        m_MoneyLabel2 = null;
        m_MoneyLabel3 = null;
        m_MoneyLabel4 = null;
        m_MoneyLabel5 = null;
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
        if (null == itemRoot01)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }

        // The indexes map to slots configured on the prefab's attribute list. Reordering those
        // entries there breaks these lookups.
        AttributeList att = GetAttrList();
        m_ScrollView = att.m_lstGameObj[0].GetComponent<UIScrollView>();
        m_Grid = att.m_lstGameObj[1].GetComponent<UIGrid>();
        m_title = CheckAndAddComp<UICommonTitle>(att.m_lstGameObj[2]);
        m_title.Init((int)UIWidgetID.DecomposeSoulPower);
        m_EffectPoint = att.m_lstGameObj[3];
        m_ItemPrefab = att.m_lstGameObj[4];
        m_MaskBg = att.m_lstGameObj[5];
        m_MoneyLabel1 = att.m_lstLabel[0];
        m_MoneyLabel2 = att.m_lstLabel[1];
        m_MoneyLabel3 = att.m_lstLabel[2];
        m_MoneyLabel4 = att.m_lstLabel[3];
        m_MoneyLabel5 = att.m_lstLabel[4];
        m_DecomposeBtn = att.m_lstUIButton[0];
        UIEventListener.Get(m_DecomposeBtn.gameObject).onClick = DecomposeBtnOnClick;
    }

    void InitItemList()
    {
        UpdateSelectMoney();
        List<CItem> ss = m_ShowItemList;
        SoulPowerData.SortFenJieItem(ss);

        // Hides the existing slots so that GetChild can reuse them, instead of adding more on each
        // refresh.
        NGUITools.HideChildren(m_Grid, itemRoot01);
        int count = ss.Count;
        // Always fills exactly BAGCOUNT slots. Items past index 62 are not shown, and slots past
        // the item count are cleared with a null item.
        for (int i = 0; i < BAGCOUNT; ++i)
        {
            GameObject go = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_ItemPrefab);
            UIItemCtrl ctrl = CheckAndAddComp<UIItemCtrl>(go);
            if (i < count)
            {
                ctrl.ChangeItem(ss[i], bitNum);
                UIEventListener.Get(go).onClick = OnSelectItem;
                // On the first build, only items with these five hard-coded ids are auto-selected.
                // SelectAllBtn then marks them.
                if (m_IsAwake && (ss[i].ItemId == 109250012 || ss[i].ItemId == 109250013 || ss[i].ItemId == 109250014 || ss[i].ItemId == 109250015 || ss[i].ItemId == 109250016))
                {
                    m_SelectList.Add(ctrl);
                }
            }
            else
            {
                ctrl.ChangeItem(null);
            }
        }
        m_IsAwake = false;
        UpdateSelectMoney();
        m_Grid.Reposition();
        m_ScrollView.ResetPosition();
    }

    void SelectAllBtn()
    {
        for (int i = 0; i < m_SelectList.Count; i++)
        {
            m_SelectList[i].SetSelect(true);
        }
        UpdateSelectMoney();
    }

    /// <summary>
    /// Rebuilds the totals from scratch on every call. Each selected item adds MoneyCost times
    /// ItemCount to the total for its money type. For example, cost 50 with a count of 3 adds 150.
    /// Items with no table row, or with another money type, add nothing.
    /// </summary>
    void UpdateSelectMoney()
    {
   
        m_Exp1 = 0;
        m_Exp2 = 0;
        m_Exp3 = 0;
        m_Exp4 = 0;
        m_Exp5 = 0;

        for (int i = 0; i < m_SelectList.Count; ++i)
        {
            UIItemCtrl ctrl = m_SelectList[i];
            FB_SoulPowerDecompose itemFenJie = FB_SoulPowerDecomposeProvider.Instance.GetDataById(ctrl.Item.ItemId);
            if (itemFenJie != null)
            {
                if (itemFenJie.MoneyType == (int)MONEYTYPE.MONEYTYPE_WHITESOULCOIN)
                {
                    m_Exp1 += itemFenJie.MoneyCost * ctrl.Item.ItemCount;
                }
                else if (itemFenJie.MoneyType == (int)MONEYTYPE.MONEYTYPE_GOLDSOULCOIN)
                {
                    m_Exp2 += itemFenJie.MoneyCost * ctrl.Item.ItemCount;
                }
                else if (itemFenJie.MoneyType == (int)MONEYTYPE.MONEYTYPE_PURPLESOULCOIN)
                {
                    m_Exp3 += itemFenJie.MoneyCost * ctrl.Item.ItemCount;
                }
                else if (itemFenJie.MoneyType == (int)MONEYTYPE.MONEYTYPE_BLUESOULCOIN)
                {
                    m_Exp4 += itemFenJie.MoneyCost * ctrl.Item.ItemCount;
                }
                else if (itemFenJie.MoneyType == (int)MONEYTYPE.MONEYTYPE_GREENSOULCOIN)
                {
                    m_Exp5 += itemFenJie.MoneyCost * ctrl.Item.ItemCount;
                }
            }
        }

       
        m_MoneyLabel1.text = GetMoneyBigCount(m_Exp1);
        m_MoneyLabel2.text = GetMoneyBigCount(m_Exp2);
        m_MoneyLabel3.text = GetMoneyBigCount(m_Exp3);
        m_MoneyLabel4.text = GetMoneyBigCount(m_Exp4);
        m_MoneyLabel5.text = GetMoneyBigCount(m_Exp5);
        
        // The button is enabled only if at least one total is positive. Selecting only items that
        // yield nothing therefore leaves it disabled.
        m_DecomposeBtn.isEnabled = (m_Exp1 > 0 || m_Exp2 > 0 || m_Exp3 > 0|| m_Exp4 > 0 || m_Exp5 > 0);
    }

    /// <summary>
    /// Shortens large amounts with a dictionary suffix, checking the largest unit first. Integer
    /// division truncates the result. Amounts below 1,000,000 print in full, so 999,999 shows as
    /// "999999". From 1,000,000 up to the next threshold the value is divided by 10,000, so
    /// 2,500,000 becomes 250 plus suffix 1663033. Zero and negative amounts fall through to plain
    /// digits.
    /// </summary>
    public static string GetMoneyBigCount(long nMoney)
    {
        if ((nMoney / 10000000000000000) > 0)
        {
            nMoney = (nMoney / 10000000000000000);
            return nMoney + StrDictionary.GetClientDictionaryString(1663030);
        }
        else if ((nMoney / (1000000000000)) > 0)
        {
            nMoney = (nMoney / (1000000000000));
            return nMoney + StrDictionary.GetClientDictionaryString(1663031);
        }
        else if ((nMoney / (100000000)) > 0)
        {
            nMoney = (nMoney / (100000000));
            return nMoney + StrDictionary.GetClientDictionaryString(1663032);
        }
        else if ((nMoney / (1000000)) > 0)
        {
            nMoney = (nMoney / (10000));
            return nMoney + StrDictionary.GetClientDictionaryString(1663033);
        }
        else
        {
            return nMoney.ToString();
        }

    }

    void OnSelectItem(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SOUND_EVENT.UI_MALL_CHECKBOX, 1);
        // Slots without a UIItemCtrl get one here. The null checks below guard empty slots, whose
        // item was cleared.
        UIItemCtrl ctrl = CheckAndAddComp<UIItemCtrl>(go);
        if (ctrl == null)
        {
            return;
        }

        if (ctrl.Item == null)
        {
            return;
        }

        // Items with a negative guid cannot be selected.
        if (ctrl.Item.ItemGuid < 0)
        {
            return;
        }

        // Toggles the selection. The Contains check keeps each control in the list at most once.
        if (ctrl.IsSelect)
        {
            m_SelectList.Remove(ctrl);
            ctrl.SetSelect(false);
        }
        else
        {
            if (!m_SelectList.Contains(ctrl))
            {
                m_SelectList.Add(ctrl);
            }
            ctrl.SetSelect(true);
        }

        UpdateSelectMoney();
    }

    void DecomposeBtnOnClick(GameObject vGo)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SOUND_EVENT.UI_GM_SHEZHI_CLICK, 1);
        // An empty selection sends nothing.
        if (m_SelectList.Count == 0)
        {
            return;
        }

        SendMsg();
    }



    void ClickOk()
    {
        CG_Level2PwdShow msg = new CG_Level2PwdShow();
        NetworkSystem.Instance.SendMessage(msg);
        SendMsg();
    }

    /// <summary>
    /// Sends the guids of all selected slots in one message, then closes the panel without waiting
    /// for the server reply.
    /// </summary>
    void SendMsg()
    {
        List<long> guidList = new List<long>();

        for (int i = 0; i < m_SelectList.Count; ++i)
        {
            guidList.Add(m_SelectList[i].Item.ItemGuid);
        }
        CG_DecomposeSoulPower msg = new CG_DecomposeSoulPower();
        msg.DecomposeIdList.AddRange(guidList);
        NetworkSystem.Instance.SendMessage(msg);
        OnCloseBtnClick();
    }

    void OnDecomposeSuccess()
    {        
        GameManager.gameManager.UpAndRedPointManager.CheckSoulPowerRedPoint();
        // Refreshes the slots, but m_SelectList is not cleared. The loop below therefore plays its
        // effects on the same slot objects that were selected.
        InitItemList();
        for (int i = 0; i < m_SelectList.Count; i++)
        {
            // The absorb effect is skipped only when the mission flag is set and the item quality
            // is GOLD or higher. Every selected slot still plays the sound.
            if (!GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((EMissionFlagId)((int)(EMissionFlagId.EHT_MFI_HunyinFenjie))) || m_SelectList[i].Item.GetQuality()<(int) SoulAnalysisView.Quality.GOLD)
            {
                EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_shenpu_07_tunshi", m_SelectList[i].gameObject, 0, "WS_UI_shenpu_07_tunshi", 1000);
            }
            GameManager.gameManager.SoundManager.PlaySoundEffect(23051, 1);

        }
        EffectManager.Instance.CreateEffect("WSUIEffect/WS_ui_shenwen_06", m_EffectPoint, 0, "WS_ui_shenwen_06", 1000);
        // If a TweenAlpha exists, fades the panel out over one second and closes it when the fade
        // ends. Without a TweenAlpha, this handler does not close the panel.
        TweenAlpha tw = gameObject.GetComponent<TweenAlpha>();
        if (tw != null)
        {
            tw.duration = 1f;
            tw.SetOnFinished(OnCloseBtnClick);
            tw.PlayReverse();
        }
    }

    public void OnCloseBtnClick()
    {
        UIManager.CloseUI((int)UIWidgetID.DecomposeSoulPower);
    }
}
