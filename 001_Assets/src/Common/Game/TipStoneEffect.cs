/*
 * Builds a scrollable tip that lists set-stone group bonuses. Awake binds the widgets, hooks the
 * close button and fills the list at once. UpdateEffect checks components 1 to 3 with group
 * indices 0 and 1, and takes a row for each that has a current group. It then hides the divider
 * line on the first grid child and resets layout and scroll position.
 */
using System.Collections.Generic;
using System.Text;
using Games;
using Games.Item;
using NGui.Common.UIViewHelper;
using Shark;
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using Games.Chat;
using Games.Global;
using GroupType = Games.Global.GroupType;

public class TipStoneEffect: ComponentBase
{
    public UIScrollView m_EffectScrollView;
    public UIGrid m_EffectGrid;
    public GameObject m_StoneEffectItemObj;
    private GameObject itemRoot01;
    public UISprite m_BgIcon;
    private float m_TmpHeight;
    public override void Awake()
    {
        var atts = GetAttrList();
        m_EffectScrollView = atts.m_lstGameObj[0].GetComponent<UIScrollView>();
        m_EffectGrid = atts.m_lstGameObj[1].GetComponent<UIGrid>();
        m_StoneEffectItemObj = atts.m_lstGameObj[2];
        m_BgIcon = atts.m_lstGameObj[3].GetComponent<UISprite>();
        atts.m_lstUIButton[0].onClick.Add(new EventDelegate(CloseUIBtnOnClick));
        // itemRoot01 is created once and passed with the grid to the hide and get-child helpers on
        // every update.
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }

        Dictionary<int, List<EquipSetStone>> vStoneDict = GameManager.gameManager.EquipSetStoneManager.GetStoneDict();
        UpdateEffect(vStoneDict);
    }
    
    private void UpdateEffect(Dictionary<int,List<EquipSetStone>> vStoneList)
    {
        NGUITools.HideChildren(m_EffectGrid,itemRoot01);
        // Six lookups in all, components 1 to 3 by indices 0 and 1; only lookups whose current
        // group (Item1) is non-null get a row, so with none the grid ends up with no fetched rows.
        for (int i = 1;i <= 3;i++)
        {
            for (int j = 0;j <=1;j++)
            {
                var vData = GameManager.gameManager.EquipSetStoneManager.GetSuitedTab(i,j);
                FB_EquipSetStoneGroupAttr data = vData.Item1;
                if (data != null)
                {
                    var commpoentItem = NGUITools.GetChild(m_EffectGrid.gameObject,itemRoot01,m_StoneEffectItemObj);
                    SetGroupAttr(commpoentItem,data);
                }
            }
        }
        // The first row's Line child is hidden; the count check avoids GetChild on an empty grid.
        if (m_EffectGrid.transform.childCount > 0)
        {
            HideLine(m_EffectGrid.GetChild(0));
        }
        m_EffectGrid.Reposition();
        m_EffectScrollView.ResetPosition();
    }
    
    private void SetGroupAttr(GameObject root,FB_EquipSetStoneGroupAttr data)
    {
        // The colour is indexed directly by the group's Quality, with no grey or level-based
        // fallback.
        string quality = ColorManager.EquipSetStoneColor[data.Quality];
        root.transform.Find("Title").GetComponent<UILabel>().text = EquipSetStoneManager.GetNameOfGroup(data.StoneType,data.EquipType);
        root.transform.Find("Num").GetComponent<UILabel>().text = GameManager.gameManager.EquipSetStoneManager.GetCountStringOfGroup(data.StoneType,data.EquipType);
        UILabel title = root.transform.Find("TotalLevelTitle").GetComponent<UILabel>();

        // The heading shows the group's required Level.
        title.text = quality+StrDictionary.GetClientDictionaryString(1662430,data.Level);
        
        UILabel[] attrList = root.transform.Find("Children").GetComponentsInChildren<UILabel>();
        
        // Children must hold at least AttrIDListLength labels, or attrList[i] throws.
        for (int i = 0;i < data.AttrIDListLength;i++)
        {
            StringBuilder sb = MyStrBuilder.Get();
            sb.Append(quality);
            sb.Append(StrDictionary.GetClientDictionaryString(data.GetAttrIDList(i)));
            sb.Append("+");
            sb.Append(UIManager.GetAttrValueTxt(data.GetAttrValueList(i),
                (EPropertyType) (data.GetAttrIDList(i))));
            string b = sb.ToString();
            MyStrBuilder.Recycle(sb);
            attrList[i].text = b;
        }
    }

    private void HideLine(Transform root)
    {
        root.Find("Line").gameObject.SetActive(false);
    }
    
    public void CloseUIBtnOnClick()
    {
        UIManager.CloseUI(210);
    }
}
