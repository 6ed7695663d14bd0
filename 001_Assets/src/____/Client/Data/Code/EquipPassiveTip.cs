/*
 * Tooltip section that lists an equipment's passive skill descriptions in up to three stacked
 * labels. It totals their height in EquipPassiveHeight so the caller can place the sections that
 * follow. Awake binds the widgets. Callers then run InitEquipPassiveDesc for normal equipment or
 * SetGuShenDesc for OldGod items, and read EquipPassiveHeight. Each of these moves the separator
 * line to just below the content.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using Shark;
using Games.Item;
using Games.GlobeDefine;
using hotfix.FB;


public class EquipPassiveTip : ComponentBase
{
    private UILabel m_Title;
    private UILabel m_Content0;
    private UILabel m_Content1;
    private UILabel m_Content2;
    private GameObject m_Line;
    List<UILabel> m_DescLabels;

    public int EquipPassiveHeight { get; set; }
    /// <summary>
    /// Binding relies on inspector order: object 0 is the separator line, label 0 the title, and
    /// labels 1–3 the description slots.
    /// </summary>
    void InitInspector()
    {
        AttributeList attributes = GetAttrList();
        List<GameObject> objs = attributes.m_lstGameObj;
        List<UILabel> labels = attributes.m_lstLabel;

        m_Line = objs[0];
        m_Title = labels[0];
        m_DescLabels = new List<UILabel>();
        m_DescLabels.Add(labels[1]);
        m_DescLabels.Add(labels[2]);
        m_DescLabels.Add(labels[3]);

    }
    public override void Awake()
    {
        InitInspector();
    }
    public void InitEquipPassiveDesc(CItem vEquipItem)
    {
        // The height starts at 40 for the header and grows in SetDesc. The line is moved
        // afterwards so its position includes the labels.
        EquipPassiveHeight = 40;
        SetDesc(vEquipItem);
        m_Line.transform.localPosition = new Vector3(0f, -EquipPassiveHeight, 0f);
    }
    void SetDesc(CItem vEquipItem)
    {
        if (vEquipItem == null)
            return;
        if (vEquipItem.GetEquipAttrTab == null)
            return;
        // The list is used only for its length; each value is read again from the table by index.
        List<int> passiveList = FBTools.GetListInt(vEquipItem.GetEquipAttrTab.GetPassiveSkillDesList,
                                             vEquipItem.GetEquipAttrTab.PassiveSkillDesListLength);
        if (passiveList == null || passiveList.Count <= 0)
            return;
        // Each shown label sits below the previous one with 8 units of spacing. For example, label
        // heights 20 and 30 put the labels at y 0 and -28, leaving nLastPosY at 58 and
        // EquipPassiveHeight at 40 + 28 + 38 = 106.
        int nLastPosY = 0;
        int nShowIndex = 0;
        for (int i = 0; i < passiveList.Count; i++)
        {
            int nValue = vEquipItem.GetEquipAttrTab.GetPassiveSkillDesList(i);
            // Entries of zero or less are skipped without using up a label slot.
            if (nValue > 0)
            {
                string strContent = StrDictionary.GetClientDictionaryString(nValue);
                if (m_DescLabels[nShowIndex] != null)
                {
                    m_DescLabels[nShowIndex].gameObject.SetActive(true);
                    Vector3 pos = m_DescLabels[nShowIndex].transform.localPosition;
                    pos.y = -nLastPosY;
                    m_DescLabels[nShowIndex].transform.localPosition = pos;
                    m_DescLabels[nShowIndex].text = strContent;
                    nLastPosY += (m_DescLabels[nShowIndex].height + 8);
                    EquipPassiveHeight += (m_DescLabels[nShowIndex].height + 8);
                    nShowIndex += 1;

                }


            }

        }
        // Unused slots are hidden so text from a previously shown item does not stay visible.
        if (nShowIndex < m_DescLabels.Count)
        {
            for (int i = nShowIndex; i < m_DescLabels.Count; i++)
            {
                m_DescLabels[i].gameObject.SetActive(false);
            }
        }

    }
    public void CloseLine()
    {
        m_Line.SetActive(false);
    }
    /// <summary>
    /// Only the first label is filled, and its height is added without the 8-unit spacing. If no
    /// passive is found, the line still moves, to -40.
    /// </summary>
    public void SetGuShenDesc(SMDOldGodItemUnit vEquipItem)
    {
        EquipPassiveHeight = 40;
        FB_OldGodItemBase OldGodBase = FB_OldGodItemBaseProvider.Instance.GetDataById(vEquipItem.Id);
        if (OldGodBase != null && OldGodBase.PassiveSkillId > 0)
        {
            FB_PassiveSkillBase PassiveBase = FB_PassiveSkillBaseProvider.Instance.GetDataById(OldGodBase.PassiveSkillId);
            if (PassiveBase != null)
            {
                m_DescLabels[0].text = StrDictionary.GetClientDictionaryString(PassiveBase.SkillDescId);
                EquipPassiveHeight += m_DescLabels[0].height;
            }
        }
        m_Line.transform.localPosition = new Vector3(0f, -EquipPassiveHeight, 0f);
    }
}
