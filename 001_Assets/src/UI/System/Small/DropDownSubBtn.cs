/*
 * One entry in a dropdown of quick equipment sets: it shows the set's name, shows a lock sprite
 * when the set is not yet active for the player, and routes clicks to a single handler supplied by
 * the caller. Widgets are bound lazily, so Init works even if it runs before Awake.
 */
using Shark;
using UnityEngine;

public class DropDownSubBtn : ComponentBase 
{
    private UILabel m_Label;
    private GameObject m_Locksp;
    private UIButton m_Btn;

    private AttributeList list;

    private FB_QuickChangeEquip m_Data;
    public FB_QuickChangeEquip Data
    {
        get
        {
            return m_Data;
        }
        set
        {
            m_Data = value;
        }
    }

    /// <summary>
    /// Read from the game manager on every access rather than cached.
    /// </summary>
    private SuitEquipData m_SuitEquipData { get { return GameManager.gameManager.PlayerDataPool.SuitEquipData; } }

    public bool bLock = false;

    public override void Awake()
    {
        InitAttr();
    }

    void InitAttr()
    {
        // The list check makes binding happen once, whichever of Awake and Init runs first.
        if (list != null)
        {
            return;
        }
        list = GetAttrList();
        m_Label = list.m_lstLabel[0];
        m_Locksp = list.m_lstGameObj[0];
        m_Btn = list.m_lstUIButton[0];
    }

    public void Init(FB_QuickChangeEquip curEquip)
    {
        InitAttr();

        Data = curEquip;

        m_Label.text = curEquip.Name;
        SetLockSpState();
    }

    /// <summary>
    /// 设置锁状态
    /// </summary>
    public void SetLockSpState()
    {
        // Locked only when UnLockType is non-zero and the matching suit data reports the set as
        // inactive; entries of any other type are never locked. bLock mirrors the sprite state for
        // callers.
        bool isActive = false;
        if (Data.UnLockType != 0)
        {
            if (Data.Type == (int)EquipType.Single)
            {
                isActive = !m_SuitEquipData.GetEquipSuitEquipIsActive(Data.ID);
            }
            else if (Data.Type == (int)EquipType.Themed)
            {
                isActive = !m_SuitEquipData.GetSuitEquipIsActive(Data.ID);
            }
        }
        UIChecker.SetActive(m_Locksp, isActive);
        bLock = isActive;
    }

    public void SetBtnOnClick(EventDelegate.CallbackWithGO btnOnClick, GameObject targetObj)
    {
        // Clearing first keeps only the latest handler; the target object is passed along with the
        // callback.
        m_Btn.onClick.Clear();
        m_Btn.onClick.Add(new EventDelegate(btnOnClick, targetObj));
    }

    public int GetDataId()
    {
        return Data.ID;
    }
}
