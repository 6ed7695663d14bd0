/*
 * Fills the base-attribute rows of an item tip panel for several item kinds: ordinary CItem
 * equipment, ZhanJia equipment, ShenShou and WarPet equipment, and GuShen items and diamonds. Each
 * Init method resets a running panel height and, on most paths, the combat-power totals. It then
 * walks the children of the cached grid and hands each one to a matching private Set method. That
 * method shows or hides the row, writes its name, base value and optional strengthen text, adds 25
 * to BaseDataPanelHeight for a shown row and adds to the combat totals. The Init method then moves
 * the divider lines to the negative of the final height. Awake must run before any other method,
 * since all of them read the objects it caches.
 */
using Shark;
using Games.Item;
using StORY;
using UnityEngine;
using System.Text;
using System.Collections.Generic;
using Games.GlobeDefine;
using hotfix.FB;
//tips
public class BaseDataTips : ComponentBase
{
    /// <summary>
    /// Running vertical size of the attribute block. Each Init sets a start value (28, or 40 on the
    /// preview and GuShen paths), each shown row adds 25, and most paths end with a net +3. The
    /// divider lines are placed at its negative.
    /// </summary>
    public int BaseDataPanelHeight { get; set; }
    /// <summary>
    /// Sum of MyUtility.CalcCombatPowerByAdd over the base values of every shown row. The
    /// non-preview Init methods and the GuShen methods reset it to 0; the preview methods do not.
    /// </summary>
    public float BaseCombatPower { get; set; }
    /// <summary>
    /// Sum of combat power from matched strengthen entries. Only the Set methods that find a
    /// matching strengthen entry add to it; the GuShen paths never do.
    /// </summary>
    public float AddCombatPower { get; set; }

    /// <summary>
    /// Divider under the attribute rows. It is moved to y = -BaseDataPanelHeight after layout and
    /// hidden for the HeCheng UI or for diamond tips.
    /// </summary>
    private GameObject m_Line;
    private GameObject m_Grid;
    /// <summary>
    /// Cached transform of m_Grid. Its children are the reusable attribute rows, each read as a
    /// UILabel with child objects named BaseValue and QHValue.
    /// </summary>
    private Transform m_GridTr;
    /// <summary>
    /// Second line object. The non-GuShen paths move it to the same y as m_Line; its active state
    /// is not changed in this class.
    /// </summary>
    private GameObject m_HideLine;

    /// <summary>
    /// Object list from GetAttrList. Awake reads indexes 0, 1 and 2, so it must hold at least three
    /// objects, in the order line, grid, hide line.
    /// </summary>
    private AttributeList attriList;
    /// <summary>
    /// Set from the isHeChengUI argument and read in the same call to decide whether the divider
    /// stays visible.
    /// </summary>
    private bool m_isHeChengUI;

    public override void Awake()
    {
        attriList = GetAttrList();
        m_Line = attriList.m_lstGameObj[0];
        m_Grid = attriList.m_lstGameObj[1];
        m_GridTr = m_Grid.transform;

        m_HideLine = attriList.m_lstGameObj[2];
    }

    /// <summary>
    /// Shows the base attributes of an owned ZhanJia equipment item, scaled by its season's ratio,
    /// with strengthen text for its level. The height and both combat totals are reset before the
    /// null check, so a null item leaves height 28 and the row objects untouched.
    /// </summary>
    public void InitZhanJiaEquipBaseAttr(SMDShenWangEquip vEquipItem)
    {
        m_Line.SetActive(true);
        BaseDataPanelHeight = 28;
        BaseCombatPower = 0;
        AddCombatPower = 0;
        int nLevel = -1;
        if (vEquipItem == null)
        {
            return;
        }

        // The season record found by the item's Guid decides both the strengthen level and which
        // season's table supplies AttrRatio. With no record, the level is 0 and the current
        // season's table is used.
        ZhanJiaData vZhanJiaData = GameManager.gameManager.PlayerDataPool.ZhanJiaData;
        SMDSeasonData vSData = vZhanJiaData.GetSMDSeasonDataByGuid(vEquipItem.Guid);
        if (vSData == null)
        {
            nLevel = 0;
        }
        else
        {
            // The level is read for the item's component within the record's season, with a fixed
            // middle argument of 1.
            nLevel = vZhanJiaData.GetLevelByComponent(vSData.SeasonId, 1, vEquipItem.Component);
        }
        FB_ShenWangZhanJiaBase vZhanJiaBaseTab = FB_ShenWangZhanJiaBaseProvider.Instance.GetDataById(vSData != null ? vSData.SeasonId : vZhanJiaData.CurrSeasonId);
        if (vZhanJiaBaseTab == null)
        {
            return;
        }
        // AttrRatio is stored in ten-thousandths. A ratio of 12000 gives 1.2, so a table value of
        // 500 becomes (int)(500 * 1.2) = 600; the int cast drops any fraction.
        float nAttrRatio = vZhanJiaBaseTab.AttrRatio / 10000f;

        ////基础属性
        FB_ShenWangZhanJiaEquip vZhanJiaEquipTab = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(vEquipItem.TabId);
        if (vZhanJiaEquipTab == null)
        {
            return;
        }
        // Index of the next grid child to fill. It only advances for attributes that give a
        // visible row, so ids 319 and 320 leave no gap.
        int changeChildCount = 0;
        for (int i = 0; i < m_GridTr.childCount; i++)
        {
            int nId = -1;
            int nValue = -1;
            if (i < vZhanJiaEquipTab.AttrIdListLength)
            {
                nId = vZhanJiaEquipTab.GetAttrIdList(i);
                nValue = (int)(vZhanJiaEquipTab.GetAttrValueList(i) * nAttrRatio);
                // Fills child changeChildCount rather than child i, packing visible rows. Example
                // with ids [5, 319, 7] and four children: i=0 fills child 0 (count 1); i=1 hides
                // child 1 (count stays 1); i=2 refills child 1 with id 7 (count 2); i=3 hides
                // child 3. The loop below then hides children 2 and 3.
                SetZhanJiaEquipBaseAttr(m_GridTr.GetChild(changeChildCount).gameObject, nId, nValue, vZhanJiaEquipTab.Component, nLevel);
                // Matches the rules in SetZhanJiaEquipBaseAttr, where 319, 320 and -1 hide the
                // row, so that slot is handed to the next attribute.
                if (nId != 319 && nId != 320 && nId != -1)
                {
                    changeChildCount++;
                }
            }
            else
            {
                m_GridTr.GetChild(i).gameObject.SetActive(false);
            }
        }
        // Hides every child after the last filled slot, including a slot that held a 319/320
        // attribute and was not refilled.
        for (int i = changeChildCount; i < m_GridTr.childCount; i++)
        {
            m_GridTr.GetChild(i).gameObject.SetActive(false);
        }

        // The net effect is +3. Example: three shown rows give 28 + 3 * 25 = 103, then 106, so
        // both lines sit at y = -106.
        BaseDataPanelHeight -= 7;
        BaseDataPanelHeight += 10;
        m_Line.transform.localPosition = new Vector3(0, -BaseDataPanelHeight, 0);

        m_HideLine.transform.localPosition = new Vector3(0, -BaseDataPanelHeight, 0);
    }

    /// <summary>
    /// Same layout as InitZhanJiaEquipBaseAttr, but it ignores the item's season record. The
    /// current season's AttrRatio is always used and the level is fixed at 0, so no row gets
    /// strengthen text or adds to AddCombatPower.
    /// </summary>
    public void InitZhanJiaEquipBaseAttrOnlyShow(SMDShenWangEquip vEquipItem)
    {
        m_Line.SetActive(true);
        BaseDataPanelHeight = 28;
        BaseCombatPower = 0;
        AddCombatPower = 0;
        int nLevel = -1;
        if (vEquipItem == null)
        {
            return;
        }

        ZhanJiaData vZhanJiaData = GameManager.gameManager.PlayerDataPool.ZhanJiaData;
        int nSeasonId = GameManager.gameManager.PlayerDataPool.ZhanJiaData.CurrSeasonId;
        nLevel = 0;
        FB_ShenWangZhanJiaBase vZhanJiaBaseTab = FB_ShenWangZhanJiaBaseProvider.Instance.GetDataById(nSeasonId);
        if (vZhanJiaBaseTab == null)
        {
            return;
        }
        float nAttrRatio = vZhanJiaBaseTab.AttrRatio / 10000f;

        ////基础属性
        FB_ShenWangZhanJiaEquip vZhanJiaEquipTab = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(vEquipItem.TabId);
        if (vZhanJiaEquipTab == null)
        {
            return;
        }
        // Same packing fill as in InitZhanJiaEquipBaseAttr: visible rows take the lowest children
        // and the rest are hidden afterwards.
        int changeChildCount = 0;
        for (int i = 0; i < m_GridTr.childCount; i++)
        {
            int nId = -1;
            int nValue = -1;
            if (i < vZhanJiaEquipTab.AttrIdListLength)
            {
                nId = vZhanJiaEquipTab.GetAttrIdList(i);
                nValue = (int)(vZhanJiaEquipTab.GetAttrValueList(i) * nAttrRatio);
                SetZhanJiaEquipBaseAttr(m_GridTr.GetChild(changeChildCount).gameObject, nId, nValue, vZhanJiaEquipTab.Component, nLevel);
                if (nId != 319 && nId != 320 && nId != -1)
                {
                    changeChildCount++;
                }
            }
            else
            {
                m_GridTr.GetChild(i).gameObject.SetActive(false);
            }
        }
        for (int i = changeChildCount; i < m_GridTr.childCount; i++)
        {
            m_GridTr.GetChild(i).gameObject.SetActive(false);
        }

        BaseDataPanelHeight -= 7;
        BaseDataPanelHeight += 10;
        m_Line.transform.localPosition = new Vector3(0, -BaseDataPanelHeight, 0);

        m_HideLine.transform.localPosition = new Vector3(0, -BaseDataPanelHeight, 0);
    }

    //预览界面展示的基础属性词条数据
    public void InitZhanJiaEquipBaseAttr_Preview(FB_ShenWangZhanJiaEquip vZhanJiaTab, bool isHeChengUI = false)
    {
        // Returns before m_isHeChengUI or the height are touched, so a null table keeps the
        // previous call's layout.
        if (vZhanJiaTab == null)
        {
            return;
        }

        int changeChildCount = 0;
        m_isHeChengUI = isHeChengUI;
        // Preview starts at 40 instead of 28. The combat totals are not reset, so the shown rows
        // add onto whatever an earlier call left.
        BaseDataPanelHeight = 40;

        ////基础属性
        for (int i = 0; i < m_GridTr.childCount; i++)
        {
            int nId = -1;
            int nValue = -1;
            if (i < vZhanJiaTab.AttrIdListLength)
            {
                nId = vZhanJiaTab.GetAttrIdList(i);
                // Preview values are used as stored, with no season AttrRatio scaling.
                nValue = vZhanJiaTab.GetAttrValueList(i);
                // Level 0 means no row gets strengthen text.
                SetZhanJiaEquipBaseAttr(m_GridTr.GetChild(changeChildCount).gameObject, nId, nValue, vZhanJiaTab.Component, 0);
                if (nId != 319 && nId != 320 && nId != -1)
                {
                    changeChildCount++;
                }
            }
            else
            {
                m_GridTr.GetChild(i).gameObject.SetActive(false);
            }
        }
        for (int i = changeChildCount; i < m_GridTr.childCount; i++)
        {
            m_GridTr.GetChild(i).gameObject.SetActive(false);
        }

        BaseDataPanelHeight -= 7;
        BaseDataPanelHeight += 10;
        m_Line.transform.localPosition = new Vector3(0, -BaseDataPanelHeight, 0);

        m_HideLine.transform.localPosition = new Vector3(0, -BaseDataPanelHeight, 0);

        // For the HeCheng UI the divider is hidden after being positioned. The next non-preview
        // ZhanJia, ShenShou or WarPet Init call turns it on again.
        if (m_isHeChengUI)
        {
            m_Line.SetActive(false);
        }
    }

    /// <summary>
    /// Fills one ZhanJia row and adds its base combat power. A level above 0 also looks up the
    /// strengthen entry for the component and level.
    /// </summary>
    private void SetZhanJiaEquipBaseAttr(GameObject vBaseObj, int nId, int nValue, int nComponent, int nQHLvl)
    {
        // Ids 319 and 320 never show a row and add no combat power; the callers rely on this to
        // reuse the slot.
        if (nId == 319 || nId == 320)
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
        // Each shown row adds 25 to the height before any text is set.
        BaseDataPanelHeight += 25;
        UILabel vLabel = vBaseObj.GetComponent<UILabel>();
        UILabel vBaseIntValue = vBaseObj.transform.Find("BaseValue").GetComponent<UILabel>();
        UILabel vQHValue = vBaseObj.transform.Find("QHValue").GetComponent<UILabel>();

        int nnLabelID = (int)nId;
        // Id 78 shows only its dictionary text, with no colon and an empty value. Its nValue still
        // counts toward BaseCombatPower below.
        if (nId == 78)
        {
            UIManager.SetLabel(vLabel, StrDictionary.GetClientDictionaryString(nnLabelID));
            vBaseIntValue.text = string.Empty;
        }
        else
        {
            UIManager.SetLabel(vLabel, StrDictionary.GetClientDictionaryString(nnLabelID) + "：");
            // The id is cast to EPropertyType so GetAttrValueTxt can format the value by attribute
            // type. The row shows "+" followed by that text.
            UIManager.SetLabel(vBaseIntValue, "+" + UIManager.GetAttrValueTxt(nValue, (EPropertyType)nId, 0));
        }

        BaseCombatPower += MyUtility.CalcCombatPowerByAdd(nValue, nId);
        // A level of 0 or below clears any strengthen text left from an earlier use of this row
        // object.
        if (nQHLvl <= 0)
        {
            vQHValue.text = string.Empty;
            return;
        }

        bool isFindStrengthen = false;
        // Strengthen entries are keyed by component * 1000 + level; component 3 at level 12 reads
        // id 3012. Keys stay distinct only while the level is below 1000.
        Shark.FB_ShenWangZhanJiaMakeLevelUp vStrenInfo = FB_ShenWangZhanJiaMakeLevelUpProvider.Instance.GetDataById(nComponent * 1000 + nQHLvl);
        if (vStrenInfo != null)
        {
            // There is no break. If the id appears more than once in the entry, each match adds to
            // AddCombatPower and the last match's text stays on the label.
            for (int i = 0; i < vStrenInfo.AttrIdListLength; ++i)
            {
                if (nId == vStrenInfo.GetAttrIdList(i))
                {
                    isFindStrengthen = true;
                    string nStreThValue = vStrenInfo.GetAttrValueList(i).ToString();
                    AddCombatPower += MyUtility.CalcCombatPowerByAdd(vStrenInfo.GetAttrValueList(i), nId);
                    StringBuilder str = MyStrBuilder.Get();
                    str.Append("[");
                    // The bracketed prefix is the first six characters of dictionary entry 3737.
                    // That entry must be at least six characters long, or Substring throws
                    // ArgumentOutOfRangeException.
                    str.Append(Shark.FB_StrDictionaryProvider.Instance.GetDataById(3737).StrDictionary.Substring(0, 6));
                    str.Append("]");
                    str.Append(StrDictionary.GetClientDictionaryString(1662179));
                    // The strengthen value is appended with ToString, not formatted by attribute
                    // type as the base value is.
                    str.Append(nStreThValue);
                    str.Append(")");
                    string ValueTip = str.ToString();
                    MyStrBuilder.Recycle(str);
                    UIManager.SetLabel(vQHValue, ValueTip);
                }
            }
            // An entry with no matching id clears the label so text from a previous item does not
            // remain.
            if (!isFindStrengthen)
            {
                vQHValue.text = string.Empty;
                return;
            }
        }
        else
        {
            vQHValue.text = string.Empty;
        }
    }
    //神兽装备基础属性
    public void InitPetEquipBaseAttr(SMDShenShouItem vEquipItem)
    {
        // Shows ShenShou equipment rows, with the item's own Level as the strengthen level. Rows
        // map one to one onto grid children by index, with no packing, so a negative id hides the
        // child at that same index.
        m_Line.SetActive(true);

        BaseDataPanelHeight = 28;
        BaseCombatPower = 0;
        AddCombatPower = 0;
        int nLevel = -1;
        if (vEquipItem == null)
        {
            return;
        }
        // The level is read after the null check; a null item returns with the totals reset and
        // height 28.
        nLevel = vEquipItem.Level;
        ////基础属性
        FB_ShenShouEquipBase vShenShouTab = FB_ShenShouEquipBaseProvider.Instance.GetDataById(vEquipItem.Id);
        if (vShenShouTab == null)
        {
            return;
        }
        for (int i = 0; i < m_GridTr.childCount; i++)
        {
            int nId = -1;
            int nValue = -1;
            if (i < vShenShouTab.AttrIdListLength)
            {
                nId = vShenShouTab.GetAttrIdList(i);
                nValue = vShenShouTab.GetAttrValueList(i);
                // Children beyond the table's attribute count are hidden in the else branch.
                SetPetEquipBaseAttr(m_GridTr.GetChild(i).gameObject, nId, nValue, vShenShouTab.Component, nLevel);
            }
            else
            {
                m_GridTr.GetChild(i).gameObject.SetActive(false);
            }
        }

        BaseDataPanelHeight -= 7;
        BaseDataPanelHeight += 10;
        m_Line.transform.localPosition = new Vector3(0, -BaseDataPanelHeight, 0);

        m_HideLine.transform.localPosition = new Vector3(0, -BaseDataPanelHeight, 0);
    }

    //神兽装备基础属性 预览界面
    public void InitPetEquipBaseAttr_Preview(Shark.FB_ShenShouEquipBase vShenShouTab, bool isHeChengUI = false)
    {
        if (vShenShouTab == null)
        {
            return;
        }
        m_isHeChengUI = isHeChengUI;

        // Starts at 40 and, like the ZhanJia preview, does not reset the combat totals.
        BaseDataPanelHeight = 40;

        ////基础属性
        for (int i = 0; i < m_GridTr.childCount; i++)
        {
            int nId = -1;
            int nValue = -1;
            if (i < vShenShouTab.AttrIdListLength)
            {
                nId = vShenShouTab.GetAttrIdList(i);
                nValue = vShenShouTab.GetAttrValueList(i);
                // Level 0 keeps the strengthen text empty for every row.
                SetPetEquipBaseAttr(m_GridTr.GetChild(i).gameObject, nId, nValue, vShenShouTab.Component, 0);
            }
            else
            {
                m_GridTr.GetChild(i).gameObject.SetActive(false);
            }
        }

        BaseDataPanelHeight -= 7;
        BaseDataPanelHeight += 10;
        m_Line.transform.localPosition = new Vector3(0, -BaseDataPanelHeight, 0);

        m_HideLine.transform.localPosition = new Vector3(0, -BaseDataPanelHeight, 0);

        if (m_isHeChengUI)
        {
            m_Line.SetActive(false);
        }
    }

    /// <summary>
    /// Works like SetZhanJiaEquipBaseAttr, but has no 319/320 rule; only a negative id hides the
    /// row.
    /// </summary>
    private void SetPetEquipBaseAttr(GameObject vBaseObj, int nId, int nValue, int nComponent, int nQHLvl)
    {
        if (nId < 0)
        {
            vBaseObj.SetActive(false);
            return;
        }
        vBaseObj.SetActive(true);
        BaseDataPanelHeight += 25;
        UILabel vLabel = vBaseObj.GetComponent<UILabel>();
        UILabel vBaseIntValue = vBaseObj.transform.Find("BaseValue").GetComponent<UILabel>();
        UILabel vQHValue = vBaseObj.transform.Find("QHValue").GetComponent<UILabel>();

        int nnLabelID = (int)nId;
        if (nId == 78)
        {
            UIManager.SetLabel(vLabel, StrDictionary.GetClientDictionaryString(nnLabelID));
            vBaseIntValue.text = string.Empty;
        }
        else
        {
            UIManager.SetLabel(vLabel, StrDictionary.GetClientDictionaryString(nnLabelID) + "：");
            UIManager.SetLabel(vBaseIntValue, "+" + UIManager.GetAttrValueTxt(nValue, (EPropertyType)nId, 0));
        }

        BaseCombatPower += MyUtility.CalcCombatPowerByAdd(nValue, nId);
        if (nQHLvl <= 0)
        {
            vQHValue.text = string.Empty;
            return;
        }

        // Uses the same component * 1000 + level key scheme, here against the ShenShou level-up
        // table.
        Shark.FB_ShenShouEquipLevelUp vStrenInfo = FB_ShenShouEquipLevelUpProvider.Instance.GetDataById(nComponent * 1000 + nQHLvl);
        if (vStrenInfo != null)
        {
            // Only the entry's first attribute is compared, so a ShenShou strengthen bonus applies
            // to at most one attribute id.
            if (nId == vStrenInfo.GetAttrIdList(0))
            {
                string nStreThValue = vStrenInfo.GetAttrValueList(0).ToString();
                AddCombatPower += MyUtility.CalcCombatPowerByAdd(vStrenInfo.GetAttrValueList(0), nId);
                StringBuilder str = MyStrBuilder.Get();
                str.Append("[");
                str.Append(Shark.FB_StrDictionaryProvider.Instance.GetDataById(3737).StrDictionary.Substring(0, 6));
                str.Append("]");
                str.Append(StrDictionary.GetClientDictionaryString(1662179));
                str.Append(nStreThValue);
                str.Append(")");
                string ValueTip = str.ToString();
                MyStrBuilder.Recycle(str);
                UIManager.SetLabel(vQHValue, ValueTip);
            }
            else
            {
                vQHValue.text = string.Empty;
            }
        }
        else
        {
            vQHValue.text = string.Empty;
        }
    }

    //仙星基础属性
    public void InitWarPetEquipBaseAttr(Shark.SMDWarPetEquipData vEquipItem)
    {
        // Shows WarPet equipment rows. The divider is turned on before the null check.
        m_Line.SetActive(true);

        BaseDataPanelHeight = 28;
        BaseCombatPower = 0;
        AddCombatPower = 0;
        int nLevel = -1;
        if (vEquipItem == null)
        {
            return;
        }
        // StrengthenLevel decides whether SetWarPetEquipBaseAttr looks up a strengthen entry; 0 or
        // less shows none.
        nLevel = vEquipItem.StrengthenLevel;
        //基础属性
        FB_WarPetEquip vShenShouTab = FB_WarPetEquipProvider.Instance.GetDataById(vEquipItem.TabId);
        if (vShenShouTab == null)
        {
            return;
        }
        for (int i = 0; i < m_GridTr.childCount; i++)
        {
            int nId = -1;
            int nValue = -1;
            if (i < vShenShouTab.AttrIdListLength)
            {
                nId = vShenShouTab.GetAttrIdList(i);
                nValue = vShenShouTab.GetAttrValueList(i);
                // Rows map onto children by index, as in the ShenShou path.
                SetWarPetEquipBaseAttr(m_GridTr.GetChild(i).gameObject, nId, nValue, vShenShouTab.Component, nLevel);
            }
            else
            {
                m_GridTr.GetChild(i).gameObject.SetActive(false);
            }
        }

        BaseDataPanelHeight -= 7;
        BaseDataPanelHeight += 10;
        m_Line.transform.localPosition = new Vector3(0, -BaseDataPanelHeight, 0);

        m_HideLine.transform.localPosition = new Vector3(0, -BaseDataPanelHeight, 0);
    }

    //仙星基础属性 预览界面
    public void InitWarPetEquipBaseAttr_Preview(Shark.FB_WarPetEquip vShenShouTab, bool isHeChengUI = false)
    {
        if (vShenShouTab == null)
        {
            return;
        }
        m_isHeChengUI = isHeChengUI;

        // Starts at 40 and leaves the combat totals unreset, like the other previews.
        BaseDataPanelHeight = 40;

        ////基础属性
        for (int i = 0; i < m_GridTr.childCount; i++)
        {
            int nId = -1;
            int nValue = -1;
            if (i < vShenShouTab.AttrIdListLength)
            {
                nId = vShenShouTab.GetAttrIdList(i);
                nValue = vShenShouTab.GetAttrValueList(i);
                SetWarPetEquipBaseAttr(m_GridTr.GetChild(i).gameObject, nId, nValue, vShenShouTab.Component, 0);
            }
            else
            {
                m_GridTr.GetChild(i).gameObject.SetActive(false);
            }
        }

        BaseDataPanelHeight -= 7;
        BaseDataPanelHeight += 10;
        m_Line.transform.localPosition = new Vector3(0, -BaseDataPanelHeight, 0);

        m_HideLine.transform.localPosition = new Vector3(0, -BaseDataPanelHeight, 0);

       if (m_isHeChengUI)
        {
            m_Line.SetActive(false);
        }
    }

    /// <summary>
    /// Fills one WarPet row. It follows the ZhanJia rules without the 319/320 case, and reads
    /// strengthen values through GetAttrValList.
    /// </summary>
    private void SetWarPetEquipBaseAttr(GameObject vBaseObj, int nId, int nValue, int nComponent, int nQHLvl)
    {
        if (nId < 0)
        {
            vBaseObj.SetActive(false);
            return;
        }
        vBaseObj.SetActive(true);
        BaseDataPanelHeight += 25;
        UILabel vLabel = vBaseObj.GetComponent<UILabel>();
        UILabel vBaseIntValue = vBaseObj.transform.Find("BaseValue").GetComponent<UILabel>();
        UILabel vQHValue = vBaseObj.transform.Find("QHValue").GetComponent<UILabel>();

        int nnLabelID = (int)nId;
        if (nId == 78)
        {
            UIManager.SetLabel(vLabel, StrDictionary.GetClientDictionaryString(nnLabelID));
            vBaseIntValue.text = string.Empty;
        }
        else
        {
            UIManager.SetLabel(vLabel, StrDictionary.GetClientDictionaryString(nnLabelID) + "：");
            UIManager.SetLabel(vBaseIntValue, "+" + UIManager.GetAttrValueTxt(nValue, (EPropertyType)nId, 0));
        }

        BaseCombatPower += MyUtility.CalcCombatPowerByAdd(nValue, nId);
        if (nQHLvl <= 0)
        {
            vQHValue.text = string.Empty;
            return;
        }

        Shark.FB_WarPetEquipLevelUp vStrenInfo = FB_WarPetEquipLevelUpProvider.Instance.GetDataById(nComponent * 1000 + nQHLvl);
        if (vStrenInfo != null)
        {
            bool IsFindStrengthen = false;
            // Stops at the first matching id, so a repeated id counts once, unlike in the ZhanJia
            // path.
            for (int i = 0; i < vStrenInfo.AttrIdListLength; i++)
            {
                if (nId == vStrenInfo.GetAttrIdList(i))
                {
                    string nStreThValue = vStrenInfo.GetAttrValList(i).ToString();
                    AddCombatPower += MyUtility.CalcCombatPowerByAdd(vStrenInfo.GetAttrValList(i), nId);
                    StringBuilder str = MyStrBuilder.Get();
                    str.Append("[");
                    str.Append(Shark.FB_StrDictionaryProvider.Instance.GetDataById(3737).StrDictionary.Substring(0, 6));
                    str.Append("]");
                    str.Append(StrDictionary.GetClientDictionaryString(1662179));
                    str.Append(nStreThValue);
                    str.Append(")");
                    string ValueTip = str.ToString();
                    MyStrBuilder.Recycle(str);
                    UIManager.SetLabel(vQHValue, ValueTip);
                    IsFindStrengthen = true;
                    break;
                }
            }

            // An entry with no matching id clears the label.
            if (!IsFindStrengthen)
            {
                vQHValue.text = string.Empty;
                return;
            }
        }
        else
        {
            vQHValue.text = string.Empty;
        }
    }

    /// <summary>
    /// Shows the six fixed attribute slots of an ordinary equipment table row. m_Line visibility is
    /// set from isHeChengUI first. vEquip and GetEquipAttrTab are read without a check, so they
    /// must be non-null.
    /// </summary>
    public void Init(CItem vEquip, bool bIsOther, bool bIsEnd, ShowItem nOtherEquip, bool isHeChengUI = false)
    {
        m_isHeChengUI = isHeChengUI;

        m_Line.SetActive(!m_isHeChengUI);
        BaseDataPanelHeight = 28;
        BaseCombatPower = 0;
        AddCombatPower = 0;
        int nLevel = 0;
        int nComponent = vEquip.GetEquipAttrTab.Component;
        // Another player's item takes its level from nOtherEquip.EquipQHLevel. Component -1 forces
        // 0. Otherwise the level applies only if the item's guid is found in the player's
        // EquipPack.
        if (bIsOther)
        {
            nLevel = nOtherEquip.EquipQHLevel;
        }
        else if (nComponent == -1)
        {
            nLevel = 0;
        }
        else
        {
            bool IsOwner = false;
            // Linear search by ItemGuid. An item not found there shows level 0, whatever the
            // slot's strengthen level.
            List<CItem> vCurItemList = GameManager.gameManager.PlayerDataPool.EquipPack.GetList();
            for (int j = 0; j < vCurItemList.Count; ++j)
            {
                if (vCurItemList[j].ItemGuid == vEquip.ItemGuid)
                {
                    IsOwner = true;
                    break;
                }
            }
            if (IsOwner)
            {
                // EquipStrengthenLvl is indexed by component, so the component must be a valid
                // index into it.
                nLevel = GameManager.gameManager.PlayerDataPool.EquipStrengthenLvl[nComponent];
            }
            else
            {
                nLevel = 0;
            }
        }

        for (int i = 0; i < m_GridTr.childCount; i++)
        {
            int nId = -1;
            int nValue = -1;
            // Only children 0 to 5 get table slots. Any further child keeps nId -1, which
            // SetBaseData hides.
            switch (i)
            {
                case 0: { nId = vEquip.GetEquipAttrTab.Attribute0ID; nValue = vEquip.GetEquipAttrTab.Attribute0Value; } break;
                case 1: { nId = vEquip.GetEquipAttrTab.Attribute1ID; nValue = vEquip.GetEquipAttrTab.Attribute1Value; } break;
                case 2: { nId = vEquip.GetEquipAttrTab.Attribute2ID; nValue = vEquip.GetEquipAttrTab.Attribute2Value; } break;
                case 3: { nId = vEquip.GetEquipAttrTab.Attribute3ID; nValue = vEquip.GetEquipAttrTab.Attribute3Value; } break;
                case 4: { nId = vEquip.GetEquipAttrTab.Attribute4ID; nValue = vEquip.GetEquipAttrTab.Attribute4Value; } break;
                case 5: { nId = vEquip.GetEquipAttrTab.Attribute5ID; nValue = vEquip.GetEquipAttrTab.Attribute5Value; } break;
            }
            // No packing: a slot with a negative id hides the child at the same index.
            SetBaseData(m_GridTr.GetChild(i).gameObject, nId, nValue, nLevel, nComponent);
        }
        BaseDataPanelHeight -= 7;
        BaseDataPanelHeight += 10;
        m_Line.transform.localPosition = new Vector3(0, -BaseDataPanelHeight, 0);

        m_HideLine.transform.localPosition = new Vector3(0, -BaseDataPanelHeight, 0);
    }

    /// <summary>
    /// Fills one ordinary equipment row. Component 10 rows get no strengthen text; other rows look
    /// in FB_EquipSlotStrengthen by component * 1000 + level.
    /// </summary>
    private void SetBaseData(GameObject vBaseObj, int nId, int nValue, int nQHLvl, int nComponent)
    {
        if (nId < 0)
        {
            vBaseObj.SetActive(false);
            return;
        }
        vBaseObj.SetActive(true);
        BaseDataPanelHeight += 25;
        UILabel vLabel = vBaseObj.GetComponent<UILabel>();
        UILabel vBaseIntValue = vBaseObj.transform.Find("BaseValue").GetComponent<UILabel>();
        UILabel vQHValue = vBaseObj.transform.Find("QHValue").GetComponent<UILabel>();

        //魔剑.魔剑中如果有攻击力词条则变成红色
        if (nComponent == 10)
        {
            // For component 10, ids 53 and 39 get the label and value color FF5D6B.
            if (nId == 53 || nId == 39)
            {
                vLabel.color = Utils.GetColorByString("FF5D6B", false, 1);
                vBaseIntValue.color = Utils.GetColorByString("FF5D6B", false, 1);
            }

        }

        // For components 8 and 9, id 47 gets the same FF5D6B color.
        if (nComponent == 8 || nComponent == 9)
        {
            if (nId == 47)
            {
                vLabel.color = Utils.GetColorByString("FF5D6B", false, 1);
                vBaseIntValue.color = Utils.GetColorByString("FF5D6B", false, 1);
                }
        }

        int nnLabelID = (int)nId;
        if (nId == 78)
        {
            UIManager.SetLabel(vLabel, StrDictionary.GetClientDictionaryString(nnLabelID));
            vBaseIntValue.text = string.Empty;
        }
        else
        {
            UIManager.SetLabel(vLabel, StrDictionary.GetClientDictionaryString(nnLabelID) + "：");
            UIManager.SetLabel(vBaseIntValue, "+" + UIManager.GetAttrValueTxt(nValue, (EPropertyType)nId, 0));
        }

        BaseCombatPower += MyUtility.CalcCombatPowerByAdd(nValue, nId);
        // Component 10 stops here, after its base combat power is added, so it never adds to
        // AddCombatPower.
        if (nComponent == 10)
        {
            vQHValue.text = string.Empty;
            return;
        }

        if (nQHLvl <= 0)
        {
            vQHValue.text = string.Empty;
            return;
        }

        // An auction tip that is not comparing with the player's own gear returns before the
        // strengthen lookup. No strengthen bonus is then shown or added to AddCombatPower for this
        // row.
        if (GameManager.gameManager.PlayerDataPool.IsAuctionTip)
        {
            if (GameManager.gameManager.PlayerDataPool.IsComareSelf == false)
            {
                return;
            }
        }

        Shark.FB_EquipSlotStrengthen vStrenInfo = FB_EquipSlotStrengthenProvider.Instance.GetDataById(nComponent * 1000 + nQHLvl);
        if (vStrenInfo != null)
        {
            for (int i = 0; i < vStrenInfo.AttrIDListLength; i++)
            {
                // By default the value and id come from entry i; nValueIndex can move to the
                // previous entry below.
                string nStreThValue = vStrenInfo.GetAttrValueList(i).ToString();
                int nAttr = vStrenInfo.GetAttrIDList(i);
                int nValueIndex = i;
                // An id of -1 borrows the previous entry when that entry is 30: it is treated as
                // attribute 2 with entry i-1's value. Otherwise the label is cleared and the entry
                // skipped.
                if(nAttr == -1)
                {
                    if (vStrenInfo.GetAttrIDList(i - 1) == 30)
                    {
                        nAttr = 2;
                        nValueIndex = i - 1;
                        nStreThValue = vStrenInfo.GetAttrValueList(nValueIndex).ToString();

                    }
                    else
                    {
                        vQHValue.text = string.Empty;
                        continue;
                    }
                }
                // Entry 30 matches a row with id 1 by turning nAttr into 1. Example with ids [30,
                // -1] and values [V, x]: a row with id 1 matches at i=0 and shows V. A row with id
                // 2 fails at i=0, then at i=1 becomes attribute 2 with value index 0 and also
                // shows V.
                if(nAttr == 30)
                {
                    if(nId == 2)
                    {
                        nId = 2;
                    }
                    else if(nId == 1)
                    {
                        nAttr = 1;
                    }
                   
                }
                // Row ids 81, 80, 87 and 84 are compared as 31, 0, 5 and 6. nId itself is
                // reassigned, so the mapped id holds for later entries and for the combat power
                // call. Ids 82 and 83 keep their own value.
                switch (nId)
                {
                    case 81:
                        nId = 31;
                        break;
                    case 80:
                        nId = 0;
                        break;
                    case 87:
                        nId = 5;
                        break;
                    case 84:
                        nId = 6;
                        break;
                    case 82:
                    case 83:
                        break;
                }
                // The first match wins: the bonus is added to AddCombatPower, the label is set and
                // the method returns.
                if (nId == nAttr)
                {
                    AddCombatPower += MyUtility.CalcCombatPowerByAdd(vStrenInfo.GetAttrValueList(nValueIndex), nId);
                    StringBuilder str = MyStrBuilder.Get();
                    str.Append("[");
                    str.Append(Shark.FB_StrDictionaryProvider.Instance.GetDataById(3737).StrDictionary.Substring(0, 6));
                    str.Append("]");
                    str.Append(StrDictionary.GetClientDictionaryString(1662179));
                    // The value is formatted by Utils.GetTeQuanAttrValue with the QiangHua tag,
                    // using nAttr as the property type.
                    str.Append(Utils.GetTeQuanAttrValue((EPropertyType)nAttr, vStrenInfo.GetAttrValueList(nValueIndex), EPrivilegeTagType.QiangHua));
                    str.Append(")");
                    string ValueTip = str.ToString();
                    MyStrBuilder.Recycle(str);
                    UIManager.SetLabel(vQHValue, ValueTip);
                    return;
                }
            }
        }
        else
        {
            vQHValue.text = string.Empty;
        }
    }

    //隐藏分割线
    public void HideLine()
    {
        m_Line.SetActive(false);
    }

    //古神装备基础属性
    public void InitGuShenBaseAttr(int nItemId, long nItemGuid, bool nIsBaseAttr, bool nIsEquip)
    {
        // Starts at 40 and resets both totals. Unlike the other paths there is no +3 step and
        // m_HideLine is not moved. A null table returns before the divider is touched.
        BaseCombatPower = 0;
        AddCombatPower = 0;
        BaseDataPanelHeight = 40;

        FB_OldGodItemBase vData = FB_OldGodItemBaseProvider.Instance.GetDataById(nItemId);
        if (vData == null)
        {
            return;
        }

        GuShenData vGuShenData = GameManager.gameManager.PlayerDataPool.GuShenData;

        // Rows map onto children by index. Children past BaseAttrIdListLength are hidden.
        for (int i = 0; i < m_Grid.transform.childCount; i++)
        {
            if (i < vData.BaseAttrIdListLength)
            {
                SetGuShenBaseAttr(m_Grid.transform.GetChild(i).gameObject, i, vData, nIsEquip, nItemGuid);
            }
            else
            {
                m_Grid.transform.GetChild(i).gameObject.SetActive(false);
            }
        }

        m_Line.transform.localPosition = new Vector3(0, -BaseDataPanelHeight, 0);

        // The divider ends visible for GuShen items.
        m_Line.SetActive(true);
    }

    //古神装备基础属性
    private void SetGuShenBaseAttr(GameObject vBaseObj, int nIndex, FB_OldGodItemBase vData, bool isEquip, long nGuid)
    {
        // The row is hidden first, so a negative id leaves it hidden without more work.
        vBaseObj.SetActive(false);

        int Id = vData.GetBaseAttrIdList(nIndex);
        int Value = vData.GetBaseAttrValueList(nIndex);
        if (Id < 0)
        {
            return;
        }
        vBaseObj.SetActive(true);
        BaseDataPanelHeight += 25;
        UILabel vLabel = vBaseObj.GetComponent<UILabel>();
        UILabel vBaseIntValue = vBaseObj.transform.Find("BaseValue").GetComponent<UILabel>();
        UILabel vQHValue = vBaseObj.transform.Find("QHValue").GetComponent<UILabel>();
        // Cleared first; text is set only when a positive strengthen value is found.
        vQHValue.text = string.Empty;

        UIManager.SetLabel(vLabel, StrDictionary.GetClientDictionaryString(Id) + "：");
        UIManager.SetLabel(vBaseIntValue, "+" + UIManager.GetAttrValueTxt(Value, (EPropertyType)Id, 0));

        if (isEquip)
        {
            // Only equipped items look up a strengthen entry, whose id comes from
            // GuShenData.GetLevelUpIdByBaseConfig.
            int nLevelUpId = GameManager.gameManager.PlayerDataPool.GuShenData.GetLevelUpIdByBaseConfig(vData);
            //强化词条
            FB_OldGodItemLevelUp vStrenInfo = FB_OldGodItemLevelUpProvider.Instance.GetDataById(nLevelUpId);
            if (vStrenInfo != null)
            {
                int nAddValue = 0;
                // If the id appears more than once in the entry, the loop keeps the last matching
                // value.
                if (FBTools.GetListInt(vStrenInfo.GetBaseAttrIdList, vStrenInfo.BaseAttrIdListLength).Contains(Id))
                {
                    for (int i = 0; i < vStrenInfo.BaseAttrIdListLength; i++)
                    {
                        if (vStrenInfo.GetBaseAttrIdList(i) == Id)
                        {
                            nAddValue = vStrenInfo.GetBaseAttrValueList(i);
                        }
                    }
                }

                // Only a positive bonus is shown, through dictionary entry 410043 with the
                // formatted value as its argument. AddCombatPower is not changed on this path.
                if (nAddValue > 0)
                {
                    string vAddStr = UIManager.GetAttrValueTxt(nAddValue, (EPropertyType)Id, 0);
                    UIManager.SetLabel(vQHValue, StrDictionary.GetClientDictionaryString(410043, vAddStr));
                }
            }
        }

        //战力
        BaseCombatPower += MyUtility.CalcCombatPowerByAdd(Value, Id);
    }

    //古神钻石基础属性
    public void InitGuShenDiamondBaseAttr(int nItemId, bool nIsBaseAttr, bool nIsEquip)
    {
        // Same flow as InitGuShenBaseAttr, but rows never get strengthen text.
        BaseCombatPower = 0;
        AddCombatPower = 0;
        BaseDataPanelHeight = 40;

        FB_OldGodDiamondBase vData = FB_OldGodDiamondBaseProvider.Instance.GetDataById(nItemId);
        if (vData == null)
        {
            return;
        }

        GuShenData vGuShenData = GameManager.gameManager.PlayerDataPool.GuShenData;

        for (int i = 0; i < m_Grid.transform.childCount; i++)
        {
            if (i < vData.BaseAttrIdListLength)
            {
                SetGuShenDiamondBaseAttr(m_Grid.transform.GetChild(i).gameObject, i, vData, nIsEquip);
            }
            else
            {
                m_Grid.transform.GetChild(i).gameObject.SetActive(false);
            }
        }

        m_Line.transform.localPosition = new Vector3(0, -BaseDataPanelHeight, 0);

        // Unlike the GuShen item path, the divider ends hidden for diamonds.
        m_Line.SetActive(false);
    }

    //古神装备钻石属性
    private void SetGuShenDiamondBaseAttr(GameObject vBaseObj, int nIndex, FB_OldGodDiamondBase vData, bool isEquip)
    {
        vBaseObj.SetActive(false);

        int Id = vData.GetBaseAttrIdList(nIndex);
        int Value = vData.GetBaseAttrValueList(nIndex);
        if (Id < 0)
        {
            return;
        }
        vBaseObj.SetActive(true);
        vBaseObj.SetActive(true);
        BaseDataPanelHeight += 25;
        UILabel vLabel = vBaseObj.GetComponent<UILabel>();
        UILabel vBaseIntValue = vBaseObj.transform.Find("BaseValue").GetComponent<UILabel>();
        UILabel vQHValue = vBaseObj.transform.Find("QHValue").GetComponent<UILabel>();
        // Diamond rows always have empty strengthen text; only BaseCombatPower grows.
        vQHValue.text = string.Empty;
        UIManager.SetLabel(vLabel, StrDictionary.GetClientDictionaryString(Id) + "：");
        UIManager.SetLabel(vBaseIntValue, "+" + UIManager.GetAttrValueTxt(Value, (EPropertyType)Id, 0));

        //战力
        BaseCombatPower += MyUtility.CalcCombatPowerByAdd(Value, Id);
    }
}
