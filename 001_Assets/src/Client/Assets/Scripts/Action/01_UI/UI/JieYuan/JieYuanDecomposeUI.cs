/*
 * Builds a grid of 240 slots listing the bag's JieYuan items that may be decomposed, lets the
 * player toggle which ones to send, and shows the current money plus what the selection would
 * yield. GetDecomposeItemList picks the candidates from JieYuanData, and InitDecomposePanel fills
 * the slots with them. m_SelectStateDic and m_SelectItemList hold the slot states and the units to
 * send, and UpdateMoneyLabel reads that list. A quality ceiling, MaskQuily, is kept in
 * PlayerPreferenceData; it narrows the candidates, and changing it rebuilds the grid. Decompose
 * sends the selected GUIDs to the server, and the success event rebuilds the grid, plays an effect
 * and closes the window two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Shark;

public class JieYuanDecomposeUI : ComponentBase
{
    private UILabel m_TipLabel;
    private UILabel m_MoneyLabel;
    private UILabel m_DecomposeMaskLabel;
    private UIScrollView m_ScrollView;
    private UIGrid m_Grid;
    private GameObject m_DecomposeMaskPanel;
    private GameObject m_ItemPrefab;
    private UIButton m_DecomposeBtn;
    /// <summary>
    /// Empty node created once under this object and passed with the item prefab to
    /// NGUITools.GetChild whenever grid slots are made.
    /// </summary>
    private GameObject itemRoot01 = null;
    private GameObject m_Arrow;
    private GameObject m_ArrowOpened;
    private GameObject m_DecomposeEffectPoint;
    private bool m_AutoDecomposeFlag;
    /// <summary>
    /// Fixed number of slots built on every rebuild; slots past the candidate count are shown
    /// empty, and candidates past 240 get no slot.
    /// </summary>
    private const int BAGCOUNT = 240;
    private string DECOMPOSE_EFFECT_NAME = "WS_UI_jieyuan_06_fenjie";

    #region 初始化
    private JieYuanData JieYuanData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.JieYuanData;
        }
    }

    //初始化私有对象
    private void InitInspector()
    {
        // Widgets are taken by list position, so the prefab's attribute list must keep this order:
        // labels 0–2, objects 0–10, buttons 0–3.
        AttributeList attrObj = GetAttrList();
        List<GameObject> gameObjects = attrObj.m_lstGameObj;
        List<UILabel> lstLables = attrObj.m_lstLabel;
        List<UIButton> buttons = attrObj.m_lstUIButton;

        m_TipLabel = lstLables[0];
        m_MoneyLabel = lstLables[1];
        m_DecomposeMaskLabel = lstLables[2];
        m_ScrollView = gameObjects[0].GetComponent<UIScrollView>();
        m_Grid = gameObjects[1].GetComponent<UIGrid>();
        m_DecomposeMaskPanel = gameObjects[2];
        m_ItemPrefab = gameObjects[3];
        m_DecomposeBtn = buttons[0];

        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }

        buttons[0].onClick.Add(new EventDelegate(OnDecomposeBtnClick));
        buttons[1].onClick.Add(new EventDelegate(OnCloseBtnClick));
        buttons[2].onClick.Add(new EventDelegate(OnShowDecomposeMaskPanelBtnClick));
        buttons[3].onClick.Add(new EventDelegate(OnCloseDecomposeMaskPanelBtnClick));

        // The four mask buttons share one handler, which reads the quality ceiling from each
        // button's GameObject name.
        UIEventListener.Get(gameObjects[4]).onClick = OnDecomposeMaskBtnClick;
        UIEventListener.Get(gameObjects[5]).onClick = OnDecomposeMaskBtnClick;
        UIEventListener.Get(gameObjects[6]).onClick = OnDecomposeMaskBtnClick;
        UIEventListener.Get(gameObjects[7]).onClick = OnDecomposeMaskBtnClick;

        m_Arrow = gameObjects[8];
        m_ArrowOpened = gameObjects[9];
        m_DecomposeEffectPoint = gameObjects[10];
    }

    public override void Awake()
    {
        InitInspector();

        // The stored ceiling is raised to at least 2, the lowest value OnDecomposeMaskBtnClick
        // accepts, before it seeds MaskQuily.
        if (PlayerPreferenceData.JieYuanDecomposeMask < 2)
        {
            PlayerPreferenceData.JieYuanDecomposeMask = 2;
        }

        MaskQuily = PlayerPreferenceData.JieYuanDecomposeMask;

        m_DecomposeMaskPanel.SetActive(false);
        m_Arrow.SetActive(false);
        m_ArrowOpened.SetActive(true);

        m_TipLabel.text = StrDictionary.GetClientDictionaryString(25504);

        // Registers for the success event and builds the grid and money label straight from Awake.
        OnEnable();
        Start();
    }

    /// <summary>
    /// Highest item quality offered for decomposition, 2 to 5 when set from the mask buttons; read
    /// by CanDecomposeUnit and GetDecomposeItemList.
    /// </summary>
    private int MaskQuily = 2;

    private void Start()
    {
        InitDecomposePanel();
        UpdateMoneyLabel();
    }
    #endregion

    #region 逻辑
    /// <summary>
    /// Maps a slot index, which is also the slot GameObject's name, to its selected flag; only
    /// slots that hold an item get an entry.
    /// </summary>
    private Dictionary<int, bool> m_SelectStateDic = new Dictionary<int, bool>();

    /// <summary>
    /// Units sent on decompose, kept in step with m_SelectStateDic by ResetDecomposeUnit and
    /// OnDecomposeItemClick.
    /// </summary>
    private List<Shark.SMDJieYuanItemUnit> m_SelectItemList = new List<Shark.SMDJieYuanItemUnit>();

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_JieYuanDecomposeSuccess, OnDecomposeSuccess);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_JieYuanDecomposeSuccess, OnDecomposeSuccess);
    }

    public override void OnDestroy()
    {
        m_TipLabel = null;
        m_MoneyLabel = null;
        m_DecomposeMaskLabel = null;
        m_ScrollView = null;
        m_Grid = null;
        m_DecomposeMaskPanel = null;
        m_ItemPrefab = null;
        m_DecomposeBtn = null;
        itemRoot01 = null;

        m_SelectStateDic.Clear();
        m_SelectItemList.Clear();
        // Calling OnDisable here removes the success-event handler even when the component is
        // destroyed while still enabled.
        OnDisable();
    }

    private void OnDecomposeSuccess()
    {
        // Rebuilding from the updated bag also clears the selection, before the effect plays and
        // CloseUI waits two seconds to close the window.
        InitDecomposePanel();
        GameManager.gameManager.SoundManager.PlaySoundEffect(23050, 1f);
        // 播放特效
        EffectManager.Instance.CreateEffect("WSUIeffect/" + DECOMPOSE_EFFECT_NAME, m_DecomposeEffectPoint, 0, DECOMPOSE_EFFECT_NAME, 2000, null, false);
        AddAndProcessCoroutine(CloseUI());
    }

    private IEnumerator CloseUI()
    {
        yield return new WaitForSeconds(2f);
        OnCloseBtnClick();
    }

    //初始化分解界面
    private void InitDecomposePanel()
    {
        // Old slots and both selection collections are cleared first, because ResetDecomposeUnit
        // uses Dictionary.Add, which throws on a repeated index.
        ComponentTools.DestroyChildrenComponents(m_Grid.transform, this);
        m_SelectStateDic.Clear();
        m_SelectItemList.Clear();

        List<Shark.SMDJieYuanItemUnit> itemList = GetDecomposeItemList();
        int srcItemListCount = itemList.Count;
        for (int i = 0; i < BAGCOUNT; i++)
        {
            GameObject go = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_ItemPrefab);
            // The index is stored as the name so OnDecomposeItemClick can map a click back to
            // m_SelectStateDic.
            go.name = i.ToString();

            if (i < srcItemListCount)
            {
                JieYuanItemCtrl itemCtrl = this.CheckAndAddComp<JieYuanItemCtrl>(go, true, null);
                if (itemCtrl != null)
                {
                    Shark.SMDJieYuanItemUnit unit = itemList[i];
                    // Every candidate from GetDecomposeItemList has config data and is either
                    // component 0 or no higher than MaskQuily, so CanDecomposeUnit returns 1 and
                    // each candidate starts selected.
                    if (CanDecomposeUnit(unit) < 0)
                    {
                        ResetDecomposeUnit(i, go.transform, unit, false);
                    }
                    else
                    {
                        ResetDecomposeUnit(i, go.transform, unit, true);
                    }
                    UIEventListener.Get(go).onClick = OnDecomposeItemClick;
                }
            }
            else
            {
                // These slots show an empty item and get no click handler and no state entry. For
                // example, with 5 candidates, slots 0–4 hold items and slots 5–239 stay empty.
                JieYuanItemCtrl itemCtrl = this.CheckAndAddComp<JieYuanItemCtrl>(go, true, null);
                if (itemCtrl != null)
                {
                    itemCtrl.ChangeItem((Shark.SMDJieYuanItemUnit)null, true, true);
                }
            }
        }

        // The grid is laid out and the scroll view returned to its start only after all 240 slots
        // exist.
        m_Grid.Reposition();
        m_ScrollView.ResetPosition();

        UIManager.SetLabel(m_DecomposeMaskLabel, StrDictionary.GetClientDictionaryString(1663027, Utils.GetQualityName(MaskQuily)));
    }

    //刷新分解金钱
    private void UpdateMoneyLabel()
    {
        // The button is disabled while nothing is selected, matching the early return in
        // OnDecomposeBtnClick.
        m_DecomposeBtn.isEnabled = m_SelectItemList.Count != 0;

        int decCount = 0;
        for (int i = 0; i < m_SelectItemList.Count; i++)
        {
            Shark.SMDJieYuanItemUnit unit = m_SelectItemList[i];
            if (unit == null)
                continue;

            Shark.FB_JieYuanBase data = FB_JieYuanBaseProvider.Instance.GetDataById(unit.Id);
            if (data == null)
            {
                continue;
            }

            // Sums the Decompose value of each selected item, skipping negatives and units without
            // config. For example, values 10, 25 and -1 give 35, and the label shows the money
            // followed by +35; a total of 0 adds no suffix.
            int count = data.Decompose;
            if (count >= 0)
            {
                decCount += count;
            }
        }

        string countstr = GameManager.gameManager.PlayerDataPool.JieYuanData.SetMoneyCount();
        UIManager.SetLabel(m_MoneyLabel, 
            ChatTool.SetTextColor("[FBFFFF]", countstr 
            + ChatTool.SetTextColor("[5FFFB9]", (decCount > 0) ? ("+" + decCount.ToString()) : "")));
    }

    //重置item里的数据
    private void ResetDecomposeUnit(int index, Transform trans, Shark.SMDJieYuanItemUnit vUnit, bool bSelect)
    {
        JieYuanItemCtrl itemCtrl = this.CheckAndAddComp<JieYuanItemCtrl>(trans.gameObject, true, null);
        if (itemCtrl == null)
        {
            return;
        }

        itemCtrl.ChangeItem(vUnit, true, true);
        itemCtrl.SetSelect(bSelect);

        m_SelectStateDic.Add(index, bSelect);
        if (bSelect)
        {
            m_SelectItemList.Add(vUnit);
        }
    }

    /// <summary>
    /// Returns -1 when the unit has no config, or when it is not component 0 and its quality is
    /// above MaskQuily; otherwise it returns 1.
    /// </summary>
    private int CanDecomposeUnit(Shark.SMDJieYuanItemUnit vUnit)
    {
        Shark.FB_JieYuanBase data = FB_JieYuanBaseProvider.Instance.GetDataById(vUnit.Id);
        if (data == null)
        {
            return -1;
        }

        if (data.Component == 0)
        {
            return 1;
        }
        else if (data.Quality > MaskQuily)
        {
            return -1;
        }

        return 1;
    }

    //获得分解列表
    private List<Shark.SMDJieYuanItemUnit> GetDecomposeItemList()
    {
        //克隆背包里的解元卡
        List<Shark.SMDJieYuanItemUnit> srcList = new List<Shark.SMDJieYuanItemUnit>();
        // Works on a sorted copy so BagList keeps its order; the sort order decides which copy of
        // a repeated Id is held back below.
        srcList.AddRange(JieYuanData.BagList);
        srcList.Sort(JieYuanData.CompareTo);

        //过滤出可以自动分解的列表
        List<Shark.SMDJieYuanItemUnit> filterList = new List<Shark.SMDJieYuanItemUnit>();
        // For each component 1–10, filterList collects bag items to hold back. If that component
        // has something equipped, these are the first bag items of each Id with the same component
        // and a higher SuitId. If not, they are the first bag items of each Id for that component.
        for (int i = 1; i <= 10; ++i)
        {
            Shark.EJieYuanComponent eType = (Shark.EJieYuanComponent)i;

            if ((int)eType < 1 || (int)eType >= 11)
                continue;

            //这个部件有装备上解元
            if (JieYuanData.CheckEquip(eType))
            {
                Shark.SMDJieYuanItemUnit unit = JieYuanData.GetJieYuanItemInEquipByComponent(eType);
                if (unit == null)
                    continue;

                Shark.FB_JieYuanBase equipedData = FB_JieYuanBaseProvider.Instance.GetDataById(unit.Id);
                if (equipedData == null)
                {
                    continue;
                }
                int component = equipedData.Component;
                if (component < 1 || component >= 11)
                    continue;

                //记录已添加的同部件同套ID的解元
                List<int> itemidList = new List<int>();

                //遍历分解列表，找到相同部件下的解元数据
                for (int j = 0; j < JieYuanData.BagList.Count; ++j)
                {
                    // srcList holds the same elements as BagList, so bounding j by BagList.Count
                    // walks the whole copy.
                    Shark.SMDJieYuanItemUnit item = srcList[j];
                    if (item == null)
                        continue;

                    Shark.FB_JieYuanBase itemdata = FB_JieYuanBaseProvider.Instance.GetDataById(item.Id);
                    if (itemdata == null)
                        continue;

                    //相同部件，套装ID大于装备上解元的都可以分解
                    if (itemdata.Component == component
                        && itemdata.SuitId > equipedData.SuitId
                        && !itemidList.Contains(item.Id))
                    {
                        filterList.Add(item);
                        itemidList.Add(item.Id);
                    }
                }
            }
            else
            {
                //记录已添加的同部件同套ID的解元
                List<int> itemidList = new List<int>();

                //这个部件没有装备解元
                for (int j = 0; j < JieYuanData.BagList.Count; ++j)
                {
                    Shark.SMDJieYuanItemUnit item = srcList[j];
                    if (item == null)
                        continue;

                    Shark.FB_JieYuanBase itemdata = FB_JieYuanBaseProvider.Instance.GetDataById(item.Id);
                    if (itemdata == null)
                    {
                        continue;
                    }
                        
                    //相同部件，都可以分解
                    if (itemdata.Component == (int)eType
                        && !itemidList.Contains(item.Id))
                    {
                        filterList.Add(item);
                        itemidList.Add(item.Id);
                    }
                }
            }
        }

        //从列表里删掉把未没有装配的其它品
        List<Shark.SMDJieYuanItemUnit> realList = new List<Shark.SMDJieYuanItemUnit>();
        // Component 0 items are always kept. Other items are kept only with quality below 6 and
        // not above MaskQuily, and not at quality 5 with component 1 or SuitId above 504. They are
        // also dropped if found in filterList.
        for (int i = 0; i < srcList.Count; ++i)
        {
            Shark.SMDJieYuanItemUnit item = srcList[i];
            if (item == null)
                continue;

            Shark.FB_JieYuanBase itemData = FB_JieYuanBaseProvider.Instance.GetDataById(item.Id);
            if (itemData == null)
                continue;

            //复品过滤
            if (itemData.Component == 0)
            {
                realList.Add(item);
            }
            else
            {
                if (itemData.Quality < 6)
                {
                    //是否过滤当前品质
                    if (itemData.Quality > MaskQuily)
                    {
                        continue;
                    }

                    if (itemData.Quality == 5
                        && (itemData.Component == 1 || itemData.SuitId >504))
                    {
                        continue;
                    }

                    bool isFind = false;
                    //在过滤出的列表里找
                    for (int j = 0; j < filterList.Count; ++j)
                    {
                        // The unit is compared with == against the entries added to filterList, so
                        // another copy of the same Id is not excluded by this check.
                        if (item == filterList[j])
                        {
                            isFind = true;
                            break;
                        }
                    }

                    //过滤出的列表里没有
                    if (!isFind)
                    {
                        realList.Add(item);
                    }
                }
            }
        }

        return realList;
    }

    //分解
    public void OnDecomposeBtnClick()
    {
        if (m_SelectItemList.Count == 0)
            return;
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);

        // Only GUIDs are sent; the bag and grid change when Event_JieYuanDecomposeSuccess arrives.
        List<long> guidList = new List<long>();
        for (int i = 0; i < m_SelectItemList.Count; ++i)
        {
            long guid = m_SelectItemList[i].Guid;
            guidList.Add(guid);
        }

        Shark.CG_DecomposeJieYuan_Ask msg = new Shark.CG_DecomposeJieYuan_Ask();
        msg.List.AddRange(guidList);
        Shark.NetworkSystem.Instance.SendMessage(msg);
    }

    public void OnCloseBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        UIManager.CloseUI(412);
    }

    public void OnShowDecomposeMaskPanelBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22001, 1f);
        m_DecomposeMaskPanel.SetActive(true);
        m_Arrow.SetActive(true);
        m_ArrowOpened.SetActive(false);
    }

    public void OnCloseDecomposeMaskPanelBtnClick()
    {
        m_DecomposeMaskPanel.SetActive(false);
        m_Arrow.SetActive(false);
        m_ArrowOpened.SetActive(true);
    }

    public void OnDecomposeMaskBtnClick(GameObject go)
    {
        // The mask panel closes on any click. A name that is not an integer from 2 to 5 then
        // changes nothing, while a valid one is saved and the grid rebuilt, which reselects every
        // candidate.
        m_DecomposeMaskPanel.SetActive(false);
        m_Arrow.SetActive(false);
        m_ArrowOpened.SetActive(true);

        int useQuality = -1;
        if (!int.TryParse(go.name, out useQuality))
            return;

        if (useQuality < 2
            || useQuality > 5)
            return;

        MaskQuily = useQuality;
        PlayerPreferenceData.JieYuanDecomposeMask = MaskQuily;

        InitDecomposePanel();
        UpdateMoneyLabel();
    }

    public void OnDecomposeItemClick(GameObject go)
    {
        int index = -1;
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        // Empty slots and unparsable names skip the toggle, but the sound still plays and the
        // money label still refreshes.
        if (int.TryParse(go.name, out index) && m_SelectStateDic.ContainsKey(index))
        {
            bool bSelect = m_SelectStateDic[index];

            JieYuanItemCtrl itemCtrl = this.CheckAndAddComp<JieYuanItemCtrl>(go, true, null);
            if (itemCtrl != null)
            {
                itemCtrl.SetSelect(!bSelect);
                m_SelectStateDic[index] = !bSelect;
                // The unit is read back from the slot's controller, and List.Remove takes out the
                // first matching entry.
                Shark.SMDJieYuanItemUnit unit = itemCtrl.GetJieYuanItem();
                if (m_SelectStateDic[index])
                {
                    m_SelectItemList.Add(unit);
                }
                else
                {
                    m_SelectItemList.Remove(unit);
                }
            }
        }
        UpdateMoneyLabel();
    }
    #endregion
}
