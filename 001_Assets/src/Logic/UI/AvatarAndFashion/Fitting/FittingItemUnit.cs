/*
 * Shows one fitting node as an item slot, with wear, time-limit, not-owned and new badges taken
 * from the node and from AvatarData. Init reuses the item control's CItem for the node's
 * configured item, grays it when the node is not owned, and applies the node's selection flag.
 * SetSelect stores the selection on the node, and on select clears the new mark and fires the
 * avatar red-point update event.
 */
using Shark;
using UnityEngine;

public class FittingItemUnit : ComponentBase
{    
    UIItemCtrl m_ItemCtrl;
    GameObject m_WearIcon;
    GameObject m_TimeIcon;
    GameObject m_UnGetIcon;
    GameObject m_NewIcon;
    FittingNode m_FittingNode;
    /// <summary>
    /// Returns -1 until Init has set a node.
    /// </summary>
    public int Id
    {
        get
        {
            if( m_FittingNode != null)
            {
                return m_FittingNode.Id;
            }
            return -1;
        }
    }

    void InitAttribute()
    {
        m_WearIcon = transform.Find("WearIcon").gameObject;
        m_TimeIcon = transform.Find("TimeIcon").gameObject;
        m_UnGetIcon = transform.Find("UnGetIcon").gameObject;
        m_NewIcon = transform.Find("NewIcon").gameObject;
        m_ItemCtrl = CheckAndAddComp<UIItemCtrl>(transform.Find("SquareItemBig").gameObject);
    }

    public override void Awake()
    {
        InitAttribute();
    }
    
    public FittingNode FittingNode { get => m_FittingNode; }
    AvatarData AvatarData => GameManager.gameManager.PlayerDataPool.AvatarData;

    public void Init(FittingNode vNode)
    {
        m_FittingNode = vNode;
        // The time icon shows only for owned nodes whose Time is not -1.
        m_TimeIcon.SetActive(!m_FittingNode.UnGet && m_FittingNode.Time != -1);
        m_UnGetIcon.SetActive(m_FittingNode.UnGet);
        m_WearIcon.SetActive(m_FittingNode.IsEquip);
        m_NewIcon.SetActive(this.AvatarData.IsGetNewAvatar(m_FittingNode.Id));

        FB_FittingBase fittingBase = FB_FittingBaseProvider.Instance.GetDataById(m_FittingNode.Id);
        if (fittingBase != null)
        {
            // The control's existing CItem is reused when present and cleaned before its ItemId is
            // set.
            Games.Item.CItem Item = m_ItemCtrl.Item;
            if (Item == null)
            {
                Item = new Games.Item.CItem();
            }
            Item.CleanUp();
            Item.ItemId = fittingBase.ItemID;
            m_ItemCtrl.ChangeItem(Item, Utils.GetBitNumOfItemShowTypeList(2903));
            if (m_FittingNode.UnGet)
            {
                m_ItemCtrl.SetGray();
                m_ItemCtrl.ClearQualityEffect();
            }
        }

        m_ItemCtrl.SetSelect(m_FittingNode.IsSelect);
    }

    /// <summary>
    /// Does nothing before Init; selecting also removes the node from AvatarData's new-avatar set
    /// and hides the new icon.
    /// </summary>
    public void SetSelect(bool bIsSelect)
    {
        if (m_FittingNode != null)
        {
            m_FittingNode.IsSelect = bIsSelect;
            m_ItemCtrl.SetSelect(bIsSelect);
            if (bIsSelect)
            {
                this.AvatarData.RemoveGetNewAvatar(m_FittingNode.Id);
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateAvatarRedPoint);
                m_NewIcon.SetActive(false);
            }
        }
    }
}
