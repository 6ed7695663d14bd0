/*
 * Draws one tower floor entry in three visual states: unselected, locked and selected. Each state
 * is a child object holding its own map-name and floor-name labels. Awake finds those children by
 * fixed paths. The text setters write the same string to all three copies, so switching state
 * never changes the text. Locked and Selected only choose which of the three children is active.
 */
using Shark;
using UnityEngine;

public class TowerGateTableItem : ComponentBase
{
    /// <summary>
    /// This class only stores these values, through RewardBoxState.
    /// </summary>
    public enum ERewardBoxState
    {
        Invalid = 0,
        WeiLing = 1,
        YiLing = 2,
        BuNengLing = 3,
    }

    public FB_CopySceneTower m_cst;

    GameObject m_leftUnSelectedNameObj;

    GameObject m_leftLockNameObj;

    GameObject m_leftSelectedNameObj;

    UILabel m_leftUnSelectedNameLabel;

    UILabel m_leftUnSelectedFloorNameLabel;

    UILabel m_leftLockNameLabel;

    UILabel m_leftLockFloorNameLabel;



    UILabel m_leftSelectedNameLabel;

    UILabel m_leftSelectedFloorNameLabel;


    public bool IsCurrent { get; set; }

    private bool m_bIsLeftLock;

    private int m_nIndex;

    /// <summary>
    /// Reads and writes the same m_nIndex as FloorIndex, so setting either changes both, and
    /// SetFloorName tests that shared value.
    /// </summary>
    public int GridIndex
    {
        get { return m_nIndex; }
        set { m_nIndex = value; }
    }

    public int FloorIndex
    {
        get { return m_nIndex; }
        set { m_nIndex = value; }
    }

	public int DataState { get; set; }

	/// <summary>
	/// Setting true shows the lock object and hides both the unselected and selected objects.
	/// Setting false shows the unselected object and leaves the selected object as it was.
	/// </summary>
	public bool Locked
	{
		get { return m_bIsLeftLock; }
		set 
		{
			m_bIsLeftLock = value;
			m_leftLockNameObj.SetActive(value);
			m_leftUnSelectedNameObj.SetActive(!value);
			if (value)
			{
				m_leftSelectedNameObj.SetActive(false);
			}
		}
	}

    public ERewardBoxState RewardBoxState { get; set; }

    /// <summary>
    /// The getter keeps no separate flag and reads the selected object's activeSelf. The setter
    /// leaves the lock object unchanged.
    /// </summary>
    public bool Selected
    {
        get
        {
            return m_leftSelectedNameObj.activeSelf;
        }
        set
        {
            m_leftSelectedNameObj.SetActive(value);
            m_leftUnSelectedNameObj.SetActive(!value);
        }
    }

    public void SetNameLabelTxt(string sName)
    {
        m_leftSelectedNameLabel.text = sName;
        m_leftLockNameLabel.text = sName;
        m_leftUnSelectedNameLabel.text = sName;
    }

	public void SetFloorName(string sName)
	{
		m_leftSelectedFloorNameLabel.text = sName;
		m_leftLockFloorNameLabel.text = sName;
		m_leftUnSelectedFloorNameLabel.text = sName;

        // At index 0 all three name objects are hidden, though a later Locked or Selected set can
        // turn one back on.
        if(m_nIndex == 0)
        {
            m_leftUnSelectedNameObj.SetActive(false);
            m_leftLockNameObj.SetActive(false);
            m_leftSelectedNameObj.SetActive(false);
        }
	}
	
	/// <summary>
	/// Reads the selected copy, relying on SetFloorName having written the same text into all
	/// three.
	/// </summary>
	public string GetFloorName()
	{
		return m_leftSelectedFloorNameLabel.text;
	}

    public string GetNameLabelTxt()
    {
        return m_leftSelectedNameLabel.text;
    }

    public override void Awake()
    {
        InitAttr();
    }

    /// <summary>
    /// Transform.Find returns null for a missing path, so a renamed child makes the following
    /// .gameObject or GetComponent call throw.
    /// </summary>
    public void InitAttr()
    {
        m_leftUnSelectedNameObj = transform.Find("UnSelectedName").gameObject;
        m_leftLockNameObj = transform.Find("LockName").gameObject;

        m_leftSelectedNameObj = transform.Find("SelectedName").gameObject;

        m_leftUnSelectedNameLabel = transform.Find("UnSelectedName/MapNameLabel").GetComponent<UILabel>();
		m_leftUnSelectedFloorNameLabel = transform.Find("UnSelectedName/FloorNameLabel").GetComponent<UILabel>();

        m_leftLockNameLabel = transform.Find("LockName/MapNameLabel").GetComponent<UILabel>();
		m_leftLockFloorNameLabel = transform.Find("LockName/FloorNameLabel").GetComponent<UILabel>();

        m_leftSelectedNameLabel = transform.Find("SelectedName/MapNameLabel").GetComponent<UILabel>();
		m_leftSelectedFloorNameLabel = transform.Find("SelectedName/FloorNameLabel").GetComponent<UILabel>();
    }
}
