/*
 * Fills a tooltip block with up to three base attribute rows for one star soul level, and tracks
 * the block's height and its combat power. InitXingHunAttr resets power to 0 and height to 40. It
 * then lets SetAttr add 25 for each shown row, and finally moves the Line child down by the final
 * height. With three rows shown, the line sits at y -115.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;

public class NewStarSoulBaseAttrTip : ComponentBase
{
    public int BaseAttrHeight { get; set; }
    public float BaseCombatPower { get; set; }
    private List<GameObject> m_AttrList = new List<GameObject>();
    private GameObject m_Line;
    /// <summary>
    /// Finds the three row objects and the Line child on the first call only. m_Line acts as the
    /// marker, so later calls keep the cached list and never add duplicate rows.
    /// </summary>
    private void InitAttr()
    {
        if (m_Line == null)
        {
            m_AttrList.Clear();
            m_AttrList.Add(this.transform.Find("AttrList/BaseAttr_0").gameObject);
            m_AttrList.Add(this.transform.Find("AttrList/BaseAttr_1").gameObject);
            m_AttrList.Add(this.transform.Find("AttrList/BaseAttr_2").gameObject);
            m_Line = this.transform.Find("Line").gameObject;
        }
    }
    public void InitXingHunAttr(Shark.FB_XingHunUnitBase vData, Shark.FB_XingHunLevelUp vLevelData)
    {
        InitAttr();
        BaseCombatPower = 0;
        BaseAttrHeight = 40;
        SetAttr(vData, vLevelData);
        m_Line.transform.localPosition = new Vector3(0, -BaseAttrHeight);
    }
    /// <summary>
    /// Reads the level row by vLevelData.ID and shows row i only while i is below that row's
    /// attribute count. Each shown row adds 25 to BaseAttrHeight and its combat power to
    /// BaseCombatPower. Without InitXingHunAttr first, these totals pile onto the previous ones.
    /// </summary>
    public void SetAttr(Shark.FB_XingHunUnitBase vData, Shark.FB_XingHunLevelUp vLevelData)
    {
        GameManager.gameManager.PlayerDataPool.XingHunData.GetXingHunAllAttr(vData, vLevelData);
        int xingHunLvl = GameManager.gameManager.PlayerDataPool.XingHunData.XingHunLvl;
        xingHunLvl = vLevelData.ID;
        Shark.FB_XingHunLevelUp curData = FB_XingHunLevelUpProvider.Instance.GetDataById(xingHunLvl);
        for (int i = 0; i < m_AttrList.Count; i++)
        {
            var item = m_AttrList[i];
            //只显示有值
            if (i < curData.AttrIdListLength)
            {
                item.SetActive(true);
                BaseAttrHeight += 25;
                var attrid = curData.GetAttrIdList(i);
                var attrvalue = curData.GetAttrValueList(i);
                UILabel attrName = item.transform.Find("AttrName").GetComponent<UILabel>();
                UILabel attrValue = item.transform.Find("AttrValue").GetComponent<UILabel>();
                attrName.text = StrDictionary.GetClientDictionaryString(attrid) + ":";
                attrValue.text = "[10FF00FF]+" + UIManager.GetAttrValueTxt(attrvalue, (Shark.EPropertyType)attrid);
                BaseCombatPower += (float)MyUtility.CalcCombatPowerByAdd(attrvalue, attrid);
            }
            else
            {
                item.SetActive(false);
            }
        }
    }

    /// <summary>
    /// m_Line is set only once InitXingHunAttr has run, so this must be called after it.
    /// </summary>
    public void CloseLine()
    {
        m_Line.SetActive(false);
    }
}
