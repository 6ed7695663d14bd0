/*
 * Shows one equipment piece as an entry in a training list: its name in its quality colour, its
 * level for the current tab, a red-point marker and selected or unselected visuals. Clicking the
 * entry fires a left-select event carrying the piece's component index. Awake finds the children
 * and labels, then InitEquip stores the item and refreshes the display. The level and red-point
 * methods read m_Item, so InitEquip must run before them.
 */
using System.Text;
using UnityEngine;
using Shark;

public class ZhanJiaTrainItem  : ComponentBase
{
    /// <summary>
    /// Holds the item's Component after InitEquip, and -1 before; it is the argument sent with the
    /// click event.
    /// </summary>
    public int m_Index = -1;

    public GameObject m_SelectObj;

    public GameObject m_UnselectObj;

    public GameObject m_RedPoint;

    private UILabel m_itemName;
    private UILabel m_levelLabel;
    private UILabel m_levelValue;
    private UILabel m_practiceLabel;

    public ZhanJiaItemCtrl m_EquipCtrl;

    private SMDShenWangEquip m_Item;

    public SMDShenWangEquip Item
    {
        get
        {
            return m_Item;
        }
    }

    /// <summary>
    /// The numeric values match the tabId ints passed to the update methods.
    /// </summary>
    enum TabType
    {
        MakeTab = 1,
        PracticeTab = 2
    }

    private ZhanJiaData ZhanJiaData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.ZhanJiaData;
        }
    }

    public override void Awake()
    {
        m_SelectObj = transform.Find("IsSelect").gameObject;
        m_UnselectObj = transform.Find("Unselect").gameObject;
        m_RedPoint = transform.Find("RedPoint").gameObject;
        AttributeList listComp = transform.GetComponent<AttributeList>();
        // Awake relies on the order of AttributeList entries: label 0 is the name, 1 the level
        // caption, 2 the practice text, 3 the level value.
        m_EquipCtrl = this.CheckAndAddComp<ZhanJiaItemCtrl>(listComp.m_lstGameObj[0]);
        m_itemName = listComp.m_lstLabel[0];
        m_levelLabel = listComp.m_lstLabel[1];
        m_practiceLabel = listComp.m_lstLabel[2];
        m_levelValue = listComp.m_lstLabel[3];

        gameObject.GetComponent<UIButton>().onClick.Add(new EventDelegate(ItemBtnOnClick));
    }

    public void UpdateLevelLabel(int tabId)
    {
        // Reads the level for the current season, this tab and the item's component.
        int curLevel = ZhanJiaData.GetLevelByComponent(ZhanJiaData.CurrSeasonId, tabId, m_Item.Component);
        if(tabId == (int)TabType.MakeTab)
        {
            m_levelValue.text = curLevel.ToString();
            m_levelLabel.gameObject.SetActive(true);
            m_practiceLabel.gameObject.SetActive(false);
        }
        else
        {
            // On the practice tab the level is prefixed with "X", so level 5 shows "X5". The
            // pooled builder is recycled once the string is made.
            StringBuilder strBuilder = MyStrBuilder.Get();
            strBuilder.Append("X");
            strBuilder.Append(curLevel);
            string levelStr = strBuilder.ToString();
            MyStrBuilder.Recycle(strBuilder);
            m_practiceLabel.text = levelStr;
            m_levelLabel.gameObject.SetActive(false);
            m_practiceLabel.gameObject.SetActive(true);
        }
        UpdateRedPoint(tabId);
    }

    public void InitEquip(SMDShenWangEquip vItem, int tabId)
    {
        m_Item = vItem;
        m_Index = vItem.Component;

        FB_ShenWangZhanJiaEquip refData = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(m_Item.TabId);
        // With no config row, m_Item and m_Index stay set, but labels, control and selection state
        // are left untouched.
        if (null == refData)
        {
            return;
        }
        m_EquipCtrl.SetItem(vItem);
        m_EquipCtrl.SetBtnOnClickNone();
        m_itemName.text = refData.Name;
        m_itemName.color = Utils.GetColorByString(null, true, refData.Quality);
        UpdateLevelLabel(tabId);
        SetSelectFalse();
    }

    public void UpdateRedPoint(int tabId)
    {
        bool isShow = ZhanJiaData.IsShowTrainItemRedPoint(tabId, m_Item);
        m_RedPoint.SetActive(isShow);
    }

    public void SetSelectFalse()
    {
        // Only the object toggling is guarded; the label colours are reapplied on every call.
        if(m_SelectObj.activeSelf)
        {
            m_SelectObj.SetActive(false);
            m_UnselectObj.SetActive(true);
        }

        UIManager.SetLabelColor(m_levelLabel, "[B8D7FFFF]");
        UIManager.SetLabelColor(m_levelValue, "[FBFFFFFF]");
        UIManager.SetLabelColor(m_practiceLabel, "[53C7FFFF]");
    }

    public void SetSelectTrue()
    {
        if (!m_SelectObj.activeSelf)
        {
            m_SelectObj.SetActive(true);
            m_UnselectObj.SetActive(false);
        }

        UIManager.SetLabelColor(m_levelLabel, "[2D303CFF]");
        UIManager.SetLabelColor(m_levelValue, "[2D303CFF]");
        UIManager.SetLabelColor(m_practiceLabel, "[2D303CFF]");
    }

    public void ItemBtnOnClick()
    {
        // Clicking an already selected entry plays no sound and fires no event.
        if (m_SelectObj.activeSelf)
        {
            return;
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);

        // No selection state changes here; only the event is fired.
        CEventManager.Instance.FireEvent(EEventType.Event_ZhanJiaLeftSelect, m_Index);
    }
}
