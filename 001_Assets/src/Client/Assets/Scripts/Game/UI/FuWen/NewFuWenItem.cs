/*
 * Shows one item cell with its attribute or skill text. Awake binds seven fixed attribute-list
 * slots to the UI fields and caches a bit count. Init(itemId) then feeds a fresh CItem to the item
 * control and fills the grid's labels from the rune data. Init must run after Awake, since it uses
 * m_itemCtrl, m_grid and m_BitNum.
 */
using System.Text;
using Games.Item;
using Shark;
using UnityEngine;

public class NewFuWenItem : ComponentBase
{
    public UILabel m_nameLabel;
    public GameObject m_onceEffectPoint;
    public GameObject m_normalEffectPoint;
    public UIItemCtrl m_itemCtrl;
    public UIGrid m_grid;
    public GameObject m_itemInfoContainer;
    public GameObject m_inlayIcon;
    public int ItemId { get; set; }
    
    /// <summary>
    /// Computed once in Awake and passed to ChangeItem on every Init.
    /// </summary>
    int m_BitNum;

    public override void Awake()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(4203);
        SetAttributes();
    }

    /// <summary>
    /// Slots are read by position, 0 through 6, so reordering the prefab's attribute list shifts
    /// every field.
    /// </summary>
    void SetAttributes()
    {
        AttributeList tmpAttrList = GetAttrList();

        m_nameLabel = tmpAttrList.m_lstGameObj[0].GetComponent<UILabel>();
        m_onceEffectPoint = tmpAttrList.m_lstGameObj[1];
        m_normalEffectPoint = tmpAttrList.m_lstGameObj[2];
        m_itemCtrl = CheckAndAddComp<UIItemCtrl>(tmpAttrList.m_lstGameObj[3]);
        m_grid = tmpAttrList.m_lstGameObj[4].GetComponent<UIGrid>();
        m_itemInfoContainer = tmpAttrList.m_lstGameObj[5];
        m_inlayIcon = tmpAttrList.m_lstGameObj[6];
    }

    public void Init(int nItemId)
    {
        CItem tmpCItem = new CItem();
        tmpCItem.ItemId = nItemId;
        tmpCItem.ItemShowGetPath = false;

        m_itemCtrl.ChangeItem(tmpCItem, m_BitNum);
        m_itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
        m_itemCtrl.SetBackgroundNone();
        // Integer division by 10,000,000 keeps the leading digits. For example, 160000123 /
        // 10000000 = 16, so the quality icon is hidden and the button sprite name is cleared.
        if (nItemId / 1000_0000 == 16)
        { 
            m_itemCtrl.m_QualityIcon.gameObject.SetActive(false);
            if(m_itemCtrl.m_Button.gameObject.GetComponent<UISprite>() != null)
            {
                m_itemCtrl.m_Button.gameObject.GetComponent<UISprite>().spriteName = "";
            }
        }

        m_nameLabel.gameObject.SetActive(false);

        FB_RuneAttr tmpRuneData = FB_RuneAttrProvider.Instance.GetDataById(nItemId);

        // Type 0 writes attribute i into grid child i with a "+" prefix. A -1 entry ends the loop
        // early, and children past it are left untouched. The grid needs at least as many children
        // as listed attributes.
        if (tmpRuneData.RuneType == 0)
        {
            for (int i = 0; i < tmpRuneData.AttrIDListLength; i++)
            {
                if (tmpRuneData.GetAttrIDList(i) == -1)
                {
                    return;
                }
                m_grid.transform.GetChild(i).gameObject.SetActive(true);
                m_grid.transform.GetChild(i).GetComponent<UILabel>().text = "+" + StrDictionary.GetClientDictionaryString(tmpRuneData.GetAttrIDList(i));
            }
            return;
        }

        // Types 1 and 2 use only the first grid child. A null skill lookup shows nothing, and any
        // other type leaves the grid as it is.
        if (tmpRuneData.RuneType == 1 || tmpRuneData.RuneType == 2)
        {
            FB_PassiveSkillBase tmpDataById = FB_PassiveSkillBaseProvider.Instance.GetDataById(tmpRuneData.PassiveSkillID);
            
            if (tmpDataById != null)
            {
                m_grid.transform.GetChild(0).gameObject.SetActive(true);
                // The builder comes from a pool, so ToString is taken before Recycle hands it
                // back.
                StringBuilder strBuilder = MyStrBuilder.Get();
                strBuilder.Append("+");
                strBuilder.Append(tmpDataById.Name);
                string str = strBuilder.ToString();
                MyStrBuilder.Recycle(strBuilder);
                m_grid.transform.GetChild(0).GetComponent<UILabel>().text = str;
            }
        }
    }
}
