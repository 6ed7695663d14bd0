/*
 * Binds one inlay slot cell and switches its look through TableItemType. The item control shows
 * only for an inlaid diamond, the add face only when a diamond can be inlaid, and the lock face
 * only when locked, while the default face stays visible in every state.
 */
using UnityEngine;
public class HorzSlotItem : ComponentBase
{
    public enum eTableItemType{
        DIAMOND_INLAYED,
        CAN_INLAY,
        LOCK
    }

    public UIItemCtrl m_itemCtrl;
    public UnityEngine.GameObject m_addFace;
    public UnityEngine.GameObject m_lockFace;
    public int DiamondId;
    private int SlotIndex
    {
        get;
        set;
    }
    private eTableItemType m_tableItemType;
    public eTableItemType TableItemType
    {
        get
        {
            return m_tableItemType;
        }
        // The setter uses references bound in Awake, so TableItemType must only be set after Awake
        // has run.
        set
        {
            m_tableItemType = value;
            m_itemCtrl.gameObject.SetActive(eTableItemType.DIAMOND_INLAYED == value);
            m_addFace.gameObject.SetActive(eTableItemType.CAN_INLAY == value);
            m_lockFace.gameObject.SetActive(eTableItemType.LOCK == value);
            m_defaultFace.gameObject.SetActive(true);
        }
    }
    private UISprite m_defaultFace;

    public override void Awake()
    {
        SetAttributes();
    }

    private void SetAttributes()
    {

        AttributeList attributeList = this.GetAttrList();

        this.m_itemCtrl = this.CheckAndAddComp<UIItemCtrl>(attributeList.m_lstGameObj[0]);

        m_addFace = attributeList.m_lstGameObj[1];
        m_lockFace = attributeList.m_lstGameObj[2];

        // The default face comes from the sprite list, not from the GameObject list used above.
        m_defaultFace = attributeList.m_lstSprite[0];
    }
}
