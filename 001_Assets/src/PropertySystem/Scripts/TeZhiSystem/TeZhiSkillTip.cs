/*
 * Fills a grid with the passive skills unlocked at a given total level. Skills whose UnLockLevel
 * is at most nTotalLvl are sorted by UnLockLevel in ascending order and assigned to the grid
 * children in order. Extra children are hidden, and skills beyond the child count are not shown.
 * For example, unlock levels 20, 5 and 10 with a total of 15 fill two children, with 5 then 10.
 */
using System;
using UnityEngine;
using Shark;
using System.Collections.Generic;

public class TeZhiSkillTip : ComponentBase
{
    private GameObject m_SkillRoot;
    private Transform m_SkillRootTr;

    public void InitTiZhiSkill(int nTotalLvl)
    {
        if (m_SkillRoot == null)
        {
            m_SkillRoot = transform.Find("AttrList/Grid").gameObject;
            m_SkillRootTr = m_SkillRoot.transform;
        }
        
        List<FB_XingHunTeZhiPassiveSkill> vAllSkills = new List<FB_XingHunTeZhiPassiveSkill>();
        List<FB_XingHunTeZhiPassiveSkill> vList = FB_XingHunTeZhiPassiveSkillProvider.Instance.ListData;
        for (int i = 0; i < vList.Count; i++)
        {
            FB_XingHunTeZhiPassiveSkill vData = vList[i];
            if (vData.UnLockLevel <= nTotalLvl)
            {
                vAllSkills.Add(vData);
            }
        }
        vAllSkills.Sort(((left, right) => left.UnLockLevel - right.UnLockLevel));

        for (int i = 0; i < m_SkillRootTr.childCount; i++)
        {
            GameObject vChild = m_SkillRootTr.GetChild(i).gameObject;
            if (i < vAllSkills.Count)
            {
                vChild.SetActive(true);
                TeZhiSkillItem vItem = CheckAndAddComp<TeZhiSkillItem>(vChild);
                vItem.InitItem(vAllSkills[i]);
            }
            else
            {
                vChild.SetActive(false);
            }
        }
    }
}
