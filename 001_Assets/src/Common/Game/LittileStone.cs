/*
 * Draws a small stone slot in one of three states: locked, holding a stone (Id above 0) with its
 * icon and level text, or empty with an add icon. Child objects are found by fixed paths under
 * "Item" and by position in the attribute list. Both are set up in Awake, which must run before
 * InitLittleStone.
 */
using Games.Item;
using NGui.Common.UIViewHelper;
using Shark;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using CProtocol;
using Games.Chat;
using Games.Global;
using ProtocolBuffer;
using UnityEngine.Serialization;
using GroupType = Games.Global.GroupType;

public class LittileStone : ComponentBase
{
    public UISprite m_ItemIcon;
    public GameObject m_Addobj;
    public UIItemCtrl m_ItemCtrl;
    public GameObject m_QualityIcon;
    public GameObject m_LockObj;
    public UILabel m_LevelLabel;
    public override void Awake()
    {
        m_Addobj = transform.Find("Item/AddIcon").gameObject;
        m_QualityIcon = transform.Find("Item/Sprite").gameObject;
        m_LockObj = transform.Find("Item/Lock").gameObject;
        var atts = GetAttrList();
        m_ItemIcon = atts.m_lstGameObj[0].GetComponent<UISprite>();
        m_ItemCtrl = CheckAndAddComp<UIItemCtrl>(atts.m_lstGameObj[1]);
        m_LevelLabel = atts.m_lstGameObj[2].GetComponent<UILabel>();
    }
    
    public void InitLittleStone(EquipSetStone vStone, int nIndex, bool locked)
    {
        // The locked branch returns early without hiding the item icon or clearing the level text,
        // so those keep what a previous call set.
        if (locked)
        {
            m_Addobj.SetActive(false);
            m_LockObj.SetActive(true);
            return;
        }
        if (vStone.Id > 0)
        {
            if (m_Addobj.activeSelf)
            {
                m_Addobj.SetActive(false);
            }
            if (!m_ItemIcon.gameObject.activeSelf)
            {
                m_ItemIcon.gameObject.SetActive(true);
                m_QualityIcon.SetActive(true);
            }

            // The stone Id is resolved through the common item table and shown as an item with
            // guid -1.
            var config = FB_CommonItemProvider.Instance.GetDataById(vStone.Id);

            CItem item = new CItem();
            item.ItemId = config.Id;
            item.ItemGuid = -1;
            m_ItemCtrl.ChangeItem(item);
            m_LevelLabel.text = StrDictionary.GetClientDictionaryString(2070020) + vStone.Level;
            
            return;
        }
        
        m_LevelLabel.text = string.Empty;
        // The lock object is hidden only when the add icon was not already active, so the add
        // icon's prior state also decides whether the lock is cleared.
        if (!m_Addobj.activeSelf)
        {
            m_Addobj.SetActive(true);
            m_LockObj.SetActive(false);
        }
        if (m_ItemIcon.gameObject.activeSelf)
        {
            m_ItemIcon.gameObject.SetActive(false);
            m_QualityIcon.SetActive(false);
        }
    }
}
