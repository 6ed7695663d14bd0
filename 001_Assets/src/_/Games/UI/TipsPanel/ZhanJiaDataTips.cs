/*
 * Fills the base-attribute section of a ZhanJia equipment tooltip. Each of the three Init methods
 * passes every attribute entry of a table row to SetZhanJiaEquipBaseAttr. That method shows only
 * ids 319 and 320 and adds 25 to BaseDataPanelHeight for each one shown. Each Init then hides the
 * unused grid children and moves the divider and hide-line under the result. The three differ in
 * where the row and enhancement level come from: owned equipment with its season data, the current
 * season at level 0, or a bare table row for preview. BaseCombatPower and AddCombatPower
 * accumulate during the per-entry calls.
 */
using Games.Item;
using Shark;
using System;
using System.Text;
using UnityEngine;

public class ZhanJiaDataTips : ComponentBase
{
    GameObject m_Line;
    GameObject m_Grid;
    GameObject m_HideLine;
    bool m_isHeChengUI;
    public int BaseDataPanelHeight
    {
        get; set;
    }
    public float BaseCombatPower
    {
        get; set;
    }
    public float AddCombatPower
    {
        get; set;
    }

    AttributeList attriList;
    public override void Awake()
    {
        attriList = GetAttrList();
        m_Line = attriList.m_lstGameObj[0];
        m_Grid = attriList.m_lstGameObj[1];
        m_HideLine = attriList.m_lstGameObj[2];
    }

    /// <summary>
    /// 战甲装备基础属性
    /// </summary>
    /// <param name="vEquipItem"></param>
    public void InitZhanJiaEquipBaseAttr(SMDShenWangEquip vEquipItem)
    {
        m_Line.SetActive(true);
        // The height and both combat-power totals are reset before the null check, so a null item
        // leaves the height at 28 and both totals at 0.
        BaseDataPanelHeight = 28;
        BaseCombatPower = 0.0f;
        AddCombatPower = 0.0f;
        int nQHLvl = -1;
        if (vEquipItem == null)
        {
            return;
        }
        var vShenWangZhanJiaData = GameManager.gameManager.PlayerDataPool.ZhanJiaData;
        var vSeasonDataTemp = vShenWangZhanJiaData.GetSMDSeasonDataByGuid(vEquipItem.Guid);
        if (vSeasonDataTemp == null)
        {
            // Without season data the enhancement level is 0, which skips the enhancement lookup
            // for every attribute.
            nQHLvl = 0;
        }
        else
        {
            nQHLvl = vShenWangZhanJiaData.GetLevelByComponent(vSeasonDataTemp.SeasonId, 1, vEquipItem.Component);
        }
        var vShenWangZhanJiaPeiZhi = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(vEquipItem.TabId);
        if (vShenWangZhanJiaPeiZhi == null)
        {
            return;
        }
        int nBaseCount = 0;
        // The loop runs over grid children, so table entries past the child count are ignored.
        // Shown ids pack into the first children: child nBaseCount receives each entry, and only
        // ids 319 and 320 advance it. For ids [5, 319, 7, 320], child 0 is hidden and then shown
        // as 319, and child 1 is hidden and then shown as 320. Children from 2 on are hidden
        // below.
        for (int i = 0; i < m_Grid.transform.childCount; i++)
        {
            int nId = -1;
            int nValue = -1;
            if (i < vShenWangZhanJiaPeiZhi.AttrIdListLength)
            {
                nId = vShenWangZhanJiaPeiZhi.GetAttrIdList(i);
                nValue = vShenWangZhanJiaPeiZhi.GetAttrValueList(i);
                SetZhanJiaEquipBaseAttr(m_Grid.transform.GetChild(nBaseCount).gameObject, nId, nValue, vShenWangZhanJiaPeiZhi.Component, nQHLvl);
                if (nId == 319 || nId == 320)
                {
                    nBaseCount++;
                }
            }
            else
            {
                m_Grid.transform.GetChild(i).gameObject.SetActive(false);
            }
        }

        for (int i = nBaseCount; i < m_Grid.transform.childCount; i++)
        {
            m_Grid.transform.GetChild(i).gameObject.SetActive(false);
        }
        // These two steps add a net 3 after the 25 per attribute. Two shown attributes give 28 +
        // 50 - 7 + 10 = 81, which places both lines at y = -81.
        BaseDataPanelHeight -= 7;
        BaseDataPanelHeight += 10;
        m_Line.transform.localPosition = new Vector3(0, -BaseDataPanelHeight, 0);
        m_HideLine.transform.localPosition = new Vector3(0, -BaseDataPanelHeight, 0);
    }

    public void InitZhanJiaEquipBaseAttrOnlyShow(SMDShenWangEquip vEquipItem)
    {
        m_Line.SetActive(true);
        BaseDataPanelHeight = 28;
        BaseCombatPower = 0.0f;
        AddCombatPower = 0.0f;
        int nQHLvl = -1;
        if (vEquipItem == null)
        {
            return;
        }
        var vShenWangZhanJiaData = GameManager.gameManager.PlayerDataPool.ZhanJiaData;
        int vSeasonId = GameManager.gameManager.PlayerDataPool.ZhanJiaData.CurrSeasonId;
        // This variant never reads the item's own season data. The enhancement level is always 0,
        // so only base values show.
        nQHLvl = 0;
        // If the current season has no base row, the method returns after the reset and writes no
        // attributes.
        var vShenWangZhanJiaBaseTab = FB_ShenWangZhanJiaBaseProvider.Instance.GetDataById(vSeasonId);
        if (vShenWangZhanJiaBaseTab == null)
        {
            return;
        }
        float vZhanJiaBaseRatio = vShenWangZhanJiaBaseTab.AttrRatio / 10000.0f;
        var vShenWangZhanJiaPeiZhi = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(vEquipItem.TabId);
        if (vShenWangZhanJiaPeiZhi == null)
        {
            return;
        }
        int nBaseCount = 0;
        for (int i = 0; i < m_Grid.transform.childCount; i++)
        {
            int nId = -1;
            int nValue = -1;
            if (i < vShenWangZhanJiaPeiZhi.AttrIdListLength)
            {
                nId = vShenWangZhanJiaPeiZhi.GetAttrIdList(i);
                nValue = vShenWangZhanJiaPeiZhi.GetAttrValueList(i);
                SetZhanJiaEquipBaseAttr(m_Grid.transform.GetChild(nBaseCount).gameObject, nId, nValue, vShenWangZhanJiaPeiZhi.Component, nQHLvl);
                if (nId == 319 || nId == 320)
                {
                    nBaseCount++;
                }
            }
            else
            {
                m_Grid.transform.GetChild(i).gameObject.SetActive(false);
            }
        }

        for (int i = nBaseCount; i < m_Grid.transform.childCount; i++)
        {
            m_Grid.transform.GetChild(i).gameObject.SetActive(false);
        }
        BaseDataPanelHeight -= 7;
        BaseDataPanelHeight += 10;
        m_Line.transform.localPosition = new Vector3(0, -BaseDataPanelHeight, 0);
        m_HideLine.transform.localPosition = new Vector3(0, -BaseDataPanelHeight, 0);
    }

    public void InitZhanJiaEquipBaseAttr_Preview(FB_ShenWangZhanJiaEquip vZhanJiaTab, bool isHeChengUI = false)
    {
        if (vZhanJiaTab == null)
        {
            return;
        }
        m_isHeChengUI = isHeChengUI;
        // Preview starts from 40 rather than 28, so the same two attributes end at 93.
        BaseDataPanelHeight = 40;
        int nBaseCount = 0;
        for (int i = 0; i < m_Grid.transform.childCount; i++)
        {
            int nId = -1;
            int nValue = -1;
            if (i < vZhanJiaTab.AttrIdListLength)
            {
                nId = vZhanJiaTab.GetAttrIdList(i);
                nValue = vZhanJiaTab.GetAttrValueList(i);
                SetZhanJiaEquipBaseAttr(m_Grid.transform.GetChild(nBaseCount).gameObject, nId, nValue, vZhanJiaTab.Component, 0);
                if (nId == 319 || nId == 320)
                {
                    nBaseCount++;
                }
            }
            else
            {
                m_Grid.transform.GetChild(i).gameObject.SetActive(false);
            }
        }

        for (int i = nBaseCount; i < m_Grid.transform.childCount; i++)
        {
            m_Grid.transform.GetChild(i).gameObject.SetActive(false);
        }
        BaseDataPanelHeight -= 7;
        BaseDataPanelHeight += 10;
        m_Line.transform.localPosition = new Vector3(0, -BaseDataPanelHeight, 0);
        m_HideLine.transform.localPosition = new Vector3(0, -BaseDataPanelHeight, 0);

        // When isHeChengUI is set the divider is hidden; otherwise its active state is left
        // unchanged.
        if (m_isHeChengUI)
        {
            m_Line.SetActive(false);
        }
    }

    /// <summary>
    /// Shows one attribute row on vBaseObj, which needs child objects named BaseValue and QHValue
    /// that carry UILabels. Ids other than 319 and 320 only hide the object. For a shown id it
    /// writes the name and "+value", adds 25 to the height and adds the value's combat power to
    /// BaseCombatPower. It then appends the enhancement bonus when nQHLvl is positive.
    /// </summary>
    private void SetZhanJiaEquipBaseAttr(GameObject vBaseObj, int nId, int nValue, int nComponent, int nQHLvl)
    {
        if (nId != 319 && nId != 320)
        {
            vBaseObj.SetActive(false);
            return;
        }
        if (nId < 0)
        {
            vBaseObj.SetActive(false);
            return;
        }
        vBaseObj.SetActive(true);
        BaseDataPanelHeight += 25;
        UILabel mTop = vBaseObj.GetComponent<UILabel>();
        UILabel mBase = vBaseObj.transform.Find("BaseValue").GetComponent<UILabel>();
        UILabel mQH = vBaseObj.transform.Find("QHValue").GetComponent<UILabel>();
        int vAttrId = nId;
        if (nId == 78)
        {
            UIManager.SetLabel(mTop, StrDictionary.GetClientDictionaryString(vAttrId));
            mBase.text = string.Empty;
        }
        else
        {
            UIManager.SetLabel(mTop, StrDictionary.GetClientDictionaryString(vAttrId) + "：");
            UIManager.SetLabel(mBase, "+" + UIManager.GetAttrValueTxt(nValue, (EPropertyType)nId, 0));
        }
        BaseCombatPower += MyUtility.CalcCombatPowerByAdd(nValue, nId);
        bool m_HaveQH = false;
        // A level of 0 or below clears the enhancement text and returns before any table lookup,
        // so AddCombatPower is unchanged.
        if (nQHLvl <= 0)
        {
            mQH.text = string.Empty;
            return;
        }
        // Enhancement rows are keyed by component * 1000 + level, so component 3 at level 12 reads
        // row 3012.
        var vShenWangZhanJiaMakeLevelUp = FB_ShenWangZhanJiaMakeLevelUpProvider.Instance.GetDataById(nComponent * 1000 + nQHLvl);
        if (vShenWangZhanJiaMakeLevelUp != null)
        {
            for (int i = 0; i < vShenWangZhanJiaMakeLevelUp.AttrIdListLength; i++)
            {
                // Each matching id adds its combat power, and the label keeps the text from the
                // last match. No match, or no row, clears the text.
                if (nId == vShenWangZhanJiaMakeLevelUp.GetAttrIdList(i))
                {
                    m_HaveQH = true;
                    string mStr_QH = vShenWangZhanJiaMakeLevelUp.GetAttrValueList(i).ToString();
                    AddCombatPower += MyUtility.CalcCombatPowerByAdd(vShenWangZhanJiaMakeLevelUp.GetAttrValueList(i), nId);
                    StringBuilder sb = MyStrBuilder.Get();
                    sb.Append("[");
                    sb.Append(FB_StrDictionaryProvider.Instance.GetDataById(3737).StrDictionary.Substring(0, 6));
                    sb.Append("]");
                    sb.Append(StrDictionary.GetClientDictionaryString(1662179));
                    sb.Append(mStr_QH);
                    sb.Append(")");

                    // The string is taken before the builder goes back to the pool, since the pool
                    // may then reuse it.
                    string mStr = sb.ToString();
                    MyStrBuilder.Recycle(sb);
                    UIManager.SetLabel(mQH, mStr);
                }
            }
            if (!m_HaveQH)
            {
                mQH.text = string.Empty;
                return;
            }
        }
        else
        {
            mQH.text = string.Empty;
        }
    }
    public void HideLine()
    {
        m_Line.SetActive(false);
    }
}
