/*
 * Shows one selectable reward entry in a XinYuanReward panel. It shows the item and its remaining
 * draw count, or a sold-out mark, and toggles a check mark that sets the panel's selection count.
 * InitItem must run before clicks, since the click handler uses the stored panel.
 */
using UnityEngine;
using System.Text;
using Games.Item;
using Shark;

public class XingYuXinYuanRewardItem : ComponentBase
{
    private UIItemCtrl m_ItemCtr = null;
    private UILabel m_CanDrawCountLbl = null;
    private GameObject m_CheckBox = null;
    public GameObject m_CheckBoxSprite = null;
    private GameObject m_SoldOut = null;
    public int m_itemId;
    private int m_BitNum;
    private XinYuanReward m_Panel;

    public override void Awake()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(11800);

        AttributeList uiAttrList        = GetAttrList();
        m_ItemCtr                       = CheckAndAddComp<UIItemCtrl>(uiAttrList.m_lstGameObj[0]);
        m_CanDrawCountLbl               = uiAttrList.m_lstGameObj[1].GetComponent<UILabel>();
        m_CheckBox                      = uiAttrList.m_lstGameObj[2];
        m_CheckBoxSprite                = uiAttrList.m_lstGameObj[3];
        m_SoldOut                       = uiAttrList.m_lstGameObj[4];

        UIEventListener.Get(m_CheckBox).onClick = OnClickCheckBox;
    }

    /// <summary>
    /// Stores the parent panel used by the click handler, shows the item and starts unchecked.
    /// </summary>
    public void InitItem(XinYuanReward parent, CItem item, FB_StarWishItem tab)
    {
        m_itemId = item.ItemId;
        m_Panel = parent;
        m_ItemCtr.ChangeItem(item,m_BitNum);
        m_ItemCtr.SetBtnOnClickNoneBtnAndNoneGetPath();
        m_CheckBoxSprite.SetActive(false);
        UpdateItemCount(tab);
    }

    /// <summary>
    /// When both MDId and CountLimit are -1 the item is unlimited, so no count or sold-out mark is
    /// shown. Otherwise remaining = CountLimit minus the mission data value for MDId. With a limit
    /// of 3 and a value of 1, 2 is shown in NGUI colour markup. At 0 or below the item shows sold
    /// out and a red 0.
    /// </summary>
    public void UpdateItemCount(FB_StarWishItem tab)
    {
        int cansel = -1;
        if (tab.MDId == -1 && tab.CountLimit == -1)
        {
            m_SoldOut.SetActive(false);
            m_CanDrawCountLbl.gameObject.SetActive(false);
            return;
        }
        m_CanDrawCountLbl.gameObject.SetActive(true);
        cansel = tab.CountLimit - GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)tab.MDId);
        if (cansel <= 0)
        {
            m_SoldOut.SetActive(true);
            m_CanDrawCountLbl.text = StrDictionary.GetClientDictionaryString(30005008, "[ff0000]0[-]");
        }
        else
        {
            m_SoldOut.SetActive(false);
            StringBuilder str = MyStrBuilder.Get();
            str.Append("[663024]");
            str.Append(cansel);
            str.Append("[-]");
            string lab = str.ToString();
            MyStrBuilder.Recycle(str);
            m_CanDrawCountLbl.text = StrDictionary.GetClientDictionaryString(30005008, lab);
        }
    }

    /// <summary>
    /// Unchecking sets the panel's mSelectNum to 0. Checking sets it to 1. When CanCheck refuses,
    /// the check sprite is still shown directly, so both branches leave it visible. The panel's
    /// count label then mirrors mSelectNum, and UpdateBtnState receives this item's id.
    /// </summary>
    private void OnClickCheckBox(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        if (m_CheckBoxSprite.activeSelf)
        {
            if (m_Panel.mSelectNum > 0)
            {
                m_Panel.mSelectNum = 0;
            }
            SetSelectActivite(false);
            m_Panel.UpdateBtnState(m_ItemCtr.Item.ItemId);
        }
        else
        {                    
            if (m_Panel.CanCheck())
            {
                SetSelectActivite(true);
            }
            else
            {
                m_CheckBoxSprite.SetActive(true);
            }
            m_Panel.mSelectNum = 1;
            m_Panel.UpdateBtnState(m_ItemCtr.Item.ItemId);
        }
        m_Panel.m_Count.text = m_Panel.mSelectNum.ToString();
    }

    private void SetSelectActivite(bool bActive)
    {
        if (m_CheckBoxSprite != null)
        {
            m_CheckBoxSprite.SetActive(bActive);
        }
    }
}
