/*
 * Fills a tooltip with up to five trait attribute rows, sums their combat power and places a
 * divider under the last shown row. InitAttr caches the row objects once. InitTeZhiAttr must run
 * before CloseLine, which uses the cached divider.
 */
using UnityEngine;
using System.Collections.Generic;
using Shark;//FB表相关

public class NewTeZhiAttrTip : ComponentBase
{
    //特质
    public int BaseAttrHeight { get; set; }

    //基础战斗力
    public float BaseCombatPower { get; set; }

    //属性描述
    List<GameObject> m_AttrList = new List<GameObject>();
    //属性条
    GameObject m_Line;

    void InitAttr()
    {
        // m_Line also serves as the cached flag, so the Find calls run only on the first use.
        if (m_Line == null)
        {
            m_AttrList.Clear();
            m_AttrList.Add(transform.Find("AttrList/BaseAttr_0").gameObject);
            m_AttrList.Add(transform.Find("AttrList/BaseAttr_1").gameObject);
            m_AttrList.Add(transform.Find("AttrList/BaseAttr_2").gameObject);
            m_AttrList.Add(transform.Find("AttrList/BaseAttr_3").gameObject);
            m_AttrList.Add(transform.Find("AttrList/BaseAttr_4").gameObject);

            m_Line = transform.Find("Line").gameObject;
        }
    }

    public void InitTeZhiAttr(List<XingHunData.TeZhiAttr> vList)
    {
        InitAttr();

        BaseCombatPower = 0;
        // Height starts at 40 and grows by 25 for each shown row. For example, three attributes
        // give 115, and the divider sits at y -115. Entries after the fifth are neither shown nor
        // counted.
        BaseAttrHeight = 40;
        for (int i = 0; i < m_AttrList.Count; i++)
        {
            GameObject item = m_AttrList[i];
            if (i < vList.Count)
            {
                item.SetActive(true);
                BaseAttrHeight += 25;

                UILabel titleLabel = item.transform.Find("AttrName").GetComponent<UILabel>();
                UILabel valueLabel = item.transform.Find("AttrValue").GetComponent<UILabel>();

                int nAttrId = vList[i].AttrId;
                int nAttrValue = vList[i].AttrValue;

                titleLabel.text = StrDictionary.GetClientDictionaryString(nAttrId) + ":";
                valueLabel.text = "[10FF00FF]+" + UIManager.GetAttrValueTxt(nAttrValue, (EPropertyType)nAttrId);
                // Combat power is summed over the shown rows only, starting from 0 on each call.
                BaseCombatPower += MyUtility.CalcCombatPowerByAdd(nAttrValue, nAttrId);
            }
            else
            {
                item.SetActive(false);
            }
        }

        m_Line.transform.localPosition = new Vector3(0, -BaseAttrHeight, 0);
    }

    public void CloseLine()
    {
        m_Line.SetActive(false);
    }
}
