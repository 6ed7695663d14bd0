/*
 * Fills the tooltip section for a rune item. Init takes the rune's level and Jie from the bag or
 * the equipped list, or uses level 1 and Jie 0 if neither has it. It then chooses by RuneType:
 * types 1 and 2 show a passive-skill description with a scaled value, and other types show either
 * an Exp line or up to two attribute lines. Both branches end by writing the unlock requirement
 * into m_LimitLabel.
 */
using Games.Item;
using Shark;
using UnityEngine;

public class TipsRuneUILogic : ComponentBase
{
    UILabel m_Attr1;
    UILabel m_Attr2;
    UILabel m_LimitLabel;
    GameObject m_Line;
    AttributeList m_AttrList;

    public override void Awake()
    {
        m_AttrList = GetAttrList();
        m_Attr1 = m_AttrList.m_lstLabel[0];
        m_Attr2 = m_AttrList.m_lstLabel[1];
        m_LimitLabel = m_AttrList.m_lstLabel[2];
        m_Line = m_AttrList.m_lstGameObj[0];
    }

    /// <summary>
    /// 符文分为被动符文和主动符文
    /// </summary>
    /// <param name="nItem"></param>
    public void Init(CItem nItem)
    {
        int nRuneLv = 1;
        int nRuneJie = 0;
        // The equipped list is consulted only when the bag has no rune with this guid.
        SMDRuneDataUnit vEquip = GameManager.gameManager.PlayerDataPool.RuneData.GetRuneUnitInBagByGuid(nItem.ItemGuid);
        if (vEquip == null)
        {
            vEquip = GameManager.gameManager.PlayerDataPool.RuneData.GetRuneUnitInEquipedRuneList(nItem.ItemGuid);
            if (vEquip == null)
            {
                nRuneLv = 1;
                nRuneJie = 0;
            }
            else
            {
                nRuneLv = vEquip.Level;
                nRuneJie = vEquip.Jie;
            }
        }
        else
        {
            nRuneLv = vEquip.Level;
            nRuneJie = vEquip.Jie;
        }

        var vTab = FB_RuneAttrProvider.Instance.GetDataById(nItem.ItemId);
        // A missing rune row logs an error and returns before the divider is shown or any label is
        // written.
        if (vTab == null)
        {
            LogModule.ErrorLog("vRuneTab Is Null!");
            return;
        }

        m_Line.SetActive(true);
        if (vTab.RuneType == 1 || vTab.RuneType == 2)
        {
            var vSkillTab = FB_PassiveSkillBaseProvider.Instance.GetDataById(vTab.PassiveSkillID);
            if (vSkillTab == null)
            {
                // Without a skill row, the limit label keeps whatever text it had.
                return;
            }
            // Table values are stored in ten-thousandths. Base 500, 50 per level and 100 per Jie
            // at level 3 with Jie 2 give (500 + 100 + 200) / 10000 = 0.08, which is passed as the
            // format argument of the skill's description string.
            float fRuneSkillValue = (vTab.RuneSkillBaseValue + vTab.RuneSkillLevelValue * (nRuneLv - 1) + vTab.RuneSkillJieValue * nRuneJie) / 10000.0f;
            ((Component)m_Attr1).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(vSkillTab.SkillDescId, fRuneSkillValue);

            m_Attr2.gameObject.SetActive(false);
            // UnlockTowID is checked before UnLockTowerId. A value of -1 or 101 in one field
            // passes on to the next, and when neither field names a tower the default requirement
            // text is used. A tower id with no table row leaves the label unchanged.
            if (vTab.UnlockTowID != -1 && vTab.UnlockTowID != 101)
            {
                var vTowTab = FB_CopySceneTowerProvider.Instance.GetDataById(vTab.UnlockTowID);
                if (vTowTab != null)
                    m_LimitLabel.text = StrDictionary.GetClientDictionaryString(1662176) + vTowTab.TowerName + vTowTab.Name + StrDictionary.GetClientDictionaryString(2030156);
            }
            else if (vTab.UnLockTowerId != -1 && vTab.UnLockTowerId != 101)
            {
                var vTowTab = FB_CopySceneTowerProvider.Instance.GetDataById(vTab.UnLockTowerId);
                if (vTowTab != null)
                    m_LimitLabel.text = StrDictionary.GetClientDictionaryString(1662176) + vTowTab.TowerName + vTowTab.Name + StrDictionary.GetClientDictionaryString(2030156);
            }
            else
            {
                m_LimitLabel.text = StrDictionary.GetClientDictionaryString(1662178);
            }
        }
        else 
        {                     
            // Items below this id threshold show only the Exp value between two dictionary
            // strings, and the second attribute line is hidden.
            if (nItem.ItemId < 161000010)
            {
                ((Component)m_Attr1).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1662174) + vTab.Exp+ StrDictionary.GetClientDictionaryString(1662175);
                m_Attr2.gameObject.SetActive(false);
            }
            else
            {
                for (int i = 0; i < vTab.AttrIDListLength; i++)
                {
                    if (vTab.GetAttrIDList(i) != -1)
                    {
                        string currValueTxt = "[e3d589]" + StrDictionary.GetClientDictionaryString(vTab.GetAttrIDList(i));
                        // The attribute value is base + (level-1)*inc + Jie*JieInc. Base 100, inc
                        // 20 and JieInc 50 at level 4 with Jie 1 give 100 + 60 + 50 = 210.
                        int nValue = vTab.GetAttrValueList(i) + (nRuneLv - 1) * vTab.GetAttrValueIncList(i) + vTab.GetAttrValueJieIncList(i) * nRuneJie;
                        currValueTxt += ChatTool.SetTextColor("[ffffffff]", UIManager.GetAttrValueStringIncOrDel(nValue, (Shark.EPropertyType)vTab.GetAttrIDList(i)));
                        // Index 0 writes m_Attr1 and every later index writes m_Attr2, so with
                        // more than two valid entries the last one is shown.
                        if (i == 0)
                        {
                            m_Attr1.text = currValueTxt;
                        }
                        else
                        {
                            m_Attr2.text = currValueTxt;
                        }
                    }
                    else
                    {
                        // An id of -1 hides the matching line instead of writing to it.
                        if (i == 0)
                        {
                            m_Attr1.gameObject.SetActive(false);
                        }
                        else
                        {
                            m_Attr2.gameObject.SetActive(false);
                        }
                    }
                }
            }
            // This is the same unlock-requirement lookup as in the passive branch.
            if (vTab.UnlockTowID != -1 && vTab.UnlockTowID != 101)
            {
                var vTowTab = FB_CopySceneTowerProvider.Instance.GetDataById(vTab.UnlockTowID);
                if (vTowTab != null)
                    m_LimitLabel.text = StrDictionary.GetClientDictionaryString(1662176) + vTowTab.TowerName +vTowTab.Name+ StrDictionary.GetClientDictionaryString(2030156);
            }
            else if (vTab.UnLockTowerId != -1 && vTab.UnLockTowerId != 101)
            {
                var vTowTab = FB_CopySceneTowerProvider.Instance.GetDataById(vTab.UnLockTowerId);
                if (vTowTab != null)
                    m_LimitLabel.text = StrDictionary.GetClientDictionaryString(1662176) + vTowTab.TowerName + vTowTab.Name + StrDictionary.GetClientDictionaryString(2030156);
            }
            else
            {
                m_LimitLabel.text = StrDictionary.GetClientDictionaryString(1662178);
            }
        }
    }

    public void HideLine()
    {
        m_Line.SetActive(false);
    }
}
