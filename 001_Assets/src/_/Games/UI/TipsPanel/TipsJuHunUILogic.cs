/*
 * Fills the tooltip section for a JuHun item. Awake caches labels and objects from the attached
 * AttributeList. Init finds the item's level in player data and writes one line per attribute with
 * a non-negative id, scaled by that level. For unequipped items of decomposable types it also
 * shows the summed decompose value. Init returns, through its out parameter, the height the
 * section takes. HideLine reads the decompose block's visibility, so it belongs after Init.
 */
using Games.Item;
using Shark;
using System;
using System.Collections.Generic;
using UnityEngine;

public class TipsJuHunUILogic : ComponentBase
{
    /// <summary>
    /// Attribute slots in table order: slot i is label 0, 1, 6 or 7 of the AttributeList, as filled
    /// in Awake.
    /// </summary>
    private List<UILabel> m_Attrs;
    UILabel m_Title1;
    UILabel m_Title2;
    UILabel m_NoAttrLabel;
    UILabel m_DecomposeCountLabel;
    GameObject m_Line1;
    GameObject m_Line2;
    GameObject m_AttrObj;
    GameObject m_DecomposeObj;
    AttributeList m_AttrList;
    bool m_IsEquiped = false;
    bool m_CanEquip = false;
    bool m_IsCore = false;
    bool m_CanDecompose = false;

    public override void Awake()
    {
        m_Attrs = new List<UILabel>();
        m_AttrList = GetAttrList();
        // The order of these four adds fixes which label shows attribute index i in Init. The
        // AttributeList must hold at least eight labels and four objects.
        m_Attrs.Add(m_AttrList.m_lstLabel[0]);
        m_Attrs.Add(m_AttrList.m_lstLabel[1]);
        m_Attrs.Add(m_AttrList.m_lstLabel[6]);
        m_Attrs.Add(m_AttrList.m_lstLabel[7]);
        m_NoAttrLabel = m_AttrList.m_lstLabel[2];
        m_DecomposeCountLabel = m_AttrList.m_lstLabel[3];
        m_Title1 = m_AttrList.m_lstLabel[4];
        m_Title2 = m_AttrList.m_lstLabel[5];
        m_AttrObj = m_AttrList.m_lstGameObj[0];
        m_DecomposeObj = m_AttrList.m_lstGameObj[1];
        m_Line1 = m_AttrList.m_lstGameObj[2];
        m_Line2 = m_AttrList.m_lstGameObj[3];
    }

    private JuHunData JuHunData
    {
        get { return GameManager.gameManager.PlayerDataPool.JuHunData; }
    }

    public void Init(CItem nItem, out int height)
    {
        int res = 0;
        // The bag is searched first. Only a hit among equipped items marks the tip as equipped,
        // which later hides the decompose block. When neither list has the guid, the level falls
        // back to 1.
        var data = JuHunData.GetJuHunInBagByGuid(nItem.ItemGuid);
        if (data == null)
        {
            data = JuHunData.GetEquipedJuHunByGuid(nItem.ItemGuid);

            if (data != null)
                m_IsEquiped = true;
        }

        int juHunLv = data != null ? data.Level : 1;

        // Both early exits report height 0 and leave the labels as they were.
        if (nItem.GetCommonItemTab == null)
        {
            height = res;
            return;
        }

        var vTab = FB_JuHunAttrProvider.Instance.GetDataById(nItem.ItemId);
        if (vTab == null)
        { 
            height = res;
            return; 
        }
        if (vTab.LevelupType > 0)
            m_CanEquip = true;
        if (JuHunData.IsCore(vTab))
            m_IsCore = true;
        if (vTab.Type == 3 || vTab.Type == 0)
            m_CanDecompose = true;
        String Tmep = "";
        float temp = 0;
        int nNum = 0;
        for (int i = 0; i < vTab.AttrIDListLength; ++i)
        {
            if (vTab.GetAttrIDList(i)>=0)
            {
                nNum++;
                // The value at level L is base + inc*(L-1) + range*(L-1)*L/2, so the step per
                // level grows by range each level. Base 100, inc 10 and range 2 at level 3 give
                // 100 + 20 + 6 = 126, which the int cast below then truncates.
                temp = vTab.GetAttrValueList(i) + vTab.GetAttrValueIncList(i) * (juHunLv - 1) +
                    vTab.GetAttrValueIncRangeList(i) * (juHunLv - 1) * (juHunLv) / 2f;
                Tmep = UIManager.GetAttrNameById( (int)vTab.GetAttrIDList(i));
                m_Attrs[i].text = Tmep + UIManager.GetAttrValueStringIncOrDel((int)temp,(Shark.EPropertyType)vTab.GetAttrIDList(i));
                m_Attrs[i].gameObject.SetActive(true);
            }
            else
            {
                m_Attrs[i].gameObject.SetActive(false);
            }
        }
        // The height and the divider position depend only on how many attribute ids were
        // non-negative. Zero falls to the default case, which also fills the empty-state text.
        switch (nNum)
        {
            case 1:
                res = 70;
                m_Line1.transform.localPosition = new Vector3(0,-70,0);
                break;
            
            case 2:
                res = 100;
                m_Line1.transform.localPosition = new Vector3(0, -105, 0);
                break;

            case 3:
                res = 130;
                m_Line1.transform.localPosition = new Vector3(0, -130, 0);
                break;

            case 4:
                res = 160;
                m_Line1.transform.localPosition = new Vector3(0, -160, 0);
                break;

            default:
                res = 70;
                m_Line1.transform.localPosition = new Vector3(0, -80, 0);
                //没有属性，显示无
                m_NoAttrLabel.text = StrDictionary.GetClientDictionaryString(2060003);
                break;
        }
        m_NoAttrLabel.gameObject.SetActive(nNum == 0);
        if (m_IsEquiped)
        {
            m_AttrObj.SetActive(true);
            m_DecomposeObj.SetActive(false);
        }
        else
        {
            m_AttrObj.SetActive(true);
            if (m_CanDecompose)
            {
                m_DecomposeObj.SetActive(true);
                // The decompose value is the row's Exp plus, for each level from 1 to L-1, that
                // level's QualityList entry at index LevelupType-1. For example, level 3 with
                // LevelupType 2 adds entry 1 of level rows 1 and 2. A missing level row adds
                // nothing, and an out-of-range index stops the sum.
                int decompose = vTab.Exp;
                for (int i = 1; i < juHunLv; i++)
                {
                    var lvTab = FB_JuHunLevelUpProvider.Instance.GetDataById(i);
                    if (lvTab != null)
                    {
                        int q = vTab.LevelupType - 1;
                        if (q < 0 || q >= lvTab.QualityListLength)
                            break;
                        decompose += lvTab.GetQualityList(q);
                    }
                }
                m_DecomposeCountLabel.text = decompose.ToString();
                // With the decompose block shown, heights 170 to 230 replace the ones set above.
                // The block sits 20 to 25 units lower for each extra attribute.
                switch (nNum)
                {
                    case 1:
                        res = 170;
                        m_DecomposeObj.transform.localPosition = new Vector3(0, 45, 0);
                        break;

                    case 2:
                        res = 190;
                        m_DecomposeObj.transform.localPosition = new Vector3(0, 25, 0);
                        break;

                    case 3:
                        res = 210;
                        m_DecomposeObj.transform.localPosition = new Vector3(0, 0, 0);
                        break;

                    case 4:
                        res = 230;
                        m_DecomposeObj.transform.localPosition = new Vector3(0, -25, 0);
                        break;

                    default:
                        res = 170;
                        m_DecomposeObj.transform.localPosition = new Vector3(0, 40, 0);
                        break;
                }
            }
            else
            {
                m_DecomposeObj.SetActive(false);
            }
        }
        height = res;
    }

    public void HideLine()
    {
        // Which divider is hidden depends on the decompose block's active state, as set by Init.
        if (m_DecomposeObj.activeSelf)
            m_Line2.SetActive(false);
        else
            m_Line1.SetActive(false);
    }

}
