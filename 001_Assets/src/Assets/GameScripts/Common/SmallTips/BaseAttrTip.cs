/*
 * Fills one tooltip section that lists an item's base attributes, one row each, with a name, a
 * "+value" text and an optional bonus text, and adds up the combat power of what it shows. Awake
 * must run first: it builds the row lists from thirteen child objects of the attribute list, in a
 * fixed order: four attribute rows, four up arrows, four down arrows, then the separator line.
 * Each public Init method resets BaseAttrHeight to 40 and walks the rows. It hands each row to a
 * matching Set helper, which hides the row or fills it and adds 25 to the height, then moves the
 * separator line down to that height. Callers read the height and the combat-power totals
 * afterwards, and can then call SetCompare and CloseLine.
 */
using System.Collections.Generic;
using System.Text;
using Shark;
using UnityEngine;
using Games.Item;
using hotfix.FB;

public class BaseAttrTip : ComponentBase
{
    /// <summary>
    /// Attribute rows taken from entries 0 to 3 of the attribute list; their Count drives every
    /// Init loop.
    /// </summary>
    private List<GameObject> m_BaseAttrList;
    /// <summary>
    /// Up arrows from entries 4 to 7, indexed like the rows by SetCompare.
    /// </summary>
    private List<GameObject> m_UpList;
    /// <summary>
    /// Down arrows from entries 8 to 11, indexed like the rows by SetCompare.
    /// </summary>
    private List<GameObject> m_DownList;
    /// <summary>
    /// Separator from entry 12, placed below the last shown row.
    /// </summary>
    private GameObject m_Line;

    /// <summary>
    /// Vertical extent of the section: 40 at the start of each Init plus 25 per shown row, so three
    /// rows give 40 + 75 = 115. Its negative is the separator's Y position.
    /// </summary>
    public int BaseAttrHeight { get; set; }

    /// <summary>
    /// Sum of combat power from the base values of the filled rows.
    /// </summary>
    public float BaseCombatPower { get; set; }

    /// <summary>
    /// Sum of combat power from bonus values shown in the add labels.
    /// </summary>
    public float AddCombatPower { get; set; }

    /// <summary>
    /// Creates the empty lists that InitInspector then appends to, so it must run first.
    /// </summary>
    private void InitAttr()
    {
        m_BaseAttrList = new List<GameObject>();
        m_UpList = new List<GameObject>();
        m_DownList = new List<GameObject>();
    }

    /// <summary>
    /// Copies thirteen objects by fixed index, so the attribute list must hold at least 13 entries
    /// in this order, or the indexing throws.
    /// </summary>
    private void InitInspector()
    {
        AttributeList tAttrList = GetAttrList();
        List<GameObject> rGameObjList = tAttrList.m_lstGameObj;

        for (int i = 0; i < 4; ++i)
        {
            m_BaseAttrList.Add(rGameObjList[i]);
        }

        for (int j = 0; j < 4; ++j)
        {
            m_UpList.Add(rGameObjList[4 + j]);
        }

        for (int k = 0; k < 4; ++k)
        {
            m_DownList.Add(rGameObjList[8 + k]);
        }

        m_Line = rGameObjList[12];
    }

    public override void Awake()
    {
        InitAttr();
        InitInspector();
    }

    /// <summary>
    /// Shows an equipment item's base attributes along with the strengthen level that applies to
    /// it. For the player's own tip the level comes from the equip slot holding the item, plus one
    /// for a next-level preview. Example: slot level 5 with bIsNextStrengthenLevel set gives 6, and
    /// SetEquipBaseAttr uses that level to look up the bonus.
    /// </summary>
    public void InitEquipBaseAttr(CItem vEquipItem, bool bIsNextStrengthenLevel, ShowItem vShowEquip = null, int nOtherQHLvl = 0, bool bIsCompare = false, bool bIsOther = false)
    {
        BaseCombatPower = 0;
        AddCombatPower = 0;
        BaseAttrHeight = 40;
        int nEquipStrengthenLevel = -1;
        // For another player's tip the level is taken from vShowEquip or nOtherQHLvl as given,
        // with no next-level bump.
        if (!GameManager.gameManager.OtherPlayerData.IsOtherTips)
        {
            int equipPackIndex = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipComponetByGuId(vEquipItem.ItemGuid);
            // A lookup result of -1 gives level 0, or 1 when previewing the next level;
            // SetEquipBaseAttr shows no bonus at level 0.
            if (equipPackIndex == -1)
            {
                nEquipStrengthenLevel = 0;
            }
            else
            {
                nEquipStrengthenLevel = GameManager.gameManager.PlayerDataPool.EquipStrengthenLvl[equipPackIndex];
            }

            if (bIsNextStrengthenLevel)
                ++nEquipStrengthenLevel;
        }
        else
        {
            if (vShowEquip != null)
            {
                nEquipStrengthenLevel = vShowEquip.EquipQHLevel;
            }
            else
            {
                nEquipStrengthenLevel = nOtherQHLvl;
            }
        }

        if (m_BaseAttrList != null && m_BaseAttrList.Count > 0)
        {
            for (int i = 0; i < m_BaseAttrList.Count; ++i)
            {
                int nEquipId = -1;
                int nEquipValue = -1;
                // Row i reads attribute slot i of the item's attribute table; an id left at -1
                // makes SetEquipBaseAttr hide the row.
                switch (i)
                {
                    case 0:
                        nEquipId = vEquipItem.GetEquipAttrTab.Attribute0ID;
                        nEquipValue = vEquipItem.GetEquipAttrTab.Attribute0Value;
                        break;
                    case 1:
                        nEquipId = vEquipItem.GetEquipAttrTab.Attribute1ID;
                        nEquipValue = vEquipItem.GetEquipAttrTab.Attribute1Value;
                        break;
                    case 2:
                        nEquipId = vEquipItem.GetEquipAttrTab.Attribute2ID;
                        nEquipValue = vEquipItem.GetEquipAttrTab.Attribute2Value;
                        break;
                    case 3:
                        nEquipId = vEquipItem.GetEquipAttrTab.Attribute3ID;
                        nEquipValue = vEquipItem.GetEquipAttrTab.Attribute3Value;
                        break;
                    case 4:
                        nEquipId = vEquipItem.GetEquipAttrTab.Attribute4ID;
                        nEquipValue = vEquipItem.GetEquipAttrTab.Attribute4Value;
                        break;
                    case 5:
                        nEquipId = vEquipItem.GetEquipAttrTab.Attribute5ID;
                        nEquipValue = vEquipItem.GetEquipAttrTab.Attribute5Value;
                        break;
                }
                // Every row gets the same component, strengthen level and compare flags; only the
                // id and value change.
                SetEquipBaseAttr(m_BaseAttrList[i], nEquipId, nEquipValue, vEquipItem.GetEquipAttrTab.Component, nEquipStrengthenLevel,i, bIsCompare,bIsOther);
            }
        }

        // Runs after all rows are filled, so the line sits under the last shown row.
        m_Line.transform.localPosition = new Vector3(0f, -BaseAttrHeight, 0f);
    }

    /// <summary>
    /// Shows an artifact's base attributes from the level-up row keyed id*1000+level; for example,
    /// id 12 at level 7 gives key 12007. Only rows 0 to 2 read table values, so row 3 keeps id -1
    /// and is hidden. Component and level are passed as -1, so no bonus text is built. If the row
    /// is missing, the rows are left untouched but the line still moves to 40.
    /// </summary>
    public void InitShenQiBaseAttr(int nShenQiId, int nShenQiLvl)
    {
        BaseCombatPower = 0;
        AddCombatPower = 0;
        BaseAttrHeight = 40;
        int key = nShenQiId * 1000 + nShenQiLvl;
        FB_ArtifactBaseLevelUp tShenQiData = FB_ArtifactBaseLevelUpProvider.Instance.GetDataById(key);
        if (tShenQiData != null && m_BaseAttrList != null && m_BaseAttrList.Count > 0)
        {
            for (int i = 0; i < m_BaseAttrList.Count; ++i)
            {
                int nEquipId = -1;
                int nEquipValue = -1;
                switch (i)
                {
                    case 0:
                        nEquipId = tShenQiData.GetAttrIdList(0);
                        nEquipValue = tShenQiData.GetAttrValueList(0);
                        break;
                    case 1:
                        nEquipId = tShenQiData.GetAttrIdList(1);
                        nEquipValue = tShenQiData.GetAttrValueList(1);
                        break;
                    case 2:
                        nEquipId = tShenQiData.GetAttrIdList(2);
                        nEquipValue = tShenQiData.GetAttrValueList(2);
                        break;
                    default: break;
                }

                SetEquipBaseAttr(m_BaseAttrList[i], nEquipId, nEquipValue, -1, -1, i, false, false);
            }
        }

        m_Line.transform.localPosition = new Vector3(0f, -BaseAttrHeight, 0f);
    }


    /// <summary>
    /// Fills one row. A negative id hides the row and leaves the height and totals unchanged. With
    /// bIsCompare set, the raw value is appended in row order to the own or other list in
    /// EquipUtils. After the base text, the bonus is looked up in the slot table keyed
    /// component*1000+level; the first entry whose id matches the row's fills the add label, and
    /// the method then returns.
    /// </summary>
    private void SetEquipBaseAttr(GameObject vBaseObj, int nAttrId, int nAttrValue, int nComponent, int nEquipHQLvl, int nIndex, bool bIsCompare = false, bool bIsOther = false)
    {
        if (nAttrId < 0)
        {
            vBaseObj.SetActive(false);
            return;
        }

        BaseAttrHeight += 25;
        if (bIsCompare)
        {
            if (bIsOther)
                EquipUtils.OtherBaseAttrList.Add(nAttrValue);
            else
                EquipUtils.MyBaseAttrList.Add(nAttrValue);
        }
            
        // Each row object needs children named AttrName, AttrValue and AddValue.
        UILabel rAttrNameLabel = vBaseObj.transform.Find("AttrName").GetComponent<UILabel>();
        UILabel rAttrValueLabel = vBaseObj.transform.Find("AttrValue").GetComponent<UILabel>();
        UILabel rAttrAddLabel = vBaseObj.transform.Find("AddValue").GetComponent<UILabel>();
        // Some ids under components 10, 8 and 9 get a different name and value color.
        if (nComponent == 10)
        {
            if (nAttrId == 53 || nAttrId == 39)
            {
                rAttrNameLabel.color = Utils.GetColorByString("FF5D6B");
                rAttrValueLabel.color = Utils.GetColorByString("FF5D6B");
            }
        }
        if (nComponent == 8 || nComponent == 9)
        {
            if (nAttrId == 47)
            {
                rAttrNameLabel.color = Utils.GetColorByString("FF5D6B");
                rAttrValueLabel.color = Utils.GetColorByString("FF5D6B");
            }
        }

        int tempDicID = nAttrId;
        // Id 78 shows only the dictionary text as its name and an empty value.
        if (nAttrId == 78)
        {
            UIManager.SetLabel(rAttrNameLabel, StrDictionary.GetClientDictionaryString(tempDicID));
            rAttrValueLabel.text = string.Empty;
        }
        else
        {
            // Each pooled builder goes back to MyStrBuilder as soon as its string is taken.
            StringBuilder sb3 = MyStrBuilder.Get();
            sb3.Append(StrDictionary.GetClientDictionaryString(tempDicID));
            sb3.Append("：");
            string strName = sb3.ToString();
            MyStrBuilder.Recycle(sb3);
            UIManager.SetLabel(rAttrNameLabel, strName);
            StringBuilder sb4 = MyStrBuilder.Get();
            sb4.Append("+");
            sb4.Append(UIManager.GetAttrValueTxt(nAttrValue, (EPropertyType)nAttrId));
            string str = sb4.ToString();
            MyStrBuilder.Recycle(sb4);
            UIManager.SetLabel(rAttrValueLabel, str);
        }
        // Added before the bonus checks, so base power counts even when no bonus is shown.
        BaseCombatPower += MyUtility.CalcCombatPowerByAdd(nAttrValue, nAttrId);

        if (nComponent == 10)
        {
            rAttrAddLabel.text = string.Empty;
            return;
        }
        if (nEquipHQLvl <= 0)
        {
            rAttrAddLabel.text = string.Empty;
            return;
        }
        // In an auction tip that does not compare against the player's own item, the add label
        // keeps its earlier text.
        if (GameManager.gameManager.PlayerDataPool.IsAuctionTip && !GameManager.gameManager.PlayerDataPool.IsComareSelf)
        {
            return;
        }
        FB_EquipSlotStrengthen tQHData = FB_EquipSlotStrengthenProvider.Instance.GetDataById(nComponent * 1000 + nEquipHQLvl);

        if (tQHData != null)
        {
            for (int i = 0; i < tQHData.AttrIDListLength; ++i)
            {
                string nValue = tQHData.GetAttrValueList(i).ToString();
                int nTempId = tQHData.GetAttrIDList(i);
                int nValueIndex = i;

                // A -1 entry whose previous entry has id 30 borrows that entry's value and is
                // matched as id 2. Example: entries (30, 15) then (-1) with a row id of 2: entry 0
                // does not match, and entry 1 becomes id 2 with value 15 and matches. Any other -1
                // entry clears the label and moves on.
                if (nTempId == -1)
                {
                    if (tQHData.GetAttrIDList(i-1) == 30)
                    {
                        nTempId = 2;
                        nValueIndex = i - 1;
                        nValue = tQHData.GetAttrValueList(nValueIndex).ToString();
                    }
                    else
                    {
                        rAttrAddLabel.text = string.Empty;
                        continue;
                    }
                }
                // An id-30 entry matches a row with id 1.
                if(nTempId == 30)
                {
                    if(nAttrId == 2)
                    {
                        nAttrId = 2;
                    }
                    else if(nAttrId == 1)
                    {
                        nTempId = 1;
                    }
                }
                
                // Maps some row ids onto the id used by the strengthen table before comparing.
                // nAttrId stays mapped for later entries and for the combat-power call.
                switch (nAttrId)
                {
                    case 81:
                        nAttrId = 31;
                        break;
                    case 80:
                        nAttrId = 0;
                        break;
                    case 87:
                        nAttrId = 5;
                        break;
                    case 84:
                        nAttrId = 6;
                        break;
                    case 82:
                        break;
                    case 83:
                        break;
                }
                if (nAttrId == nTempId)
                {
                    StringBuilder sb = MyStrBuilder.Get();
                    sb.Append("[");
                    // Uses the first six characters of dictionary entry 3737 inside the brackets;
                    // Substring throws if that text is shorter.
                    sb.Append(FB_StrDictionaryProvider.Instance.GetDataById(3737).StrDictionary.Substring(0, 6));
                    sb.Append("]");
                    sb.Append(StrDictionary.GetClientDictionaryString(1662179));
                    sb.Append(nValue);
                    sb.Append(")");
                    string str = sb.ToString();
                    MyStrBuilder.Recycle(sb);
                    // Reads the value at nValueIndex, so a borrowed entry adds the same value it
                    // shows.
                    AddCombatPower += MyUtility.CalcCombatPowerByAdd(tQHData.GetAttrValueList(nValueIndex), nAttrId);
                    UIManager.SetLabel(rAttrAddLabel, str);
                    return;
                }
            }
        }
        else
        {
            rAttrAddLabel.text = string.Empty;
        }
    }

    //宠物预览
    public void InitPetEquipBaseAttr_Preview(FB_ShenShouEquipBase vShenShouTab)
    {
        // A null table returns without touching rows, height or line.
        if (vShenShouTab == null)
        {
            return;
        }
        // Only the height is reset here; BaseCombatPower and AddCombatPower keep their previous
        // values.
        BaseAttrHeight = 40;
        for (int i = 0; i < m_BaseAttrList.Count; ++i)
        {
            int nEquipId = -1;
            int nEquipValue = -1;
            // Rows past the table's attribute count are hidden. Every row within the count is
            // shown, because SetPetEquipBaseAttr has no negative-id check.
            if (i < vShenShouTab.AttrIdListLength)
            {
                nEquipId = vShenShouTab.GetAttrIdList(i);
                nEquipValue = vShenShouTab.GetAttrValueList(i);
                // Level 0 makes SetPetEquipBaseAttr leave the add label empty.
                SetPetEquipBaseAttr(m_BaseAttrList[i], nEquipId, nEquipValue, vShenShouTab.Component, 0);
            }
            else
            {
                m_BaseAttrList[i].SetActive(false);
            }
        }
        m_Line.transform.localPosition = new Vector3(0f, -BaseAttrHeight, 0f);
    }
    /// <summary>
    /// Shows a pet equipment item using the item's Id for the base table and its Level for the
    /// level-up key. A null item or a missing base row returns after the totals and height are
    /// reset, without touching the rows or the line.
    /// </summary>
    public void InitPetEquipBaseAttr(SMDShenShouItem vEquipItem)
    {
        BaseCombatPower = 0;
        AddCombatPower = 0;
        BaseAttrHeight = 40;

        int nEquipStrengthenLevel = -1;
        if (vEquipItem == null)
        {
            return;
        }

        nEquipStrengthenLevel = vEquipItem.Level;

        FB_ShenShouEquipBase tPetEquipBase = FB_ShenShouEquipBaseProvider.Instance.GetDataById(vEquipItem.Id);
        if (tPetEquipBase == null)
        {
            return;
        }

        for (int i = 0; i < m_BaseAttrList.Count; ++i)
        {
            int nEquipId = -1;
            int nEquipValue = -1;
            if (i < tPetEquipBase.AttrIdListLength)
            {
                nEquipId = tPetEquipBase.GetAttrIdList(i);
                nEquipValue = tPetEquipBase.GetAttrValueList(i);
                SetPetEquipBaseAttr(m_BaseAttrList[i], nEquipId, nEquipValue, tPetEquipBase.Component, nEquipStrengthenLevel);
            }
            else
            {
                m_BaseAttrList[i].SetActive(false);

            }
        }

        m_Line.transform.localPosition = new Vector3(0f, -BaseAttrHeight, 0f);
    }

    /// <summary>
    /// Fills a row like SetEquipBaseAttr, but without hiding, compare lists or colors. The bonus
    /// row is keyed component*1000+level; for example, component 3 at level 4 reads 3004. Only that
    /// row's first entry is checked, so only the row whose id equals that entry's id gets bonus
    /// text.
    /// </summary>
    private void SetPetEquipBaseAttr(GameObject vBaseObj, int nAttrId, int nAttrValue, int nComponent, int nEquipHQLvl)
    {
        BaseAttrHeight += 25;
        UILabel rAttrNameLabel = vBaseObj.transform.Find("AttrName").GetComponent<UILabel>();
        UILabel rAttrValueLabel = vBaseObj.transform.Find("AttrValue").GetComponent<UILabel>();
        UILabel rAttrAddLabel = vBaseObj.transform.Find("AddValue").GetComponent<UILabel>();

        int tempDicID = nAttrId;
        if (nAttrId == 78)
        {
            UIManager.SetLabel(rAttrNameLabel, StrDictionary.GetClientDictionaryString(tempDicID));
            rAttrValueLabel.text = string.Empty;
        }
        else
        {
            StringBuilder sb5 = MyStrBuilder.Get();
            sb5.Append(StrDictionary.GetClientDictionaryString(tempDicID));
            sb5.Append("：");
            string strName = sb5.ToString();
            MyStrBuilder.Recycle(sb5);
            UIManager.SetLabel(rAttrNameLabel, strName);
            StringBuilder sb6 = MyStrBuilder.Get();
            sb6.Append("+");
            sb6.Append(UIManager.GetAttrValueTxt(nAttrValue, (EPropertyType)nAttrId));
            string str = sb6.ToString();
            MyStrBuilder.Recycle(sb6);
            UIManager.SetLabel(rAttrValueLabel, str);

        }
        BaseCombatPower += MyUtility.CalcCombatPowerByAdd(nAttrValue, nAttrId);
        if (nEquipHQLvl <= 0)
        {
            rAttrAddLabel.text = string.Empty;
            return;
        }
        FB_ShenShouEquipLevelUp data = FB_ShenShouEquipLevelUpProvider.Instance.GetDataById(nComponent * 1000 + nEquipHQLvl);

        if (data != null)
        {
            if (nAttrId == data.GetAttrIdList(0))
            {
                string nValue = data.GetAttrValueList(0).ToString();
                AddCombatPower += MyUtility.CalcCombatPowerByAdd(data.GetAttrValueList(0), nAttrId);
                StringBuilder sb7 = MyStrBuilder.Get();
                sb7.Append("[");
                sb7.Append(FB_StrDictionaryProvider.Instance.GetDataById(3737).StrDictionary.Substring(0, 6));
                sb7.Append("]");
                sb7.Append(StrDictionary.GetClientDictionaryString(1662179));
                sb7.Append(nValue);
                sb7.Append(")");
                string str = sb7.ToString();
                MyStrBuilder.Recycle(sb7);
                UIManager.SetLabel(rAttrAddLabel, str);
            }
            else
            {
                rAttrAddLabel.text = string.Empty;
            }
        }
        else
        {
            rAttrAddLabel.text = string.Empty;
        }
    }

    //本源钟
    public void InitBenYuanBaseAttr(int nItemId, int nLevel = 0)
    {
        BaseCombatPower = 0;
        AddCombatPower = 0;
        BaseAttrHeight = 40;

        // The base row supplies the component, quality and step; together with nLevel these pick
        // the level-up row inside SetBenYuanBaseAttr. A missing base row returns before the line
        // is moved.
        FB_BenYuanItemBase tItemBase = FB_BenYuanItemBaseProvider.Instance.GetDataById(nItemId);
        if (tItemBase == null)
            return;

        for (int i = 0; i < m_BaseAttrList.Count; ++i)
        {
            if (i < tItemBase.AttrIdListLength)
            {
                SetBenYuanBaseAttr(m_BaseAttrList[i], i, 
                    tItemBase.GetAttrIdList(i), 
                    tItemBase.GetAttrValueList(i), 
                    tItemBase.Component, 
                    tItemBase.Quality,
                    nLevel,
                    tItemBase.Step);
            }
            else
            {
                m_BaseAttrList[i].SetActive(false);
            }
        }
        m_Line.transform.localPosition = new Vector3(0f, -BaseAttrHeight, 0f);
    }

    /// <summary>
    /// When a level-up row exists, its entry at nIndex replaces the base value, so the row shows
    /// the levelled value rather than a separate bonus. The add label is always emptied and
    /// AddCombatPower never changes here.
    /// </summary>
    private void SetBenYuanBaseAttr(GameObject vBaseObj, int nIndex, int nAttrId, int nAttrValue, int nComponent,int nQuality, int nEquipHQLvl, int nJie)
    {
        if (nAttrId < 0)
        {
            vBaseObj.SetActive(false);
            return;
        }

        BaseAttrHeight += 25;
        UILabel rAttrNameLabel = vBaseObj.transform.Find("AttrName").GetComponent<UILabel>();
        UILabel rAttrValueLabel = vBaseObj.transform.Find("AttrValue").GetComponent<UILabel>();
        UILabel rAttrAddLabel = vBaseObj.transform.Find("AddValue").GetComponent<UILabel>();
        rAttrAddLabel.text = string.Empty;

        // BenYuanData builds this id; if no row matches, the base value from the item table stays.
        int nId = BenYuanData.GetLevelUpId(nComponent, nQuality, nJie,nEquipHQLvl);
        FB_BenYuanItemLevelUp tQHData = FB_BenYuanItemLevelUpProvider.Instance.GetDataById(nId);
        if ( tQHData != null )
        {
            nAttrValue = tQHData.GetAttrValueList(nIndex);
        }
        rAttrAddLabel.text = string.Empty;

        int tempDicID = nAttrId; 
        StringBuilder sb1 = MyStrBuilder.Get();
        sb1.Append(StrDictionary.GetClientDictionaryString(tempDicID));
        sb1.Append("：");
        string strName = sb1.ToString();
        MyStrBuilder.Recycle(sb1);
        UIManager.SetLabel(rAttrNameLabel, strName);
        StringBuilder sb2 = MyStrBuilder.Get();
        sb2.Append("+");
        sb2.Append(UIManager.GetAttrValueTxt(nAttrValue, (EPropertyType)nAttrId));
        string str = sb2.ToString();
        MyStrBuilder.Recycle(sb2);
        UIManager.SetLabel(rAttrValueLabel, str);
        BaseCombatPower += MyUtility.CalcCombatPowerByAdd(nAttrValue, nAttrId);
    }

    /// <summary>
    /// Turns on the up or down arrow for row nIndex (0 to 3); it never turns an arrow off.
    /// </summary>
    public void SetCompare(int nIndex,bool bIsUp)
    {
        if (bIsUp)
        {
            m_UpList[nIndex].SetActive(true);
        }
        else
        {
            m_DownList[nIndex].SetActive(true);
        }
    }

    /// <summary>
    /// Hides the separator; a later Init only repositions it and does not show it again.
    /// </summary>
    public void CloseLine()
    {
        m_Line.SetActive(false);
    }

    /// <summary>
    /// Shows an item's base attributes from the item base table. Rows past its attribute count are
    /// hidden, and a missing table row returns before the line is moved.
    /// </summary>
    public void InitGuShenBaseAttr(int nItemId, long nItemGuid,bool nIsBaseAttr, bool nIsEquip)
    {
        BaseCombatPower = 0;
        AddCombatPower = 0;
        BaseAttrHeight = 40;

        FB_OldGodItemBase Data = FB_OldGodItemBaseProvider.Instance.GetDataById(nItemId);
        if (Data == null)
        {
            return;
        }

        for (int i = 0; i < m_BaseAttrList.Count; ++i)
        {
            if (i < Data.BaseAttrIdListLength )
            {
                SetGuShenBaseAttr(m_BaseAttrList[i], i, Data, nIsEquip, nItemGuid);
            }
            else
            {
                m_BaseAttrList[i].SetActive(false);
            }
        }
        m_Line.transform.localPosition = new Vector3(0f, -BaseAttrHeight, 0f);
    }

    /// <summary>
    /// The row is hidden first and shown again only for a non-negative id. When isEquip is set, the
    /// level-up row id comes from the player's data, and a matching value above zero is shown in
    /// the add label through dictionary entry 410043.
    /// </summary>
    private void SetGuShenBaseAttr(GameObject vBaseObj, int nIndex,FB_OldGodItemBase vData,bool isEquip,long nGuid)
    {
        vBaseObj.SetActive(false);
        int AttrId = vData.GetBaseAttrIdList(nIndex);
        int AttrValue = vData.GetBaseAttrValueList(nIndex);

        if (AttrId < 0)
        {
            return;
        }
        vBaseObj.SetActive(true);

        BaseAttrHeight += 25;
        UILabel rAttrNameLabel = vBaseObj.transform.Find("AttrName").GetComponent<UILabel>();
        UILabel rAttrValueLabel = vBaseObj.transform.Find("AttrValue").GetComponent<UILabel>();
        UILabel rAttrAddLabel = vBaseObj.transform.Find("AddValue").GetComponent<UILabel>();
        rAttrAddLabel.text = string.Empty;
        UIManager.SetLabel(rAttrNameLabel, StrDictionary.GetClientDictionaryString(AttrId) + "：");
        UIManager.SetLabel(rAttrValueLabel, "+" + UIManager.GetAttrValueTxt(AttrValue, (EPropertyType)AttrId));

        if (isEquip)
        {
            int id = GameManager.gameManager.PlayerDataPool.GuShenData.GetLevelUpIdByBaseConfig(vData);
            FB_OldGodItemLevelUp Data = FB_OldGodItemLevelUpProvider.Instance.GetDataById(id);

            if (Data != null)
            {
                int BaseAttrValue = 0;
                // The scan after the Contains check keeps the value of the last entry with this
                // id.
                if(FBTools.GetListInt(Data.GetBaseAttrIdList, Data.BaseAttrIdListLength).Contains(AttrId))
                {
                    for (int i = 0; i < Data.BaseAttrIdListLength; i++)
                    {
                        if(Data.GetBaseAttrIdList(i) == AttrId)
                        {
                            BaseAttrValue = Data.GetBaseAttrValueList(i);
                        }
                    }
                }

                if(BaseAttrValue > 0)
                {
                    string nValue = UIManager.GetAttrValueTxt(BaseAttrValue, (EPropertyType)AttrId);
                    UIManager.SetLabel(rAttrAddLabel, StrDictionary.GetClientDictionaryString(410043, nValue));
                }
            }
        }
        // Base power uses the table value only; the level-up value is shown but never added to
        // AddCombatPower.
        BaseCombatPower += MyUtility.CalcCombatPowerByAdd(AttrValue, AttrId);
       
    }
}
