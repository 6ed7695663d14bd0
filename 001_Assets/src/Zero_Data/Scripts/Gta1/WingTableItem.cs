/*
 * Holds one selectable entry in a list of items. In Awake it binds its item icon control, lock
 * face, on-show label, unlockable flag and selection mark from the attribute list. State stores
 * the entry's status and toggles the on-show label and lock face to match it. Selected reads and
 * writes the selection mark's active flag directly.
 */
using Shark;
using UnityEngine;

public class WingTableItem : ComponentBase
{
    public UIItemCtrl m_itemCtrl;
    public GameObject m_lockFace;
    public GameObject m_onShowLabel;
    public GameObject m_unLockableFlag;
    public GameObject m_selected;
    eState m_state;

    public FB_WingTransmog m_wtm; // 对应Wing_transmog表数据

    public enum eState
    {
        CURRENT_SHOW = 0, // 当前显示皮肤
        CHANGE_SHOW,// 待替换显示的皮肤

        NOT_GET,// 未获得
    }

    public override void Awake()
    {
        SetAttributes();
    }

    private void SetAttributes()
    {
        AttributeList attr = GetAttrList();
        this.m_itemCtrl = base.CheckAndAddComp<UIItemCtrl>(attr.m_lstGameObj[0], true, null);
        this.m_lockFace = attr.m_lstGameObj[1];
        this.m_onShowLabel = attr.m_lstGameObj[2];
        this.m_unLockableFlag = attr.m_lstGameObj[3];
        this.m_selected = attr.m_lstGameObj[4];

    }


    public int Index
    {
        get;
        set;
    }

    public bool Selected
    {
        // Selected has no backing field, so it reports whatever active state the mark object
        // currently has.
        get{ return m_selected.activeSelf;}
        set{ m_selected.SetActive(value);}
    }

    public eState State
    {
        get { return m_state; }
        set 
        { 
            m_state = value;
            // Only the on-show label and the lock face change here. m_unLockableFlag and the
            // selection mark are left untouched by state changes.
            switch (value)
            { 
                default:
                    break;
                case eState.CHANGE_SHOW:
                    m_onShowLabel.gameObject.SetActive(false);
                    m_lockFace.gameObject.SetActive(false);
                    break;
                case eState.CURRENT_SHOW:
                    m_onShowLabel.gameObject.SetActive(true);
                    m_lockFace.gameObject.SetActive(false);
                    break;
                case eState.NOT_GET:
                    m_onShowLabel.gameObject.SetActive(false);
                    m_lockFace.gameObject.SetActive(true);
                    break;
            }
        }
    }
}
