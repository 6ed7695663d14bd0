/*
 * Shows the result of a 鉴宝阁 request as a popup: on enable it sends a `RequestType` -1 query and
 * subscribes to `Event_JianBaoGeResult`, whose item and number lists reach `SetJianBaoGeTip`. That
 * method copies the lists, resets the grid and scroll position, and starts a timer whose
 * `ShowItem` callback adds one `TreasureShowItem` per tick with an effect and a sound. `ShowItem`
 * removes the timer once the index passes the list. The one/ten buttons use the same
 * confirm-or-send logic as `JianBaoGePanel`, with their own static count, so the player can repeat
 * a request from the popup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Shark;
using Games.Item;

public class JianBaoGeTip:ComponentBase
{
    private UIPanel m_Panel;
    private UIScrollView m_SV;
    private UIGrid m_Grid;
    private GameObject m_Item;
    private UILabel m_OneName;
    private UILabel m_TenName;
    private GameObject m_ItemRoot01;
    private MissionContainer m_Missions { get { return GameManager.gameManager.MissionManager.Missions; } }
    /// <summary>
    /// `vItemList` and `vStrNum` are parallel lists: entry i of each is passed together to one
    /// `TreasureShowItem`; `nIndex` is the next entry to reveal.
    /// </summary>
    private List<CItem> vItemList;
    private List<int> vStrNum;
    private int nIndex;
    /// <summary>
    /// Id of the reveal timer, -1 until one is created.
    /// </summary>
    private int m_TimerNum;
    /// <summary>
    /// Static so the static `OnClickOK` can read the count set by the button handlers; it is
    /// separate from the panel's field of the same name.
    /// </summary>
    private static Int32 m_JianBaoNum;

    //初始化参数
    private void InitVariables()
    {
        // Guards against creating a second root node if `InitVariables` runs again.
        if (m_ItemRoot01 == null)
        {
            m_ItemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }

        vItemList = new List<CItem>();
        vStrNum = new List<int>();
        m_TimerNum = -1;

        m_JianBaoNum = 1;
    }

    //初始化组件对象引用
    private void InitInspector()
    {
        AttributeList attributeList = GetAttrList();
        List<GameObject> listGameObj = attributeList.m_lstGameObj;
        List<UILabel> listLabel = attributeList.m_lstLabel;
        List<UIButton> listUIButton = attributeList.m_lstUIButton;

        m_Panel = listGameObj[0].GetComponent<UIPanel>();
        // The panel and the scroll view live on the same object, and both are reset before each
        // reveal.
        m_SV = listGameObj[0].GetComponent<UIScrollView>();
        m_Grid = listGameObj[1].GetComponent<UIGrid>();
        m_Item = listGameObj[2];
        m_OneName = listGameObj[3].GetComponent<UILabel>();
        listUIButton[0].onClick.Add(new EventDelegate(OnOneBtnClick));
        m_TenName = listGameObj[4].GetComponent<UILabel>();
        listUIButton[1].onClick.Add(new EventDelegate(OnTenBtnClick));
        listUIButton[2].onClick.Add(new EventDelegate(OnCloseBtnClick));       
    }

    public override void Awake()
    {
        this.InitVariables();
        this.InitInspector();

        OnEnable();
        Start();
    }

    void Start()
    { }

    public override void OnEnable()
    {
        GetMsg();

        CEventManager.Instance.RegisterEvent<List<CItem>, List<Int32>>(EEventType.Event_JianBaoGeResult, SetJianBaoGeTip);
    }

    public override void Update()
    { }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<List<CItem>, List<Int32>>(EEventType.Event_JianBaoGeResult, SetJianBaoGeTip);
    }

    void Dispose()
    { }

    public override void OnDestroy()
    {
        Dispose();
        OnDisable();
    }

    public void OnShow()
    { }

    public void OnHide ()
    { }

    private void SetJianBaoGeTip(List<CItem> Item, List<int> StrNum)
    {
        // A null item list is ignored; `StrNum` is not checked and must be at least as long as
        // `Item`, or `ShowItem` will index past its end.
        if (Item == null)
        {
            return;
        }

        SetButtonInfo();
        
        NGUITools.HideChildren(m_Grid, m_ItemRoot01);

        // The incoming lists are copied into this object's own lists and `nIndex` restarts, so a
        // new result replaces one still being revealed.
        vItemList.Clear();
        vStrNum.Clear();
        nIndex = 0;
        vItemList.AddRange(Item);
        vStrNum.AddRange(StrNum);
        // An empty result closes this popup (UI 822) instead of showing an empty grid.
        if (vItemList.Count == 0)
        {
            UIManager.CloseUI(822, true);
            return;
        }
        // A single item is placed at the origin; more items start the grid at (-288, 82).
        if (vItemList.Count == 1)
        {
            m_Grid.transform.localPosition = new Vector3(0, 0, 0);
        }
        else
        {
            m_Grid.transform.localPosition = new Vector3(-288, 82);
        }
        // The scroll view and clip offset are reset so each result starts from the top.
        m_SV.transform.localPosition = new Vector3(0, 0, 0);
        m_Panel.clipOffset = new Vector2(0f, 0f);
        // The old timer is removed first, so two reveal timers never run at the same time.
        RemoveTimer(m_TimerNum);
        m_TimerNum = CreateAndAddTimer(0f, 0.2f, -1, false, ShowItem);
    }
    public void ShowItem(object o)
    {
        // Ends the reveal by removing its own timer once every entry has been added.
        if (nIndex >= vItemList.Count)
        {
            RemoveTimer(m_TimerNum);
            return;
        }

        // Each tick adds a new child from the template instead of reusing hidden ones.
        GameObject itemObj = NGUITools.AddChild(m_Grid.gameObject, m_Item, false);
        CheckAndAddComp<TreasureShowItem>(itemObj).Init(vItemList[nIndex], vStrNum[nIndex]);
        m_Grid.Reposition();
        nIndex++;
        // The effect is created only when `EffectPoint` has no child, so a template that already
        // has one is not given a second.
        GameObject EffectPoint = itemObj.transform.Find("EffectPoint").gameObject;

        if (EffectPoint.transform.childCount == 0)
        {
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_wupin_03_tip", EffectPoint, 0, "BG_UI_baoxiang_03");
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(22013, 1.0f);
    }

    private void SetButtonInfo()
    {
        Int32 itemIndex = m_Missions.GetMissionDataById(EMissionDataId.MISSIONDATA_ITEM_SYHJIANBAOGE);
        FB_SYHJianBaoGe fB_SYHJianBaoGe = FB_SYHJianBaoGeProvider.Instance.GetDataById(itemIndex);
        if (fB_SYHJianBaoGe == null)
        {
            return;
        }

        FB_ShopItem fB_ShopItem = FB_ShopItemProvider.Instance.GetDataById(fB_SYHJianBaoGe.ShopItemId);
        if (fB_ShopItem == null)
        {
            return;
        }

        UIManager.SetLabel(m_OneName, StrDictionary.GetClientDictionaryString(30212000, 1));

        UIManager.SetLabel(m_TenName, StrDictionary.GetClientDictionaryString(30212000, fB_SYHJianBaoGe.BuyManyTime));
    }

    /// <summary>
    /// Same flow as the panel's single button: set the count to 1, then confirm or send.
    /// </summary>
    private void OnOneBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1.0f);

        Int32 itemIndex = m_Missions.GetMissionDataById(EMissionDataId.MISSIONDATA_ITEM_SYHJIANBAOGE);
        FB_SYHJianBaoGe fB_SYHJianBaoGe = FB_SYHJianBaoGeProvider.Instance.GetDataById(itemIndex);
        if (fB_SYHJianBaoGe == null)
        {
            return;
        }

        FB_ShopItem fB_ShopItem = FB_ShopItemProvider.Instance.GetDataById(fB_SYHJianBaoGe.ShopItemId);
        if (fB_ShopItem == null)
        {
            return;
        }

        m_JianBaoNum = 1;
        int purchaseCount = fB_ShopItem.PayGold;
        Int32 itemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(fB_SYHJianBaoGe.CostItem);

        if (!GameManager.gameManager.PlayerDataPool.JianBaoGeOption && itemCount < 1)
        {
            //"重要道具提示"
            string title = StrDictionary.GetClientDictionaryString(13206);
            string content = StrDictionary.GetClientDictionaryString(30212007, purchaseCount);
            //"取消"
            string btntip = StrDictionary.GetClientDictionaryString(2471);
            MessageBoxLogic.OpenOptionOkCancelBox(content, title, OnClickOK, null, btntip);

            //新界面弹出
            GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);
        }
        else
        {
            //因为领取物品
            OnClickOK(null);
        }
    }

    private void OnTenBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1.0f);

        Int32 itemIndex = m_Missions.GetMissionDataById(EMissionDataId.MISSIONDATA_ITEM_SYHJIANBAOGE);
        FB_SYHJianBaoGe fB_SYHJianBaoGe = FB_SYHJianBaoGeProvider.Instance.GetDataById(itemIndex);
        if (fB_SYHJianBaoGe == null)
        {
            return;
        }

        FB_ShopItem fB_ShopItem = FB_ShopItemProvider.Instance.GetDataById(fB_SYHJianBaoGe.ShopItemId);
        if (fB_ShopItem == null)
        {
            return;
        }
        m_JianBaoNum = fB_SYHJianBaoGe.BuyManyTime;
        int purchaseCount = fB_ShopItem.PayGold;
        Int32 itemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(fB_SYHJianBaoGe.CostItem);

        // Confirmation is skipped when `JianBaoGeOption` is set or the bag already holds
        // `BuyManyTime` cost items.
        if (!GameManager.gameManager.PlayerDataPool.JianBaoGeOption && itemCount < fB_SYHJianBaoGe.BuyManyTime)
        {
            //"重要道具提示"
            string title = StrDictionary.GetClientDictionaryString(13206);
            string content = StrDictionary.GetClientDictionaryString(30212007, purchaseCount * (fB_SYHJianBaoGe.BuyManyTime - itemCount));
            //"取消"
            string btntip = StrDictionary.GetClientDictionaryString(2471);
            MessageBoxLogic.OpenOptionOkCancelBox(content, title, OnClickOK, null, btntip);

            //打开新界面
            GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);
        }
        else
        {
            //因为领取物品
            OnClickOK(null);
        }
    }

    //消息
    private void GetMsg()
    {
        CG_JianBaoGe_Ask mgs = new CG_JianBaoGe_Ask();
        mgs.RequestType = -1;
        NetworkSystem.Instance.SendMessage(mgs);
    }

    /// <summary>
    /// A message-box `param` updates `JianBaoGeOption`; direct calls pass null. Either way the
    /// request carries `m_JianBaoNum`.
    /// </summary>
    private static void OnClickOK(object param)
    {
        if (param != null)
        {
            //是否免提示
            bool isTip = Convert.ToBoolean(param);
            GameManager.gameManager.PlayerDataPool.JianBaoGeOption = isTip;
        }

        CG_JianBaoGe_Ask mgs = new CG_JianBaoGe_Ask();
        mgs.RequestType = m_JianBaoNum;
        NetworkSystem.Instance.SendMessage(mgs);
    }

    //关闭
    public void OnCloseBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1.0f);
        UIManager.CloseUI(822, true);
        UIManager.CloseUI(78, true);
        UIManager.CloseUI(79, true);
        UIManager.CloseUI(283, true);
    }
}
