/*
 * Shows a grid of decomposable ZhanJia equipment, lets the player choose which pieces to
 * decompose, previews the points they would yield and sends the chosen Guids to the server. Awake
 * binds the widgets through InitInspector, restores the saved quality filter and then builds the
 * grid. InitDecomposePanel fills m_SelectStateDic and m_SelectItemList, and item clicks, filter
 * clicks and UpdateMoneyLabel all read or change those two collections. A decompose click only
 * sends a request; the grid is rebuilt, an effect is played and the window closes one second later
 * when Event_ZhanJiaDecomposeSuccess is raised. The two selection collections must stay in step,
 * so every rebuild clears both before refilling them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Shark;
using TableConfig;
using UnityEngine;

/// <summary>
/// 战甲分解UI
/// </summary>
public class ZhanJiaDecomposeUI : ComponentBase
{
    private ZhanJiaData ZhanJiaData
    {
        // Read on every access instead of being cached, so the values shown always come from the
        // current player data pool.
        get { return GameManager.gameManager.PlayerDataPool.ZhanJiaData; }
    }

    /// <summary>
    /// 消耗一键提示标签
    /// </summary>
    private UILabel m_TipLabel;
    /// <summary>
    /// 金币的Label
    /// </summary>
    private UILabel m_MoneyLabel;
    /// <summary>
    /// 金币的Label
    /// </summary>
    private UILabel m_MoneyLabel2;
    /// <summary>
    /// 分解蒙版标签
    /// </summary>
    private UILabel m_DecomposeMaskLabel;

    /// <summary>
    /// 背包从SrollView
    /// </summary>
    private UIScrollView m_ScrollView;
    /// <summary>
    /// ScrollView的Grid
    /// </summary>
    private UIGrid m_Grid;
    /// <summary>
    /// 分解蒙版Panel
    /// </summary>
    private GameObject m_DecomposeMaskPanel;
    /// <summary>
    /// 预制物体
    /// </summary>
    private GameObject m_ItemPrefab;
    /// <summary>
    /// 一键分解按钮
    /// </summary>
    private UIButton m_DecomposeBtn;

    private GameObject itemRoot01;

    /// <summary>
    /// 案件的箭头向上图标
    /// </summary>
    private GameObject m_Arrow;
    /// <summary>
    /// 案件的箭头向下图标
    /// </summary>
    private GameObject m_ArrowOpened;
    /// <summary>
    /// 分解特效挂载点
    /// </summary>
    private GameObject m_DecomposeEffectPoint;

    /// <summary>
    /// 分解特效预设名
    /// </summary>
    private string DECOMPOSE_EFFECT_NAME = "WS_ui_shenwen_06";

    /// <summary>
    /// 是否开启了自动分解
    /// </summary>
    private bool m_AutoDecomposeFlag = false;
    /// <summary>
    /// 分解过滤品质
    /// </summary>
    private int MaskQuily = 2;
    /// <summary>
    /// 格子的选择状态，Key=物品索引，Value=物品的选中状态，用于控制物品的展示状态
    /// </summary>
    private Dictionary<int, bool> m_SelectStateDic = new Dictionary<int, bool>();
    /// <summary>
    /// 界面上选是中的物品，用于计算数量以及删除物品等操作
    /// </summary>
    private List<SMDShenWangEquip> m_SelectItemList = new List<SMDShenWangEquip>();
    /// <summary>
    /// Number of slots the grid always builds. Filled slots come first and the rest are given a
    /// null item; any items past the 240th get no slot.
    /// </summary>
    private const int BAGCOUNT = 240;

    /// <summary>
    /// Binds widgets by their position in the attribute lists, so reordering those lists in the
    /// prefab changes which field gets which widget. The second money label sits at label index 3,
    /// after the mask label.
    /// </summary>
    private void InitInspector()
    {
        AttributeList list = GetAttrList();
        var goArray = list.m_lstGameObj;
        var lableArray = list.m_lstLabel;
        var btnArray = list.m_lstUIButton;

        this.m_TipLabel = lableArray[0];
        this.m_MoneyLabel = lableArray[1];
        this.m_DecomposeMaskLabel = lableArray[2];
        this.m_MoneyLabel2 = lableArray[3];

        m_ScrollView = goArray[0].GetComponent<UIScrollView>();
        m_Grid = goArray[1].GetComponent<UIGrid>();
        m_DecomposeMaskPanel = goArray[2];
        m_ItemPrefab = goArray[3];
        m_DecomposeBtn = btnArray[0];

        // Created once and passed to NGUITools.GetChild whenever the slots are built.
        if (itemRoot01 == null)
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);

        btnArray[0].onClick.Add(new EventDelegate(this.OnDecomposeBtnClick));

        btnArray[1].onClick.Add(new EventDelegate(this.OnCloseBtnClick));

        //弹开分解过滤蒙版
        btnArray[2].onClick.Add(new EventDelegate(this.OnShowDecomposeMaskPanelBtnClick));

        btnArray[3].onClick.Add(new EventDelegate(this.OnCloseDecomposeMaskPanelBtnClick));

        //蒙版Panel中的按钮
        UIEventListener.Get(goArray[4]).onClick = OnDecomposeMaskBtnClick;
        // All four filter buttons share one handler, which tells them apart by parsing the
        // GameObject name as a quality value from 2 to 5.
        UIEventListener.Get(goArray[5]).onClick = OnDecomposeMaskBtnClick;
        UIEventListener.Get(goArray[6]).onClick = OnDecomposeMaskBtnClick;
        UIEventListener.Get(goArray[7]).onClick = OnDecomposeMaskBtnClick;

        m_Arrow = goArray[8];
        m_ArrowOpened = goArray[9];
        m_DecomposeEffectPoint = goArray[10];
    }

    public override void Awake()
    {
        InitInspector();

        // A saved filter below 2 is raised to 2, the lowest value the filter buttons accept, and
        // written back before MaskQuily copies it.
        if (PlayerPreferenceData.ZhanJiaDecomposeMask < 2)
        {
            PlayerPreferenceData.ZhanJiaDecomposeMask = 2;
        }
        MaskQuily = PlayerPreferenceData.ZhanJiaDecomposeMask;
        m_DecomposeMaskPanel.SetActive(false);
        m_Arrow.SetActive(false);
        m_ArrowOpened.SetActive(true);

        // InitInspector must run first because the grid build and the money label use the bound
        // widgets. OnEnable registers the success handler.
        OnEnable();
        Start();
    }

    void Start()
    {
        // Passing isInit as true turns on the combat comparison in CanDecomposeUnit, so only this
        // first build preselects items by the strength of the equipped piece.
        InitDecomposePanel(true);
        UpdateMoneyLabel();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_ZhanJiaDecomposeSuccess, OnDecomposeSuccess);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ZhanJiaDecomposeSuccess, OnDecomposeSuccess);
    }

    public override void OnDestroy()
    {
        m_TipLabel = null;
        m_MoneyLabel = null;
        m_MoneyLabel2 = null;
        m_DecomposeMaskLabel = null;
        m_ScrollView = null;
        m_Grid = null;
        m_DecomposeMaskPanel = null;
        m_ItemPrefab = null;
        m_DecomposeBtn = null;
        itemRoot01 = null;
        m_SelectStateDic.Clear();
        m_SelectItemList.Clear();

        // Unregisters the success handler so that a destroyed panel is not called back.
        OnDisable();
    }

    /// <summary>
    /// 分解成功计算道具还原位置并显示
    /// </summary>
    private void OnDecomposeSuccess()
    {
        // The grid is rebuilt with isInit false, so the new selection follows the quality filter
        // alone.
        InitDecomposePanel();
        GameManager.gameManager.SoundManager.PlaySoundEffect(23050, 1.0f);
        EffectManager.Instance.CreateEffect("WSUIeffect/" + DECOMPOSE_EFFECT_NAME, m_DecomposeEffectPoint, 0, DECOMPOSE_EFFECT_NAME, 1000);

        // CloseUI waits one second so the sound and the effect can play before the window closes.
        AddAndProcessCoroutine(CloseUI());
    }

    private IEnumerator CloseUI()
    {
        yield return new WaitForSeconds(1.0f);
        OnCloseBtnClick();
    }

    /// <summary>
    /// 初始化分解面板
    /// </summary>
    private void InitDecomposePanel(bool isInit = false)
    {
        // Old slots and both selection collections are cleared first. ResetDecomposeUnit uses
        // Dictionary.Add, which would throw on a repeated index if the dictionary were not
        // emptied.
        ComponentTools.DestroyChildrenComponents(m_Grid.transform, this);
        m_SelectStateDic.Clear();
        m_SelectItemList.Clear();
        List<SMDShenWangEquip> itemList = GetDecomposeItemList();
        int itemCount = 0;
        if (itemList != null)
        {
            itemCount = itemList.Count;
        }
        //添加物体
        for (int i = 0; i < BAGCOUNT; i++)
        {
            GameObject gameObj = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_ItemPrefab);
            // The slot index becomes the object's name so that OnDecomposeItemClick can map a
            // click back to its m_SelectStateDic entry.
            gameObj.name = i.ToString();
            if (i < itemCount)
            {
                var itemCtrl = this.CheckAndAddComp<ZhanJiaItemCtrl>(gameObj);
                if (itemCtrl != null)
                {
                    var item = itemList[i];
                    // CanDecomposeUnit returns only -1 or 1. A negative result places the item
                    // unselected; otherwise the item starts selected and counts toward the
                    // preview.
                    int canDecompose = CanDecomposeUnit(item, isInit);
                    if (canDecompose < 0)
                    {
                        ResetDecomposeUnit(i, gameObj.transform, item, false);
                    }
                    else
                    {
                        ResetDecomposeUnit(i, gameObj.transform, item, true);
                    }
                    UIEventListener.Get(gameObj).onClick = OnDecomposeItemClick;
                }
            }
            else
            {
                var itemCtrl = this.CheckAndAddComp<ZhanJiaItemCtrl>(gameObj);
                // Slots past the item count are shown empty and get neither a click handler nor a
                // dictionary entry.
                itemCtrl.SetItem(null);
            }
        }
        m_Grid.Reposition();
        m_ScrollView.ResetPosition();

        UIManager.SetLabel(m_DecomposeMaskLabel, StrDictionary.GetClientDictionaryString(1663027, Utils.GetQualityName(MaskQuily)));
    }

    /// <summary>
    /// 更新分解得到的金币
    /// </summary>
    private void UpdateMoneyLabel()
    {
        // The button is disabled whenever nothing is selected, which matches the early return in
        // OnDecomposeBtnClick.
        m_DecomposeBtn.isEnabled = m_SelectItemList.Count == 0 ? false : true;

        int clearGoldNum = 0;
        int practiceGoldNum = 0;
        // Sums the table Exp of the selected items into two totals. ExpType 2 goes to
        // practiceGoldNum and any other type goes to clearGoldNum; items with no table row or a
        // negative Exp add nothing. Example: selected items with Exp 30 (type 1) and 20 (type 2),
        // with CurrIntegral 100, show 100+30 on the first label and the practice points plus 20 on
        // the second.
        for (int i = 0; i < m_SelectItemList.Count; i++)
        {
            var item = m_SelectItemList[i];
            if (item == null) continue;
            FB_ShenWangZhanJiaEquip equipData = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(item.TabId);
            if (equipData == null) continue;
            int exp = equipData.Exp;
            if (exp < 0) continue;
            if (equipData.ExpType == 2)
            {
                practiceGoldNum += exp;
                continue;
            }

            clearGoldNum += exp;
        }
        string clearGoldStr = ZhanJiaData.CurrIntegral.ToString();
        string PracticeGoldStr = ZhanJiaData.PracticeIntegral.ToString();

        // The gain suffix is drawn only when its total is above zero, so with nothing selected
        // each label shows just the current points.
        UIManager.SetLabel(m_MoneyLabel, ChatTool.SetTextColor("[FBFFFF]", clearGoldStr + ChatTool.SetTextColor("[5FFFB9]", (clearGoldNum > 0) ? ("+" + clearGoldNum) : "")));
        UIManager.SetLabel(m_MoneyLabel2, ChatTool.SetTextColor("[FBFFFF]", PracticeGoldStr + ChatTool.SetTextColor("[5FFFB9]", (practiceGoldNum > 0) ? ("+" + practiceGoldNum) : "")));
    }

    /// <summary>
    /// 重置分解道具
    /// </summary>
    private void ResetDecomposeUnit(int index, Transform trans, SMDShenWangEquip vUnit, bool bSelect)
    {
        var itemCtrl = this.CheckAndAddComp<ZhanJiaItemCtrl>(trans.gameObject);
        if (itemCtrl == null) return;
        itemCtrl.SetItem(vUnit);
        itemCtrl.SetSelect(bSelect);

        // Selection state is stored per slot index. Selected items are also kept in
        // m_SelectItemList, which drives both the preview and the request.
        m_SelectStateDic.Add(index, bSelect);
        if (bSelect)
        {
            m_SelectItemList.Add(vUnit);
        }
    }

    /// <summary>
    /// Decides the starting selection of one item. An item with no table row is unselected, and
    /// Component -1 is always selected, even above the filter. Otherwise a quality above MaskQuily
    /// means unselected; for example, MaskQuily 3 with Quality 4 gives -1.
    /// </summary>
    private int CanDecomposeUnit(SMDShenWangEquip vUnit, bool isInit)
    {
        var equipData = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(vUnit.TabId);
        if (equipData == null)
        {
            return -1;
        }
        if (equipData.Component == -1)
        {
            return 1;
        }
        if (equipData.Quality > MaskQuily)
        {
            return -1;
        }
        // On the first build an item is preselected only if an equipped piece exists for the same
        // Component and that piece's combat value is at least the item's. An item stronger than
        // the equipped piece, or one with nothing equipped, stays unselected.
        if (isInit)
        {
            var equipInPos = ZhanJiaData.GetZhanJiaByComponent(ZhanJiaData.CurrSeasonId, 2, equipData.Component);
            if (equipInPos == null)
            {
                return -1;
            }
            if (ZhanJiaData.GetEquipCombat(equipInPos) < ZhanJiaData.GetEquipCombat(vUnit))
            {
                return -1;
            }
        }

        return 1;
    }

    /// <summary>
    /// 获取可分解列表
    /// </summary>
    private List<SMDShenWangEquip> GetDecomposeItemList()
    {
        // A null from the source means there is no list at all, and InitDecomposePanel then treats
        // the item count as zero.
        if (ZhanJiaData.GetSMDShenWangEquip(ZhanJiaData.CurrSeasonId, 1) == null)
        {
            return null;
        }
        List<SMDShenWangEquip> tempBags = new List<SMDShenWangEquip>();
        // The items are copied into a new list, so sorting does not reorder the source collection.
        tempBags.AddRange(ZhanJiaData.GetSMDShenWangEquip(ZhanJiaData.CurrSeasonId, 1));//添加背包内的缓存

        tempBags.Sort(ZhanJiaData.SortBagItem);//排序

        List<SMDShenWangEquip> canDecomposeList = new List<SMDShenWangEquip>();
        for (int i = 0; i < tempBags.Count; i++)//遍历，除去不可分解的饰品加入可分解列表
        {
            var item = tempBags[i];
            if (item == null)
            {
                continue;
            }

            var equipData = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(item.TabId);
            if (equipData == null)
            {
                continue;
            }
            // Items whose Component is 100 or 1 never enter the grid, so they can never be
            // selected.
            if (equipData.Component == 100)
            {
                continue;
            }
            if (equipData.Component == 1)
            {
                continue;
            }
            canDecomposeList.Add(item);
        }

        return canDecomposeList;
    }

    /// <summary>
    /// 分解
    /// </summary>
    public void OnDecomposeBtnClick()
    {
        if (m_SelectItemList.Count == 0)
            return;
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // Only Guids are sent and the local lists are not changed here. The grid is refreshed by
        // OnDecomposeSuccess when the success event is raised.
        List<Int64> guidList = new List<Int64>();
        for (int i = 0; i < m_SelectItemList.Count; i++)
        {
            Int64 guid = m_SelectItemList[i].Guid;
            guidList.Add(guid);
        }
        CG_DecomposeShenWangEquip vReq = new CG_DecomposeShenWangEquip();
        vReq.DecomposeList.AddRange(guidList);
        NetworkSystem.Instance.SendMessage(vReq);
    }

    /// <summary>
    /// 关闭按钮
    /// </summary>
    public void OnCloseBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        UIManager.CloseUI(588, true, false, null);
    }

    /// <summary>
    /// 显示分解选项条件选择面板
    /// </summary>
    public void OnShowDecomposeMaskPanelBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22001);
        m_DecomposeMaskPanel.SetActive(true);
        m_Arrow.SetActive(true);
        m_ArrowOpened.SetActive(false);
    }

    /// <summary>
    /// 关闭所有分解条件选择面板
    /// </summary>
    public void OnCloseDecomposeMaskPanelBtnClick()
    {
        m_DecomposeMaskPanel.SetActive(false);
        m_Arrow.SetActive(false);
        m_ArrowOpened.SetActive(true);
    }

    /// <summary>
    /// 分解过滤按钮被点击，根据点击的按钮更新背包
    /// </summary>
    public void OnDecomposeMaskBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        m_DecomposeMaskPanel.SetActive(false);
        m_Arrow.SetActive(false);
        m_ArrowOpened.SetActive(true);
        int clickId = -1;
        // The clicked button's name carries the quality. A name that does not parse, or falls
        // outside 2 to 5, leaves the filter unchanged, though the panel has already been closed.
        if (!int.TryParse(go.name, out clickId))
        {
            return;
        }
        if (clickId < 2)
        {
            return;
        }
        if (clickId > 5)
        {
            return;
        }
        // The value is saved in preferences so Awake restores it next time. The grid is then
        // rebuilt with isInit false, which resets every selection to the filter's result.
        MaskQuily = clickId;
        PlayerPreferenceData.ZhanJiaDecomposeMask = MaskQuily;
        InitDecomposePanel();
        UpdateMoneyLabel();
    }

    /// <summary>
    /// 分解道具被选中
    /// </summary>
    public void OnDecomposeItemClick(GameObject go)
    {
        // Clicks on slots with no dictionary entry skip the toggle and go straight to the label
        // update.
        int clickId = -1;
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        //判断点击的物体的名称（idx索引）是否符合条件
        if (int.TryParse(go.name, out clickId) && m_SelectStateDic.ContainsKey(clickId))
        {
            //获取物体的选中状态并存储到本地
            bool selectState = m_SelectStateDic[clickId];
            var itemCtrl = this.CheckAndAddComp<ZhanJiaItemCtrl>(go);
            if (itemCtrl != null)
            {
                //反转物品的选中状态，设置ItemUnit的选中状态
                itemCtrl.SetSelect(!selectState);
                //保存物品的选中状态
                m_SelectStateDic[clickId] = !selectState;
                var item = itemCtrl.Item; //获取物品
                if (m_SelectStateDic[clickId])
                {  //如果物品选中，把物体添加到本地的选中物品列表中
                    // The list gains or loses the item in step with the dictionary flag, so the
                    // toggle keeps both in sync. Remove drops only the first matching entry.
                    m_SelectItemList.Add(item);
                }
                else
                {
                    //如果物品未被选中，把物体从本地的选中物品列表中移除
                    m_SelectItemList.Remove(item);
                }
            }
        }
        // The label is refreshed after every click, even an ignored one, so the button state and
        // the preview always match the list.
        UpdateMoneyLabel();
    }
}
