/*
 * Shows the player's suits from MaiDianStarSoulData as a grid of cells, the chosen suit's parts
 * with their lock marks, and two battle places that name the active suits. Awake binds the prefab
 * objects, registers for GC_MaiDianSuit_Ret, refreshes the data and builds the views. Each reply
 * rebuilds them and fires the battle-place update event. Clicking a part or a place opens a tip
 * window, and once it is shown fires an event with the part and suit, or with the suit and place
 * index. m_CurSuitId is the selection that every view reads.
 */
using UnityEngine;
using Shark;

// 埋点星魂 (UIInfo.MaiDianStarSoul 809, the menu's MaiDianStarSoul): the suits of MaiDianStarSoulData (MaiDianStarSoulBtnItem
// cells), the chosen suit's parts (a part opens its unlock tip MaiDianStarSoulComponentTip, 810) and the battle places (a place
// opens MaiDianStarSoulChuZhanTip, 811, whose items send 出战/休息); GC_MaiDianSuit_Ret refreshes them
public class MaiDianStarSoulUILogic : ComponentBase
{
    private UIGrid m_SuitGrid;
    private GameObject m_SuitItem;
    private UIGrid m_PartGrid;
    private GameObject m_PartItem;
    /// <summary>
    /// The two places are prefab objects 4 and 5; OnPlaceClick sends the clicked one's index in
    /// this array.
    /// </summary>
    private GameObject[] m_PlaceList = new GameObject[2];
    private UILabel m_SuitName;

    /// <summary>
    /// Stays -1 until InitSuitList takes the first listed suit. It is kept across rebuilds, so a
    /// server reply leaves the current choice in place.
    /// </summary>
    private int m_CurSuitId = -1;

    private MaiDianStarSoulData MaiDianStarSoulPanelData => GameManager.gameManager.PlayerDataPool.MaiDianStarSoulPanelData;

    /// <summary>
    /// The prefab layout is fixed: objects 0 suit grid, 1 suit cell template, 2 part grid, 3 part
    /// template, 4 and 5 the places; label 0 the suit name; button 0 close.
    /// </summary>
    private void InitInspector()
    {
        var attrList = GetAttrList();
        var lstGameObj = attrList.m_lstGameObj;
        m_SuitGrid = lstGameObj[0].GetComponent<UIGrid>();
        m_SuitItem = lstGameObj[1];
        m_PartGrid = lstGameObj[2].GetComponent<UIGrid>();
        m_PartItem = lstGameObj[3];
        m_PlaceList[0] = lstGameObj[4];
        m_PlaceList[1] = lstGameObj[5];
        m_SuitName = attrList.m_lstLabel[0];
        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnCloseBtnClick));
        for (int i = 0; i < m_PlaceList.Length; ++i)
        {
            UIEventListener.Get(m_PlaceList[i]).onClick = OnPlaceClick;
        }
    }

    public override void Awake()
    {
        InitInspector();
        OnEnable();
        MaiDianStarSoulPanelData.RefreshData();
        InitSuitList();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<GC_MaiDianSuit_Ret>(EEventType.Event_MaiDianStarSoulMessageRet, OnMessageRet);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<GC_MaiDianSuit_Ret>(EEventType.Event_MaiDianStarSoulMessageRet, OnMessageRet);
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    private void InitSuitList()
    {
        for (int i = 0; i < MaiDianStarSoulPanelData.SuitList.Count; ++i)
        {
            SMDMaiDianSuit suitData = MaiDianStarSoulPanelData.SuitList[i];
            FB_MaiDianSuit tab = FB_MaiDianSuitProvider.Instance.GetDataById(suitData.Id);
            if (tab == null)
            {
                continue;
            }
            // Cells are found by their id name, so a rebuild updates a suit's existing cell and
            // adds cells only for new suits. A suit without an FB_MaiDianSuit row is skipped and
            // gets no cell.
            Transform child = m_SuitGrid.transform.Find(suitData.Id.ToString());
            GameObject go = child != null ? child.gameObject : NGUITools.AddChild(m_SuitGrid.gameObject, m_SuitItem);
            go.name = suitData.Id.ToString();
            go.SetActive(true);
            MaiDianStarSoulBtnItem item = CheckAndAddComp<MaiDianStarSoulBtnItem>(go);
            item.Init(tab, suitData);
            item.CheckRedPoint();
            UIEventListener.Get(go).onClick = OnSuitClick;
            // Only the first suit with a table row is taken, and only when nothing has been chosen
            // yet.
            if (m_CurSuitId < 0)
            {
                m_CurSuitId = suitData.Id;
            }
        }
        m_SuitGrid.Reposition();
        // These calls also run on an empty list; SelectSuit(-1) then only hides the parts.
        SelectSuit(m_CurSuitId);
        UpdatePlaces();
    }

    private void OnSuitClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        int id;
        if (int.TryParse(go.name, out id))
        {
            SelectSuit(id);
        }
    }

    private void SelectSuit(int suitId)
    {
        m_CurSuitId = suitId;
        for (int i = 0; i < m_SuitGrid.transform.childCount; ++i)
        {
            GameObject go = m_SuitGrid.transform.GetChild(i).gameObject;
            CheckAndAddComp<MaiDianStarSoulBtnItem>(go).SetSelect(go.name == suitId.ToString());
        }
        SMDMaiDianSuit suitData = GetSuitData(suitId);
        FB_MaiDianSuit tab = FB_MaiDianSuitProvider.Instance.GetDataById(suitId);
        // Every part cell is hidden first, so the previous suit's parts disappear. When the suit
        // has no data or no table row, the part grid stays empty and the name label keeps its old
        // text.
        for (int i = 0; i < m_PartGrid.transform.childCount; ++i)
        {
            m_PartGrid.transform.GetChild(i).gameObject.SetActive(false);
        }
        if (suitData == null || tab == null)
        {
            return;
        }
        m_SuitName.text = tab.Name;
        for (int i = 0; i < tab.ItemListLength; ++i)
        {
            int partId = tab.GetItemList(i);
            // Entries of zero or less in the suit's item list are empty slots and get no cell.
            if (partId <= 0)
            {
                continue;
            }
            Transform child = m_PartGrid.transform.Find(partId.ToString());
            GameObject go = child != null ? child.gameObject : NGUITools.AddChild(m_PartGrid.gameObject, m_PartItem);
            go.name = partId.ToString();
            go.SetActive(true);
            // The part's label is the name of its pay item, found through the part row at partId -
            // 1; a missing row gives an empty name.
            FB_MaiDianPart costTab = FB_MaiDianPartProvider.Instance.GetDataById(partId - 1);
            FB_CommonItem itemTab = costTab != null ? FB_CommonItemProvider.Instance.GetDataById(costTab.PayItemID) : null;
            go.transform.Find("Name").GetComponent<UILabel>().text = itemTab != null ? itemTab.Name : string.Empty;
            bool isActive = false;
            // A part counts as unlocked when the suit's data holds an entry with its id and a
            // level above 0; otherwise Lock shows.
            for (int j = 0; j < suitData.Parts.Count; ++j)
            {
                if (suitData.Parts[j].Id == partId && suitData.Parts[j].Level > 0)
                {
                    isActive = true;
                    break;
                }
            }
            go.transform.Find("Lock").gameObject.SetActive(!isActive);
            UIEventListener.Get(go).onClick = OnPartClick;
        }
        m_PartGrid.Reposition();
    }

    private void OnPartClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        int partId;
        SMDMaiDianSuit suitData = GetSuitData(m_CurSuitId);
        // suitData is taken at click time, so the event carries the suit that was chosen when the
        // part was clicked.
        if (!int.TryParse(go.name, out partId) || suitData == null)
        {
            return;
        }
        // The event is fired only from the ShowUI callback, once the tip window is up.
        UIManager.ShowUI(UIInfo.MaiDianStarSoulComponentTip, (bSync, vParam) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_MaiDianStarSoulShowPartUnlockInfo, partId, suitData);
        });
    }

    private void OnPlaceClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        // index is 0 or 1, the clicked place's position in m_PlaceList.
        int index = System.Array.IndexOf(m_PlaceList, go);
        UIManager.ShowUI(UIInfo.MaiDianStarSoulChuZhanTip, (bSync, vParam) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_MaiDianStarSoulChuZhanInit, m_CurSuitId, index);
        });
    }

    private void UpdatePlaces()
    {
        for (int i = 0; i < m_PlaceList.Length; ++i)
        {
            FB_MaiDianSuit tab = null;
            // Place i names the i-th active suit. With fewer active suits, or a missing table row,
            // the name is empty and the Add mark shows.
            if (i < MaiDianStarSoulPanelData.ActiveList.Count)
            {
                tab = FB_MaiDianSuitProvider.Instance.GetDataById(MaiDianStarSoulPanelData.ActiveList[i]);
            }
            m_PlaceList[i].transform.Find("Name").GetComponent<UILabel>().text = tab != null ? tab.Name : string.Empty;
            m_PlaceList[i].transform.Find("Add").gameObject.SetActive(tab == null);
        }
    }

    private void OnMessageRet(GC_MaiDianSuit_Ret vMsg)
    {
        InitSuitList();
        // The list is rebuilt first, so listeners to the update event see the refreshed data.
        CEventManager.Instance.FireEvent(EEventType.Event_MaiDianStarSoulChuZhanUpdate);
    }

    /// <summary>
    /// Searches the list by id and returns null when the suit is not in it; SelectSuit and
    /// OnPartClick stop on null.
    /// </summary>
    private SMDMaiDianSuit GetSuitData(int suitId)
    {
        for (int i = 0; i < MaiDianStarSoulPanelData.SuitList.Count; ++i)
        {
            if (MaiDianStarSoulPanelData.SuitList[i].Id == suitId)
            {
                return MaiDianStarSoulPanelData.SuitList[i];
            }
        }
        return null;
    }

    private void OnCloseBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        UIManager.CloseUI(UIInfo.MaiDianStarSoul);
    }
}
