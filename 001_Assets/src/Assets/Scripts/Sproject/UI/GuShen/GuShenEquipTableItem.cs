/*
 * A list row for one item unit. Awake wires its backgrounds, item controller and name label, and
 * hooks the row's press and release events so the selected background shows only while the row is
 * held. Init loads a unit into the controller and fills the name from base data looked up by the
 * unit's Id.
 */
using UnityEngine;
using Shark;

public class GuShenEquipTableItem : ComponentBase
{
    public GameObject  m_unSelectedBg;
    public GameObject  m_selectedBg;
    public GuShenItemCtrl  m_itemCtrl;
    public UILabel  m_nameLabel;
    public SMDOldGodItemUnit m_equipInfo;
    public override void Awake()
    {
        SetAttributes();
    }
    //-----------------------------------------------------------
    private void SetAttributes() 
    {
        AttributeList attrList = GetAttrList();
        m_unSelectedBg = attrList.m_lstGameObj[0];
        m_selectedBg = attrList.m_lstGameObj[1];
        m_itemCtrl = CheckAndAddComp<GuShenItemCtrl>( attrList.m_lstGameObj[2] );
        m_nameLabel = attrList.m_lstGameObj[3].GetComponent<UILabel>();

        // Requires a UIEventTrigger on the same object.
        UIEventTrigger uiEvent = gameObject.GetComponent<UIEventTrigger>();
        uiEvent.onPress.Add(new EventDelegate(OnPetEquipTableItemPress));
        uiEvent.onRelease.Add(new EventDelegate(OnPetEquipTableItemRelease));
    }

    //-----------------------------------------------------------
    public bool Selected
    {
        get
        {
            return m_selectedBg.gameObject.activeSelf;
        }
        set
        {
            m_selectedBg.gameObject.SetActive(value);
            m_unSelectedBg.gameObject.SetActive(!value);
        }
    }

    //-----------------------------------------------------------
    public void OnPetEquipTableItemPress()
    {
        Selected = true;
    }
    public void OnPetEquipTableItemRelease()
    {
        Selected = false;
    }

    //------------------------------------------------------------
    public void Init(SMDOldGodItemUnit vCItem)
    {    
        m_equipInfo = vCItem;
        m_itemCtrl.ChangeItem(vCItem);
        FB_OldGodItemBase igb = FB_OldGodItemBaseProvider.Instance.GetDataById(vCItem.Id);
        if(igb != null)
        {
            m_nameLabel.text = igb.Name;
        }
        
        
    }
}
