/*
 * Drives a two-sided panel for strengthening one equipped item: the left grid lists every item
 * worn by the units in ShenShouData.ShenShouSelectList, and the bag grid lists items from
 * ShenShouBagList that can be picked as material. Clicking a left entry sets CurItem, and clicking
 * bag slots adds items to or removes them from DecomposeList. Nearly every change ends in
 * ResetBagList or ResetEquipPanel, which recompute the projected level, experience bars, attribute
 * gain and strengthen-button state from CurItem, DecomposeList and IsDouble. The strengthen button
 * sends CurItem's guid plus the material guids to the server, after optional confirmation boxes.
 * The panel redraws when Event_StrengthenShenShou is raised.
 */
using Shark;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class ShenShouEquipUILogic : ComponentBase
{
    // 神兽装备界面组件绑定相关字段
    private GameObject EquipUnit;

    /// <summary>
    /// Grid whose children match EquipItemList one for one, by position, and each child is named
    /// after its item's guid.
    /// </summary>
    private UIGrid EquipList;
    private UIScrollView ScrollView;
    private UILabel NoneEquipDesc;
    private ShenShouItemCtrl ItemCtrl;
    private UILabel CurLevel;
    private UILabel NextLevel;
    private UIProgressBar ExpBar;
    private UIProgressBar AddExpBar;
    private UILabel ExpLabel;
    private UILabel Attr;
    private GameObject MaxLevel;

    // 神兽装备背包界面组件绑定相关字段
    private GameObject ItemUnit;

    /// <summary>
    /// Content root holding the 800 pre-built bag slots; InitBagSize only creates slots, and later
    /// code just refills them.
    /// </summary>
    private WrapScrollViewContent ItemList;
    private GameObject MaskPanel;
    private Transform MaskList;
    private UIScrollView MaskScrollView;
    private UILabel MaskLabel;
    private GameObject SelectAll;
    private UIButton StrengthenBtn;
    private UIButton DoubleStrengthenBtn;
    private GameObject DoubleStrengthenBtnRoot;
    private GameObject DoubleSp;
    private UILabel DoubleLabel;
    private GameObject DecomposeEffectPrefab;
    private Transform DecomposeEffectParent;

    /// <summary>
    /// Equipped item being strengthened; null until a left entry is clicked, and many checks treat
    /// null as "nothing to show".
    /// </summary>
    private SMDShenShouItem CurItem;
    /// <summary>
    /// Sorted with SortEquip in InitLeftPanel so index i lines up with EquipList child i, which
    /// UpdateRedPoint relies on.
    /// </summary>
    private List<SMDShenShouItem> EquipItemList = new List<SMDShenShouItem>();
    /// <summary>
    /// Its guids become msg.List in StrengthenShenShouEquip, and ResetEquipPanel and
    /// ResetStrengthenBtn derive the projected experience and the double cost from it.
    /// </summary>
    private List<SMDShenShouItem> DecomposeList = new List<SMDShenShouItem>();                   // 分解列表
    /// <summary>
    /// Filtered and sorted copy of the bag; slot i of ItemList shows BagItem[i], and slots past its
    /// count get null.
    /// </summary>
    private List<SMDShenShouItem> BagItem = new List<SMDShenShouItem>();

    /// <summary>
    /// Holds the guid of the last clicked left entry, not a position, so that clicking the same
    /// entry again does nothing; -1 means none.
    /// </summary>
    private long m_lastSelectShenShouIndex = -1;
    private ShenShouData ShenShouData { get { return GameManager.gameManager.PlayerDataPool.ShenShouData; } }

    /// <summary>
    /// Only rewritten while IsDouble is true, so it can keep an old value after double mode is
    /// switched off; StrengthenEquip reads it only in double mode.
    /// </summary>
    private int MoneyCost = 0;                      // 一键强化消耗
    private bool IsSelectAll = false;               // 是否全靠强化
    private bool IsDouble = false;                  // 是否是双倍强化
    private int ItemMask = -1;                      // -1表示不过滤，0表示过滤稀有度为0也就是非精华神兽，>=1表示过滤稀有度>=ItemMask
    private GameObject DecomposeEffect;

    private AttributeList m_attlist;
    private GameObject m_selectArrow;
    private GameObject m_selectArrowOpened;
    private GameObject m_levelArrow;

    // 界面创建时
    public override void Awake()
    {
        // InitBind must run first, because InitClick reads m_attlist and MaskList, and the next
        // line needs DecomposeEffectPrefab and DecomposeEffectParent.
        InitBind();
        InitClick();
        DecomposeEffect = Object.Instantiate(DecomposeEffectPrefab, DecomposeEffectParent);
        DecomposeEffect.SetActive(false);
        // The double choice is restored from the saved player preference, so it survives closing
        // the panel.
        IsDouble = PlayerPreferenceData.ShenShouDouble;
        DoubleSp.SetActive(IsDouble);
        // Bag slots are created before OnEnable runs, so the ResetBagList call inside it has slots
        // to fill.
        InitBagSize();
        HandelOnEnable();
        // Awake calls OnEnable itself so the first opening is fully laid out.
        OnEnable();
    }

    // 注册通知事件
    private void HandelOnEnable()
    {
        // Both handlers are registered once, here, and removed in OnDestroy, not on every enable,
        // so reopening the panel does not register them twice.
        CEventManager.Instance.RegisterEvent<long>(EEventType.Event_StrengthenShenShou, OnStrengthenShenShou);                  // 强化神兽装备
        CEventManager.Instance.RegisterEvent<long>(EEventType.Event_SelectShenShouUnit, OnSelectEquip);                        // 选中某个神兽装备
    }

    // 界面打开时
    public override void OnEnable()
    {
        DecomposeEffect.SetActive(false);
        // Clears any strengthen effects left on bag slots by OnStrengthenShenShou, since those
        // slots are refilled with other items.
        EffectManager.Instance.RemoveByGroupName("WS_UI_zsQH_02");
        PanelOnEnale();
    }

    // 界面关闭时
    public override void OnDestroy()
    {
        base.OnDestroy();
        CEventManager.Instance.UnRegisterEvent<long>(EEventType.Event_StrengthenShenShou, OnStrengthenShenShou);                  // 强化神兽装备
        CEventManager.Instance.UnRegisterEvent<long>(EEventType.Event_SelectShenShouUnit, OnSelectEquip);                        // 选中某个神兽装备
        DecomposeEffect.SetActive(false);
        EffectManager.Instance.RemoveByGroupName("WS_UI_zsQH_02");
    }

    // 初始化点击事件
    private void InitClick()
    {
        // Index 0 of the button list is not bound here; indices 1 to 7 are.
        List<UIButton> buttons = m_attlist.m_lstUIButton;
        UIEventListener.Get(buttons[1].gameObject).onClick = OnHelpBtnClick;
        UIEventListener.Get(buttons[2].gameObject).onClick = OnMaskBtnClick;
        // Only the first five children of MaskList get a click handler, and each child's name must
        // parse as the filter value (see OnSelectMaskBtnClick).
        for (int i = 0; i < 5; ++i)
            UIEventListener.Get(MaskList.GetChild(i).gameObject).onClick = OnSelectMaskBtnClick;
        UIEventListener.Get(buttons[3].gameObject).onClick = OnCloseMaskPanelBtnClick;
        UIEventListener.Get(buttons[4].gameObject).onClick = OnSelectAllBtnClick;
        UIEventListener.Get(buttons[5].gameObject).onClick = OnStrengthenBtnClick;
        // The double button shares the normal strengthen handler; IsDouble decides which path
        // StrengthenEquip takes.
        DoubleStrengthenBtn = buttons[6];
        UIEventListener.Get(DoubleStrengthenBtn.gameObject).onClick = OnStrengthenBtnClick;
        UIEventListener.Get(buttons[7].gameObject).onClick = OnDoubleBtnClick;
    }

    // 组建绑定
    private void InitBind()
    {
        // 神兽装备界面组件绑定
        m_attlist = GetAttrList();
        // Every slot index below has to match the order of objects in the prefab's attribute list;
        // shifting one entry misbinds all later fields.
        List<GameObject> objs = m_attlist.m_lstGameObj;
        EquipUnit = objs[0];
        EquipList = objs[1].GetComponent<UIGrid>();
        ScrollView = objs[2].GetComponent<UIScrollView>();
        NoneEquipDesc = objs[3].GetComponent<UILabel>();
        ItemCtrl = CheckAndAddComp<ShenShouItemCtrl>(objs[4]);
        CurLevel = objs[5].GetComponent<UILabel>();
        NextLevel = objs[6].GetComponent<UILabel>();
        ExpBar = objs[7].GetComponent<UIProgressBar>();
        AddExpBar = objs[8].GetComponent<UIProgressBar>();
        ExpLabel = objs[9].GetComponent<UILabel>();
        Attr = objs[10].GetComponent<UILabel>();
        MaxLevel = objs[11];

        // 神兽装备背包界面组件绑定
        ItemUnit = objs[12];
        // Only the template is set up here; the copies created in InitBagSize get the same click
        // setup one by one.
        CheckAndAddComp<ShenShouItemCtrl>(ItemUnit).SetBtnOnCkickNone();
        UIEventListener.Get(ItemUnit).onClick = OnBagItemBtnClick;
        ItemList = CheckAndAddComp<WrapScrollViewContent>(objs[13]);
        MaskPanel = objs[14];
        MaskList = objs[15].transform;
        MaskScrollView = objs[16].GetComponent<UIScrollView>();
        MaskLabel = objs[17].GetComponent<UILabel>();
        SelectAll = objs[18];
        StrengthenBtn = objs[19].GetComponent<UIButton>();
        DoubleStrengthenBtnRoot = objs[20];
        DoubleSp = objs[21];
        DoubleLabel = objs[22].GetComponent<UILabel>();
        DecomposeEffectPrefab = objs[23];
        DecomposeEffectParent = objs[24].transform;

        // 过滤选项的下拉框箭头
        m_selectArrow = objs[25];
        m_selectArrowOpened = objs[26];
        // 升级素材消耗选项的下拉框箭头
        m_levelArrow = objs[27];
    }

    // 界面打开
    private void PanelOnEnale()
    {
        // 选中状态设为空
        CurItem = null;
        // Must be reset, or the automatic click on the first left entry below would be ignored as
        // a repeat when that item was selected before.
        m_lastSelectShenShouIndex = -1;

        // 初始化左侧装备栏
        InitLeftPanel();
        // 重置过滤选项
        ItemMask = -1;
        // The filter label is reset to the text of the MaskList child named "-1", matching
        // ItemMask = -1 (no filter).
        UIManager.SetLabel(MaskLabel, MaskList.transform.Find("-1").Find("Label").GetComponent<UILabel>().text);

        // 选中
        if (EquipItemList.Count > 0)
        {
            // Selecting the first entry sets CurItem and runs ResetBagList, so the right side
            // opens already filled in.
            OnShenShouEquipUnitBtnClick(EquipList.transform.GetChild(0).gameObject);
        }

        // 不选中武将装备全选按钮
        SetSelectAll(false);
        // 重置强化按钮
        ResetStrengthenBtn();
        // 重置背包
        ResetBagList();
    }

    // 选中武将装备
    private void OnSelectEquip(long lGuid)
    {
        // 遍历左侧装备栏
        int index = -1;
        // Lookup is by child name, which InitLeftPanel sets to the guid, so events can address an
        // entry without knowing its position.
        for (int i = 0; i < EquipList.transform.childCount; ++i)
        {
            Transform tf = EquipList.transform.GetChild(i);
            if (tf.name == lGuid.ToString())
            {
                index = i;
                // 选中左侧指定命格
                OnShenShouEquipUnitBtnClick(tf.gameObject);
                break;
            }
        }

        // Only entries below the first are scrolled to; index 0 is already in view, and -1 means
        // the guid was not found. For example, with cellHeight 100 and index 3 the view is offset
        // by 300 before being clamped.
        if (index > 0)
        {
            UIManager.SetScrollViewOffset(ScrollView, EquipList.cellHeight * index);
            ScrollView.RestrictWithinBounds(true);
        }
    }

    // 强化武将装备
    private void OnStrengthenShenShou(long lGuid)
    {
        // Sets a 0.5-second delay value on the player data pool just before the views are
        // refreshed.
        GameManager.gameManager.PlayerDataPool.CombatPowerDelayTime = 0.5f;
        // 强化成功要刷新装备界面，特效
        Transform tf = EquipList.transform.Find(lGuid.ToString());
        if (tf != null)
        {
            // Only the strengthened entry is redrawn, to update its name and level text; the left
            // list is neither rebuilt nor re-sorted.
            for (int i = 0; i < EquipItemList.Count; ++i)
            {
                if (EquipItemList[i].Guid == lGuid)
                {
                    ResetItemUnit(tf, EquipItemList[i]);
                    break;
                }
            }
        }
        // 更新装备详情界面
        ResetEquipPanel();

        // 遍历背包列表
        for (int i = 0; i < ItemList.transform.childCount; ++i)
        {
            GameObject equip = ItemList.transform.GetChild(i).gameObject;
            ShenShouItemCtrl ctrl = CheckAndAddComp<ShenShouItemCtrl>(equip);
            if (DecomposeList.Contains(ctrl.Item))
            {
                EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_zsQH_02", equip,
                    0, "WS_UI_zsQH_02", 650, null);
            }
        }
        // Turning the effect off and then on again restarts it even if it is still showing from an
        // earlier strengthen.
        DecomposeEffect.SetActive(false);
        DecomposeEffect.SetActive(true);

        // 不选中武将装备全选按钮
        SetSelectAll(false);
        // 重置背包
        ResetBagList();
    }

    // 选中某个装备点击事件
    public void OnShenShouEquipUnitBtnClick(GameObject go)
    {
        // Guid
        long lGuid = -1;
        // Left entries are named with their item guid; an entry whose name does not parse is
        // ignored.
        if (!long.TryParse(go.name, out lGuid))
        {
            return;
        }
        // 判断是否重复点击
        if (m_lastSelectShenShouIndex == lGuid)
        {
            return;
        }
        // The guid is recorded before the item lookup below succeeds.
        m_lastSelectShenShouIndex = lGuid;

        SMDShenShouItem pItem = null;
        // 查找对应的item
        for (int i = 0; i < EquipItemList.Count; ++i)
        {
            if (EquipItemList[i].Guid == lGuid)
            {
                pItem = EquipItemList[i];
                break;
            }
        }
        if (pItem == null)
        {
            return;
        }
        CurItem = pItem;

        // 所有按钮重置
        ClearAllBtn();
        go.transform.Find("ActivitytBg").gameObject.SetActive(true);
        go.transform.Find("InActivityBg").gameObject.SetActive(false);

        // 右上角装备栏
        ItemCtrl.SetItem(CurItem);

        // 重置玩家背包列表
        ResetBagList();
    }

    // 选中装备，带音效
    public void OnShenShouEquipUnitBtnSound(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        OnShenShouEquipUnitBtnClick(go);
    }

    // 重置装备左侧界面
    private void ClearAllBtn()
    {
        for (int i = 0; i < EquipList.transform.childCount; ++i)
        {
            EquipList.transform.GetChild(i).Find("ActivitytBg").gameObject.SetActive(false);
            EquipList.transform.GetChild(i).Find("InActivityBg").gameObject.SetActive(true);
        }
    }

    // 选中过滤框
    public void OnMaskBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        MaskPanel.SetActive(true);
        m_selectArrow.SetActive(false);
        m_selectArrowOpened.SetActive(true);
        MaskScrollView.ResetPosition();
    }

    // 选中某个过滤选项
    public void OnSelectMaskBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        int maskIndex = -1;
        // Filter options are named with their ItemMask value, so the selected child's name becomes
        // the new filter; a name that does not parse changes nothing.
        if (!int.TryParse(go.name, out maskIndex))
        {
            return;
        }
        // 设置索引
        ItemMask = maskIndex;
        UIManager.SetLabel(MaskLabel, go.transform.Find("Label").GetComponent<UILabel>().text);
        // 刷新玩家背包
        ResetBagList();
        MaskPanel.SetActive(false);
        m_selectArrow.SetActive(true);
        m_selectArrowOpened.SetActive(false);
    }

    // 关闭过滤选项框
    public void OnCloseMaskPanelBtnClick(GameObject go)
    {
        MaskPanel.SetActive(false);
        m_selectArrow.SetActive(true);
        m_selectArrowOpened.SetActive(false);
    }

    // 选中一个神兽装备
    public void OnBagItemBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        // Slots past the end of BagItem hold a null item, so clicking an empty slot returns at the
        // check below.
        ShenShouItemCtrl ctrl = CheckAndAddComp<ShenShouItemCtrl>(go);
        if (ctrl == null)
        {
            return;
        }
        // 没有道具
        if (ctrl.Item == null)
        {
            return;
        }

        // 选中分解
        if (!ctrl.IsSelect)
        {
            // 判断当前装备是否已经满级，满级的话则不能选择
            if(CurItem != null && !ShenShouData.CanStrengthenItem(CurItem))
            {
                MessageTipManager.ShowTips(7104);
                return;
            }
            SMDShenShouItem item = ctrl.Item;

            // The Contains check keeps the same item from being listed twice, which would send its
            // guid twice and count its experience twice.
            if (!DecomposeList.Contains(item))
            {
                DecomposeList.Add(item);
            }

            // 设置选中
            ctrl.SetSelect(true);
        }
        else
        {
            ctrl.SetSelect(false);
            if (DecomposeList.Contains(ctrl.Item))
            {
                DecomposeList.Remove(ctrl.Item);
            }
        }
        // Recomputes the projected level and the cost for the new selection without rebuilding the
        // bag.
        ResetEquipPanel();
    }

    // 全选所有神装备
    public void OnSelectAllBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        // Turns select-all on or off; SetSelectAll rebuilds DecomposeList either way.
        SetSelectAll(!IsSelectAll);
        ResetEquipPanel();
    }

    // 设置是否全选
    private void SetSelectAll(bool bSelect)
    {
        IsSelectAll = bSelect;
        SelectAll.SetActive(bSelect);
        // The list is rebuilt from the visible slots, so a selection made by hand is replaced, not
        // merged.
        DecomposeList.Clear();
        for (int i = 0; i < ItemList.transform.childCount; ++i)
        {
            GameObject equip = ItemList.transform.GetChild(i).gameObject;
            ShenShouItemCtrl ctrl = CheckAndAddComp<ShenShouItemCtrl>(equip);
            // ResetBagList fills slots from the front, so the first empty slot marks the end of
            // the real items and the loop can stop there.
            if (ctrl.Item == null)
            {
                break;
            }
            ctrl.SetSelect(bSelect);

            if (bSelect)
            {
                // Selecting all bypasses the max-level check that OnBagItemBtnClick applies to
                // single picks.
                DecomposeList.Add(ctrl.Item);
            }
        }
    }

    // 选中双倍强化
    public void OnDoubleBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);

        IsDouble = !IsDouble;
        DoubleSp.SetActive(IsDouble);

        // The double flag changes both the projected experience and the button layout, so the
        // panel is recomputed straight away.
        ResetEquipPanel();

        PlayerPreferenceData.ShenShouDouble = IsDouble;
    }

    // 选中强化
    public void OnStrengthenBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        // Strengthening needs at least one material and a target that can still level up;
        // otherwise the click only plays its sound.
        if (DecomposeList.Count <= 0)
        {
            return;
        }
        // 当前神兽已经满级
        if (!ShenShouData.CanStrengthenItem(CurItem))
        {
            return;
        }
        // Double mode first asks for confirmation with MoneyCost shown in the message, and
        // StrengthenEquip is the OK callback.
        if (IsDouble)
        {
            string tips = StrDictionary.GetClientDictionaryString(7127, MoneyCost);
            string title = StrDictionary.GetClientDictionaryString(1672014);
            MessageBoxLogic.OpenOKCancelBox(tips, title, StrengthenEquip);
            return;
        }
        StrengthenEquip();
    }

    private void StrengthenEquip()
    {
        // 双倍强化条件判断
        if (IsDouble)
        {
            int money = GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao();
            // 金币不足
            if (MoneyCost > money)
            {
                UIManager.ShowUI(281);
                return;
            }
        }
        // 有比较稀有的，则需要提示高级界面
        for (int i = 0; i < DecomposeList.Count; ++i)
        {
            FB_ShenShouEquipBase equipBase = FB_ShenShouEquipBaseProvider.Instance.GetDataById(DecomposeList[i].Id);
            if (equipBase == null)
            {
                continue;
            }
            // An item matches when its quality is 5 or more and the two digits of its ID above the
            // millions are not zero; for ID 12345678, 12345678 / 1000000 = 12, and 12 % 100 = 12,
            // so it matches.
            if (equipBase.Quality >= 5 && equipBase.ID / 1000000 % 100 != 0)
            {
                MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(7121), null,
                    StrengthenShenShouEquip);
                return;
            }
        }
        StrengthenShenShouEquip();
    }

    // 发送强化强化消息
    private void StrengthenShenShouEquip()
    {
        // 播放音效
        GameManager.gameManager.SoundManager.PlaySoundEffect(22035, 1f);

        CG_StrengthenShenShouItem_Ask msg = new CG_StrengthenShenShouItem_Ask();
        // The request carries only guids, the target and then each material in DecomposeList
        // order; the panel redraws only when OnStrengthenShenShou is called.
        msg.Guid = CurItem.Guid;
        for (int i = 0; i < DecomposeList.Count; ++i)
        {
            msg.List.Add(DecomposeList[i].Guid);
        }
        // The flag is set only in double mode; otherwise the message keeps its default value.
        if (IsDouble)
        {
            msg.IsDouble = true;
        }

        NetworkSystem.Instance.SendMessage(msg);
    }

    // 神兽强化帮助按钮
    public void OnHelpBtnClick(GameObject go)
    {
        string strText = StrDictionary.GetClientDictionaryString(7110);
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(7111), strText);
    }

    // 重置装备左侧界面
    private void InitLeftPanel()
    {
        // Rebuilt from scratch on every enable, gathering the equipment of every unit in
        // ShenShouSelectList; ids that return no unit are skipped.
        EquipItemList.Clear();

        // 初始化左侧装备栏
        for (int i = 0; i < ShenShouData.ShenShouSelectList.Count; ++i)
        {
            SMDShenShouUnit ssUnit = ShenShouData.GetShenShouUnitById(ShenShouData.ShenShouSelectList[i]);
            if (ssUnit != null)
            {
                EquipItemList.AddRange(ssUnit.Equipment);
            }
        }

        int childCount = 0;

        // 显示无装备
        NoneEquipDesc.gameObject.SetActive(EquipItemList.Count <= 0);
        if (EquipItemList.Count <= 0)
        {
            UIManager.SetLabel(NoneEquipDesc, StrDictionary.GetClientDictionaryString(7107));
        }
        else
        {
            // Sorting happens before children are assigned, so child order follows SortEquip.
            EquipItemList.Sort(SortEquip);
            // 重新设置装备
            for (int i = 0; i < EquipItemList.Count; ++i)
            {
                SMDShenShouItem item = EquipItemList[i];
                GameObject tfEquip = null;
                // 获取左侧装备
                if (i < EquipList.transform.childCount)
                {
                    tfEquip = EquipList.transform.GetChild(i).gameObject;
                    tfEquip.SetActive(true);
                }
                // 设置为空则需要创建
                if (tfEquip == null)
                {
                    tfEquip = GameObject.Instantiate<GameObject>(EquipUnit, EquipList.transform);
                }
                tfEquip.name = item.Guid.ToString();
                UIEventListener.Get(tfEquip).onClick = OnShenShouEquipUnitBtnSound;

                // 重置神兽界面单元
                ResetItemUnit(tfEquip.transform, item);
                childCount++;
            }
        }
        // 隐藏其余的
        for (int i = childCount; i < EquipList.transform.childCount; ++i)
        {
            EquipList.transform.GetChild(i).gameObject.SetActive(false);
        }

        // Reposition has to come after the active states change, so hidden children leave no gaps.
        EquipList.Reposition();
        ScrollView.ResetPosition();
    }

    // 排序神兽命格
    private int SortEquip(SMDShenShouItem vItem1, SMDShenShouItem vItem2)
    {
        // A missing table row for the first item sorts it after the other item.
        FB_ShenShouEquipBase equipBase1 = FB_ShenShouEquipBaseProvider.Instance.GetDataById(vItem1.Id);
        if (equipBase1 == null)
        {
            return 1;
        }
        FB_ShenShouEquipBase equipBase2 = FB_ShenShouEquipBaseProvider.Instance.GetDataById(vItem2.Id);
        if (equipBase2 == null)
        {
            return 2;
        }

        // 按品质排序
        if (equipBase1.Quality != equipBase2.Quality)
        {
            if (equipBase1.Quality > equipBase2.Quality)
            {
                return -1;
            }
            return 1;
        }
        // 按部位排序
        if(equipBase1.Component != equipBase2.Component)
        {
            if (equipBase1.Component > equipBase2.Component)
            {
                return 1;
            }
            return -1;
        }
        // 按等级排序
        if (vItem1.StarCount != vItem2.StarCount)
        {
            if (vItem1.StarCount > vItem2.StarCount)
            {
                return -1;
            }
            return 1;
        }

        return 0;
    }

    // 重置神兽界面单元
    private void ResetItemUnit(Transform trans, SMDShenShouItem vItem)
    {
        // 显示道具
        Transform tfItem = trans.Find("Item");
        if (tfItem != null)
        {
            // The "Item" child is optional; entries without it only get their name labels updated.
            CheckAndAddComp<ShenShouItemCtrl>(tfItem.gameObject).SetItem(vItem, -1, -1, null);
        }

        Transform tfSelectName = trans.Find("ActivitytBg/Name");
        tfItem = trans.Find("Name");
        if (tfItem != null)
        {
            FB_ShenShouEquipBase equipBase = FB_ShenShouEquipBaseProvider.Instance.GetDataById(vItem.Id);
            if (equipBase != null)
            {
                UILabel desc = tfItem.GetComponent<UILabel>();
                StringBuilder sb = MyStrBuilder.Get();
                // Text is the table name followed by "+" and the level, e.g. a level-3 item shows
                // Name+3.
                sb.Append(equipBase.Name);
                sb.Append("+");
                sb.Append(vItem.Level);
                string nameText = sb.ToString();
                MyStrBuilder.Recycle(sb);
                UIManager.SetLabel(desc, nameText);
                UIManager.SetLabelColorByQuality(desc, equipBase.Quality);
                // The label under the selected background gets the same text, so the name stays
                // right whichever background is showing.
                if(tfSelectName != null)
                {
                    UIManager.SetLabel(tfSelectName.GetComponent<UILabel>(), nameText);
                }
            }
        }
    }

    // 重置右侧神兽装备详情
    private void ResetEquipPanel()
    {
        ItemCtrl.gameObject.SetActive(CurItem != null);
        CurLevel.transform.parent.gameObject.SetActive(CurItem != null);
        // Hidden until the material experience below turns out to be positive.
        AddExpBar.gameObject.SetActive(false);
        // 没有选中，空置为0
        if (CurItem == null)
        {
            ExpBar.Set(0f);
            UIManager.SetLabel(ExpLabel, "0/0");
            Attr.gameObject.SetActive(false);
            return;
        }

        FB_ShenShouEquipBase equipBase = FB_ShenShouEquipBaseProvider.Instance.GetDataById(CurItem.Id);
        if (equipBase == null)
        {
            return;
        }

        // 经验进度条和经验条
        FB_ShenShouEquipLevelUp curLevelUpData = FB_ShenShouEquipLevelUpProvider.Instance.GetDataById(equipBase.Component * 1000 + CurItem.Level);
        if (curLevelUpData == null)
        {
            return;
        }

        // 当前装备是否已满级
        bool bIsMaxLevel = !ShenShouData.CanStrengthenItem(CurItem);

        // 获取选中装备升级列表获得经验
        int exp = 0;
        // Projected experience is the sum over all materials. Double mode doubles only materials
        // at level 0 or below: two items worth 100 each, one at level 0, give 200 + 100 = 300.
        for (int i = 0; i < DecomposeList.Count; ++i)
        {
            SMDShenShouItem tempItem = DecomposeList[i];
            int addExp = ShenShouData.GetDecomposeExp(tempItem);
            if (IsDouble && tempItem.Level <= 0)
            {
                addExp = addExp * 2;
            }
            exp += addExp;
        }
        // 获取升级后的等级
        int nextLevel = ShenShouData.GetLevelGainExp(CurItem, exp);
        // 至少升级一次
        nextLevel = Mathf.Max(nextLevel, CurItem.Level + 1);

        CurLevel.gameObject.SetActive(!bIsMaxLevel);
        NextLevel.gameObject.SetActive(!bIsMaxLevel);
        m_levelArrow.SetActive(!bIsMaxLevel);
        if (!bIsMaxLevel)
        {
            StringBuilder sb = MyStrBuilder.Get();
            sb.Append("+");
            sb.Append(CurItem.Level);
            string levelText = sb.ToString();
            MyStrBuilder.Recycle(sb);
            UIManager.SetLabel(CurLevel, levelText);

            sb = MyStrBuilder.Get();
            sb.Append("+");
            sb.Append(nextLevel);
            levelText = sb.ToString();
            MyStrBuilder.Recycle(sb);
            UIManager.SetLabel(NextLevel, levelText);
        }

        // Bar shows the current level's progress, e.g. Exp 40 against a row Exp of 100 gives 0.4;
        // at max level it is full.
        ExpBar.Set(bIsMaxLevel ? 1f : (float)CurItem.Exp / (float)curLevelUpData.Exp);
        if (!bIsMaxLevel)
        {
            StringBuilder sb = MyStrBuilder.Get();
            sb.Append(CurItem.Exp);
            AddExpBar.gameObject.SetActive(exp > 0);
            if (exp > 0)
            {
                sb.Append(ChatTool.SetTextColor("[5FFFB9FF]", "+" + exp));
                // The second bar shows where current plus added experience would land against the
                // same row, e.g. (40 + 30) / 100 = 0.7.
                AddExpBar.Set((float)(exp + CurItem.Exp) / curLevelUpData.Exp);
            }
            sb.Append("/");
            sb.Append("[B8D7FF]");
            sb.Append(curLevelUpData.Exp);
            string expText = sb.ToString();
            MyStrBuilder.Recycle(sb);
            UIManager.SetLabel(ExpLabel, expText);
        }
        else
        {
            UIManager.SetLabel(ExpLabel, StrDictionary.GetClientDictionaryString(2003183, CurItem.Exp));
        }

        // 加有
        Attr.gameObject.SetActive(!bIsMaxLevel);
        MaxLevel.SetActive(bIsMaxLevel);
        if (!bIsMaxLevel)
        {
            int preAttr = 0;
            int curAttr = 0;
            int attrId = -1;

            // 之前的属性
            FB_ShenShouEquipLevelUp preLevelUpData = FB_ShenShouEquipLevelUpProvider.Instance.GetDataById(equipBase.Component * 1000 + CurItem.Level);
            if (preLevelUpData != null)
            {
                preAttr = preLevelUpData.GetAttrValueList(0);
            }
            // 现在的属性
            FB_ShenShouEquipLevelUp curLevelUpDataThis = FB_ShenShouEquipLevelUpProvider.Instance.GetDataById(equipBase.Component * 1000 + nextLevel);
            if (curLevelUpDataThis != null)
            {
                curAttr = curLevelUpDataThis.GetAttrValueList(0);
                attrId = curLevelUpDataThis.GetAttrIdList(0);
            }

            // The attribute line is filled only when the projected row provides an attribute id.
            if(attrId >= 0)
            {
                UIManager.SetLabel(Attr, StrDictionary.GetClientDictionaryString(attrId));
                Transform attTf = Attr.transform.Find("AttrValue");
                if (attTf != null)
                {
                    UIManager.SetLabel(attTf.GetComponent<UILabel>(),
                        ChatTool.SetTextColor("[FBFFFFFF]", preAttr.ToString()) + ChatTool.SetTextColor("[5FFFB9FF]", " +" + (curAttr - preAttr).ToString()));
                }
            }            
        }

        // 重置强化按钮
        ResetStrengthenBtn();

        // 更新红点
        UpdateRedPoint();
    }

    // 初始化背包大小
    private void InitBagSize()
    {
        // 重置背包
        for (int i = 0; i < 800; ++i)
        {
            if (i >= ItemList.transform.childCount)
            {
                // 创建道具
                GameObject go = Object.Instantiate(ItemUnit, ItemList.transform);
                // Each copy is wired like the ItemUnit template in InitBind.
                CheckAndAddComp<ShenShouItemCtrl>(go).SetBtnOnCkickNone();
                UIEventListener.Get(go).onClick = OnBagItemBtnClick;
            }
        }
    }

    // 重置背包列表
    private void ResetBagList()
    {
        // 清空
        BagItem.Clear();

        for (int i = 0; i < ShenShouData.ShenShouBagList.Count; ++i)
        {
            SMDShenShouItem item = ShenShouData.ShenShouBagList[i];
            // 过滤装备
            if (ItemMask >= 0)
            {
                FB_ShenShouEquipBase equipBase = FB_ShenShouEquipBaseProvider.Instance.GetDataById(item.Id);
                // Items without a table row are dropped only while a filter is active.
                if (equipBase == null)
                {
                    continue;
                }
                // 是否过滤精华
                if (ItemMask == 0)
                {
                    if (equipBase.Component > 0)
                    {
                        continue;
                    }
                }
                else
                {
                    // 品质过滤
                    if (equipBase.Quality > ItemMask)
                    {
                        continue;
                    }
                }
            }
            BagItem.Add(item);
        }
        BagItem.Sort(SortBagItem);

        // 重新设置背包
        DecomposeList.Clear();
        for (int i = 0; i < ItemList.transform.childCount; ++i)
        {
            SMDShenShouItem item = null;
            // Slots past the filtered count get a null item, which marks them empty for the click
            // handler and SetSelectAll.
            if (i < BagItem.Count)
            {
                item = BagItem[i];
            }
            ShenShouItemCtrl ctrl = CheckAndAddComp<ShenShouItemCtrl>(ItemList.transform.GetChild(i).gameObject);
            if (ctrl != null)
            {
                ctrl.SetItem(item);
                // 重新设置是否选中
                if (IsSelectAll && item != null)
                {
                    DecomposeList.Add(item);
                    ctrl.SetSelect(true);
                }
            }
            // 按钮重置
            ItemList.transform.GetChild(i).GetComponent<UIButton>().onClick.Clear();
        }

        ResetEquipPanel();
    }

    // 排序玩家背包
    private int SortBagItem(SMDShenShouItem vItem1, SMDShenShouItem vItem2)
    {
        // A missing row on either side puts that item last.
        FB_ShenShouEquipBase equipBase1 = FB_ShenShouEquipBaseProvider.Instance.GetDataById(vItem1.Id);
        if (equipBase1 == null)
        {
            return 1;
        }
        FB_ShenShouEquipBase equipBase2 = FB_ShenShouEquipBaseProvider.Instance.GetDataById(vItem2.Id);
        if (equipBase2 == null)
        {
            return -1;
        }

        // 按精华放后面
        if (equipBase1.Component != equipBase2.Component)
        {
            // 1没部位
            if (equipBase1.Component < 0)
                return -1;
            // 2没部位
            if (equipBase2.Component < 0)
                return 1;
        }
        // 按等级排序
        if (vItem1.Level != vItem2.Level)
        {
            if (vItem1.Level > vItem2.Level)
            {
                return -1;
            }
            return 1;
        }
        // 按品质排序
        if (equipBase1.Quality != equipBase2.Quality)
        {
            if (equipBase1.Quality > equipBase2.Quality)
            {
                return -1;
            }
            return 1;
        }
        // 按星级排序
        if (vItem1.StarCount != vItem2.StarCount)
        {
            if (vItem1.StarCount > vItem2.StarCount)
            {
                return 1;
            }
            return -1;
        }
        // 按部位排序
        if (equipBase1.Component != equipBase2.Component)
        {
            if (equipBase1.Component > equipBase2.Component)
            {
                return 1;
            }
            return -1;
        }
        return 0;
    }

    // 重置强化按钮
    private void ResetStrengthenBtn()
    {
        int costMoney = 0;
        // 双倍强化材料计算
        if (IsDouble)
        {
            for (int i = 0; i < DecomposeList.Count; ++i)
            {
                SMDShenShouItem item = DecomposeList[i];
                if (item.Level <= 0)
                {
                    FB_ShenShouEquipBase equipBase = FB_ShenShouEquipBaseProvider.Instance.GetDataById(item.Id);
                    if (equipBase != null)
                    {
                        costMoney += equipBase.DoubleCost;
                    }
                }
            }
        }
        
        // Double mode swaps to the priced button only when it actually costs something; with no
        // eligible material the normal button stays.
        bool bIsDoubleSelect = costMoney > 0;

        StrengthenBtn.gameObject.SetActive(!bIsDoubleSelect);
        DoubleStrengthenBtnRoot.SetActive(bIsDoubleSelect);
        if (IsDouble)
        {
            MoneyCost = costMoney;
            UIManager.SetLabel(DoubleLabel, MoneyCost.ToString());
            // Both buttons share one enabled rule: a target that can still be strengthened and at
            // least one material.
            DoubleStrengthenBtn.isEnabled = CurItem != null && ShenShouData.CanStrengthenItem(CurItem) && DecomposeList.Count > 0;
            StrengthenBtn.isEnabled = DoubleStrengthenBtn.isEnabled;
        }
        else
        {
            StrengthenBtn.isEnabled = CurItem != null && ShenShouData.CanStrengthenItem(CurItem) && DecomposeList.Count > 0;
        }
    }

    // 更新红点
    private void UpdateRedPoint()
    {
        // Total material experience is fetched once and passed to the red-point check for each
        // entry.
        int allExp = ShenShouData.GetAllItemDecomposeExp();
        for (int i = 0; i < EquipList.transform.childCount; ++i)
        {
            // Children beyond EquipItemList.Count are the hidden leftovers from InitLeftPanel, so
            // the loop stops there; child i relies on the order set in InitLeftPanel.
            if (i >= EquipItemList.Count)
            {
                break;
            }
            SMDShenShouItem item = EquipItemList[i];
            Transform tf = EquipList.transform.GetChild(i).Find("RedPoint");
            if (tf != null)
            {
                tf.gameObject.SetActive(ShenShouData.CanShowStrengthenRedPoint(item, allExp));
            }
        }
    }
}
