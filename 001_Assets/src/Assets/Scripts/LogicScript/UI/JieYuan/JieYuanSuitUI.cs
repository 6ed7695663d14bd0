/*
 * A suit browser. The left list has one unit per suit table row. The right side shows the selected
 * suit's attribute tip, ten component slots and its combat power. Units are named by suit ID.
 * Clicking a unit parses that name, toggles the previous and new units' highlights, stores the ID
 * in m_LastIndex and redraws the right side through ShowSuitPanel. The list is built once in
 * Awake, and the first unit created is selected automatically.
 */
using System.Collections.Generic;
using UnityEngine;
using Games.GlobeDefine;
using Shark;
using Games.SystemOpenManager;
using Games.Item;

public class JieYuanSuitUI : ComponentBase
{
    private UIScrollView m_ScrollView = null;
    private UIScrollView m_AttrScrollView = null;
    private UIGrid m_Grid = null;
    private JieYuanSuitAttrTip m_SuitAttrTip = null;
    private GameObject m_SuitUnit = null;
    /// <summary>
    /// The length of these three arrays (10) fixes the goList layout: 0-4 are widgets, 5-14 are
    /// locks, 15-24 are highlights and 25-34 are item controls.
    /// </summary>
    private GameObject[] m_LockGo = new GameObject[10];
    private GameObject[] m_HighlightGo = new GameObject[10];
    private JieYuanItemCtrl[] m_ItemCtrls = new JieYuanItemCtrl[10];
    private UILabel m_CombatPowerLabel = null;
    /// <summary>
    /// Holds the selected suit ID, not a list position; -1 means nothing is selected yet.
    /// </summary>
    private int m_LastIndex = -1;
    /// <summary>
    /// Keyed by suit ID, so IDs must be unique, because Dictionary.Add throws on a duplicate key.
    /// </summary>
    private Dictionary<int, JieYuanSuitUnit> m_UnitList = new Dictionary<int, JieYuanSuitUnit>();
    private JieYuanData JieYuanData { get { return GameManager.gameManager.PlayerDataPool.JieYuanData; } }
    public override void Awake()
    {
        // InitInspector must run first: InitSuitList uses m_Grid and m_SuitUnit, and its automatic
        // first click fills the right-side widgets.
        InitInspector();
        InitSuitList();
    }

    public override void OnDestroy()
    {
        m_ScrollView = null;
        m_AttrScrollView = null;
        m_Grid = null;
        m_SuitAttrTip = null;
        m_SuitUnit = null;
        m_LockGo = null;
        m_HighlightGo = null;
        m_ItemCtrls = null;
        m_CombatPowerLabel = null;
    }

    private void InitInspector()
    {
        var attrList = this.GetAttrList();
        var goList = attrList.m_lstGameObj;
        var labelList = attrList.m_lstLabel;
        var btnList = attrList.m_lstUIButton;
        m_ScrollView = goList[0].GetComponent<UIScrollView>();
        m_AttrScrollView = goList[1].GetComponent<UIScrollView>();
        m_Grid = goList[2].GetComponent<UIGrid>();
        m_SuitAttrTip = CheckAndAddComp<JieYuanSuitAttrTip>(goList[3], true);
        m_SuitUnit = goList[4];

        for (int i = 0; i < m_LockGo.Length; i++)
        {
            m_LockGo[i] = goList[5 + i];
        }

        for (int i = 0; i < m_HighlightGo.Length; i++)
        {
            m_HighlightGo[i] = goList[5 + m_LockGo.Length + i];
        }

        for (int i = 0; i < m_ItemCtrls.Length; i++)
        {
            // For example, slot 3's item control is goList[5 + 10 + 10 + 3] = goList[28].
            m_ItemCtrls[i] = CheckAndAddComp<JieYuanItemCtrl>(goList[5 + m_LockGo.Length + m_HighlightGo.Length + i], true);
        }

        m_CombatPowerLabel = labelList[0];

        btnList[0].onClick.Add(new EventDelegate(OnCloseBtnClick));
        btnList[1].onClick.Add(new EventDelegate(OnGetJieYuanBtnClick));
    }

    private void InitSuitList()
    {
        bool bIsFirst = true;
        var Provider = FB_JieYuanSuitInfoProvider.Instance;
        List<FB_JieYuanSuitInfo> suitInfoList = new List<FB_JieYuanSuitInfo>();
        var suitInfo = Provider.ListData;

        for (int i = 0; i < suitInfo.Count; i++)
        {
            suitInfoList.Add(suitInfo[i]);
        }

        // Units are created in reverse table order, so the last table row is created first and
        // becomes the selected one.
        for (int i = suitInfoList.Count - 1; i >= 0; i--)
        {
            GameObject PlayerItem = NGUITools.AddChild(m_Grid.gameObject, m_SuitUnit, false);
            var info = suitInfoList[i];
            // The suit ID becomes the object name so OnItemClick can parse it back.
            PlayerItem.name = info.ID + "";
            var ctrl = CheckAndAddComp<JieYuanSuitUnit>(PlayerItem, true);
            if (ctrl != null)
            {
                int equipCount = JieYuanData.GetSuitEquipCount(info.ID);
                // Required count = ActiveCount * 2. For example, ActiveCount 3 shows "equipped/6".
                int suitCount = info.ActiveCount * 2;
                int quality = (int)info.Quailty;
                ctrl.SetJieYuanSuitUnit(info.Name, equipCount, suitCount, quality);
                m_UnitList.Add(info.ID, ctrl);
                UIEventListener.Get(PlayerItem).onClick = OnItemClick;
                if (bIsFirst)
                {
                    // Runs after the unit is added to m_UnitList, because OnItemClick looks it up
                    // there.
                    OnItemClick(PlayerItem);
                    bIsFirst = false;
                }
            }
        }
        m_Grid.Reposition();
        m_ScrollView.ResetPosition();
    }

    private void ShowSuitPanel(int nId)
    {
        m_SuitAttrTip.InitSuitAttr(nId, true);
        ShowSuitInfo(nId);
        ShowCombatPower(nId);
        m_AttrScrollView.ResetPosition();
    }

    private void ShowCombatPower(int nId)
    {
        int nCombatPower = JieYuanData.GetCombatPowerBySuit(nId);
        m_CombatPowerLabel.text = nCombatPower.ToString();
    }

    private void ShowSuitInfo(int nId)
    {

        // Every slot is reset to locked before the suit's pieces are placed, so slots from the
        // previous suit do not remain.
        for (int i = 0; i < m_LockGo.Length; i++)
        {
            m_LockGo[i].SetActive(true);
            m_ItemCtrls[i].gameObject.SetActive(false);
            m_HighlightGo[i].SetActive(false);
        }

        var idList = new List<int>();
        var list = FB_JieYuanBaseProvider.Instance.ListData;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].SuitId == nId)
                idList.Add(list[i].ID);
        }

        for (int i = 0; i < idList.Count; i++)
        {
            var data = FB_JieYuanBaseProvider.Instance.GetDataById(idList[i]);
            if (data != null)
            {
                var id = data.Component;
                // Component values 1 to 10 map to slots 0 to 9; for example, component 4 goes to
                // slot 3. Other values are skipped. A later piece with the same component
                // overwrites an earlier one.
                if (id > 0 && id < 11)
                {
                    int index = id - 1;
                    if (index >= 0 && index < m_LockGo.Length)
                    {
                        m_LockGo[index].SetActive(false);
                        m_ItemCtrls[index].gameObject.SetActive(true);
                        m_ItemCtrls[index].ChangeItem(idList[i], false,false);
                        // The highlight is shown only when that piece is equipped.
                        m_HighlightGo[index].SetActive(JieYuanData.FindEquipItemById(idList[i]));
                    }
                }
            }
        }
    }

    public void OnItemClick(GameObject go)
    {
        int nIndex = -1;
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // Names that are not numbers are ignored.
        if (int.TryParse(go.name, out nIndex))
        {
            // SetClickState toggles the state. Clicking the selected unit again toggles it off and
            // then on, so it stays selected.
            if (m_LastIndex >= 0)
                m_UnitList[m_LastIndex].SetClickState();
            m_UnitList[nIndex].SetClickState();
            m_LastIndex = nIndex;
            ShowSuitPanel(nIndex);
        }
    }

    public void OnCloseBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        UIManager.CloseUI((int)UIInfo.JieYuanSuitUI);
    }

    public void OnGetJieYuanBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // This panel closes before BuyUI opens; once BuyUI is shown, its callback fires
        // Event_OnDiamondTabSelect with 2.
        UIManager.CloseUI((int)UIInfo.JieYuanSuitUI);
        UIManager.ShowUI((int)UIInfo.BuyUI, (bool bSuccess, object[] vParam) => {
            CEventManager.Instance.FireEvent(EEventType.Event_OnDiamondTabSelect, 2);
        });
    }

}
