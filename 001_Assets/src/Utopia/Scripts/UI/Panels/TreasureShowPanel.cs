/*
 * Shows the results of a treasure draw. Init, raised by Event_InitTreasureShowPanel, copies the
 * drawn items and their star values, shows the currency gained, and starts a 0.2 second timer so
 * that ShowItem adds one TreasureShowItem per tick. The Type passed to Init picks the button group
 * and sets nStage. The one, ten and fifty buttons use it to send the next draw request, checking
 * in a fixed order: first ChaoFanTreasureId, then HunJiangXunBaoPage, then nStage.
 */
using System.Collections.Generic;

using Games.Item;
using Shark;
using UnityEngine;

public class TreasureShowPanel : ComponentBase
{
    private UIScrollView m_ScrollView;

    public UIGrid m_Grid;

    public GameObject m_TreasureShowItem;

    private int nStage = -1;

    private int nIndex;

    private List<CItem> vItemList;

    private List<int> vStrNum;

    private int m_TimerNum = -1;

    public UILabel m_TreasureMoney;

    public UILabel m_RuneMoney;

    public GameObject m_TreasureInfo;

    public GameObject m_RuneInfo;

    private GameObject itemRoot01;

    private UILabel m_TreasureValue;

    private GameObject m_TreasureValueInfo;

    private bool isSetBtn;

    private GameObject FiftyGroup;

    private GameObject OtherGroup;

    private UIPanel m_ItemPanel;

    public override void Awake()
    {
        vItemList = new List<CItem>();

        vStrNum = new List<int>();

        AttributeList attributeList = GetAttrList();

        m_Grid = attributeList.m_lstGameObj[0].GetComponent<UIGrid>();

        m_TreasureShowItem = attributeList.m_lstGameObj[1];

        m_TreasureMoney = attributeList.m_lstGameObj[2].GetComponent<UILabel>();

        m_RuneMoney = attributeList.m_lstGameObj[3].GetComponent<UILabel>();

        m_TreasureInfo = attributeList.m_lstGameObj[4];

        m_RuneInfo = attributeList.m_lstGameObj[5];

        m_TreasureValueInfo = attributeList.m_lstGameObj[6];

        FiftyGroup = attributeList.m_lstGameObj[7];

        OtherGroup = attributeList.m_lstGameObj[8];

        m_ScrollView = attributeList.m_lstGameObj[9].GetComponent<UIScrollView>();

        m_ItemPanel = m_ScrollView.GetComponent<UIPanel>();

        m_TreasureValue = attributeList.m_lstLabel[0];

        // Buttons 1 and 3 are wired to the same ten-draw handler.
        attributeList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickOne));

        attributeList.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClickTen));

        attributeList.m_lstUIButton[2].onClick.Add(new EventDelegate(OnClickOk));

        attributeList.m_lstUIButton[3].onClick.Add(new EventDelegate(OnClickTen));

        attributeList.m_lstUIButton[4].onClick.Add(new EventDelegate(OnClickFifty));

        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);
        }

        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<List<CItem>, List<int>, int, int, int, int>(EEventType.Event_InitTreasureShowPanel, Init);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<List<CItem>, List<int>, int, int, int, int>(EEventType.Event_InitTreasureShowPanel, Init);
    }

    public override void OnDestroy()
    {
        AttributeList attrList = transform.GetComponent<AttributeList>();
        // Only the first three buttons have their click listeners removed here.
        for (int i = 0; i < 3; i++)
        {
            Utils.RemoveButtonOnClickEnvent(attrList.m_lstUIButton[i]);
        }
        OnDisable();
        m_Grid = null;
        m_TreasureShowItem = null;
        vItemList = null;
        vStrNum = null;
        m_TreasureMoney = null;
        m_RuneMoney = null;
        m_TreasureInfo = null;
        m_RuneInfo = null;
    }

    /// <summary>
    /// The button group is set only on the first call, so later draws keep it even when Type
    /// differs. Item and StrNum are returned to MyListPool at the end, so their contents are copied
    /// into vItemList and vStrNum first, and the caller must not use them afterwards.
    /// </summary>
    public void Init(List<CItem> Item, List<int> StrNum, int AddTreasureMoney, int AddRuneMoney, int TreasureValue, int Type = -1)
    {
        if (!isSetBtn)
        {
            SetBtnGroup(Type);

            isSetBtn = true;
        }

        if (vItemList == null)
        {
            vItemList = MyListPool<CItem>.Get();
        }
        else
        {
            vItemList.Clear();
        }

        vStrNum.Clear();

        NGUITools.HideChildren(m_Grid, itemRoot01);

        nIndex = 0;

        // A null Item is logged and the call returns, with only StrNum recycled.
        if (Item == null)
        {
            if (StrNum != null)
            {
                MyListPool<int>.Recycle(StrNum);
            }

            LogModule.DebugLog("後端傳過來的道具為空。");

            return;
        }

        vItemList.AddRange(Item);

        // When the first item's class id is not 16, the rune block is hidden and the treasure
        // blocks are moved to fixed positions.
        if (Item.Count > 0 && Item[0].GetCommonItemTab.ClassID != 16)
        {
            m_RuneInfo.SetActive(value: false);

            m_TreasureInfo.transform.localPosition = new Vector3(166f, -152f, 0f);

            m_TreasureValueInfo.transform.localPosition = new Vector3(-48f, -152f, 0f);
        }

        m_TreasureValue.text = TreasureValue.ToString();

        // ShowItem indexes vStrNum alongside vItemList, so StrNum needs at least as many entries
        // as Item.
        vStrNum.AddRange(StrNum);

        m_TreasureMoney.text = AddTreasureMoney.ToString();

        m_RuneMoney.text = AddRuneMoney.ToString();

        if (vItemList.Count == 0)
        {
            UIManager.CloseUI(251);

            return;
        }

        // A single item sits at the grid origin; more items start from an offset, with the scroll
        // view and its clipping reset.
        if (vItemList.Count == 1)
        {
            m_Grid.transform.localPosition = new Vector3(0f, 0f, 0f);
        }
        else
        {
            m_Grid.transform.localPosition = new Vector3(-288f, 82f, 0f);

            m_ScrollView.transform.localPosition = new Vector3(0f, 26f, 0f);

            m_ItemPanel.clipOffset = Vector2.zero;

            m_ScrollView.ResetPosition();
        }

        // Scrolling stays off while items are being revealed; ShowItem turns it back on once the
        // 50th item is shown.
        m_ScrollView.enabled = false;

        // Any running reveal timer is removed first, so two timers never feed the same grid.
        RemoveTimer(m_TimerNum);

        m_TimerNum = CreateAndAddTimer(0f, 0.2f, -1, bUpdateWhilePaused: false, ShowItem);

        // Maps Type to nStage: 0 to 2 give 0, 3 and 4 give 3, 5 and 6 give 5, and anything else
        // gives -1, which disables the last branch of the draw buttons.
        switch (Type)
        {
            case 0:
            case 1:
            case 2:
                nStage = 0;
                break;
            case 3:
            case 4:
                nStage = 3;
                break;
            case 5:
            case 6:
                nStage = 5;
                break;
            default:
                nStage = -1;
                break;
        }

        MyListPool<CItem>.Recycle(Item);
        MyListPool<int>.Recycle(StrNum);
    }

    /// <summary>
    /// The fifty-draw group is shown only for type 2, and the other group for every other type.
    /// </summary>
    private void SetBtnGroup(int type)
    {
        FiftyGroup.SetActive(type == 2);

        OtherGroup.SetActive(type != 2);
    }

    /// <summary>
    /// Each tick adds the next item. Once nIndex reaches the item count, it fires
    /// Event_ResetRuneTreasureEffect and removes its own timer.
    /// </summary>
    public void ShowItem(object o)
    {
        if (nIndex >= vItemList.Count)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_ResetRuneTreasureEffect);

            RemoveTimer(m_TimerNum);

            return;
        }

        var child = NGUITools.AddChild(m_Grid.gameObject, m_TreasureShowItem);

        var comp = this.CheckAndAddComp<TreasureShowItem>(child, true, null);

        comp.Init(vItemList[nIndex], vStrNum[nIndex]);

        m_Grid.Reposition();

        nIndex++;

        // After the first ten items, the grid moves up by 264 each time another ten begin: when
        // nIndex becomes 11, 21, 31 and so on.
        if (nIndex % 10 == 1 && nIndex > 10)
        {
            m_Grid.transform.localPosition += new Vector3(0f, 264f, 0f);
        }

        if (nIndex >= 50)
        {
            m_ScrollView.enabled = true;
        }

        // A pickup effect is attached once to each new item's EffectPoint child, which the item
        // prefab must contain.
        var effectPointGo = child.transform.Find("EffectPoint").gameObject;

        if (effectPointGo.transform.childCount == 0)
        {
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_wupin_03_tip", effectPointGo, 0, "BG_UI_baoxiang_03", 5000);
        }

        GameManager.gameManager.SoundManager.PlaySoundEffect(22013);
    }

    public void OnClickOk()
    {
        UIManager.CloseUI(251);

        UIManager.CloseUI(78);

        UIManager.CloseUI(79);

        UIManager.CloseUI(283);

        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
    }

    /// <summary>
    /// A ChaoFanTreasureId above 0 sends DrawType 2. Otherwise a set HunJiangXunBaoPage sends Type
    /// 1, and failing that nStage is sent unchanged. If no branch applies, nothing is sent, but the
    /// panels still close and IsSort is still cleared.
    /// </summary>
    public void OnClickOne()
    {
        if (GameManager.gameManager.PlayerDataPool.ChaoFanTreasureId > 0)
        {
            CG_NewTreasure_Ask cG_NewTreasure_Ask = new CG_NewTreasure_Ask();
            cG_NewTreasure_Ask.TreasureType = GameManager.gameManager.PlayerDataPool.ChaoFanTreasureId;
            cG_NewTreasure_Ask.DrawType = 2;
            NetworkSystem.Instance.SendMessage(cG_NewTreasure_Ask);
        }
        else if (GameManager.gameManager.PlayerDataPool.HunJiangXunBaoPage != -1)
        {
            CG_HunJiangXunBao_Ask cG_HunJiangXunBao_Ask = new CG_HunJiangXunBao_Ask();
            cG_HunJiangXunBao_Ask.PageId = GameManager.gameManager.PlayerDataPool.HunJiangXunBaoPage;
            cG_HunJiangXunBao_Ask.Type = 1;
            NetworkSystem.Instance.SendMessage(cG_HunJiangXunBao_Ask);
        }
        else if (nStage != -1)
        {
            CG_TreasureItem_Ask cG_TreasureItem_Ask = new CG_TreasureItem_Ask();
            cG_TreasureItem_Ask.Type = nStage;
            NetworkSystem.Instance.SendMessage(cG_TreasureItem_Ask);
        }

        OnClickOk();

        GameManager.gameManager.PlayerDataPool.TreasureWarehouseData.IsSort = false;
    }

    /// <summary>
    /// Sends DrawType 3, or HunJiangXunBao Type 2, or nStage plus 1 (nStage 3 sends 4). Unlike
    /// OnClickOne, it leaves UI 251 open.
    /// </summary>
    public void OnClickTen()
    {
        UIManager.CloseUI(78);

        UIManager.CloseUI(79);

        UIManager.CloseUI(283);

        if (GameManager.gameManager.PlayerDataPool.ChaoFanTreasureId > 0)
        {
            CG_NewTreasure_Ask cG_NewTreasure_Ask = new CG_NewTreasure_Ask();
            cG_NewTreasure_Ask.TreasureType = GameManager.gameManager.PlayerDataPool.ChaoFanTreasureId;
            cG_NewTreasure_Ask.DrawType = 3;
            NetworkSystem.Instance.SendMessage(cG_NewTreasure_Ask);
        }
        else if (GameManager.gameManager.PlayerDataPool.HunJiangXunBaoPage != -1)
        {
            CG_HunJiangXunBao_Ask cG_HunJiangXunBao_Ask = new CG_HunJiangXunBao_Ask();
            cG_HunJiangXunBao_Ask.PageId = GameManager.gameManager.PlayerDataPool.HunJiangXunBaoPage;
            cG_HunJiangXunBao_Ask.Type = 2;
            NetworkSystem.Instance.SendMessage(cG_HunJiangXunBao_Ask);
        }
        else if (nStage != -1)
        {
            CG_TreasureItem_Ask cG_TreasureItem_Ask = new CG_TreasureItem_Ask();
            cG_TreasureItem_Ask.Type = 1 + nStage;
            NetworkSystem.Instance.SendMessage(cG_TreasureItem_Ask);
        }

        GameManager.gameManager.PlayerDataPool.TreasureWarehouseData.IsSort = false;
    }

    /// <summary>
    /// The ChaoFan path sends DrawType 4 and returns before IsSort is cleared. Otherwise Type 2 is
    /// sent whatever nStage is, and there is no HunJiangXunBao branch.
    /// </summary>
    public void OnClickFifty()
    {
        UIManager.CloseUI(78);

        UIManager.CloseUI(79);

        UIManager.CloseUI(283);

        if (GameManager.gameManager.PlayerDataPool.ChaoFanTreasureId > 0)
        {
            CG_NewTreasure_Ask cG_NewTreasure_Ask = new CG_NewTreasure_Ask();
            cG_NewTreasure_Ask.TreasureType = GameManager.gameManager.PlayerDataPool.ChaoFanTreasureId;
            cG_NewTreasure_Ask.DrawType = 4;
            NetworkSystem.Instance.SendMessage(cG_NewTreasure_Ask);
            return;
        }
        else
        {
            CG_TreasureItem_Ask cG_TreasureItem_Ask = new CG_TreasureItem_Ask();
            cG_TreasureItem_Ask.Type = 2;

            NetworkSystem.Instance.SendMessage(cG_TreasureItem_Ask);
        }

        GameManager.gameManager.PlayerDataPool.TreasureWarehouseData.IsSort = false;
    }
}
