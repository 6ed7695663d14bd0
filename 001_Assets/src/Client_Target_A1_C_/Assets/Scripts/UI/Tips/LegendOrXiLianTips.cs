/*
 * Fills a tip panel with a title and a grid of attribute rows for several item kinds: CItem
 * equipment, SMDShenShouItem, SMDWarPetEquipData, SMDShenWangEquip and SMDOldGodItemUnit items,
 * the matching FB_* table rows, and a list of packed XiLian values. Each public Init method first
 * zeroes the two combat-power totals and resets a starting height. It then decodes attribute ids
 * and values, either from the item or from table rows found by composite keys, and passes each
 * grid row to a private row setter. That setter shows or hides the row, writes its text, adds a
 * fixed step to LegendAttrHeight or XiLianAttrHeight, and sometimes adds to a combat-power total.
 * Unless the method returned early, it then moves the divider lines to minus the accumulated
 * height, so they sit under the last row.
 */
using System;
using System.Collections.Generic;
using GameManagerDataPool;
using Games.Item;
using Games.Role;
using Shark;
using UnityEngine;

/// <summary>
/// One instance drives one attribute section. The public Init methods are alternatives: each one
/// reuses the same grid rows and resets the shared height and combat fields, so only the data from
/// the last call is shown.
/// </summary>
public class LegendOrXiLianTips : ComponentBase
{
    /// <summary>
    /// Running vertical extent of the legend-style section. Init methods set it to 28 or 40, each
    /// shown row adds 25 or 28, and the result is used as the negated local y of m_Line and
    /// m_HideLine.
    /// </summary>
    public int LegendAttrHeight
    {
        get;
        set;
    }

    /// <summary>
    /// Same role as LegendAttrHeight, but for the XiLian section. InitXiLianAttr seeds it at 28,
    /// and SetAttr adds 28 per shown row when bIsLegend is false.
    /// </summary>
    public int XiLianAttrHeight
    {
        get;
        set;
    }

    /// <summary>
    /// Sum of CalcCombatPowerByAdd over the attributes shown. It is zeroed at the start of every
    /// Init method, so read it only after the Init call returns.
    /// </summary>
    public float BaseCombatPower { get; set; }

    /// <summary>
    /// Extra combat power from the XiLian values or from ZhanJia refinement bonuses; it is reset
    /// together with BaseCombatPower.
    /// </summary>
    public float AddCombatPower { get; set; }

    /// <summary>
    /// Parent of the attribute rows. Each child row must contain children named "value" and
    /// "range".
    /// </summary>
    private GameObject m_Grid;

    private Transform m_GridTr;

    /// <summary>
    /// Divider placed under the section. Most Init methods activate it, and HideLine turns it off.
    /// </summary>
    private GameObject m_Line;

    /// <summary>
    /// Second divider, always moved to the same y as m_Line; its active state is never changed
    /// here.
    /// </summary>
    private GameObject m_HideLine;

    private UILabel m_TitleLab;

    private UILabel m_RandomTitle;

    /// <summary>
    /// m_AttrList and m_RangeList are filled independently, yet are indexed with the same i. Every
    /// grid child must therefore have both labels, or the two lists fall out of step and
    /// m_RangeList[i] can go out of range.
    /// </summary>
    private List<UILabel> m_AttrList;

    private List<UILabel> m_RangeList;

    /// <summary>
    /// Besides holding the source list, a non-null value marks InitAttr as done.
    /// </summary>
    private AttributeList attriList;

    /// <summary>
    /// Color hex strings used only by SetLabelColor, one per quality from 1 to 5.
    /// </summary>
    private const string AttrQuality_1 = "53c7ff";
    private const string AttrQuality_2 = "fc70ff";
    private const string AttrQuality_3 = "fab76a";
    private const string AttrQuality_4 = "ecd77b";
    private const string AttrQuality_5 ="FF5D6B";

    /// <summary>
    /// Caches the label references as soon as the component wakes. Init methods that call InitAttr
    /// again then do nothing extra.
    /// </summary>
    public override void Awake()
    {
        InitAttr();
    }

    /// <summary>
    /// Lazily pulls the grid, the lines and the two title labels from the AttributeList by fixed
    /// index, then gathers the value and range labels of every grid row in child order.
    /// </summary>
    private void InitAttr()
    {
        // Guards against rebuilding the lists. Without it, each Init call would append duplicate
        // labels to m_AttrList and m_RangeList.
        if (attriList == null)
        {
            attriList = GetAttrList();
            m_AttrList = new List<UILabel>();
            m_RangeList = new List<UILabel>();
            // The slots are positional: objects 0, 1 and 2 are the grid, the line and the hidden
            // line, and labels 0 and 1 are the title and the random title. Changing the prefab's
            // AttributeList order changes what these fields point to.
            m_Grid = attriList.m_lstGameObj[0];
            m_GridTr = m_Grid.transform;
            m_Line = attriList.m_lstGameObj[1];
            m_HideLine = attriList.m_lstGameObj[2];
            m_TitleLab = attriList.m_lstLabel[0];
            m_RandomTitle = attriList.m_lstLabel[1];
            for (int i = 0; i < m_GridTr.childCount; i++)
            {
                // A row whose "value" child has no UILabel is skipped here but may still add its
                // range label, which shifts the two lists against each other.
                UILabel childLabel = m_GridTr.GetChild(i).Find("value").GetComponent<UILabel>();
                if (childLabel != null)
                {
                    m_AttrList.Add(childLabel);
                }

                childLabel = m_GridTr.GetChild(i).Find("range").GetComponent<UILabel>();
                if (childLabel != null)
                {
                    m_RangeList.Add(childLabel);
                }
            }
        }
    }

    /// <summary>
    /// Shows the legend attributes of a SMDShenWangEquip for a season. When the player holds season
    /// data for this item's Guid, it also shows refinement bonuses, which SetZhanJiaAttr looks up
    /// from the practice level of the item's component.
    /// </summary>
    public void InitZhanJiaMiracleAttr(SMDShenWangEquip vEquipItem, int seasonId)
    {
        InitAttr();
        AddCombatPower = 0f;
        BaseCombatPower = 0f;
        m_TitleLab.text = StrDictionary.GetClientDictionaryString(1662199);
        m_RandomTitle.gameObject.SetActive(value: false);
        // Base height before rows are added. The returns for a null item or a missing equip row
        // leave this value unchanged and the lines unmoved.
        LegendAttrHeight = 28;
        m_Line.SetActive(value: true);
        if (vEquipItem == null)
        {
            return;
        }

        FB_ShenWangZhanJiaEquip dataById = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(vEquipItem.TabId);
        if (dataById == null)
        {
            return;
        }

        // Legend rows are keyed by season times 100000 plus the equip TabId. For example, season 3
        // with TabId 2041 gives key 302041.
        FB_ShenWangZhanJiaLegendAttr legendAttr =FB_ShenWangZhanJiaLegendAttrProvider.Instance.GetDataById(seasonId * 100000 + vEquipItem.TabId);
        if (legendAttr == null)
        {
            // The diagnostic log is written only in development or editor builds.
            if (EnvUtils.IsDEVELOPMENT_BUILD() || EnvUtils.IsUnity_Editor())
            {
                LogModule.DebugLog("vEquipItem.Component * 10000 + vEquipItem.TabId: " + (vEquipItem.Component * 10000 + vEquipItem.TabId));
            }

            // With no legend row, every grid row is hidden, so the section shows only its title.
            for (int i = 0; i < m_GridTr.childCount; i++)
            {
                m_GridTr.GetChild(i).gameObject.SetActive(value: false);
            }

            // The two adjustments net to +3. With no rows the lines go to y = -31; with three
            // rows, at 25 each, they go to 28 + 75 + 3 = 106.
            LegendAttrHeight -= 7;
            LegendAttrHeight += 10;
            m_Line.transform.localPosition = new Vector3(0f, -LegendAttrHeight, 0f);
            m_HideLine.transform.localPosition = new Vector3(0f, -LegendAttrHeight, 0f);
        }
        else
        {
            var qhLevel = -1;
            var zhanJiaData = GameManager.gameManager.PlayerDataPool.ZhanJiaData;
            var seasonData = zhanJiaData.GetSMDSeasonDataByGuid(vEquipItem.Guid);
            // Without season data for this Guid, the refinement level is 0, so no range text and
            // no AddCombatPower are produced.
            if (seasonData == null)
            {
                qhLevel = 0;
            }
            else
            {
                // With season data, the level comes from ZhanJiaData for that season and the
                // item's component; the second argument is passed as the fixed value 2.
                qhLevel = zhanJiaData.GetLevelByComponent(seasonData.SeasonId, 2, vEquipItem.Component);
            }

            // Refinement lookups use the season stored with the item when there is one, and
            // otherwise the season passed in, while the legend row itself was always chosen with
            // the passed seasonId.
            var attrSeasonId = seasonData != null ? seasonData.SeasonId : seasonId;
            for (int j = 0; j < m_GridTr.childCount; j++)
            {
                int attrId = -1;
                int attrValue = -1;
                // Rows beyond the table's attribute count are hidden. Rows inside it may still be
                // hidden by SetZhanJiaAttr when the stored id is negative.
                if (j < legendAttr.AttrIdListLength)
                {
                    attrId = legendAttr.GetAttrIdList(j);
                    attrValue = legendAttr.GetAttrValueList(j);
                    SetZhanJiaAttr(m_GridTr.GetChild(j).gameObject, attrId, attrValue, vEquipItem.Component, qhLevel, attrSeasonId, dataById.Quality);
                }
                else
                {
                    m_GridTr.GetChild(j).gameObject.SetActive(value: false);
                }
            }

            LegendAttrHeight -= 7;
            LegendAttrHeight += 10;
            m_Line.transform.localPosition = new Vector3(0f, -LegendAttrHeight, 0f);
            m_HideLine.transform.localPosition = new Vector3(0f, -LegendAttrHeight, 0f);
        }
    }

    /// <summary>
    /// Display-only variant of InitZhanJiaMiracleAttr. It does not look at the item's stored season
    /// data, and it passes a refinement level of 0 to every row.
    /// </summary>
    public void InitZhanJiaMiracleAttrOnlyShow(SMDShenWangEquip vEquipItem, int seasonId)
    {
        InitAttr();
        AddCombatPower = 0f;
        BaseCombatPower = 0f;
        m_TitleLab.text = StrDictionary.GetClientDictionaryString(1662199);
        m_RandomTitle.gameObject.SetActive(value: false);
        LegendAttrHeight = 28;
        m_Line.SetActive(value: true);
        if (vEquipItem == null)
        {
            return;
        }

        FB_ShenWangZhanJiaEquip dataById = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(vEquipItem.TabId);
        if (dataById == null)
        {
            return;
        }

        FB_ShenWangZhanJiaLegendAttr legendAttr =FB_ShenWangZhanJiaLegendAttrProvider.Instance.GetDataById(seasonId * 100000 + vEquipItem.TabId);
        if (legendAttr == null)
        {
            if (EnvUtils.IsDEVELOPMENT_BUILD() || EnvUtils.IsUnity_Editor())
            {
                LogModule.DebugLog("vEquipItem.Component * 10000 + vEquipItem.TabId: " + (vEquipItem.Component * 10000 + vEquipItem.TabId));
            }

            for (int i = 0; i < m_GridTr.childCount; i++)
            {
                m_GridTr.GetChild(i).gameObject.SetActive(value: false);
            }

            LegendAttrHeight -= 7;
            LegendAttrHeight += 10;
            m_Line.transform.localPosition = new Vector3(0f, -LegendAttrHeight, 0f);
            m_HideLine.transform.localPosition = new Vector3(0f, -LegendAttrHeight, 0f);
        }
        else
        {
            var qhLevel = -1;
            var zhanJiaData = GameManager.gameManager.PlayerDataPool.ZhanJiaData;
            // The current season is clamped to at least 1. Both branches leave qhLevel at 0, so
            // SetZhanJiaAttr clears each range label and adds nothing to AddCombatPower, whatever
            // the season.
            var currSeasonId = GameManager.gameManager.PlayerDataPool.ZhanJiaData.CurrSeasonId;
            if (currSeasonId < 1)
            {
                currSeasonId = 1;
                qhLevel = 0;
            }
            else
            {
                qhLevel = 0;
            }

            // Table row entries map one-to-one onto grid rows, as in InitZhanJiaMiracleAttr.
            for (int j = 0; j < m_GridTr.childCount; j++)
            {
                int attrId = -1;
                int attrValue = -1;
                if (j < legendAttr.AttrIdListLength)
                {
                    attrId = legendAttr.GetAttrIdList(j);
                    attrValue = legendAttr.GetAttrValueList(j);
                    SetZhanJiaAttr(m_GridTr.GetChild(j).gameObject, attrId, attrValue, vEquipItem.Component, qhLevel, currSeasonId, dataById.Quality);
                }
                else
                {
                    m_GridTr.GetChild(j).gameObject.SetActive(value: false);
                }
            }

            LegendAttrHeight -= 7;
            LegendAttrHeight += 10;
            m_Line.transform.localPosition = new Vector3(0f, -LegendAttrHeight, 0f);
            m_HideLine.transform.localPosition = new Vector3(0f, -LegendAttrHeight, 0f);
        }
    }

    /// <summary>
    /// Shows the stored attributes of a SMDShenShouItem. Each AttrAndValue entry packs value *
    /// 10000 + attribute id. The first StarCount rows get one color and the rest another, and each
    /// shown entry adds to BaseCombatPower.
    /// </summary>
    public void InitMiracleAttr(SMDShenShouItem vEquipItem)
    {
        InitAttr();
        AddCombatPower = 0f;
        BaseCombatPower = 0f;
        m_TitleLab.text = StrDictionary.GetClientDictionaryString(1662199);
        m_RandomTitle.gameObject.SetActive(value: false);
        LegendAttrHeight = 28;
        m_Line.SetActive(value: true);
        // vEquipItem is used without a null check, and the method returns before the lines are
        // moved when the base table has no row.
        FB_ShenShouEquipBase dataById = FB_ShenShouEquipBaseProvider.Instance.GetDataById(vEquipItem.Id);
        if (dataById == null)
        {
            return;
        }

        // Id of the FB_EquipAttrValue row used for range text: quality + 1000. Quality 0 is bumped
        // to 1001, so qualities 0 and 1 share a row.
        int equipAttrValueId = dataById.Quality + 1000;
        if (dataById.Quality == 0)
        {
            equipAttrValueId++;
        }

        // isDefault stays true only when the item has no AttrAndValue entries or the grid has no
        // rows.
        bool isDefault = true;
        for (int i = 0; i < m_AttrList.Count; i++)
        {
            if (i < vEquipItem.AttrAndValue.Count)
            {
                isDefault = false;
            }
        }

        for (int i = 0; i < m_AttrList.Count; i++)
        {
            if (i < vEquipItem.AttrAndValue.Count)
            {
                // Decoding example: the entry 1230005 gives attribute id 1230005 % 10000 = 5.
                // SetAttr receives the full packed number for formatting, and combat power
                // receives 123 and 5.
                SetAttr(m_AttrList[i], m_RangeList[i], vEquipItem.AttrAndValue[i] % 10000, vEquipItem.AttrAndValue[i], bIsRandom: false, bIsLegend: true, equipAttrValueId);
                // With StarCount 2, rows 0 and 1 take the first color and later filled rows take
                // the second.
                if (i < vEquipItem.StarCount)
                {
                    m_AttrList[i].color = Utils.GetColorByString("c042dc");
                }
                else
                {
                    m_AttrList[i].color = Utils.GetColorByString("399ff6");
                }

                BaseCombatPower += MyUtility.CalcCombatPowerByAdd(vEquipItem.AttrAndValue[i] / 10000, vEquipItem.AttrAndValue[i] % 10000);
            }
            else
            {
                SetAttr(m_AttrList[i], m_RangeList[i], -1, -1, bIsRandom: false, bIsLegend: true, equipAttrValueId);
            }
        }

        // An item with no attributes hides this whole component. The height drops by 10, to 18,
        // before the lines are placed.
        if (isDefault)
        {
            LegendAttrHeight -= 10;
            gameObject.SetActive(false);
        }

        m_Line.transform.localPosition = new Vector3(0f, -LegendAttrHeight, 0f);
        m_HideLine.transform.localPosition = new Vector3(0f, -LegendAttrHeight, 0f);
    }

    /// <summary>
    /// Shows the possible random attributes of an FB_ShenShouEquipBase row, taken from
    /// FB_EquipTips. No combat power is added, since these are not rolled values.
    /// </summary>
    public void InitRandomMiracleAttr(FB_ShenShouEquipBase vShenShouData)
    {
        InitAttr();
        AddCombatPower = 0f;
        BaseCombatPower = 0f;
        m_TitleLab.text = StrDictionary.GetClientDictionaryString(1662199);
        m_RandomTitle.gameObject.SetActive(value: false);
        LegendAttrHeight = 28;
        m_Line.SetActive(value: true);
        if (vShenShouData == null)
        {
            return;
        }

        // Tip key = (10 + component) * 100 + quality; component 3 at quality 4 gives 1304. The
        // range key is quality + 1000, bumped from 1000 to 1001 for quality 0.
        int equipAttrTipId = (10 + vShenShouData.Component) * 100 + vShenShouData.Quality;
        int equipAttrTipId2 = 1000 + vShenShouData.Quality;
        FB_EquipTips dataById = FB_EquipTipsProvider.Instance.GetDataById(equipAttrTipId);
        if (vShenShouData.Quality == 0)
        {
            equipAttrTipId2++;
        }

        if (dataById != null)
        {
            // Sets the random title's text only; the label was deactivated just above and stays
            // hidden.
            if (vShenShouData.Quality >= 5)
            {
                m_RandomTitle.text = StrDictionary.GetClientDictionaryString(1662201);
            }

            // Quality 5 and below keeps the SetAttr text as it is. Above 5, the text also has
            // dictionary string 1662202 replaced by 1662203. Both paths fill at most three rows.
            if (vShenShouData.Quality <= 5)
            {
                for (int i = 0; i < m_AttrList.Count; i++)
                {
                    if (i < 3)
                    {
                        // Tip entries are packed value * 10000 + id, as in the item data. Because
                        // bIsRandom is true, SetAttr shows the name plus a range, or the exact
                        // value when the range is fixed.
                        SetAttr(m_AttrList[i], m_RangeList[i], dataById.GetAttrValueList(i) % 10000, dataById.GetAttrValueList(i), bIsRandom: true, bIsLegend: true, equipAttrTipId2);
                        UIManager.SetLabelColor(m_AttrList[i], "[5fffb9ff]");
                    }
                    else
                    {
                        SetAttr(m_AttrList[i], m_RangeList[i], -1, -1, bIsRandom: true, bIsLegend: true, equipAttrTipId2);
                    }
                }
            }
            else
            {
                for (int i = 0; i < m_AttrList.Count; i++)
                {
                    if (i < 3)
                    {
                        SetAttr(m_AttrList[i], m_RangeList[i], dataById.GetAttrValueList(i) % 10000, dataById.GetAttrValueList(i), bIsRandom: true, bIsLegend: true, equipAttrTipId2);
                        UIManager.SetLabelColor(m_AttrList[i], "[5fffb9ff]");
                        m_AttrList[i].text = m_AttrList[i].text.Replace(StrDictionary.GetClientDictionaryString(1662202), StrDictionary.GetClientDictionaryString(1662203));
                    }
                    else
                    {
                        SetAttr(m_AttrList[i], m_RangeList[i], -1, -1, bIsRandom: true, bIsLegend: true, equipAttrTipId2);
                    }
                }
            }
        }

        // Reached even when no tip row exists, so the lines still sit at the base height of 28.
        m_Line.transform.localPosition = new Vector3(0f, -LegendAttrHeight, 0f);
        m_HideLine.transform.localPosition = new Vector3(0f, -LegendAttrHeight, 0f);
    }

    /// <summary>
    /// Shows the star-upgrade attributes of a SMDWarPetEquipData. Here the table gives the ids and
    /// values as separate lists, so SetWarPetEquipAttr is used and no range text is produced.
    /// </summary>
    public void InitMiracleAttr(SMDWarPetEquipData vEquipItem)
    {
        InitAttr();
        AddCombatPower = 0f;
        BaseCombatPower = 0f;
        m_TitleLab.text = StrDictionary.GetClientDictionaryString(1662199);
        m_RandomTitle.gameObject.SetActive(value: false);
        LegendAttrHeight = 28;
        m_Line.SetActive(value: true);
        FB_WarPetEquip dataById = FB_WarPetEquipProvider.Instance.GetDataById(vEquipItem.TabId);
        if (dataById == null)
        {
            return;
        }

        bool isDefault = true;
        // Star level 0 or below skips all rows and falls through to the isDefault path, which
        // hides the component.
        if (vEquipItem.StarLevel > 0)
        {
            isDefault = false;
            // Key = component * 1000 + star level, so component 4 at star 5 gives 4005.
            FB_WarPetEquipStarLevelUp starLevelUp = FB_WarPetEquipStarLevelUpProvider.Instance.GetDataById(vEquipItem.Component * 1000 + vEquipItem.StarLevel);
            if (starLevelUp == null)
            {
                // A missing star row returns before the lines are moved. The rows keep whatever a
                // previous call showed.
                return;
            }

            for (int i = 0; i < m_AttrList.Count; i++)
            {
                if (i < starLevelUp.AttrIdListLength)
                {
                    SetWarPetEquipAttr(m_AttrList[i], m_RangeList[i], starLevelUp.GetAttrIdList(i), starLevelUp.GetAttrValList(i));
                    // Star 1 to 3 uses the first color for every row. Star 4 or 5 gives StarLevel
                    // % 3 rows the second color: star 5 gives 2, so rows 0 and 1. Star 6 and up
                    // uses the second color for all rows.
                    if (vEquipItem.StarLevel <= 3)
                    {
                        m_AttrList[i].color = Utils.GetColorByString("399ff6");
                    }
                    else if (vEquipItem.StarLevel < 6)
                    {
                        if (i < vEquipItem.StarLevel % 3)
                        {
                            m_AttrList[i].color = Utils.GetColorByString("c042dc");
                        }
                        else
                        {
                            m_AttrList[i].color = Utils.GetColorByString("399ff6");
                        }
                    }
                    else if (vEquipItem.StarLevel >= 6)
                    {
                        m_AttrList[i].color = Utils.GetColorByString("c042dc");
                    }

                    BaseCombatPower += MyUtility.CalcCombatPowerByAdd(starLevelUp.GetAttrValList(i), starLevelUp.GetAttrIdList(i));
                }
                else
                {
                    SetWarPetEquipAttr(m_AttrList[i], m_RangeList[i], -1, -1);
                }
            }
        }

        if (isDefault)
        {
            LegendAttrHeight -= 10;
            gameObject.SetActive(false);
        }

        m_Line.transform.localPosition = new Vector3(0f, -LegendAttrHeight, 0f);
        m_HideLine.transform.localPosition = new Vector3(0f, -LegendAttrHeight, 0f);
    }

    /// <summary>
    /// Same flow as the FB_ShenShouEquipBase overload, but it reads tips for an FB_WarPetEquip row
    /// with its own key layout.
    /// </summary>
    public void InitRandomMiracleAttr(FB_WarPetEquip vShenShouData)
    {
        InitAttr();
        AddCombatPower = 0f;
        BaseCombatPower = 0f;
        m_TitleLab.text = StrDictionary.GetClientDictionaryString(1662199);
        m_RandomTitle.gameObject.SetActive(value: false);
        LegendAttrHeight = 28;
        m_Line.SetActive(value: true);
        if (vShenShouData == null)
        {
            return;
        }

        // Tip key = 30000 + component * 1000 + quality; component 2 at quality 5 gives 32005.
        int equipAttrTipId = 30000 + vShenShouData.Component * 1000 + vShenShouData.Quality;
        int equipAttrTipId2 = 1000 + vShenShouData.Quality;
        FB_EquipTips dataById = FB_EquipTipsProvider.Instance.GetDataById(equipAttrTipId);
        if (vShenShouData.Quality == 0)
        {
            equipAttrTipId2++;
        }

        if (dataById != null)
        {
            if (vShenShouData.Quality >= 5)
            {
                m_RandomTitle.text = StrDictionary.GetClientDictionaryString(1662201);
            }

            if (vShenShouData.Quality <= 5)
            {
                for (int i = 0; i < m_AttrList.Count; i++)
                {
                    if (i < 3)
                    {
                        SetAttr(m_AttrList[i], m_RangeList[i], dataById.GetAttrValueList(i) % 10000, dataById.GetAttrValueList(i), bIsRandom: true, bIsLegend: true, equipAttrTipId2);
                        UIManager.SetLabelColor(m_AttrList[i], "[5fffb9ff]");
                    }
                    else
                    {
                        SetAttr(m_AttrList[i], m_RangeList[i], -1, -1, bIsRandom: true, bIsLegend: true, equipAttrTipId2);
                    }
                }
            }
            else
            {
                for (int i = 0; i < m_AttrList.Count; i++)
                {
                    if (i < 3)
                    {
                        SetAttr(m_AttrList[i], m_RangeList[i], dataById.GetAttrValueList(i) % 10000, dataById.GetAttrValueList(i), bIsRandom: true, bIsLegend: true, equipAttrTipId2);
                        UIManager.SetLabelColor(m_AttrList[i], "[5fffb9ff]");
                        m_AttrList[i].text = m_AttrList[i].text.Replace(StrDictionary.GetClientDictionaryString(1662202), StrDictionary.GetClientDictionaryString(1662203));
                    }
                    else
                    {
                        SetAttr(m_AttrList[i], m_RangeList[i], -1, -1, bIsRandom: true, bIsLegend: true, equipAttrTipId2);
                    }
                }
            }
        }

        m_Line.transform.localPosition = new Vector3(0f, -LegendAttrHeight, 0f);
        m_HideLine.transform.localPosition = new Vector3(0f, -LegendAttrHeight, 0f);
    }

    /// <summary>
    /// Shows the artifact attributes stored on a CItem and adds each one to BaseCombatPower.
    /// ShenZhuang equipment reads a window of three entries starting at index 3 (quality 6 and up)
    /// or index 2; other equipment reads from index 0 and gets range text. bIsEnd is not read.
    /// </summary>
    public void Init(CItem vEquipItem, bool bIsEnd)
    {
        InitAttr();
        AddCombatPower = 0f;
        BaseCombatPower = 0f;
        m_TitleLab.text = StrDictionary.GetClientDictionaryString(1662199);
        m_RandomTitle.gameObject.SetActive(value: false);
        LegendAttrHeight = 28;
        m_Line.SetActive(value: true);
        // A null item or null attribute list skips every row update, so rows keep their previous
        // state while the lines are reset to the base height.
        if (vEquipItem != null && vEquipItem.ArtifactAttrList != null)
        {
            int count = vEquipItem.ArtifactAttrList.Count;
            if (vEquipItem.GetEquipAttrTab.IsShenZhuang)
            {
                if (vEquipItem.GetQuality() >= 6)
                {
                    for (int i = 0; i < m_AttrList.Count; i++)
                    {
                        // ShenZhuang rows are capped at three, and each one needs list entry i + 3
                        // to exist. A list of 5 entries fills rows 0 and 1 from entries 3 and 4.
                        if (i < 3 && i + 3 < count)
                        {
                            // The id here is the low three digits (% 1000), while combat power
                            // takes value / 10000. The entry 1230005 gives id 5 and value 123.
                            SetAttr(m_AttrList[i], m_RangeList[i], vEquipItem.ArtifactAttrList[i + 3] % 1000, vEquipItem.ArtifactAttrList[i + 3]);
                            UIManager.SetLabelColor(m_AttrList[i], GameManager.Instance.ColorManager.GetShenZhuangMiracleAttrColor(vEquipItem, i));
                            BaseCombatPower += MyUtility.CalcCombatPowerByAdd(vEquipItem.ArtifactAttrList[i + 3] / 10000, vEquipItem.ArtifactAttrList[i + 3] % 1000);
                        }
                        else
                        {
                            SetAttr(m_AttrList[i], m_RangeList[i], -1, -1, bIsRandom: false, bIsLegend: true, -1);
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < m_AttrList.Count; i++)
                    {
                        // Below quality 6, the window starts at entry 2, so list entries 2, 3 and
                        // 4 feed rows 0, 1 and 2.
                        if (i < 3 && i + 2 < count)
                        {
                            SetAttr(m_AttrList[i], m_RangeList[i], vEquipItem.ArtifactAttrList[i + 2] % 1000, vEquipItem.ArtifactAttrList[i + 2]);
                            UIManager.SetLabelColor(m_AttrList[i], GameManager.Instance.ColorManager.GetShenZhuangMiracleAttrColor(vEquipItem, i));
                            BaseCombatPower += MyUtility.CalcCombatPowerByAdd(vEquipItem.ArtifactAttrList[i + 2] / 10000, vEquipItem.ArtifactAttrList[i + 2] % 1000);
                        }
                        else
                        {
                            SetAttr(m_AttrList[i], m_RangeList[i], -1, -1, bIsRandom: false, bIsLegend: true, -1);
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < m_AttrList.Count; i++)
                {
                    if (i < count)
                    {
                        // Range key = quality * 100 + JieLvl; quality 5 with JieLvl 7 gives row
                        // 507 in FB_EquipAttrValue.
                        SetAttr(m_AttrList[i], m_RangeList[i], vEquipItem.ArtifactAttrList[i] % 10000, vEquipItem.ArtifactAttrList[i], bIsRandom: false, bIsLegend: true, vEquipItem.GetQuality() * 100 + vEquipItem.GetEquipAttrTab.JieLvl);
                        UIManager.SetEquipExAttrColorByQuality(m_AttrList[i], vEquipItem, i);
                        UIManager.SetEquipExAttrColorByQuality(m_RangeList[i], vEquipItem, i);
                        BaseCombatPower += MyUtility.CalcCombatPowerByAdd(vEquipItem.ArtifactAttrList[i] / 10000, vEquipItem.ArtifactAttrList[i] % 10000);
                    }
                    else
                    {
                        SetAttr(m_AttrList[i], m_RangeList[i], -1, -1, bIsRandom: false, bIsLegend: true, -1);
                    }
                }
            }
        }

        m_Line.transform.localPosition = new Vector3(0f, -LegendAttrHeight, 0f);
        m_HideLine.transform.localPosition = new Vector3(0f, -LegendAttrHeight, 0f);
    }

    /// <summary>
    /// Shows the possible random attributes for a CItem from FB_EquipTips and turns the random
    /// title on. It does not touch m_TitleLab or m_Line, and it adds no combat power.
    /// </summary>
    public void InitRandomMiracleAttr(CItem vEquipItem)
    {
        InitAttr();
        AddCombatPower = 0f;
        BaseCombatPower = 0f;
        m_RandomTitle.gameObject.SetActive(value: true);
        LegendAttrHeight = 28;
        int equipAttrTipId = -1;
        // vEquipItem is used without a null check. The ShenZhuang and normal branches build
        // different tip keys and range keys.
        if (vEquipItem.GetEquipAttrTab.IsShenZhuang)
        {
            if (vEquipItem.GetQuality() >= 6)
            {
                // Quality 6, JieLvl 3, component 4 gives (10 + 6) * 10000 + 3 * 100 + 4 = 160304.
                // Below 6 the JieLvl term is dropped: quality 5, component 4 gives 150004.
                equipAttrTipId = (10 + vEquipItem.GetQuality()) * 10000 + vEquipItem.GetEquipAttrTab.JieLvl * 100 + vEquipItem.GetEquipAttrTab.Component;
            }
            else
            {
                equipAttrTipId = (10 + vEquipItem.GetQuality()) * 10000 + vEquipItem.GetEquipAttrTab.Component;
            }

            FB_EquipTips dataById = FB_EquipTipsProvider.Instance.GetDataById(equipAttrTipId);
            if (dataById != null)
            {
                m_RandomTitle.text = StrDictionary.GetClientDictionaryString(1662206);
                // The common-table quality decides the window. At 6 and up, tip entries 3 to 5 are
                // used; from 3 to 5, entries 2 to 4. Below 3 no row is updated, so rows keep their
                // previous state.
                if (vEquipItem.GetCommonItemTab.Quality >= 6)
                {
                    // StarCount 3 or more switches the row and range color; the text replacement
                    // happens in both cases.
                    if (vEquipItem.GetEquipAttrTab.StarCount >= 3)
                    {
                        for (int i = 0; i < m_AttrList.Count; i++)
                        {
                            if (i < 3)
                            {
                                // ShenZhuang range key = 30000 + quality * 100 + JieLvl, for
                                // example 30607 for quality 6 at JieLvl 7.
                                SetAttr(m_AttrList[i], m_RangeList[i], dataById.GetAttrValueList(i + 3) % 1000, dataById.GetAttrValueList(i + 3), bIsRandom: true, bIsLegend: true, 30000 + vEquipItem.GetQuality() * 100 + vEquipItem.GetEquipAttrTab.JieLvl);
                                UIManager.SetLabelColor(m_AttrList[i], "[fc70ffff]");
                                UIManager.SetLabelColor(m_RangeList[i], "[fc70ffff]");
                                m_AttrList[i].text = m_AttrList[i].text.Replace(StrDictionary.GetClientDictionaryString(1662202), StrDictionary.GetClientDictionaryString(1662203));
                            }
                            else
                            {
                                SetAttr(m_AttrList[i], m_RangeList[i], -1, -1, bIsRandom: true, bIsLegend: true, -1);
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < m_AttrList.Count; i++)
                        {
                            if (i < 3)
                            {
                                SetAttr(m_AttrList[i], m_RangeList[i], dataById.GetAttrValueList(i + 3) % 1000, dataById.GetAttrValueList(i + 3), bIsRandom: true, bIsLegend: true, 30000 + vEquipItem.GetQuality() * 100 + vEquipItem.GetEquipAttrTab.JieLvl);
                                UIManager.SetLabelColor(m_AttrList[i], "[5FFFB9ff]");
                                UIManager.SetLabelColor(m_RangeList[i], "[5FFFB9ff]");
                                m_AttrList[i].text = m_AttrList[i].text.Replace(StrDictionary.GetClientDictionaryString(1662202), StrDictionary.GetClientDictionaryString(1662203));
                            }
                            else
                            {
                                SetAttr(m_AttrList[i], m_RangeList[i], -1, -1, bIsRandom: true, bIsLegend: true, -1);
                            }
                        }
                    }
                }
                else if (vEquipItem.GetCommonItemTab.Quality >= 3)
                {
                    if (vEquipItem.GetEquipAttrTab.StarCount >= 3)
                    {
                        for (int i = 0; i < m_AttrList.Count; i++)
                        {
                            if (i < 3)
                            {
                                SetAttr(m_AttrList[i], m_RangeList[i], dataById.GetAttrValueList(i + 2) % 1000, dataById.GetAttrValueList(i + 2), bIsRandom: true, bIsLegend: true, 30000 + vEquipItem.GetQuality() * 100 + vEquipItem.GetEquipAttrTab.JieLvl);
                                UIManager.SetLabelColor(m_AttrList[i], "[fc70ffff]");
                                UIManager.SetLabelColor(m_RangeList[i], "[fc70ffff]");
                                // This call replaces the color set two lines above on the value
                                // label with the one from ColorManager for this row; the range
                                // label keeps the earlier color.
                                UIManager.SetLabelColor(m_AttrList[i], GameManager.Instance.ColorManager.GetShenZhuangMiracleAttrColor(vEquipItem, i));
                                m_AttrList[i].text = m_AttrList[i].text.Replace(StrDictionary.GetClientDictionaryString(1662202), StrDictionary.GetClientDictionaryString(1662203));
                            }
                            else
                            {
                                SetAttr(m_AttrList[i], m_RangeList[i], -1, -1, bIsRandom: true, bIsLegend: true, -1);
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < m_AttrList.Count; i++)
                        {
                            if (i < 3)
                            {
                                SetAttr(m_AttrList[i], m_RangeList[i], dataById.GetAttrValueList(i + 2) % 1000, dataById.GetAttrValueList(i + 2), bIsRandom: true, bIsLegend: true, 30000 + vEquipItem.GetQuality() * 100 + vEquipItem.GetEquipAttrTab.JieLvl);
                                UIManager.SetLabelColor(m_AttrList[i], "[5FFFB9ff]");
                                UIManager.SetLabelColor(m_RangeList[i], "[5FFFB9ff]");
                                if (vEquipItem.GetEquipAttrTab.StarCount >= 3)
                                {
                                    m_AttrList[i].text = m_AttrList[i].text.Replace(StrDictionary.GetClientDictionaryString(1662202), StrDictionary.GetClientDictionaryString(1662203));
                                }
                            }
                            else
                            {
                                SetAttr(m_AttrList[i], m_RangeList[i], -1, -1, bIsRandom: true, bIsLegend: true, -1);
                            }
                        }
                    }
                }
            }
        }
        else
        {
            if (vEquipItem.GetQuality() >= 6)
            {
                // Normal equipment at quality 6 or more: quality * 10000 + JieLvl * 100 +
                // component, e.g. 60304. Below 6: quality * 100 + component, e.g. 504.
                equipAttrTipId = vEquipItem.GetQuality() * 10000 + vEquipItem.GetEquipAttrTab.JieLvl * 100 + vEquipItem.GetEquipAttrTab.Component;
            }
            else
            {
                equipAttrTipId = vEquipItem.GetQuality() * 100 + vEquipItem.GetEquipAttrTab.Component;
            }

            FB_EquipTips dataById = FB_EquipTipsProvider.Instance.GetDataById(equipAttrTipId);
            if (dataById != null)
            {
                // Picks the random-title text by common quality. Qualities outside 3 to 9 leave
                // the title text unchanged, and the second switch then fills no rows.
                switch (vEquipItem.GetCommonItemTab.Quality)
                {
                    case 3:
                        m_RandomTitle.text = StrDictionary.GetClientDictionaryString(1662204);
                        break;
                    case 4:
                        m_RandomTitle.text = StrDictionary.GetClientDictionaryString(1662205);
                        break;
                    case 5:
                        m_RandomTitle.text = StrDictionary.GetClientDictionaryString(1662201);
                        break;
                    case 6:
                    case 7:
                    case 8:
                    case 9:
                        m_RandomTitle.text = StrDictionary.GetClientDictionaryString(1662207);
                        break;
                }

                // For quality 3 to 5, rows 0 to 2 take tip entries 0 to 2. StarCount 3 or more
                // decides the color and whether the 1662202 text is replaced by 1662203.
                switch (vEquipItem.GetCommonItemTab.Quality)
                {
                    case 3:
                    case 4:
                    case 5:
                        {
                            if (vEquipItem.GetEquipAttrTab.StarCount >= 3)
                            {
                                for (int k = 0; k < m_AttrList.Count; k++)
                                {
                                    if (k < 3)
                                    {
                                        SetAttr(m_AttrList[k], m_RangeList[k], dataById.GetAttrValueList(k) % 10000, dataById.GetAttrValueList(k), bIsRandom: true, bIsLegend: true, vEquipItem.GetQuality() * 100 + vEquipItem.GetEquipAttrTab.JieLvl);
                                        UIManager.SetLabelColor(m_AttrList[k], "[FC70FFff]");
                                        UIManager.SetLabelColor(m_RangeList[k], "[FC70FFff]");
                                        if (vEquipItem.GetEquipAttrTab.StarCount >= 3)
                                        {
                                            m_AttrList[k].text = m_AttrList[k].text.Replace(StrDictionary.GetClientDictionaryString(1662202), StrDictionary.GetClientDictionaryString(1662203));
                                        }
                                    }
                                    else
                                    {
                                        SetAttr(m_AttrList[k], m_RangeList[k], -1, -1, bIsRandom: true, bIsLegend: true, vEquipItem.GetQuality() * 100 + vEquipItem.GetEquipAttrTab.JieLvl);
                                    }
                                }
                            }
                            else
                            {
                                for (int k = 0; k < m_AttrList.Count; k++)
                                {
                                    if (k < 3)
                                    {
                                        SetAttr(m_AttrList[k], m_RangeList[k], dataById.GetAttrValueList(k) % 10000, dataById.GetAttrValueList(k), bIsRandom: true, bIsLegend: true, vEquipItem.GetQuality() * 100 + vEquipItem.GetEquipAttrTab.JieLvl);
                                        UIManager.SetLabelColor(m_AttrList[k], "[5FFFB9ff]");
                                        UIManager.SetLabelColor(m_RangeList[k], "[5FFFB9ff]");
                                        if (vEquipItem.GetEquipAttrTab.StarCount >= 3)
                                        {
                                            m_AttrList[k].text = m_AttrList[k].text.Replace(StrDictionary.GetClientDictionaryString(1662202), StrDictionary.GetClientDictionaryString(1662203));
                                        }
                                    }
                                    else
                                    {
                                        SetAttr(m_AttrList[k], m_RangeList[k], -1, -1, bIsRandom: true, bIsLegend: true, vEquipItem.GetQuality() * 100 + vEquipItem.GetEquipAttrTab.JieLvl);
                                    }
                                }
                            }

                            break;
                        }
                    case 6:
                    case 7:
                    case 8:
                    case 9:
                        {
                            // For quality 6 to 9, row 0 takes tip entry 3 in its own color, and
                            // rows 1 to 3 take entries 0 to 2. The table's fourth entry is
                            // therefore listed first, and this path needs at least one grid row.
                            if (vEquipItem.GetEquipAttrTab.StarCount >= 3)
                            {
                                SetAttr(m_AttrList[0], m_RangeList[0], dataById.GetAttrValueList(3) % 10000, dataById.GetAttrValueList(3), bIsRandom: true, bIsLegend: true, vEquipItem.GetQuality() * 100 + vEquipItem.GetEquipAttrTab.JieLvl);
                                UIManager.SetLabelColor(m_AttrList[0], "[ECD77Bff]");
                                UIManager.SetLabelColor(m_RangeList[0], "[ECD77Bff]");
                                m_AttrList[0].text = m_AttrList[0].text.Replace(StrDictionary.GetClientDictionaryString(1662202), StrDictionary.GetClientDictionaryString(1662203));
                                // With j < 4, grid rows after the fourth are hidden. j - 1 maps
                                // row 1 to entry 0, row 2 to entry 1 and row 3 to entry 2.
                                for (int j = 1; j < m_AttrList.Count; j++)
                                {
                                    if (j < 4)
                                    {
                                        SetAttr(m_AttrList[j], m_RangeList[j], dataById.GetAttrValueList(j - 1) % 10000, dataById.GetAttrValueList(j - 1), bIsRandom: true, bIsLegend: true, vEquipItem.GetQuality() * 100 + vEquipItem.GetEquipAttrTab.JieLvl);
                                        UIManager.SetLabelColor(m_AttrList[j], "[FC70FFff]");
                                        UIManager.SetLabelColor(m_RangeList[j], "[FC70FFff]");
                                        m_AttrList[j].text = m_AttrList[j].text.Replace(StrDictionary.GetClientDictionaryString(1662202), StrDictionary.GetClientDictionaryString(1662203));
                                    }
                                    else
                                    {
                                        SetAttr(m_AttrList[j], m_RangeList[j], -1, -1, bIsRandom: true, bIsLegend: true, vEquipItem.GetQuality() * 100 + vEquipItem.GetEquipAttrTab.JieLvl);
                                    }
                                }
                            }
                            else
                            {
                                SetAttr(m_AttrList[0], m_RangeList[0], dataById.GetAttrValueList(3) % 10000, dataById.GetAttrValueList(3), bIsRandom: true, bIsLegend: true, vEquipItem.GetQuality() * 100 + vEquipItem.GetEquipAttrTab.JieLvl);
                                UIManager.SetLabelColor(m_AttrList[0], "[ECD77Bff]");
                                UIManager.SetLabelColor(m_RangeList[0], "[ECD77Bff]");
                                m_AttrList[0].text = m_AttrList[0].text.Replace(StrDictionary.GetClientDictionaryString(1662202), StrDictionary.GetClientDictionaryString(1662203));
                                for (int i = 1; i < m_AttrList.Count; i++)
                                {
                                    if (i < 4)
                                    {
                                        SetAttr(m_AttrList[i], m_RangeList[i], dataById.GetAttrValueList(i - 1) % 10000, dataById.GetAttrValueList(i - 1), bIsRandom: true, bIsLegend: true, vEquipItem.GetQuality() * 100 + vEquipItem.GetEquipAttrTab.JieLvl);
                                        UIManager.SetLabelColor(m_AttrList[i], "[5FFFB9ff]");
                                        UIManager.SetLabelColor(m_RangeList[i], "[5FFFB9ff]");
                                        m_AttrList[i].text = m_AttrList[i].text.Replace(StrDictionary.GetClientDictionaryString(1662202), StrDictionary.GetClientDictionaryString(1662203));
                                    }
                                    else
                                    {
                                        SetAttr(m_AttrList[i], m_RangeList[i], -1, -1, bIsRandom: true, bIsLegend: true, vEquipItem.GetQuality() * 100 + vEquipItem.GetEquipAttrTab.JieLvl);
                                    }
                                }
                            }

                            break;
                        }
                }
            }
        }

        m_Line.transform.localPosition = new Vector3(0f, -LegendAttrHeight, 0f);
        m_HideLine.transform.localPosition = new Vector3(0f, -LegendAttrHeight, 0f);
    }

    /// <summary>
    /// Fills one ZhanJia grid row. The value label shows the dictionary name plus the formatted
    /// value in the quality color and adds to BaseCombatPower. When the refinement level is
    /// positive, the range label shows the bonus from the practice table and adds to
    /// AddCombatPower.
    /// </summary>
    private void SetZhanJiaAttr(GameObject vBaseObj, int nId, int nValue, int nComponent, int nQHLvl, int seasonId, int quality)
    {
        // A negative id hides the whole row object, not just its labels, and adds no height.
        if (nId < 0)
        {
            vBaseObj.SetActive(value: false);
            return;
        }

        vBaseObj.SetActive(value: true);
        // Each shown ZhanJia row adds 25, unlike the 28 added by SetAttr.
        LegendAttrHeight += 25;
        var attributeLabel = vBaseObj.transform.Find("value").GetComponent<UILabel>();
        UILabel rangeLabel = vBaseObj.transform.Find("range").GetComponent<UILabel>();
        // The color comes from Utils.GetColorByString in quality mode, with a null string and
        // bColorName true.
        attributeLabel.color = Utils.GetColorByString(null, bColorName: true, quality);
        var attributeSb = MyStrBuilder.Get();
        attributeSb.Append(StrDictionary.GetClientDictionaryString(nId));
        attributeSb.Append("+");
        attributeSb.Append(UIManager.GetAttrValueTxt(nValue, (EPropertyType) nId));
        var attr = attributeSb.ToString();
        MyStrBuilder.Recycle(attributeSb);
        UIManager.SetLabel(attributeLabel, attr);
        // 记录基础属性值的战力
        BaseCombatPower += MyUtility.CalcCombatPowerByAdd(nValue, nId);
        // Tracks whether any practice entry matched this attribute, so the range label is cleared
        // when none did.
        var rangeVisible = false;
        if (nQHLvl <= 0)
        {
            rangeLabel.text = string.Empty;
        }
        else
        {
            // Practice key = season * 100000 + component * 1000 + level; season 2, component 5,
            // level 12 gives 205012.
            FB_ShenWangZhanJiaPracticeLevelUp dataById = FB_ShenWangZhanJiaPracticeLevelUpProvider.Instance.GetDataById(seasonId * 100000 + nComponent * 1000 + nQHLvl);
            if (dataById != null)
            {
                // The loop does not stop at a match. If an id appears twice, each match adds to
                // AddCombatPower and the last one's text stays on the label.
                for (var i = 0; i < dataById.LegendAttrIdListLength; i++)
                {
                    if (nId == dataById.GetLegendAttrIdList(i))
                    {
                        var attrValueTxt = UIManager.GetAttrValueTxt(dataById.GetLegendAttrValueList(i), (EPropertyType) dataById.GetLegendAttrIdList(i));
                        AddCombatPower += MyUtility.CalcCombatPowerByAdd(dataById.GetLegendAttrValueList(i), nId);
                        
                        var setRangeSb = MyStrBuilder.Get();
                        setRangeSb.Append("[");
                        // The label text begins with the first six characters of dictionary entry
                        // 3737, wrapped in square brackets. That entry must be at least six
                        // characters long, or Substring throws.
                        setRangeSb.Append(FB_StrDictionaryProvider.Instance.GetDataById(3737).StrDictionary.Substring(0, 6));
                        setRangeSb.Append("]");
                        setRangeSb.Append("(精煉+");
                        setRangeSb.Append(attrValueTxt);
                        setRangeSb.Append(")");
                        attr = setRangeSb.ToString();
                        MyStrBuilder.Recycle(setRangeSb);
                        UIManager.SetLabel(rangeLabel, attr);
                        rangeVisible = true;
                    }
                }

                if (!rangeVisible)
                {
                    rangeLabel.text = string.Empty;
                }
            }
            else
            {
                rangeLabel.text = string.Empty;
            }
        }
    }

    /// <summary>
    /// Writes one attribute row of packed data (value * 10000 + id): the name, then the sign and
    /// value unless bIsRandom, then an optional "(min~max)" range from FB_EquipAttrValue row
    /// nEquipAttrValueId. It also adds 28 to the legend or XiLian height.
    /// </summary>
    private void SetAttr(UILabel vLabel, UILabel vRange, int nAttrId, int nAttrValue, bool bIsRandom = false, bool bIsLegend = true, int nEquipAttrValueId = -1)
    {
        // A negative id hides both labels and adds nothing to any height. All callers pass -1 for
        // grid rows that have no data.
        if (nAttrId < 0)
        {
            vLabel.gameObject.SetActive(value: false);
            vRange.gameObject.SetActive(value: false);
            return;
        }

        vLabel.gameObject.SetActive(value: true);
        vRange.gameObject.SetActive(value: true);
        if (bIsLegend)
        {
            LegendAttrHeight += 28;
        }
        else
        {
            XiLianAttrHeight += 28;
        }

        var attrBuilder = MyStrBuilder.Get();
        // The range text is cleared up front, so a row reused from an earlier call never keeps a
        // stale range.
        vRange.text = "";
        if (bIsRandom)
        {
            // Random rows start with dictionary string 1662209 and, by default, show no value.
            attrBuilder.Append(StrDictionary.GetClientDictionaryString(1662209));
        }

        attrBuilder.Append(StrDictionary.GetClientDictionaryString(nAttrId));
        if (!bIsRandom)
        {
            // Attribute 55 is shown with "-" instead of "+"; the same rule is repeated for the
            // fixed-range case below.
            if (nAttrId == 55)
            {
                attrBuilder.Append("-");
                attrBuilder.Append(UIManager.GetAttrValueTxtByAttrAndValue(nAttrValue));
            }
            else
            {
                attrBuilder.Append("+");
                attrBuilder.Append(UIManager.GetAttrValueTxtByAttrAndValue(nAttrValue));
            }
        }

        // Only the first entry of the range row whose id matches is used; the break stops the
        // search there.
        FB_EquipAttrValue dataById = FB_EquipAttrValueProvider.Instance.GetDataById(nEquipAttrValueId);
        if (dataById != null)
        {
            for (int i = 0; i < dataById.AttrIdListLength; i++)
            {
                if (dataById.GetAttrIdList(i) == nAttrId)
                {
                    // When max > min, both bounds are repacked as bound * 10000 + id, the same
                    // layout as nAttrValue, so the same formatter applies. Min 10, max 20 for id 5
                    // format 100005 and 200005.
                    if (dataById.GetMaxAttrValueList(i) > dataById.GetAttrValueList(i))
                    {
                        vRange.text = string.Format(" ({0}~{1})", UIManager.GetAttrValueTxtByAttrAndValue(dataById.GetAttrValueList(i) * 10000 + dataById.GetAttrIdList(i)), UIManager.GetAttrValueTxtByAttrAndValue(dataById.GetMaxAttrValueList(i) * 10000 + dataById.GetAttrIdList(i)));
                    }
                    else if (dataById.GetMaxAttrValueList(i) == dataById.GetAttrValueList(i) && bIsRandom)
                    {
                        if (nAttrId == 55)
                        {
                            attrBuilder.Append("-");
                            attrBuilder.Append(UIManager.GetAttrValueTxtByAttrAndValue(nAttrValue));
                        }
                        else
                        {
                            attrBuilder.Append("+");
                            attrBuilder.Append(UIManager.GetAttrValueTxtByAttrAndValue(nAttrValue));
                        }
                    }

                    break;
                }
            }
        }

        var attr = attrBuilder.ToString();
        MyStrBuilder.Recycle(attrBuilder);
        vLabel.text = attr;
    }

    /// <summary>
    /// Like SetAttr, but the value arrives unpacked and is formatted with GetAttrValueTxt and the
    /// id cast to EPropertyType. It never looks up a range, so the range label is shown but left
    /// empty.
    /// </summary>
    private void SetWarPetEquipAttr(UILabel vLabel, UILabel vRange, int nAttrId, int nAttrValue, bool bIsRandom = false, bool bIsLegend = true)
    {
        if (nAttrId < 0)
        {
            vLabel.gameObject.SetActive(value: false);
            vRange.gameObject.SetActive(value: false);
            return;
        }

        vLabel.gameObject.SetActive(value: true);
        vRange.gameObject.SetActive(value: true);
        if (bIsLegend)
        {
            LegendAttrHeight += 28;
        }
        else
        {
            XiLianAttrHeight += 28;
        }

        string attrText = "";
        vRange.text = "";
        if (bIsRandom)
        {
            attrText += StrDictionary.GetClientDictionaryString(1662209);
        }

        attrText += StrDictionary.GetClientDictionaryString(nAttrId);
        if (!bIsRandom)
        {
            if (nAttrId == 55)
            {
                attrText = attrText + "-" + UIManager.GetAttrValueTxt(nAttrValue, (EPropertyType) nAttrId);
            }
            else
            {
                attrText = attrText + "+" + UIManager.GetAttrValueTxt(nAttrValue, (EPropertyType) nAttrId);
            }
        }
        vLabel.text = attrText;
    }

    /// <summary>
    /// Maps qualities 1 to 5 to the AttrQuality colors; any other quality leaves the label's color
    /// unchanged.
    /// </summary>
    private void SetLabelColor(UILabel vLabel, int nQuality)
    {
        switch (nQuality)
        {
            case 1:
                vLabel.color = Utils.GetColorByString(AttrQuality_1);
                break;
            case 2:
                vLabel.color = Utils.GetColorByString(AttrQuality_2);
                break;
            case 3:
                vLabel.color = Utils.GetColorByString(AttrQuality_3);
                break;
            case 4:
                vLabel.color = Utils.GetColorByString(AttrQuality_4);
                break;
            case 5:
                vLabel.color = Utils.GetColorByString(AttrQuality_5);
                break;
        }
    }

    /// <summary>
    /// Turns off only m_Line. Most Init methods turn it back on, so call this after the Init call.
    /// </summary>
    public void HideLine()
    {
        m_Line.SetActive(value: false);
    }

    /// <summary>
    /// Shows XiLian values that each pack an attribute id and a value into one long. It uses
    /// XiLianAttrHeight instead of LegendAttrHeight, and it leaves the active state of m_Line
    /// unchanged.
    /// </summary>
    public void InitXiLianAttr(List<long> vAttrList)
    {
        InitAttr();
        m_TitleLab.text = StrDictionary.GetClientDictionaryString(1662208);
        m_RandomTitle.gameObject.SetActive(value: false);
        XiLianAttrHeight = 28;
        AddCombatPower = 0f;
        BaseCombatPower = 0f;
        for (int i = 0; i < m_AttrList.Count; i++)
        {
            // vAttrList is read without a null check; rows past its length are hidden.
            if (i < vAttrList.Count)
            {
                // Decoding example: 1234567 gives id (1234567 % 1000) / 10 = 56 and nValue 1234567
                // / 10 = 123456. Combat power then uses 123456 / 100 = 1234.
                var nAttrId = (int)(vAttrList[i] % 1000 / 10);
                var nValue = (int)(vAttrList[i] / 10);
                // Colors are set before SetAttr, which changes only the text and the active state.
                m_AttrList[i].color = Utils.GetColorByString("5FFFB9");
                m_RangeList[i].color = Utils.GetColorByString("5FFFB9");
                SetAttr(m_AttrList[i], m_RangeList[i], nAttrId, nValue, bIsRandom: false, bIsLegend: false);
                AddCombatPower += MyUtility.CalcCombatPowerByAdd(nValue / 100, nAttrId);
            }
            else
            {
                SetAttr(m_AttrList[i], m_RangeList[i], -1, -1, bIsRandom: false, bIsLegend: false);
            }
        }

        XiLianAttrHeight -= 10;
        XiLianAttrHeight += 10;
        m_Line.transform.localPosition = new Vector3(0f, -XiLianAttrHeight, 0f);
        m_HideLine.transform.localPosition = new Vector3(0f, -XiLianAttrHeight, 0f);
    }

    /// <summary>
    /// Shows the random attributes of an FB_OldGodItemBase from FB_EquipTips. It does not call
    /// InitAttr, so it depends on Awake or an earlier Init call having filled the label lists.
    /// </summary>
    public void InitRandomMiracleAttr(FB_OldGodItemBase vItemBase, bool isCoompound = false)
    {
        AddCombatPower = 0f;
        BaseCombatPower = 0f;
        m_RandomTitle.gameObject.SetActive(value: true);
        // The section starts at 40 and each shown row adds 25, so three rows put m_Line at y =
        // -115. m_HideLine is not moved here.
        LegendAttrHeight = 40;
        m_TitleLab.text = StrDictionary.GetClientDictionaryString(1662199);
        m_RandomTitle.text = StrDictionary.GetClientDictionaryString(430046);
        // Key = (400 + GodId) * 1000 + component * 100 + quality; GodId 2, component 3, quality 6
        // gives 402306.
        int equipAttrTipId = (400 + vItemBase.GodId) * 1000 + vItemBase.Component * 100 + vItemBase.Quality;
        FB_EquipTips dataById = FB_EquipTipsProvider.Instance.GetDataById(equipAttrTipId);
        if (dataById != null)
        {
            for (int i = 0; i < m_AttrList.Count; i++)
            {
                // Entries below 0 and indices past the tip row's length hide the row.
                if (i < dataById.AttrValueListLength && dataById.GetAttrValueList(i) > -1)
                {
                    // Tip values here pack value * 1000 + id. The id is the low three digits, and
                    // the full number goes to the thousand-based formatter.
                    SetThousandAttr(m_AttrList[i], i, dataById.GetAttrValueList(i) % 1000, dataById.GetAttrValueList(i), bIsMiracle: true, bIsRandom: true);
                    UIManager.SetLabelColor(m_AttrList[i], "[5FFFB9]");
                    // From quality 6 up, the 1662202 text is replaced by 1662203 in each shown
                    // row.
                    if (vItemBase.Quality >= 6)
                    {
                        m_AttrList[i].text = m_AttrList[i].text.Replace(StrDictionary.GetClientDictionaryString(1662202), StrDictionary.GetClientDictionaryString(1662203));
                    }
                }
                else
                {
                    SetThousandAttr(m_AttrList[i], i, -1, -1, bIsMiracle: true, bIsRandom: true);
                }
            }
        }

        m_Line.transform.localPosition = new Vector3(0f, -LegendAttrHeight, 0f);
        // Passing isCoompound true hides the divider, and false shows it.
        m_Line.SetActive(!isCoompound);
    }

    /// <summary>
    /// Shows the stored attributes of a SMDOldGodItemUnit, colored per row by ColorManager, and
    /// adds each to BaseCombatPower. Like the FB_OldGodItemBase overload, it skips InitAttr.
    /// </summary>
    public void InitMiracleAttr(SMDOldGodItemUnit vEquipItem, bool isCoompound = false)
    {
        AddCombatPower = 0f;
        BaseCombatPower = 0f;
        LegendAttrHeight = 40;
        m_RandomTitle.gameObject.SetActive(value: false);
        FB_OldGodItemBase dataById = FB_OldGodItemBaseProvider.Instance.GetDataById(vEquipItem.Id);
        if (dataById == null)
        {
            // A missing base row returns before the title is set and the line is placed.
            return;
        }

        int nAttrId = 0;
        int nAttrValue = 0;
        _ = GameManager.gameManager.PlayerDataPool.GuShenData;
        m_TitleLab.text = StrDictionary.GetClientDictionaryString(1662199);
        for (int i = 0; i < m_AttrList.Count; i++)
        {
            if (vEquipItem.AttrAndValue.Count > i)
            {
                // Entries pack value * 1000 + id: 45012 gives id 12 and value 45.
                nAttrId = vEquipItem.AttrAndValue[i] % 1000;
                nAttrValue = vEquipItem.AttrAndValue[i] / 1000;
                SetAttrXingZhang(m_AttrList[i], i, nAttrId, nAttrValue, bIsMiracle: true);
                UIManager.SetLabelColor(m_AttrList[i], GameManager.Instance.ColorManager.GetGuShenMiracleAttrColor(vEquipItem, i));
                BaseCombatPower += MyUtility.CalcCombatPowerByAdd(nAttrValue, nAttrId);
            }
            else
            {
                SetAttrXingZhang(m_AttrList[i], i, -1, -1, bIsMiracle: true);
            }
        }

        m_Line.transform.localPosition = new Vector3(0f, -LegendAttrHeight, 0f);
        m_Line.SetActive(!isCoompound);
    }

    /// <summary>
    /// Writes one OldGod tip row with a sign and the value formatted by
    /// GetThousandAttrValueTxtByAttrAndValue, even when bIsRandom is true. It adds 25 to the legend
    /// height when bIsMiracle is true, and to the XiLian height otherwise.
    /// </summary>
    private void SetThousandAttr(UILabel vLabel, int index, int nAttrId, int nAttrValue, bool bIsMiracle, bool bIsRandom = false)
    {
        if (nAttrId < 0)
        {
            vLabel.gameObject.SetActive(value: false);
            // Hides the range label of the same index; a shown row neither reactivates nor clears
            // it.
            m_RangeList[index].gameObject.SetActive(value: false);
            return;
        }

        vLabel.gameObject.SetActive(value: true);

        if (bIsMiracle)
        {
            LegendAttrHeight += 25;
        }
        else
        {
            XiLianAttrHeight += 25;
        }

        string attrText = "";
        if (bIsRandom)
        {
            attrText += StrDictionary.GetClientDictionaryString(1662209);
        }

        attrText += StrDictionary.GetClientDictionaryString(nAttrId);
        if (nAttrId == 55)
        {
            attrText = attrText + "-" + UIManager.GetThousandAttrValueTxtByAttrAndValue(nAttrValue);
        }
        else
        {
            attrText = attrText + "+" + UIManager.GetThousandAttrValueTxtByAttrAndValue(nAttrValue);
        }

        vLabel.text = attrText;
    }

    /// <summary>
    /// Same as SetThousandAttr, except the value arrives already unpacked and is formatted with
    /// GetAttrValueTxt, using the id as EPropertyType.
    /// </summary>
    private void SetAttrXingZhang(UILabel vLabel, int index, int nAttrId, int nAttrValue, bool bIsMiracle, bool bIsRandom = false)
    {
        if (nAttrId < 0)
        {
            vLabel.gameObject.SetActive(value: false);
            m_RangeList[index].gameObject.SetActive(value: false);
            return;
        }

        vLabel.gameObject.SetActive(value: true);

        if (bIsMiracle)
        {
            LegendAttrHeight += 25;
        }
        else
        {
            XiLianAttrHeight += 25;
        }

        string attrText = "";
        if (bIsRandom)
        {
            attrText += StrDictionary.GetClientDictionaryString(1662209);
        }

        attrText += StrDictionary.GetClientDictionaryString(nAttrId);
        if (nAttrId == 55)
        {
            attrText = attrText + "-" + UIManager.GetAttrValueTxt(nAttrValue, (EPropertyType) nAttrId);
        }
        else
        {
            attrText = attrText + "+" + UIManager.GetAttrValueTxt(nAttrValue, (EPropertyType) nAttrId);
        }

        vLabel.text = attrText;
    }
}
