/*
 * Fills and positions a single skill tooltip panel for many kinds of skills. Awake binds every
 * widget by index from the component's attribute list. A caller then invokes one Init method,
 * which picks one of three description layouts (common, ShengLing, ShenTong) by toggling their
 * roots, reads the skill's rows from data providers and player data, and writes the labels and
 * icon. It also sums widget heights into a background height and offsets the panel from the given
 * position: 235 units against the sign of x, then clamped vertically against that height. Update
 * checks for a press or touch outside the background and closes the tip through OnCloseBtnClick,
 * which also answers a destiny close event.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Collections;
using Shark;

/// <summary>
/// Every widget field, public ones included, is reassigned in Awake from the attribute list, so any
/// values set on the public fields beforehand are overwritten.
/// </summary>
public class SkillTips : ComponentBase
{
    public GameObject m_MyPanel;
    public UILabel m_SkillName;
    public UISprite m_SkillIcon;
    public UILabel m_SkillDes;
    public UILabel m_SkillDes2;
    public UILabel m_SkillDes3;
    public GameObject m_CDRoot;
    public UILabel m_CDLab;
    private GameObject CommonDescRoot;
    private GameObject ShengLingDescRoot;
    private GameObject ShenTongDescRoot;
    private UILabel m_SKillLvl;
    private GameObject m_SkillRoot1;
    private GameObject m_SkillRoot2;
    private UILabel m_SkillDesc1;
    private UILabel m_DescLabel1;
    private UILabel m_SkillDesc2;
    private UILabel m_DescLabel2;
    /// <summary>
    /// Set only by InitShengLingSkill and read by UpdateSize: true means the second description
    /// block (m_SkillRoot2) is left out of the height, so only the first description label is
    /// counted.
    /// </summary>
    private bool m_IsJustOne = false;
    public UILabel curCDTime;
    public UILabel curLevelDes;
    public UISprite m_SkillBG;
    /// <summary>
    /// Slot index from the last InitDestinyTemper call; it stays -1 until then and is the payload
    /// ChuiLianBtnClick broadcasts, so the button reports which slot the tip was opened for.
    /// </summary>
    private int CurIndex = -1;
    private GameObject m_NatalChartCuiLian;
    private UISprite m_Cut2;
    private UILabel m_CuiLianDesc;
    private GameObject m_ItemRoot;
    private UIItemCtrl m_CuiLianItemCtrl;
    private UILabel m_CanUnLockLabel;
    private UIButton m_CuiLianButton;
    private GameObject m_CuiLianRedPoint;
    private UITable attrTable;
    private AttributeList m_AttriList;
    /// <summary>
    /// Ten attribute rows for the ShenTong layout, filled in Awake from game objects 10 to 19 in
    /// that order; InitShenTongSkill gives each its 1-based position in this list.
    /// </summary>
    private List<ShenTongAddAttrItem> AttrItems;

    public override void Awake()
    {
        // Every widget is taken by fixed index from the attribute list, so the prefab's list order
        // must match these indices; a short list raises an index exception here. The ShenTong root
        // is index 9, after the CuiLian objects 6 to 8.
        m_AttriList = GetAttrList();
        m_MyPanel = m_AttriList.m_lstGameObj[0];
        m_SkillName = m_AttriList.m_lstLabel[0];
        m_SkillIcon = m_AttriList.m_lstSprite[0];
        m_SkillDes = m_AttriList.m_lstLabel[1];
        m_SkillDes2 = m_AttriList.m_lstLabel[2];
        m_SkillDes3 = m_AttriList.m_lstLabel[3];
        m_CDRoot = m_AttriList.m_lstGameObj[1];
        m_CDLab = m_AttriList.m_lstLabel[4];
        m_SkillBG = m_AttriList.m_lstSprite[1];
        m_Cut2 = m_AttriList.m_lstSprite[2];
        CommonDescRoot = m_AttriList.m_lstGameObj[2];
        ShengLingDescRoot = m_AttriList.m_lstGameObj[3];
        ShenTongDescRoot = m_AttriList.m_lstGameObj[9];
        m_SKillLvl = m_AttriList.m_lstLabel[5];
        m_SkillRoot1 = m_AttriList.m_lstGameObj[4];
        m_SkillRoot2 = m_AttriList.m_lstGameObj[5];
        m_NatalChartCuiLian = m_AttriList.m_lstGameObj[6];
        m_ItemRoot = m_AttriList.m_lstGameObj[7];
        m_CuiLianRedPoint = m_AttriList.m_lstGameObj[8];
        m_SkillDesc1 = m_AttriList.m_lstLabel[6];
        m_DescLabel1 = m_AttriList.m_lstLabel[7];
        m_SkillDesc2 = m_AttriList.m_lstLabel[8];
        m_DescLabel2 = m_AttriList.m_lstLabel[9];
        m_CuiLianDesc = m_AttriList.m_lstLabel[10];
        m_CanUnLockLabel = m_AttriList.m_lstLabel[11];
        curCDTime = m_AttriList.m_lstLabel[12];
        curLevelDes = m_AttriList.m_lstLabel[13];
        AttrItems = new List<ShenTongAddAttrItem>();
        // The order of these ten calls decides the 1-based slot number each row receives in
        // InitShenTongSkill.
        AttrItems.Add(CheckAndAddComp<ShenTongAddAttrItem>(m_AttriList.m_lstGameObj[10], true));
        AttrItems.Add(CheckAndAddComp<ShenTongAddAttrItem>(m_AttriList.m_lstGameObj[11], true));
        AttrItems.Add(CheckAndAddComp<ShenTongAddAttrItem>(m_AttriList.m_lstGameObj[12], true));
        AttrItems.Add(CheckAndAddComp<ShenTongAddAttrItem>(m_AttriList.m_lstGameObj[13], true));
        AttrItems.Add(CheckAndAddComp<ShenTongAddAttrItem>(m_AttriList.m_lstGameObj[14], true));
        AttrItems.Add(CheckAndAddComp<ShenTongAddAttrItem>(m_AttriList.m_lstGameObj[15], true));
        AttrItems.Add(CheckAndAddComp<ShenTongAddAttrItem>(m_AttriList.m_lstGameObj[16], true));
        AttrItems.Add(CheckAndAddComp<ShenTongAddAttrItem>(m_AttriList.m_lstGameObj[17], true));
        AttrItems.Add(CheckAndAddComp<ShenTongAddAttrItem>(m_AttriList.m_lstGameObj[18], true));
        AttrItems.Add(CheckAndAddComp<ShenTongAddAttrItem>(m_AttriList.m_lstGameObj[19], true));
        // Object 20 must carry a UITable, because InitShenTongSkill calls Reposition on it after
        // the rows have been toggled.
        attrTable = m_AttriList.m_lstGameObj[20].GetComponent<UITable>();

        m_CuiLianButton = m_AttriList.m_lstUIButton[0];
        // The CuiLian button fires ChuiLianBtnClick, which broadcasts CurIndex; the value it sends
        // only refers to a slot after InitDestinyTemper has set it.
        m_CuiLianButton.onClick.Add(new EventDelegate(ChuiLianBtnClick));
        // The item control comes from the first child of m_ItemRoot; InitDestinyTemper later
        // measures that same child's UIWidget height for layout.
        m_CuiLianItemCtrl = CheckAndAddComp<UIItemCtrl>(m_ItemRoot.transform.GetChild(0).gameObject, true);
        // OnEnable is called directly so the Event_DestinyCloseTips handler is registered as soon
        // as the widgets are bound.
        OnEnable();

        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    /// <summary>
    /// Paired with the removal in OnDisable, so while registered an Event_DestinyCloseTips event
    /// closes the tip through OnCloseBtnClick.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_DestinyCloseTips, OnCloseBtnClick);
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_DestinyCloseTips, OnCloseBtnClick);
    }
    /// <summary>
    /// Runs the outside-press check on each Update, which is how the tip is dismissed without a
    /// close button.
    /// </summary>
    public override void Update()
    {
        CheckToClose();
    }

    /// <summary>
    /// Shows the ShenTong layout: name, icon, cooldown, current-level text and up to ten attribute
    /// rows, then sizes the background from the rows left visible. A missing skill row returns
    /// after only the layout roots have been switched.
    /// </summary>
    public void InitShenTongSkill(Vector3 vPos,int nSkillId)
    {
        CommonDescRoot.SetActive(false);
        ShengLingDescRoot.SetActive(false);
        ShenTongDescRoot.SetActive(true);

        // Base height of the ShenTong background before rows and the description are added.
        int nY = 158;

        var sSkillBase = FB_SkillExProvider.Instance.GetDataById(nSkillId);
        if (sSkillBase == null)
        {
            return;
        }
        m_SkillName.text = sSkillBase.Name;
        // Subtracting SkillExID % 10 rounds the id down to a multiple of ten, e.g. 12347 becomes
        // 12340.
        int sSkillLevel = GameManager.gameManager.PlayerDataPool.GetSkillLevel(sSkillBase.SkillExID - sSkillBase.SkillExID % 10);
        // Only ShenTong skills read the player's level by their own SkillExID; any other skill
        // counts as level 0, so the level-up lookup below then uses TheurgyUpID itself.
        int lv = sSkillBase.IsShenTong ? GameManager.gameManager.PlayerDataPool.GetSkillLevel(sSkillBase.SkillExID) : 0;
        // The level-up row is keyed by TheurgyUpID plus the level, e.g. TheurgyUpID 5000 at level
        // 3 reads row 5003; it may be null, which sends a non-zero level to the final else branch.
        var sLevelUpBase = FB_SkillLevelProvider.Instance.GetDataById(sSkillBase.TheurgyUpID + lv);
        var cooldownBase = FB_CoolDownTimeProvider.Instance.GetDataById(sSkillBase.CDTimeId);
        // Without a cooldown row, curCDTime keeps whatever text it held from an earlier tip.
        if (cooldownBase != null)
        {
            // CDTime is divided by 1000 and joined to a dictionary suffix, e.g. 3000 is shown as 3
            // followed by that suffix.
            curCDTime.text = (cooldownBase.CDTime / 1000) + StrDictionary.GetClientDictionaryString(60000039);
        }
        curLevelDes.text = sSkillBase.TheurgyDesc;
        int nSiblingY=0;
        if (lv == 0)
        {
            // Each row gets a 1-based slot number; only rows left active after Init count toward
            // nSiblingY, each adding its CurrentValue label height plus a 2-pixel gap.
            for (int i = 0; i < AttrItems.Count; i++)
            {
                AttrItems[i].Init(sSkillBase, i+1, lv,null,true);
                if (AttrItems[i].gameObject.activeSelf)
                {
                    nSiblingY += AttrItems[i].transform.Find("CurrentValue").GetComponent<UILabel>().height;
                    nSiblingY += 2;
                }
            }
        }
        else if (sLevelUpBase != null && sLevelUpBase.NextLevel > 0)
        {
            for (int i = 0; i < AttrItems.Count; i++)
            {
                AttrItems[i].Init(sSkillBase,  i+1, lv, null, true);
                if (AttrItems[i].gameObject.activeSelf)
                {
                    nSiblingY += AttrItems[i].transform.Find("CurrentValue").GetComponent<UILabel>().height;
                    nSiblingY += 2;
                }
            }
        }
        else
        {
            for (int i = 0; i < AttrItems.Count; i++)
            {
                AttrItems[i].Init(sSkillBase, i+1, lv, null, true);
                if (AttrItems[i].gameObject.activeSelf)
                {
                    nSiblingY += AttrItems[i].transform.Find("CurrentValue").GetComponent<UILabel>().height;
                    nSiblingY += 2;
                }
            }
        }

        // Repositioning runs after all rows were initialised so the table lays out only the rows
        // now active.
        attrTable.Reposition();

        UIManager.SetSkillIcon(m_SkillIcon, sSkillBase.Icon, 0);
        // Height example: three active rows with 24-pixel values give 3 × 26 = 78, a 60-pixel
        // description makes that 78 + 60 + 20 = 158, and nY becomes 158 + 158 + 20 = 336.
        nSiblingY += curLevelDes.height;
        nSiblingY += 20;
        nY += nSiblingY;
        nY += 20;
        m_SkillBG.height = nY;
        // The horizontal shift of 235 goes against the sign of x, e.g. x = 300 becomes 65 and x =
        // -100 becomes 135; x = 0 counts as non-positive and moves right.
        if (vPos.x > 0)
            vPos.x -= 235;
        else
            vPos.x += 235;
        // After dropping by 88, y is held at no less than nY - 490, so a taller tip sits higher:
        // with nY = 336 the floor is -154, and a y of -300 becomes -154.
        vPos.y -= 88;
        if (vPos.y < nY - 490)
            vPos.y = nY - 490;
        // The position is written last because the clamp above depends on the final height.
        m_MyPanel.transform.localPosition = vPos;
    }


    /// <summary>
    /// Common layout without cooldown or extra lines; the description is built by GetSkillHurt from
    /// the player's level of this skill.
    /// </summary>
    public void InitNormalTips(Vector3 vPos, int nSkillId)
    {
        CommonDescRoot.SetActive(true);
        ShengLingDescRoot.SetActive(false);
        ShenTongDescRoot.SetActive(false);

        int nY = 138;

        m_CDRoot.SetActive(false);
        m_SkillDes2.gameObject.SetActive(false);
        m_SkillDes3.gameObject.SetActive(false);

        // Scans every owned skill; when the id appears more than once the last match wins, and an
        // unowned skill falls back to level 0.
        int nSLvl = -1;
        for (int i = 0; i < GameManager.gameManager.PlayerDataPool.OwnSkillInfo.Length; ++i)
        {
            if (GameManager.gameManager.PlayerDataPool.OwnSkillInfo[i].SkillId == nSkillId)
                nSLvl = GameManager.gameManager.PlayerDataPool.OwnSkillInfo[i].SkillLevel;
        }
        if (nSLvl == -1)
        {
            nSLvl = 0;
        }
        Shark.FB_SkillEx sSkillBase = FB_SkillExProvider.Instance.GetDataById(nSkillId);
        m_SkillName.text = sSkillBase.Name;
        // Two fixed substrings of the formatted text are replaced by others before display;
        // InitChickenLittleTips applies the same replacements.
        m_SkillDes.text = GetSkillHurt(nSkillId, nSLvl).Replace("43596b", "ffffff").Replace("1851a6", "399ff6");
        UIManager.SetSkillIcon(m_SkillIcon, sSkillBase.Icon, 0);
        // Background height is 138 plus the description height plus a 13-pixel bottom margin, e.g.
        // 138 + 52 + 13 = 203.
        nY += m_SkillDes.height;
        nY += 13;
        m_SkillBG.height = nY;
        if (vPos.x > 0)
            vPos.x -= 235;
        else
            vPos.x += 235;
        vPos.y -= 88;
        if (vPos.y < nY - 490)
            vPos.y = nY - 490;
        m_MyPanel.transform.localPosition = vPos;
    }

    /// <summary>
    /// Formats the skill's TheurgyDesc with one to three values from the calculate rows named by
    /// the first three TheurgyReplaceIDList entries. Each value is BaseValue + SkillLevelValue +
    /// level × TheurgyLevelValue, e.g. 100 + 20 + 3 × 5 = 135 at level 3. The argument count stops
    /// at the first missing row, and a missing first row yields an empty string.
    /// </summary>
    string GetSkillHurt(int skillid, int skilllevel)
    {
        string s;
        Shark.FB_SkillEx pSkillEx = FB_SkillExProvider.Instance.GetDataById(skillid);
        Shark.FB_SkillCalculate pSkillCalculate_1 = FB_SkillCalculateProvider.Instance.GetDataById(pSkillEx.GetTheurgyReplaceIDList(0));
        Shark.FB_SkillCalculate pSkillCalculate_2 = FB_SkillCalculateProvider.Instance.GetDataById(pSkillEx.GetTheurgyReplaceIDList(1));
        Shark.FB_SkillCalculate pSkillCalculate_3 = FB_SkillCalculateProvider.Instance.GetDataById(pSkillEx.GetTheurgyReplaceIDList(2));
        if (pSkillCalculate_1 == null)
            return "";
        if (pSkillCalculate_2 == null)
        {
            s = string.Format(pSkillEx.TheurgyDesc, pSkillCalculate_1.BaseValue + pSkillCalculate_1.SkillLevelValue + skilllevel * pSkillCalculate_1.TheurgyLevelValue);
        }
        else if (pSkillCalculate_3 == null)
        {
            s = string.Format(pSkillEx.TheurgyDesc, pSkillCalculate_1.BaseValue + pSkillCalculate_1.SkillLevelValue + skilllevel * pSkillCalculate_1.TheurgyLevelValue, 
                pSkillCalculate_2.BaseValue + pSkillCalculate_2.SkillLevelValue + skilllevel * pSkillCalculate_2.TheurgyLevelValue);
        }
        else
        {
            s = string.Format(pSkillEx.TheurgyDesc, pSkillCalculate_1.BaseValue + pSkillCalculate_1.SkillLevelValue + skilllevel * pSkillCalculate_1.TheurgyLevelValue,
                pSkillCalculate_2.BaseValue + pSkillCalculate_2.SkillLevelValue + skilllevel * pSkillCalculate_2.TheurgyLevelValue, pSkillCalculate_3.BaseValue + pSkillCalculate_3.SkillLevelValue + skilllevel * pSkillCalculate_3.TheurgyLevelValue);
        }
        return s;
    }

    /// <summary>
    /// Same flow as InitNormalTips, but the cooldown row stays visible and is filled from the
    /// skill's CDTimeId.
    /// </summary>
    public void InitChickenLittleTips(Vector3 vPos, int nSkillId)
    {
        CommonDescRoot.SetActive(true);
        ShengLingDescRoot.SetActive(false);
        ShenTongDescRoot.SetActive(false);

        int nY = 138;

        m_CDRoot.SetActive(true);
        m_SkillDes2.gameObject.SetActive(false);
        m_SkillDes3.gameObject.SetActive(false);

        int nSLvl = -1;
        for (int i = 0; i < GameManager.gameManager.PlayerDataPool.OwnSkillInfo.Length; ++i)
        {
            if (GameManager.gameManager.PlayerDataPool.OwnSkillInfo[i].SkillId == nSkillId)
                nSLvl = GameManager.gameManager.PlayerDataPool.OwnSkillInfo[i].SkillLevel;
        }
        if (nSLvl == -1)
        {
            nSLvl = 0;
        }
        Shark.FB_SkillEx sSkillBase = FB_SkillExProvider.Instance.GetDataById(nSkillId);
        m_SkillName.text = sSkillBase.Name;
        m_SkillDes.text = GetSkillHurt(nSkillId, nSLvl).Replace("43596b", "ffffff").Replace("1851a6", "399ff6");
        UIManager.SetSkillIcon(m_SkillIcon, sSkillBase.Icon, 0);
        // Mathf.Max keeps the seconds at zero or above, and GetCoolDownTime gives 0 when the
        // cooldown row is missing, so the label shows at least 0 followed by Utils.Second.
        UIManager.SetLabel(m_CDLab, Mathf.Max(0f, GetCoolDownTime(sSkillBase.CDTimeId)) + Utils.Second);

        nY += m_SkillDes.height;
        nY += 13;
        m_SkillBG.height = nY;
        if (vPos.x > 0)
            vPos.x -= 235;
        else
            vPos.x += 235;
        vPos.y -= 88;
        if (vPos.y < nY - 490)
            vPos.y = nY - 490;
        m_MyPanel.transform.localPosition = vPos;
    }

    /// <summary>
    /// Shows a star soul skill through its passive skill row, plus an optional line naming the
    /// passive skills it replaces or invalidates. Either missing lookup returns early, after the
    /// layout roots have already been switched.
    /// </summary>
    public void InitStarSoulSkill(Vector3 vPos, int nSkillId)
    {
        CommonDescRoot.SetActive(true);
        ShengLingDescRoot.SetActive(false);
        ShenTongDescRoot.SetActive(false);

        // 138 is the y at which the description starts in the common layout; nY then accumulates
        // the stacked heights.
        int nY = 138;

        m_CDRoot.SetActive(true);
        // m_SkillDes2 is switched on here and hidden again below only when neither the replace row
        // nor the invalid row exists.
        m_SkillDes2.gameObject.SetActive(true);
        m_SkillDes3.gameObject.SetActive(false);

        var sStarSoulSkillBase = FB_StarSoulSkillProvider.Instance.GetDataById(nSkillId);
        if (sStarSoulSkillBase == null) return;

        var sPassiveSkillBase = FB_PassiveSkillBaseProvider.Instance.GetDataById(sStarSoulSkillBase.PassiveSkillId);
        if (sPassiveSkillBase == null) return;



        // Both rows may be null; which of them exist picks the dictionary entry for the extra
        // line.
        var sPassiveSkillBase1 = FB_PassiveSkillBaseProvider.Instance.GetDataById(sStarSoulSkillBase.ReplacePassiveSkillId);
        var sPassiveSkillBase2 = FB_PassiveSkillBaseProvider.Instance.GetDataById(sStarSoulSkillBase.InvalidPassiveSkillId);

        UIManager.SetSkillIcon(m_SkillIcon, sPassiveSkillBase.Icon, 0);
        UIManager.SetLabel(m_SkillName, sPassiveSkillBase.Name);
        UIManager.SetLabel(m_CDLab, Mathf.Max(0f, GetCoolDownTime(sPassiveSkillBase.CoolDownTime)) + Utils.Second);
        UIManager.SetLabel(m_SkillDes, StrDictionary.GetClientDictionaryString(sPassiveSkillBase.SkillDescId));
        // The description is pinned at y = -138, the current nY, so the extra line can be stacked
        // under it.
        m_SkillDes.transform.localPosition = new Vector3(-170, -nY, 0);

        string strReplaceSkillDes = null;
        nY += m_SkillDes.height;
        // Only the invalid row present uses 11805 with its name, only the replace row uses 11806,
        // both present use 11807 with both names, and neither present hides m_SkillDes2.
        if (sPassiveSkillBase1 == null && sPassiveSkillBase2 != null)
            strReplaceSkillDes = StrDictionary.GetClientDictionaryString(11805, sPassiveSkillBase2.Name);
        else if (sPassiveSkillBase1 != null && sPassiveSkillBase2 == null)
            strReplaceSkillDes = StrDictionary.GetClientDictionaryString(11806, sPassiveSkillBase1.Name);
        else if (sPassiveSkillBase1 != null && sPassiveSkillBase2 != null)
            strReplaceSkillDes = StrDictionary.GetClientDictionaryString(11807, sPassiveSkillBase1.Name, sPassiveSkillBase2.Name);
        else
            m_SkillDes2.gameObject.SetActive(false);

        if (!string.IsNullOrEmpty(strReplaceSkillDes))
        {
            // An 8-pixel gap precedes the extra line, which is placed at the running height, e.g.
            // a 40-pixel description puts it at y = -(138 + 40 + 8) = -186.
            nY += 8;
            UIManager.SetLabel(m_SkillDes2, strReplaceSkillDes);
            m_SkillDes2.transform.localPosition = new Vector3(-170, -nY, 0);
            nY += m_SkillDes2.height;
        }

        var nStarSoulId = GameManager.gameManager.PlayerDataPool.StarSoulData.GetStarSoulIdBySkillId(nSkillId);

        nY += 13;
        m_SkillBG.height = nY;
        if (vPos.x > 0)
            vPos.x -= 235;
        else
            vPos.x += 235;
        vPos.y -= 88;
        if (vPos.y < nY - 490)
            vPos.y = nY - 490;
        m_MyPanel.transform.localPosition = vPos;
    }

    /// <summary>
    /// Shows the ShengLing two-section layout for a star soul JiBan skill: the current effect and
    /// the next one. The player's yoke unit decides the state and the level used to look up
    /// level-up rows. A missing row returns before the layout roots are switched.
    /// </summary>
    public void InitStarSoulJiBanSkill(Vector3 vPos, int nSkillId, int JiBanId)
    {
        // A negative skill id returns at once and leaves the panel unchanged.
        if (nSkillId < 0)
            return;
        int curCapability = 0;
        // State 0 means no yoke unit, 1 means a unit below level 10, and 2 means a unit at exactly
        // level 10.
        int curActivationtState = 0;
        var sUnit = GameManager.gameManager.PlayerDataPool.StarSoulData.GetYokeUnit(JiBanId);
        if (sUnit != null)
        {
            if (sUnit.Level == 10)
            {
                curActivationtState = 2;
            }
            else
            {
                curActivationtState = 1;
            }
            // An all-in unit counts five levels higher, e.g. level 4 gives 9 and level 10 gives
            // 15; this value is both the shown level and the row offset.
            if (sUnit.IsAllIn)
            {
                curCapability = sUnit.Level + 5;
            }
            else
            {
                curCapability = sUnit.Level;
            }
        }
        if (FB_HunJiangJiBanSkillProvider.Instance.GetDataById(nSkillId) == null)
        {
            return;
        }
        Shark.FB_HunJiangJiBanLevelUp curLevelToPowerUp = null;
        Shark.FB_HunJiangJiBanLevelUp nextToPowerUp = null;
        string curDescStr = null;
        string nextDescStr = null;
        switch (curActivationtState)
        {
            case 0:
                curDescStr = StrDictionary.GetClientDictionaryString(2001109);
                // Level-up rows are keyed JiBanId * 100 + level; with no unit the next effect is
                // row 1, e.g. JiBanId 7 reads row 701.
                nextToPowerUp = FB_HunJiangJiBanLevelUpProvider.Instance.GetDataById(JiBanId * 100 + 1);
                if (nextToPowerUp == null)
                {
                    return;
                }
                nextDescStr = nextToPowerUp.GetSkillDesList(0);
                break;
            case 1:
                // For a unit below level 10, the current row is JiBanId * 100 + capability and the
                // next is one more, e.g. JiBanId 7 at capability 3 reads 703 and 704; either one
                // missing returns.
                curLevelToPowerUp = FB_HunJiangJiBanLevelUpProvider.Instance.GetDataById(JiBanId * 100 + curCapability);
                if (curLevelToPowerUp == null)
                {
                    return;
                }
                curDescStr = curLevelToPowerUp.GetSkillDesList(0);
                nextToPowerUp = FB_HunJiangJiBanLevelUpProvider.Instance.GetDataById(JiBanId * 100 + curCapability +1);
                if (nextToPowerUp == null)
                {
                    return;
                }
                nextDescStr = nextToPowerUp.GetSkillDesList(0);
                break;
            case 2:
                // At level 10 only the current row is read, and the next section shows a fixed
                // dictionary text instead of a further level.
                curLevelToPowerUp = FB_HunJiangJiBanLevelUpProvider.Instance.GetDataById(JiBanId * 100 + curCapability);
                if (curLevelToPowerUp == null)
                {
                    return;
                }
                curDescStr = curLevelToPowerUp.GetSkillDesList(0);
                nextDescStr = StrDictionary.GetClientDictionaryString(2001302);
                break;
        }
        // Roots are switched only after the level-up lookups succeeded, so a failure there leaves
        // the previous tip's layout as it was.
        CommonDescRoot.SetActive(false);
        ShengLingDescRoot.SetActive(true);
        ShenTongDescRoot.SetActive(false);

        m_CDRoot.SetActive(false);
        m_SkillDes2.gameObject.SetActive(false);
        m_SkillDes3.gameObject.SetActive(false);

        var sSkillBase = FB_HunJiangJiBanSkillProvider.Instance.GetDataById(nSkillId);
        if (sSkillBase == null)
            return;

        var sPassiveSkillBase = FB_PassiveSkillBaseProvider.Instance.GetDataById(sSkillBase.PassiveSkillID);
        if (sPassiveSkillBase == null)
            return;

        UIManager.SetSkillIcon(m_SkillIcon, sPassiveSkillBase.Icon, 0);
        UIManager.SetLabel(m_SkillName, sPassiveSkillBase.Name);
        UIManager.SetLabel(m_SkillDesc1, StrDictionary.GetClientDictionaryString(1728));
        UIManager.SetLabel(m_SkillDesc2, StrDictionary.GetClientDictionaryString(1733));
        UIManager.SetLabel(m_SKillLvl, "Lv." + curCapability);

        // _height starts at 0; the current text height plus a 30 gap becomes the downward offset
        // of the second section, e.g. a 60-pixel current text puts m_SkillRoot2 at y = -90.
        int _height = 0;
        if (!string.IsNullOrEmpty(curDescStr))
        {
            UIManager.SetLabel(m_DescLabel1, curDescStr);
            _height += m_DescLabel1.height;
        }

        _height += 30;
        m_SkillRoot2.transform.localPosition = new Vector3(0, -_height, 0);
        m_SkillDesc2.transform.localPosition = Vector3.zero;
        UIManager.SetLabel(m_DescLabel2, nextDescStr);


        // The background then adds both section titles, the next text and a 125 margin to that
        // offset, e.g. 90 + 20 + 20 + 50 + 125 = 305.
        _height += m_SkillDesc1.height;
        _height += m_SkillDesc2.height;
        _height += m_DescLabel2.height;
        _height += 125;

        m_SkillBG.height = _height;
        if (vPos.x > 0)
            vPos.x -= 235;
        else
            vPos.x += 235;
        vPos.y -= 88;
        if (vPos.y < _height - 490)
            vPos.y = _height - 490;
        m_MyPanel.transform.localPosition = vPos;
    }


    /// <summary>
    /// Shows a destiny natal chart passive skill with cooldown, description and a coloured line
    /// about its unlock level. destinyType selects how the skill is found. The MingHunSkill case
    /// reads the destiny base's passive skill list at index, then the destiny skill row, then its
    /// passive skill row, returning if any is missing.
    /// </summary>
    public void InitDestinyNatalChartSkill(Vector3 vPos, int index, int curSelectId, int destinyType, bool isMingHunSkill)
    {
        CommonDescRoot.SetActive(true);
        ShengLingDescRoot.SetActive(false);
        ShenTongDescRoot.SetActive(false);

        m_CDRoot.SetActive(true);
        m_SkillDes2.gameObject.SetActive(true);
        m_SkillDes3.gameObject.SetActive(true);

        int nY = 128;
        Shark.FB_PassiveSkillBase pPassiveSkillBase = null;
        string unLockStr = null;
        var destinyBase = FB_DestinyBaseProvider.Instance.GetDataById(curSelectId);
        if (destinyBase == null)
        {
            return;
        }
        DestinySkillType type = (DestinySkillType)destinyType;
        switch (type)
        {
            case DestinySkillType.MingHunSkill:
                var desSkill = FB_DestinySkillProvider.Instance.GetDataById(destinyBase.GetPassiveSkillList(index));
                if (desSkill == null)
                {
                    return;
                }
                pPassiveSkillBase = FB_PassiveSkillBaseProvider.Instance.GetDataById(desSkill.PassiveSkillId);
                if (pPassiveSkillBase == null)
                {
                    return;
                }
                if (GameManager.gameManager.TheDestinyManager.GetNatalChatLevel(curSelectId) < desSkill.UnLockLevel)
                {
                    // Destiny skill ids whose thousands part is 2 (ID / 1000 == 2, e.g. 2015) use
                    // dictionary entry 160059, and other ids such as 3015 use 160036. The text is
                    // wrapped in an NGUI colour tag of the form [rrggbb]text[-].
                    int strId = desSkill.ID / 1000 == 2 ? 160059 : 160036;
                    unLockStr = string.Format("[{0}]{1}[-]", "b8d7ff", StrDictionary.GetClientDictionaryString(strId, destinyBase.Name, desSkill.UnLockLevel));
                }
                else
                {
                    int strId = desSkill.ID / 1000 == 2 ? 160059 : 160036;
                    unLockStr = string.Format("[{0}]{1}[-]", "b8d7ff", StrDictionary.GetClientDictionaryString(strId, destinyBase.Name, desSkill.UnLockLevel));
                }
                break;
        }

        UIManager.SetSkillIcon(m_SkillIcon, pPassiveSkillBase.Icon, 0);
        UIManager.SetLabel(m_SkillName, pPassiveSkillBase.Name);
        UIManager.SetLabel(m_CDLab, Mathf.Max(0, GetCoolDownTime(pPassiveSkillBase.CoolDownTime)) + Utils.Second);
        UIManager.SetLabel(m_SkillDes, StrDictionary.GetClientDictionaryString(pPassiveSkillBase.SkillDescId));
        // The description is pinned at y = -128, and the unlock line goes directly below it with
        // no gap.
        m_SkillDes.transform.localPosition = new Vector3(-170, -nY, 0);
        nY += m_SkillDes.height;

        if (!string.IsNullOrEmpty(unLockStr))
        {
            UIManager.SetLabel(m_SkillDes3, unLockStr);
            m_SkillDes3.transform.localPosition = new Vector3(-170, -nY, 0);
            nY += m_SkillDes3.height;
        }
        // The background is the stacked height plus 13, e.g. 128 + 50 + 24 + 13 = 215, while the
        // clamp below uses nY, here 202.
        m_SkillBG.height = nY + 13;


        // A MingHun tip always moves 235 to the right whatever side x is on; other tips use the
        // usual sign-based shift.
        if (isMingHunSkill)
            vPos.x += 235;
        else if (vPos.x > 0)
            vPos.x -= 235;
        else
            vPos.x += 235;

        vPos.y -= 88;
        if (vPos.y < nY - 490)
            vPos.y = nY - 490;
        m_MyPanel.transform.localPosition = vPos;
    }

    /// <summary>
    /// Shows the CuiLian variant for one slot of a destiny chart. It always shows the slot's
    /// passive skill; while the slot is locked it also shows the cost item with its owned and
    /// needed counts, and an unlock hint. Height starts at 0, the panel always moves 235 to the
    /// right, and some slot indexes add their own vertical offsets.
    /// </summary>
    public void InitDestinyTemper(Vector3 vPos, int selectId, int index, bool canUnLock, bool isUnLock)
    {
        // Stored before any lookup, so the CuiLian button reports this slot even if the method
        // returns early.
        CurIndex = index;
        m_NatalChartCuiLian.gameObject.SetActive(true);
        ShengLingDescRoot.gameObject.SetActive(false);
        // CommonDescRoot and m_CDRoot are not set here, so they keep the state the previous Init
        // call left them in.
        ShenTongDescRoot.SetActive(false);
        m_CuiLianRedPoint.SetActive(false);
        int nY = 0;
        // Rows are keyed selectId * 1000 + index + 1, so slot index 2 of chart 12 reads row 12003.
        var destinyCultureLevelUpBase = FB_DestinyCultureLevelUpProvider.Instance.GetDataById(selectId * 1000 + index + 1);
        if (destinyCultureLevelUpBase == null)
        {
            return;
        }
        var passiveSkillBase = FB_PassiveSkillBaseProvider.Instance.GetDataById(destinyCultureLevelUpBase.PassiveSkillId);
        if (passiveSkillBase == null)
        {
            return;
        }

        UIManager.SetLabel(m_SkillName, passiveSkillBase.Name);
        UIManager.SetSkillIcon(m_SkillIcon, passiveSkillBase.Icon, 0);
        UIManager.SetLabel(m_CDLab, Mathf.Max(0, GetCoolDownTime(passiveSkillBase.CoolDownTime)) + Utils.Second);
        UIManager.SetLabel(m_CuiLianDesc, StrDictionary.GetClientDictionaryString(passiveSkillBase.SkillDescId));
        // An unlocked slot shows only the description: height is its size plus 145, the panel
        // drops 35, and the separator and cost item are hidden.
        if (isUnLock)
        {
            nY += m_CuiLianDesc.height + 145;
            vPos.y -= 35;
            m_Cut2.gameObject.SetActive(false);
            m_ItemRoot.gameObject.SetActive(false);
        }
        else
        {
            // A locked slot stacks the separator 5 below the description, then the item 60 below
            // the separator, each placed at the running height.
            nY += m_CuiLianDesc.height + 5;
            m_Cut2.gameObject.SetActive(true);
            m_Cut2.gameObject.transform.localPosition = new Vector3(-170, -nY, 0);

            nY += m_Cut2.height + 60;
            m_ItemRoot.gameObject.SetActive(true);
            m_ItemRoot.gameObject.transform.localPosition = new Vector3(0, -nY, 0);
            nY += m_ItemRoot.transform.GetChild(0).GetComponent<UIWidget>().height;
            // The control's existing item object is reused when present, otherwise a new one is
            // created. It is cleared with CleanUp, then given the cost item id and the count the
            // backpack holds. SetNeedCount passes in the required count.
            Games.Item.CItem item = m_CuiLianItemCtrl.Item;
            if (item == null)
            {
                item = new Games.Item.CItem();
            }
            item.CleanUp();
            item.ItemId = destinyCultureLevelUpBase.CostItemId;
            item.ItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(destinyCultureLevelUpBase.CostItemId);
            m_CuiLianItemCtrl.SetNeedCount(destinyCultureLevelUpBase.CostItemCount, true, false);
            m_CuiLianItemCtrl.ChangeItem(item, Utils.GetBitNumOfItemShowTypeList((int)EItemShowType.ShowItemStatistics));
            m_CuiLianItemCtrl.SetBtnOnClickNoneBtn();
            if (canUnLock)
            {
                // The red point needs strictly more items than the cost, e.g. owning exactly 5
                // against a cost of 5 leaves it off.
                if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(destinyCultureLevelUpBase.CostItemId) > destinyCultureLevelUpBase.CostItemCount)
                {
                    m_CuiLianRedPoint.SetActive(true);
                }
                else
                {
                    m_CuiLianRedPoint.SetActive(false);
                }
                UIManager.SetLabel(m_CanUnLockLabel, StrDictionary.GetClientDictionaryString(160048));
            }
            else
            {
                UIManager.SetLabel(m_CanUnLockLabel, StrDictionary.GetClientDictionaryString(160047));
            }
            // Slots 0 and 4 raise the panel by 170 and slot 2 lowers it by 50; other slots keep
            // vPos.y.
            if (index == 0 || index == 4)
            {
                vPos.y += 170;
            }
            if (index == 2)
            {
                vPos.y -= 50;
            }
            nY += 250;
        }
        vPos.x += 235;
        m_MyPanel.transform.localPosition = vPos;

        m_SkillBG.height = nY;
    }
    /// <summary>
    /// Plays a click sound and broadcasts the CuiLian button event with CurIndex, which is -1 if
    /// InitDestinyTemper has not run.
    /// </summary>
    void ChuiLianBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1);
        CEventManager.Instance.FireEvent(EEventType.Event_DestinyCuiLianTipsBtnClick, CurIndex);
    }
    /// <summary>
    /// Converts a cooldown row's CDTime to seconds by a float division by 1000, e.g. 1500 gives
    /// 1.5; an id without a row gives 0.
    /// </summary>
    private float GetCoolDownTime(int nId)
    {
        float fResult = 0f;
        var cooldownBase = FB_CoolDownTimeProvider.Instance.GetDataById(nId);
        if (cooldownBase != null)
        {
            fResult = cooldownBase.CDTime / 1000f;
        }
        return fResult;
    }

    /// <summary>
    /// Shows a blood mix passive skill with cooldown, description and a status line that names the
    /// mix. The status text's dictionary entry depends on whether the player owns this blood mix.
    /// Missing blood mix or passive skill rows return early.
    /// </summary>
    public void InitBloodSkill(Vector3 vPos, int PassiveSkillId, int nId)
    {
        CommonDescRoot.SetActive(true);
        ShengLingDescRoot.SetActive(false);
        ShenTongDescRoot.SetActive(false);

        Shark.FB_BloodMix sBloodMix = FB_BloodMixProvider.Instance.GetDataById(nId);
        if (sBloodMix == null)
            return;

        Shark.FB_PassiveSkillBase sPassiveSkillBase = FB_PassiveSkillBaseProvider.Instance.GetDataById(PassiveSkillId);
        if (sPassiveSkillBase == null)
            return;

        int _height = 138;

        UIManager.SetSkillIcon(m_SkillIcon, sPassiveSkillBase.Icon, 0);
        UIManager.SetLabel(m_SkillName, sPassiveSkillBase.Name);
        UIManager.SetLabel(m_CDLab, Mathf.Max(0, GetCoolDownTime(sPassiveSkillBase.CoolDownTime)) + Utils.Second);
        UIManager.SetLabel(m_SkillDes, StrDictionary.GetClientDictionaryString(sPassiveSkillBase.SkillDescId));
        _height += m_SkillDes.height;

        m_SkillDes2.gameObject.SetActive(false);
        m_SkillDes3.gameObject.SetActive(true);

        bool bActive = true;
        // bActive is false when the player's BloodData has no entry for nId, which selects entry
        // 2040225 instead of 2040224.
        var psBloodMix = GameManager.gameManager.PlayerDataPool.BloodData.GetBloodMixById(nId);
        if (psBloodMix == null)
            bActive = false;
        // Layout worked through: with a 40-pixel description and a 30-pixel status line, 138 + 40
        // = 178, plus 12 puts the line at y = -190, then + 30 - 10 + 13 gives a background of 223.
        _height = _height + 2 + 10;
        string tips = StrDictionary.GetClientDictionaryString(bActive ? 2040224 : 2040225, sBloodMix.Name);
        UIManager.SetLabel(m_SkillDes3, tips);
        m_SkillDes3.transform.localPosition = new Vector3(-170, -_height, 0);
        _height += m_SkillDes3.height;
        _height -= 10;

        _height += 13;
        m_SkillBG.height = _height;
        if (vPos.x > 0)
            vPos.x -= 235;
        else
            vPos.x += 235;
        vPos.y -= 88;
        if (vPos.y < _height - 490)
            vPos.y = _height - 490;
        m_MyPanel.transform.localPosition = vPos;
    }


    public void InitPassiveSkill(Vector3 vPos, int nPassiveSkillId, string nCondition = "")
    {
        CommonDescRoot.SetActive(true);
        ShengLingDescRoot.SetActive(false);
        ShenTongDescRoot.SetActive(false);

        int _height = 138;

        m_CDRoot.SetActive(true);
        m_SkillDes2.gameObject.SetActive(false);
        m_SkillDes3.gameObject.SetActive(false);

        var sPassiveSkillBase = FB_PassiveSkillBaseProvider.Instance.GetDataById(nPassiveSkillId);
        if (sPassiveSkillBase == null)
            return;

        UIManager.SetSkillIcon(m_SkillIcon, sPassiveSkillBase.Icon, 0);
        UIManager.SetLabel(m_SkillName, sPassiveSkillBase.Name);
        UIManager.SetLabel(m_CDLab, Mathf.Max(0, GetCoolDownTime(sPassiveSkillBase.CoolDownTime)) + Utils.Second);
        UIManager.SetLabel(m_SkillDes, StrDictionary.GetClientDictionaryString(sPassiveSkillBase.SkillDescId));
        _height += m_SkillDes.height;

        if (!string.IsNullOrEmpty(nCondition))
        {
            m_SkillDes2.gameObject.SetActive(true);
            _height += 8;
            UIManager.SetLabel(m_SkillDes2, nCondition);
            m_SkillDes2.transform.localPosition = new Vector3(-170, -_height, 0);
            _height += m_SkillDes2.height;
        }

        _height += 13;
        m_SkillBG.height = _height;
        if (vPos.x > 0)
            vPos.x -= 235;
        else
            vPos.x += 235;
        vPos.y -= 88;
        if (vPos.y < _height - 490)
            vPos.y = _height - 490;
        m_MyPanel.transform.localPosition = vPos;
    }

    /// <summary>
    /// Like InitPassiveSkill but without the cooldown row; the skill name moves to a fixed spot and
    /// the panel is placed exactly at vPos with no shift or clamp.
    /// </summary>
    public void InitWarPetPassiveSkill(Vector3 vPos, int nPassiveSkillId, string nCondition = "")
    {
        m_CDRoot.SetActive(false);
        CommonDescRoot.SetActive(true);
        ShengLingDescRoot.SetActive(false);
        ShenTongDescRoot.SetActive(false);

        int _height = 138;

        m_SkillDes2.gameObject.SetActive(false);
        m_SkillDes3.gameObject.SetActive(false);

        var sPassiveSkillBase = FB_PassiveSkillBaseProvider.Instance.GetDataById(nPassiveSkillId);
        if (sPassiveSkillBase == null)
            return;

        UIManager.SetSkillIcon(m_SkillIcon, sPassiveSkillBase.Icon, 0);
        UIManager.SetLabel(m_SkillName, sPassiveSkillBase.Name);
        UIManager.SetLabel(m_SkillDes, StrDictionary.GetClientDictionaryString(sPassiveSkillBase.SkillDescId));
        _height += m_SkillDes.height;
        // No other Init method sets the name's position, so a tip later shown on this instance
        // keeps the name at this spot.
        m_SkillName.transform.localPosition = new Vector3(-80, 65, 0);
        if (!string.IsNullOrEmpty(nCondition))
        {
            m_SkillDes2.gameObject.SetActive(true);
            _height += 8;
            UIManager.SetLabel(m_SkillDes2, nCondition);
            m_SkillDes2.transform.localPosition = new Vector3(-170, -_height, 0);
            _height += m_SkillDes2.height;
        }

        _height += 13;
        m_SkillBG.height = _height;
        m_MyPanel.transform.localPosition = vPos;
    }

    /// <summary>
    /// Reads a war pet talent row instead of a passive skill and is otherwise laid out like
    /// InitWarPetPassiveSkill. The name is moved before the lookup, so it moves even when the row
    /// is missing.
    /// </summary>
    public void InitWarPetRandomSkill(Vector3 vPos, int nPassiveSkillId, string nCondition = "")
    {
        CommonDescRoot.SetActive(true);
        ShengLingDescRoot.SetActive(false);
        ShenTongDescRoot.SetActive(false);

        int _height = 138;

        m_CDRoot.SetActive(false);
        m_SkillDes2.gameObject.SetActive(false);
        m_SkillDes3.gameObject.SetActive(false);
        m_SkillName.transform.localPosition = new Vector3(-80, 65, 0);
        var sWarPetTalent = FB_WarPetTalentProvider.Instance.GetDataById(nPassiveSkillId);
        if (sWarPetTalent == null)
            return;

        UIManager.SetSkillIcon(m_SkillIcon, sWarPetTalent.Icon, 0);
        UIManager.SetLabel(m_SkillName, sWarPetTalent.Name);
        UIManager.SetLabel(m_SkillDes, StrDictionary.GetClientDictionaryString(sWarPetTalent.SkillDesc));
        _height += m_SkillDes.height;

        if (!string.IsNullOrEmpty(nCondition))
        {
            m_SkillDes2.gameObject.SetActive(true);
            _height += 8;
            UIManager.SetLabel(m_SkillDes2, nCondition);
            m_SkillDes2.transform.localPosition = new Vector3(-170, -_height, 0);
            _height += m_SkillDes2.height;
        }

        _height += 13;
        m_SkillBG.height = _height;
        m_MyPanel.transform.localPosition = vPos;
    }


    /// <summary>
    /// Shows the ShengLing two-section layout for a chain of passive skill rows. A locked skill
    /// shows its current effect and, when a higher row exists, the top-level effect. An unlocked
    /// skill shows its current level and the next step, unless it is already at the top.
    /// m_IsJustOne records whether only one section counts, and UpdateSize sizes the panel from it.
    /// </summary>
    public void InitShengLingSkill(Vector3 pos, bool bIsLock, Shark.FB_ShengLingSkill vData)
    {
        CommonDescRoot.SetActive(false);
        ShengLingDescRoot.SetActive(true);
        ShenTongDescRoot.SetActive(false);

        // vData is dereferenced at once, so callers must pass a row.
        var sPassiveSkillBase = FB_PassiveSkillBaseProvider.Instance.GetDataById(vData.PassiveSkillId);
        if (sPassiveSkillBase == null)
            return;
        UIManager.SetSkillIcon(m_SkillIcon, sPassiveSkillBase.Icon, 0);
        m_SkillName.text = sPassiveSkillBase.Name;
        if (bIsLock)
            m_SKillLvl.text = StrDictionary.GetClientDictionaryString(1662360);
        else
            m_SKillLvl.text = "Lv." + vData.SkillLevel;

        int _FullLevel = 0;
        Shark.FB_PassiveSkillBase _NextSkillBase = null;
        // IsFullLevel gives the top reachable level and that top row, e.g. level 3 at id 5003 with
        // rows 5004 and 5005 present gives level 5 and row 5005.
        bool bIsMax = IsFullLevel(vData, out _FullLevel, out _NextSkillBase);
        
        m_SkillRoot1.SetActive(false);
        m_SkillRoot2.SetActive(false);
        if (bIsLock)
        {
            m_IsJustOne = _NextSkillBase == null;

            m_SkillRoot1.SetActive(true);
            m_SkillDesc1.text = StrDictionary.GetClientDictionaryString(1662361);
            m_DescLabel1.text = StrDictionary.GetClientDictionaryString(sPassiveSkillBase.SkillDescId);

            if (_NextSkillBase != null)
            {
                m_SkillRoot2.SetActive(true);
                m_SkillDesc2.text = StrDictionary.GetClientDictionaryString(1662362) + _FullLevel;
                m_DescLabel2.text = StrDictionary.GetClientDictionaryString(_NextSkillBase.SkillDescId);
            }
        }
        else
        {
            if(bIsMax)
            {
                m_IsJustOne = true;

                m_SkillRoot1.SetActive(true);
                m_SkillDesc1.text = StrDictionary.GetClientDictionaryString(1662363) + vData.SkillLevel;
                m_DescLabel1.text = StrDictionary.GetClientDictionaryString(sPassiveSkillBase.SkillDescId);
            }
            else
            {
                m_IsJustOne = false;

                m_SkillRoot1.SetActive(true);
                m_SkillDesc1.text = StrDictionary.GetClientDictionaryString(1662363) + vData.SkillLevel;
                m_DescLabel1.text = StrDictionary.GetClientDictionaryString(sPassiveSkillBase.SkillDescId);

                // When the next level is the top one, the top row from IsFullLevel is exactly the
                // next row; otherwise the row at PassiveSkillId + 1 is read and labelled with
                // level + 1.
                if (vData.SkillLevel + 1 == _FullLevel)
                {
                    m_SkillRoot2.SetActive(true);
                    m_SkillDesc2.text = StrDictionary.GetClientDictionaryString(1662362) + _FullLevel;
                    m_DescLabel2.text = StrDictionary.GetClientDictionaryString(_NextSkillBase.SkillDescId);
                }
                else
                {
                    var sNextLevelBase = FB_PassiveSkillBaseProvider.Instance.GetDataById(vData.PassiveSkillId + 1);

                    m_SkillRoot2.SetActive(true);
                    m_SkillDesc2.text = StrDictionary.GetClientDictionaryString(1662364) + (vData.SkillLevel + 1);
                    m_DescLabel2.text = StrDictionary.GetClientDictionaryString(sNextLevelBase.SkillDescId);
                }
            }
        }

        UpdateSize(pos);
    }

    /// <summary>
    /// Walks consecutive passive skill ids after vData.PassiveSkillId, at most 100 of them,
    /// stopping at the first missing id. Each found row adds one level and becomes vNextData, so
    /// vNextData ends as the highest row. When id + 1 is missing, vNextData stays null and the
    /// return is true.
    /// </summary>
    bool IsFullLevel(Shark.FB_ShengLingSkill vData, out int nLevel, out Shark.FB_PassiveSkillBase vNextData)
    {
        bool bIsMax = false;
        vNextData = null;
        nLevel = vData.SkillLevel;
        int nPlus = vData.PassiveSkillId + 1;
        for(int i = 0; i < 100; ++i)
        {
           var data = FB_PassiveSkillBaseProvider.Instance.GetDataById(nPlus);
            if (data == null)
                break;
            vNextData = data;
            nPlus++;
            nLevel++;
        }
        if (vData.SkillLevel == nLevel)
            bIsMax = true;

        return bIsMax;
    }

    /// <summary>
    /// Sizes and places the ShengLing layout after InitShengLingSkill filled it. One section gives
    /// 166 + first text + 13. With two sections the second root sits at -(first text + 40), and the
    /// height adds 28 plus the second text. E.g. texts of 50 and 40 put the root at y = -90 and
    /// give 166 + 50 + 28 + 40 + 13 = 297.
    /// </summary>
    public void UpdateSize(Vector3 vPos)
    {
        int _height = 166;

        if(m_IsJustOne)
        {
            _height += m_DescLabel1.height;
        }
        else
        {
            _height += m_DescLabel1.height;
            _height += 28;
            m_SkillRoot2.transform.localPosition = new Vector3(0, -(m_DescLabel1.height + 15 + 25) , 0);

            _height += m_DescLabel2.height;
        }

        _height += 13;
        m_SkillBG.height = _height;
        if (vPos.x > 0)
            vPos.x -= 235;
        else
            vPos.x += 235;
        vPos.y -= 88;
        if (vPos.y < _height - 490)
            vPos.y = _height - 490;
        m_MyPanel.transform.localPosition = vPos;
    }

    /// <summary>
    /// Shows a destiny blood skill at a given level in the two-section layout. Each of four values
    /// is BasicValue[i] + DescParam[i] × (level - 1) for the current section and × level for the
    /// next, e.g. basic 10 and param 2 at level 3 give 14 now and 16 next. Level 0 replaces the
    /// current text with a fixed string, and level at or above MaxLevel replaces the next text.
    /// </summary>
    public void InitDestinyBloodSkill(Vector3 vPos, int destinyBloodSkillId, int level)
    {
        CommonDescRoot.SetActive(false);
        ShengLingDescRoot.SetActive(true);
        ShenTongDescRoot.SetActive(false);
        m_CDRoot.SetActive(false);
        m_SkillDes2.gameObject.SetActive(false);
        m_SkillDes3.gameObject.SetActive(false);
        var destinyBloodSkillDes = FB_DestinyBloodSkillDesProvider.Instance.GetDataById(destinyBloodSkillId);
        UIManager.SetSkillIcon(m_SkillIcon, destinyBloodSkillDes.Icon, 0);
        UIManager.SetLabel(m_SkillName, destinyBloodSkillDes.Name);
        UIManager.SetLabel(m_SKillLvl, "Lv." + level);
        UIManager.SetLabel(m_SkillDesc1, StrDictionary.GetClientDictionaryString(1728));
        UIManager.SetLabel(m_SkillDesc2, StrDictionary.GetClientDictionaryString(1733));
        string _descStr1 = "";
        string _descStr2 = "";
        if (level == 0)
            _descStr1 = StrDictionary.GetClientDictionaryString(2001109);
        else
            _descStr1 = StrDictionary.GetClientDictionaryString(destinyBloodSkillDes.StrDicID, destinyBloodSkillDes.GetBasicValueList(0) + destinyBloodSkillDes.GetDescParamList(0) * (level - 1)
                , destinyBloodSkillDes.GetBasicValueList(1) + destinyBloodSkillDes.GetDescParamList(1) * (level - 1)
                , destinyBloodSkillDes.GetBasicValueList(2) + destinyBloodSkillDes.GetDescParamList(2) * (level - 1)
                , destinyBloodSkillDes.GetBasicValueList(3) + destinyBloodSkillDes.GetDescParamList(3) * (level - 1));
        if (level < destinyBloodSkillDes.MaxLevel)
            _descStr2 = StrDictionary.GetClientDictionaryString(destinyBloodSkillDes.StrDicID, destinyBloodSkillDes.GetBasicValueList(0) + destinyBloodSkillDes.GetDescParamList(0) * level
                , destinyBloodSkillDes.GetBasicValueList(1) + destinyBloodSkillDes.GetDescParamList(1) * level
                , destinyBloodSkillDes.GetBasicValueList(2) + destinyBloodSkillDes.GetDescParamList(2) * level
                , destinyBloodSkillDes.GetBasicValueList(3) + destinyBloodSkillDes.GetDescParamList(3) * level);
        else
            _descStr2 = StrDictionary.GetClientDictionaryString(2001302);
        UIManager.SetLabel(m_DescLabel1, _descStr1);
        UIManager.SetLabel(m_DescLabel2, _descStr2);

        // The second section sits at the first title plus the current text plus 10; the background
        // then adds the second title, the next text and a 145 margin.
        int _height = 0;
        _height += m_SkillDesc1.height;
        _height += m_DescLabel1.height;
        _height += 10;
        m_SkillRoot2.transform.localPosition = Vector3.down * _height;
        _height += m_SkillDesc2.height;
        _height += m_DescLabel2.height;
        _height += 145;
        
        m_SkillBG.height = _height;
        if (vPos.x > 0)
            vPos.x -= 235;
        else
            vPos.x += 235;
        vPos.y -= 88;
        if (vPos.y < _height - 490)
            vPos.y = _height - 490;
        m_MyPanel.transform.localPosition = vPos;
    }
    /// <summary>
    /// Same two-section layout fed by HuanJingJiBan rows. The current text comes from vFetterId's
    /// row, or a fixed string at level 0. The next text comes from row vFetterId + 1, or a fixed
    /// string when that row is missing. A missing fetter or passive skill row returns early.
    /// </summary>
    public void InitShenWangDianSkill(Vector3 vPos, int vFetterId, int level)
    {
        CommonDescRoot.SetActive(false);
        ShengLingDescRoot.SetActive(true);
        ShenTongDescRoot.SetActive(false);
        m_CDRoot.SetActive(false);
        m_SkillDes2.gameObject.SetActive(false);
        m_SkillDes3.gameObject.SetActive(false);
        var huanJingJiBanData = FB_HuanJingJiBanProvider.Instance.GetDataById(vFetterId);
        if (huanJingJiBanData == null)
        {
            return;
        }
        int passiveSkillId = huanJingJiBanData.PassiveSkillId;
        var passiveSkillBase = FB_PassiveSkillBaseProvider.Instance.GetDataById(passiveSkillId);
        if (passiveSkillBase == null)
        {
            return;
        }
        UIManager.SetSkillIcon(m_SkillIcon, passiveSkillBase.Icon, 0);
        UIManager.SetLabel(m_SkillName, huanJingJiBanData.SkillTitle);
        UIManager.SetLabel(m_SKillLvl, "Lv." + level);
        UIManager.SetLabel(m_SkillDesc1, StrDictionary.GetClientDictionaryString(1728));
        UIManager.SetLabel(m_SkillDesc2, StrDictionary.GetClientDictionaryString(1733));
        string _descStr1 = "";
        string _descStr2 = "";
        if (level == 0)
            _descStr1 = StrDictionary.GetClientDictionaryString(2001109);
        else
            _descStr1 = huanJingJiBanData.SkillInfo;

        var huanJingJiBanDataNext = FB_HuanJingJiBanProvider.Instance.GetDataById(vFetterId + 1);
        if (huanJingJiBanDataNext != null)
            _descStr2 = huanJingJiBanDataNext.SkillInfo;
        else
            _descStr2 = StrDictionary.GetClientDictionaryString(2001302);

        UIManager.SetLabel(m_DescLabel1, _descStr1);
        UIManager.SetLabel(m_DescLabel2, _descStr2);

        int _height = 0;
        _height += m_SkillDesc1.height;
        _height += m_DescLabel1.height;
        _height += 10;
        m_SkillRoot2.transform.localPosition = Vector3.down * _height;
        _height += m_SkillDesc2.height;
        _height += m_DescLabel2.height;
        _height += 145;

        m_SkillBG.height = _height;
        if (vPos.x > 0)
            vPos.x -= 235;
        else
            vPos.x += 235;
        vPos.y -= 88;
        if (vPos.y < _height - 490)
            vPos.y = _height - 490;
        m_MyPanel.transform.localPosition = vPos;
    }

    /// <summary>
    /// Builds a common tip from a caller-supplied name, icon key, description and optional
    /// condition, with no data lookups or cooldown; the description is pinned at y = -138.
    /// </summary>
    public void InitChangeJobSkill(Vector3 vPos,string nSkillName,string nSkillIcon,string nSkillDesc,string nCondition)
    {
        CommonDescRoot.SetActive(true);
        ShengLingDescRoot.SetActive(false);
        ShenTongDescRoot.SetActive(false);

        int _height = 138;

        m_CDRoot.SetActive(false);
        m_SkillDes2.gameObject.SetActive(true);
        m_SkillDes3.gameObject.SetActive(false);
        UIManager.SetSkillIcon(m_SkillIcon, nSkillIcon, 0);
        UIManager.SetLabel(m_SkillName, nSkillName);
        UIManager.SetLabel(m_SkillDes, nSkillDesc);
        m_SkillDes.transform.localPosition = new Vector3(-170, -_height, 0);
        _height += m_SkillDes.height;

        if (!string.IsNullOrEmpty(nCondition))
        {
            _height += 8;
            UIManager.SetLabel(m_SkillDes2, nCondition);
            m_SkillDes2.transform.localPosition = new Vector3(-170, -_height, 0);
            _height += m_SkillDes2.height;
        }

        _height += 13;
        m_SkillBG.height = _height;
        if (vPos.x > 0)
            vPos.x -= 235;
        else
            vPos.x += 235;
        vPos.y -= 88;
        if (vPos.y < _height - 490)
            vPos.y = _height - 490;
        m_MyPanel.transform.localPosition = vPos;
    }

    /// <summary>
    /// Closes the tip when a new press lands outside the background. In the editor and standalone
    /// builds, a left mouse press is ray cast from the UI camera, and the tip closes unless one of
    /// the hits is the background's collider. Other platforms check touches instead.
    /// </summary>
    private void CheckToClose()
    {
        if (!EnvUtils.IsUnity_Editor())
            EnvUtils.IsUNITY_STANDALONE();
        if (EnvUtils.IsUnity_Editor() || EnvUtils.IsUNITY_STANDALONE())
        {
            if (Input.GetMouseButtonDown(0))
            {
                bool bIn = true;
                Vector3 temp = Input.mousePosition;
                Ray re = UICamera.mainCamera.ScreenPointToRay(temp);//鼠标的位置
                RaycastHit[] oo;

                oo = Physics.RaycastAll(re);

                // Every collider along the ray is checked, so the background counts even when
                // other widgets lie in front of it.
                foreach (var re2 in oo)
                {
                    if (re2.collider.gameObject == m_SkillBG.gameObject)
                    {
                        bIn = false;
                        break;
                    }
                }

                if (bIn)
                {
                    OnCloseBtnClick();
                    return;
                }
            }
        }
        else
        {
            // Frames with no touches do nothing on touch platforms.
            if (Input.touchCount > 0)
            {
                bool bIn = true;
                for (int i = 0; i < Input.touchCount; ++i)
                {
                    var target = Input.GetTouch(i);
                    // If a touch examined before any background hit is ended, stationary or
                    // moving, the whole check returns for this frame. Only frames whose examined
                    // touches are in another phase, such as beginning, can close the tip.
                    if (target.phase == TouchPhase.Ended || target.phase == TouchPhase.Stationary || target.phase == TouchPhase.Moved)
                        return;

                    Ray re = UICamera.mainCamera.ScreenPointToRay(target.position);
                    RaycastHit[] oo;
                    oo = Physics.RaycastAll(re);

                    foreach (var re2 in oo)
                    {
                        if (re2.collider.gameObject == m_SkillBG.gameObject)
                        {
                            bIn = false;
                            break;
                        }
                    }
                    // A background hit by any touch keeps the tip open and skips the remaining
                    // touches.
                    if (!bIn)
                        break;
                }

                if (bIn)
                {
                    OnCloseBtnClick();
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Closes UI 327 and 591 when they are open, fires the destiny close-item-tips event, then
    /// schedules DelayCloseTips.
    /// </summary>
    private void OnCloseBtnClick()
    {
        if (UIManager.GetUIByUIInfo(327) != null)
        {
            UIManager.CloseUI(327);
        }
        if (UIManager.GetUIByUIInfo(591) != null)
        {
            UIManager.CloseUI(591);
        }
        CEventManager.Instance.FireEvent(EEventType.Event_DestinyCloseCommonItemTips);
        AddAndProcessCoroutine(DelayCloseTips());
    }

    /// <summary>
    /// Fires the star soul JiBan tips close event 0.2 seconds after OnCloseBtnClick has run its
    /// other close steps.
    /// </summary>
    private IEnumerator DelayCloseTips()
    {
        yield return new WaitForSeconds(0.2f);
        CEventManager.Instance.FireEvent(EEventType.Event_StarSoulCloseJiBanSkillTips);
    }

}
