/*
 * Fills a tooltip section with an equipment's ghost attributes. The section has two kinds of rows:
 * the equip's own attribute slots scaled by a ghost level-up factor, and extra attributes unlocked
 * by ghost level. GetGhostAttrList builds the list: slot rows come first as type 0, then rows
 * summed by GetExAttrList as type 1. InitEquipGhostAttr lays the list onto the children of
 * AttrList, and SetAttrLabel fills each row and adds its power to AddCombatPower. The section
 * stays visible only if a type-0 row found its level-up entry and this is not the synthesis view;
 * otherwise it is hidden and its height and power are reset to zero.
 */
using System.Collections.Generic;
using System;
using Shark;
using UnityEngine;

public class EquipGhostAttrTip : ComponentBase
{
    private GameObject m_AttrRoot;
    private Transform m_AttrRootTr;
    private GameObject m_Line;
    /// <summary>
    /// Raised by SetAttrLabel during one Init; decides whether the section is shown.
    /// </summary>
    private bool m_IsActive;
    /// <summary>
    /// When set, the section is hidden after filling, whatever rows were found.
    /// </summary>
    private bool m_isHeChengUI;

    /// <summary>
    /// 30 plus 29 per filled row, so four rows give 146; 0 when the section is hidden.
    /// </summary>
    public int BaseAttrHeight { get; set; }

    public float BaseCombatPower { get; set; }

    /// <summary>
    /// Both row types add here, while BaseCombatPower stays 0.
    /// </summary>
    public float AddCombatPower { get; set; }

    public override void Awake()
    {
        // Awake must run before InitEquipGhostAttr, which uses these objects without checks.
        m_AttrRoot = transform.Find("AttrList").gameObject;
        m_AttrRootTr = m_AttrRoot.transform;
        m_Line = transform.Find("Line").gameObject;
    }

    public void InitEquipGhostAttr(Games.Item.CItem vItem, bool bIsEnd = false, bool bIsOther = false, ShowItem nOtherItem = null, bool isHeChengUI = false)
    {
        m_IsActive = false;
        m_isHeChengUI = isHeChengUI;
        BaseCombatPower = 0f;
        AddCombatPower = 0f;
        BaseAttrHeight = 30;
        List<AttrUnit> tList = GetGhostAttrList(vItem.ItemId, vItem.GetEquipAttrTab.Component, bIsOther, nOtherItem);
        // Rows beyond the number of children are dropped. The line moves and shows only when the
        // list is not empty, and bIsEnd keeps it hidden for the last section.
        if (tList.Count > 0)
        {
            for (int i = 0; i < m_AttrRootTr.childCount; ++i)
            {
                Transform tChild = m_AttrRootTr.GetChild(i);
                if (i < tList.Count)
                {
                    tChild.gameObject.SetActive(true);
                    SetAttrLabel(tChild, tList[i],bIsOther,nOtherItem);
                    BaseAttrHeight += 29;
                }
                else
                {
                    tChild.gameObject.SetActive(false);
                }
            }
            m_Line.transform.localPosition = new Vector3(0f, -BaseAttrHeight, 0f);
            m_Line.SetActive(!bIsEnd);
        }
        if (m_isHeChengUI)
            m_IsActive = false;

        if (m_IsActive)
        {
            gameObject.SetActive(true);
        }
        else
        {
            // Zeroing here means a hidden section adds no height or power to its caller.
            BaseCombatPower = 0f;
            AddCombatPower = 0f;
            BaseAttrHeight = 0;
            gameObject.SetActive(false);
        }
    }

    private void SetAttrLabel(Transform vChild, AttrUnit vAttr, bool bIsOther = false, ShowItem OtherItem = null)
    {
        UILabel rAttrNameLabel = vChild.Find("AttrName").GetComponent<UILabel>();
        UILabel rAttrValueLabel = vChild.Find("AttrValue").GetComponent<UILabel>();
        
        // A type-0 row scales the slot value by a level-up factor keyed component*10000+ghost
        // level; component 5 at level 12 gives 50012. The product is divided by 10000 and
        // truncated: base 200 with factor 2500 gives 50.
        if (vAttr.Type == 0)
        {
            int nPart = 0;

            if (bIsOther)
            {
                if(OtherItem.GhostUnit != null)
                {
                    nPart = OtherItem.GhostUnit.Level;
                }
                else
                {
                    nPart = 0;
                }
            }
            else
            {
                nPart = GameManager.gameManager.PlayerDataPool.EquipGhostData.GetGhostLevelByComponent(vAttr.Component);
            }

            int id = vAttr.Component * 10000 + nPart;
            FB_EquipFuLingLevelUp luData = FB_EquipFuLingLevelUpProvider.Instance.GetDataById(id);
            if (luData == null)
            {
                // A missing level-up entry leaves the row's labels as they were and does not raise
                // m_IsActive.
                return;
            }
            m_IsActive = true;

            rAttrNameLabel.text = StrDictionary.GetClientDictionaryString(vAttr.AttrId) + "：";

            int nVal = (int)((float)vAttr.AttrValue * luData.AttrValue / 10000f);
            rAttrValueLabel.text = "+" + UIManager.GetAttrValueTxt(nVal, (EPropertyType)vAttr.AttrId);
            AddCombatPower += MyUtility.CalcCombatPowerByAdd(nVal, vAttr.AttrId);

            rAttrNameLabel.color = Utils.GetColorByString("ffffff");
            rAttrValueLabel.color = Utils.GetColorByString("ffffff");

            return;
        }

        // Type-1 rows show their summed unlock value unscaled, with no colon after the name.
        rAttrNameLabel.text = StrDictionary.GetClientDictionaryString(vAttr.AttrId);
        rAttrValueLabel.text = "+" + UIManager.GetAttrValueTxt(vAttr.AttrValue, (EPropertyType)vAttr.AttrId);
        AddCombatPower += MyUtility.CalcCombatPowerByAdd(vAttr.AttrValue, vAttr.AttrId);
        rAttrNameLabel.color = Utils.GetColorByString("5FFFB9");
        rAttrValueLabel.color = Utils.GetColorByString("5FFFB9");
    }

    /// <summary>
    /// Slots whose id is not -1 become type-0 units in slot order. In the other-player case the
    /// config comes from the other item's equip, and a missing ghost unit returns an empty list,
    /// which hides the section.
    /// </summary>
    private List<AttrUnit> GetGhostAttrList(int nItemId,int nComponent, bool bIsOther, ShowItem nOtherItem)
    {
        List<AttrUnit> tList = new List<AttrUnit>();

        FB_EquipAttr tConfig = FB_EquipAttrProvider.Instance.GetDataById(nItemId);

        if (bIsOther)
        {
            if (nOtherItem.GhostUnit == null)
                return tList;
            tConfig = FB_EquipAttrProvider.Instance.GetDataById(nOtherItem.Equip.ItemId);
        }

        if (tConfig == null)
        {
            return tList;
        }
            

        if (tConfig.Attribute0ID != -1)
        {
            AttrUnit att = new AttrUnit();
            att.AttrId = tConfig.Attribute0ID;
            att.AttrValue = tConfig.Attribute0Value;
            att.Type = 0;
            if(bIsOther)
                att.Component = nOtherItem.Equip.GetEquipAttrTab.Component;
            else
                att.Component = nComponent;
            tList.Add(att);
        }

        if (tConfig.Attribute1ID != -1)
        {
            AttrUnit att = new AttrUnit();
            att.AttrId = tConfig.Attribute1ID;
            att.AttrValue = tConfig.Attribute1Value;
            att.Type = 0;
            if (bIsOther)
                att.Component = nOtherItem.Equip.GetEquipAttrTab.Component;
            else
                att.Component = nComponent;
            tList.Add(att);
        }

        if (tConfig.Attribute2ID != -1)
        {
            AttrUnit att = new AttrUnit();
            att.AttrId = tConfig.Attribute2ID;
            att.AttrValue = tConfig.Attribute2Value;
            att.Type = 0;
            if (bIsOther)
                att.Component = nOtherItem.Equip.GetEquipAttrTab.Component;
            else
                att.Component = nComponent;
            tList.Add(att);
        }

        if (tConfig.Attribute3ID != -1)
        {
            AttrUnit att = new AttrUnit();
            att.AttrId = tConfig.Attribute3ID;
            att.AttrValue = tConfig.Attribute3Value;
            att.Type = 0;
            if (bIsOther)
                att.Component = nOtherItem.Equip.GetEquipAttrTab.Component;
            else
                att.Component = nComponent;
            tList.Add(att);
        }

        if (tConfig.Attribute4ID != -1)
        {
            AttrUnit att = new AttrUnit();
            att.AttrId = tConfig.Attribute4ID;
            att.AttrValue = tConfig.Attribute4Value;
            att.Type = 0;
            if (bIsOther)
                att.Component = nOtherItem.Equip.GetEquipAttrTab.Component;
            else
                att.Component = nComponent;
            tList.Add(att);
        }

        if (tConfig.Attribute5ID != -1)
        {
            AttrUnit att = new AttrUnit();
            att.AttrId = tConfig.Attribute5ID;
            att.AttrValue = tConfig.Attribute5Value;
            att.Type = 0;
            if (bIsOther)
                att.Component = nOtherItem.Equip.GetEquipAttrTab.Component;
            else
                att.Component = nComponent;
            tList.Add(att);
        }

        List<AttrUnit> tExAttList = new List<AttrUnit>();

        if (bIsOther)
        {
            if(nOtherItem != null)
            {
                if(nOtherItem.GhostUnit != null)
                {
                    tExAttList = GetExAttrList(nComponent, bIsOther, nOtherItem.GhostUnit.Level);
                }
                else
                {
                    tExAttList = GetExAttrList(nComponent, bIsOther, 0);
                }
            }
        }
        else
        {
            tExAttList = GetExAttrList(nComponent, bIsOther, 0);
        }
        
        tList.AddRange(tExAttList);

        return tList;
    }

    /// <summary>
    /// Sums, per attribute id, the unlock entries for this component whose UnlockLevel is at or
    /// below the ghost level. Example: entries (id 3, value 10, unlock 1) and (id 3, value 15,
    /// unlock 5) give value 25 at level 6, but only 10 at level 4.
    /// </summary>
    private List<AttrUnit> GetExAttrList(int nComponent, bool bIsOther, int nOtherLevl)
    {
        List<AttrUnit> tList = new List<AttrUnit>();

        Dictionary<int, int> tMap = new Dictionary<int, int>();

        List<FB_EquipFuLingAttr> mList = GetGhostAttrList(nComponent);

        int nLvl = 0;

        if (bIsOther)
        {
            nLvl = nOtherLevl;
        }
        else{
            nLvl = GameManager.gameManager.PlayerDataPool.EquipGhostData.GetGhostLevelByComponent(nComponent);
        }

        for (int i = 0; i < mList.Count; ++i)
        {
            FB_EquipFuLingAttr luData = mList[i];
            
            if (nLvl >= luData.UnlockLevel)
            {
                if (tMap.ContainsKey(luData.AttrId))
                {
                    tMap[luData.AttrId] += luData.AttrValue;
                }
                else
                {
                    tMap.Add(luData.AttrId, luData.AttrValue);
                }
            }
        }

        // The extra rows follow the dictionary's enumeration order, not the table's ID order.
        Dictionary<int, int>.Enumerator mIter = tMap.GetEnumerator();

        while (mIter.MoveNext())
        {
            AttrUnit Unit = new AttrUnit();
            Unit.AttrId = mIter.Current.Key;
            Unit.AttrValue = mIter.Current.Value;
            Unit.Type = 1;
            Unit.Component = nComponent;
            tList.Add(Unit);
        }

        return tList;
    }

    /// <summary>
    /// Filters the whole table by component, then sorts ascending by ID.
    /// </summary>
    private List<FB_EquipFuLingAttr> GetGhostAttrList(int nComponent)
    {
        List<FB_EquipFuLingAttr> tList = new List<FB_EquipFuLingAttr>();

        List<FB_EquipFuLingAttr> mList = FB_EquipFuLingAttrProvider.Instance.ListData;
        for (int i = 0; i < mList.Count; ++i)
        {
            FB_EquipFuLingAttr tLuData = mList[i];

            if (tLuData.Component == nComponent)
            {
                tList.Add(tLuData);
            }
        }

        tList.Sort((left, right) => {
            return left.ID - right.ID;
        });

        return tList;
    }

    public void HideLine()
    {
        // The Unity object check skips an unassigned or destroyed line.
        if (m_Line && m_Line.activeSelf)
        {
            m_Line.SetActive(false);
        }
    }

    /// <summary>
    /// Type 0 marks a scaled slot row and 1 a summed unlock row; Component keys the ghost level
    /// lookups.
    /// </summary>
    class AttrUnit
    {
        public int AttrId { get; set; }

        public int AttrValue { get; set; }

        public int Type { get; set; }

        public int Component { get; set; }
    }
}
