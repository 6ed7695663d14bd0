/*
 * Fills the three base-attribute rows of an item tip and places a divider line below them. It also
 * totals the height used and the combat power of the shown attributes so the caller can read them
 * back. InitTeZhiBaseAttr is the entry point: it resets BaseCombatPower and BaseAttrHeight, lets
 * SetBaseAttr add to both, then moves the line by the final height. The row objects are looked up
 * in Awake, so Awake must run before any fill call. The strengthening level of the item's
 * component adds a bonus text to each row unless the tip is in compare mode.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;

public class TeZhiBaseAttrTip : ComponentBase
{
    /// <summary>
    /// Holds the rows AttrList/BaseAttr_0 to _2; row i shows entry i of the item's attribute id and
    /// value lists.
    /// </summary>
    private List<GameObject> m_AttrList = new List<GameObject>();
    private GameObject m_Line;
    public int BaseAttrHeight
    {
        get;
        set;
    }
    public float BaseCombatPower
    {
        get;
        set;
    }
    public override void Awake()
    {
        base.Awake();
        InitAttr();
    }
    
    private void InitAttr()
    {
        // m_Line is assigned last, so while it is null the lookups have not run; this keeps them
        // to one run.
        if (m_Line == null)
        {
            m_AttrList.Clear();
            m_AttrList.Add(transform.Find("AttrList/BaseAttr_0").gameObject);
            m_AttrList.Add(transform.Find("AttrList/BaseAttr_1").gameObject);
            m_AttrList.Add(transform.Find("AttrList/BaseAttr_2").gameObject);
            m_Line = transform.Find("Line").gameObject;
        }
    }

    public void InitTeZhiBaseAttr(FB_XingHunItemBase vData, bool bIsCompare)
    {
        BaseCombatPower = 0f;
        // Height starts at 40 and SetBaseAttr adds 25 for each shown row, so with two rows it ends
        // at 90 and the line sits at y = -90.
        BaseAttrHeight = 40;
        SetBaseAttr(vData, bIsCompare);
        m_Line.transform.localPosition = new Vector3(0, -BaseAttrHeight, 0);
    }

    public void SetBaseAttr(FB_XingHunItemBase vData, bool bIsCompare)
    {
        //获取强化数据
        int nLevel = 0;
        // The stored level is clamped to the item's MaxLevel, so a level 12 record on an item with
        // MaxLevel 10 reads as 10; with no record the level stays 0.
        SMDTeZhiStrengthenData vStrengthenData = GameManager.gameManager.PlayerDataPool.XingHunData.GetTeZhiStrengthenDataByComponent(vData.Component);
        if (vStrengthenData != null)
        {
            nLevel = vStrengthenData.Level;
            if (nLevel > vData.MaxLevel)
            {
                nLevel = vData.MaxLevel;
            }
        }
        
        // The level row id is Component * 1000 + level, e.g. Component 3 at level 7 gives 3007. If
        // no row exists, the method returns before any row is touched, so height stays 40 and
        // power stays 0.
        FB_XingHunTeZhiLevelUp vLevelData = FB_XingHunTeZhiLevelUpProvider.Instance.GetDataById(vData.Component * 1000 + nLevel);
        if (vLevelData == null)
        {
            return;
        }
        for (int i = 0; i < m_AttrList.Count; i++)
        {
            GameObject vTmpAttr = m_AttrList[i];
            int nAttrId = vData.GetAttrIdList(i);
            int nAttrValue = vData.GetAttrValueList(i);
            int nLevelValue = vLevelData.GetAttrValueList(i);
            UILabel vAttrName = vTmpAttr.transform.Find("AttrName").GetComponent<UILabel>();
            UILabel vAttrValue = vTmpAttr.transform.Find("AttrValue").GetComponent<UILabel>();
            UILabel vAddValue = vTmpAttr.transform.Find("AddValue").GetComponent<UILabel>();

            // An id of -1 marks an empty slot: it is hidden and adds no height or power.
            if (nAttrId != -1)
            {
                vTmpAttr.gameObject.SetActive(true);
                BaseAttrHeight += 25;
                vAttrName.text = StrDictionary.GetClientDictionaryString(nAttrId);
                vAttrValue.text = ": +" + UIManager.GetAttrValueTxt(nAttrValue , (EPropertyType)nAttrId);
                // Power only accumulates here; calling SetBaseAttr without InitTeZhiBaseAttr adds
                // to the previous total.
                BaseCombatPower += MyUtility.CalcCombatPowerByAdd(nAttrValue, nAttrId);
                vAddValue.text = string.Empty;
                // The bonus text shows only outside compare mode and when a strengthening record
                // exists with a level above 0. Otherwise it stays empty from the line above.
                if (!bIsCompare)
                {
                    if (vStrengthenData != null)
                    {
                        if (nLevel > 0)
                        {
                            vAddValue.text = "[00C200]" + StrDictionary.GetClientDictionaryString(1662179)
                                + UIManager.GetAttrValueTxt(nLevelValue, (EPropertyType)nAttrId) + ")";
                        }
                    }
                }
            }
            else
            {
                vTmpAttr.gameObject.SetActive(false);
            }
        }
    }
}
