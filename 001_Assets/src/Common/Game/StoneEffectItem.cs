/*
 * Fills one panel of set-stone group bonuses. The first InitStoneEffect gets the current group,
 * total level and next group for a stone's component and hole, then calls the main overload. That
 * overload rebuilds a grid of one or two attribute blocks from a template object.
 * InitOtherPlayerStoneEffect builds the same layout, taking counts and the activation check from
 * another player's shown item. SetGroupAttr writes each block through fixed child names
 * (NextTitle, Title, AttrList). When the optional unable title exists, its visibility sets the
 * grid offset and blanks the headings.
 */
using System;
using System.Text;
using Games.Item;
using NGui.Common.UIViewHelper;
using Shark;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using CProtocol;
using Games.Chat;
using Games.Global;
using ProtocolBuffer;
using UnityEngine.Serialization;
using GroupType = Games.Global.GroupType;

public class StoneEffectItem : ComponentBase
{
    private UILabel m_StoneTitle;
    private UILabel m_UnableTitle;
    
    private UILabel m_StoneNum;
    private UIGrid m_Grid;
    private GameObject m_ItemObj;
    /// <summary>
    /// Cell height converted with Convert.ToInt32, which rounds to the nearest integer with ties to
    /// even, e.g. 80.5 gives 80 and 81.5 gives 82.
    /// </summary>
    public int Height
    {
        get { return Convert.ToInt32(m_Grid.cellHeight);}
    }

    public int SuiHeight { get; set; }
    public float AddCombatPower { get; set; }
    
    public override void Awake()
    {
        var atts = GetAttrList();
        m_StoneTitle = atts.m_lstLabel[0];
        m_StoneNum = atts.m_lstLabel[1];
        // The third label is optional; with only two labels, m_UnableTitle stays null and the
        // unable-title handling below is skipped.
        if (atts.m_lstLabel.Count > 2)
        {
            m_UnableTitle = atts.m_lstLabel[2];
        }
        m_Grid = atts.m_lstGameObj[0].GetComponent<UIGrid>();
        m_ItemObj = atts.m_lstGameObj[1];
    }

    public void InitStoneEffect(EquipSetStone nStone,bool haveUnlocked = true)
    {
        // GetSuitedTab returns current group, total level and next group as a tuple; either group
        // may be null, which the overload checks.
        var pointTab = GameManager.gameManager.EquipSetStoneManager.GetSuitedTab(nStone.EquipComponent,nStone.HoleIndex);
        FB_EquipSetStoneGroupAttr lastData = pointTab.Item1;
        int totalLevel = pointTab.Item2;
        FB_EquipSetStoneGroupAttr nextData = pointTab.Item3;
        InitStoneEffect(lastData,totalLevel,nextData,nStone.EquipComponent,haveUnlocked);
    }

    public void InitStoneEffect(FB_EquipSetStoneGroupAttr lastData,int totalLevel,FB_EquipSetStoneGroupAttr nextData,int component,bool haveUnlocked = true)
    {
        // Nothing is redrawn when neither group exists, so the grid keeps its previous children.
        if (lastData == null && nextData == null)
        {
            return;  
        }
        // The heading comes from the current group when present, otherwise from the next one.
        FB_EquipSetStoneGroupAttr equipSetStoneGroupAttr = lastData == null?nextData:lastData;
        m_StoneTitle.text = EquipSetStoneManager.GetNameOfGroup(equipSetStoneGroupAttr.StoneType,equipSetStoneGroupAttr.EquipType);
        // The grid is emptied and one block is added from the template; SetGroupAttr finds blocks
        // by child index, so each AddChild must come before the SetGroupAttr that writes that
        // index.
        NGUITools.DestroyChildren(m_Grid.transform);
        NGUITools.AddChild(m_Grid.gameObject,m_ItemObj);
        // True when the group can be activated; together with haveUnlocked it decides the greying
        // and which unable text shows.
        bool allLock = GameManager.gameManager.EquipSetStoneManager.CheckCanActiveGroupAttr(component,equipSetStoneGroupAttr.StoneType);
        // Three layouts: only a current group shows it alone; both groups show the current one in
        // block 0 and, if unlocked, the next one greyed in block 1; only a next group shows it
        // alone as a preview. The count string uses the next group whenever it exists.
        if (nextData == null)
        {
            m_StoneNum.text = GameManager.gameManager.EquipSetStoneManager.GetCountStringOfGroup(lastData.StoneType,lastData.EquipType);
            SetGroupAttr(0,lastData,totalLevel,!haveUnlocked || !allLock,false);
        }
        else if (lastData != null)
        {
            m_StoneNum.text = GameManager.gameManager.EquipSetStoneManager.GetCountStringOfGroup(nextData.StoneType,nextData.EquipType);
            SetGroupAttr(0,lastData,totalLevel,!haveUnlocked || !allLock,false);
            if (haveUnlocked)
            {
                NGUITools.AddChild(m_Grid.gameObject,m_ItemObj);
                SetGroupAttr(1,nextData,totalLevel,true,false);
            }
        }
        else
        {
            m_StoneNum.text = GameManager.gameManager.EquipSetStoneManager.GetCountStringOfGroup(nextData.StoneType,nextData.EquipType);
            SetGroupAttr(0,nextData,totalLevel,true,true);
        }
        if (m_UnableTitle != null)
        {
            m_UnableTitle.gameObject.SetActive(true);
            if (!allLock)
            {
                m_UnableTitle.text = StrDictionary.GetClientDictionaryString(2070013);
            }
            else if (!haveUnlocked)
            {
                m_UnableTitle.text = StrDictionary.GetClientDictionaryString(2070019);
            }
            else
            {
                m_UnableTitle.gameObject.SetActive(false);
            }

            if (m_UnableTitle.gameObject.activeSelf)
            {
                // The offset depends on the unable title and on lastData: -23 or -3 when a current
                // group exists, -54 or -34 when it does not, the first value of each pair used
                // while the title shows.
                m_Grid.transform.localPosition = new Vector3(0, lastData == null ? -54 : -23);
            }
            else
            {
                m_Grid.transform. localPosition = new Vector3(0, lastData == null ? -34 : -3);
            }

            // While the unable title shows, the group title and count are blanked; otherwise the
            // title is written again as at the start.
            if (m_UnableTitle.gameObject.activeSelf)
            {
                m_StoneTitle.text = "";
                m_StoneNum.text = "";
            }
            else
            {
                m_StoneTitle.text = EquipSetStoneManager.GetNameOfGroup(equipSetStoneGroupAttr.StoneType,equipSetStoneGroupAttr.EquipType);
            }
        }
        // Lays out the blocks after all children have been added.
        m_Grid.Reposition();
    }

    private void SetGroupAttr(int nIndex,FB_EquipSetStoneGroupAttr data,int totalLevel,bool haveLocked,bool onlyNext = false)
    {
        // Locked blocks use a fixed colour tag; otherwise the group's quality colour applies once
        // totalLevel reaches data.Level, else table index 0, e.g. totalLevel 20 against a level-30
        // group uses index 0.
        string quality = haveLocked? "[818181ff]":ColorManager.EquipSetStoneColor[totalLevel>=data.Level? data.Quality:0];
        Transform root = m_Grid.transform.GetChild(nIndex);
        UILabel nextTitle = root.Find("NextTitle").GetComponent<UILabel>();
        // The next-title text appears on block 1 or on a lone next-group preview; the current
        // group's block 0 gets an empty string.
        if (nIndex == 1 || onlyNext)
        {
            nextTitle.text = StrDictionary.GetClientDictionaryString(2070009);
        }
        else
        {
            nextTitle.text = "";
        }
        UILabel title = root.Find("Title").GetComponent<UILabel>();
        UILabel[] attrList = root.Find("AttrList").GetComponentsInChildren<UILabel>();
        // Preview blocks show the group's required Level, while the current block shows the
        // reached totalLevel.
        if (onlyNext|| nIndex == 1)
        {
            title.text = quality+ StrDictionary.GetClientDictionaryString(1662430,data.Level);
        }
        else
        {
            title.text =quality+ StrDictionary.GetClientDictionaryString(1662430,totalLevel);
        }
        // AttrList needs at least AttrIDListLength labels beneath it, or attrList[i] throws.
        for (int i = 0;i < data.AttrIDListLength;i++)
        {
            StringBuilder sb = MyStrBuilder.Get();
            sb.Append(quality);
            sb.Append(StrDictionary.GetClientDictionaryString(data.GetAttrIDList(i)));
            sb.Append("+");
            sb.Append(UIManager.GetAttrValueTxt(data.GetAttrValueList(i),
                (EPropertyType) (data.GetAttrIDList(i))));
            string b = sb.ToString();
            MyStrBuilder.Recycle(sb);
            attrList[i].text = b;
        }
    }

    public void InitOtherPlayerStoneEffect(ShowItem nShowItem,FB_EquipSetStoneGroupAttr lastData,int totalLevel,FB_EquipSetStoneGroupAttr nextData,bool haveUnlocked = true)
    {
        if (lastData == null && nextData == null)
        {
            return;  
        }
        FB_EquipSetStoneGroupAttr equipSetStoneGroupAttr = lastData == null?nextData:lastData;
        m_StoneTitle.text = EquipSetStoneManager.GetNameOfGroup(equipSetStoneGroupAttr.StoneType,equipSetStoneGroupAttr.EquipType);
        NGUITools.DestroyChildren(m_Grid.transform);
        NGUITools.AddChild(m_Grid.gameObject,m_ItemObj);
        // The activation check and count strings come from the shown item's equipment instead of
        // local stone data; the groups and totalLevel are supplied by the caller.
        bool allLock = GameManager.gameManager.EquipSetStoneManager.OhterPlayerCheckCanActiveGroupAttr(nShowItem.Equip);
        if (nextData == null)
        {
            m_StoneNum.text = GameManager.gameManager.EquipSetStoneManager.OtherPlayerGetCountStringOfGroup(lastData.StoneType,lastData.EquipType,nShowItem);
            SetGroupAttr(0,lastData,totalLevel,!haveUnlocked || !allLock,false);
        }
        else if (lastData != null)
        {
            m_StoneNum.text = GameManager.gameManager.EquipSetStoneManager.OtherPlayerGetCountStringOfGroup(nextData.StoneType,nextData.EquipType,nShowItem);
            SetGroupAttr(0,lastData,totalLevel,!haveUnlocked || !allLock,false);
            if (haveUnlocked)
            {
                NGUITools.AddChild(m_Grid.gameObject,m_ItemObj);
                SetGroupAttr(1,nextData,totalLevel,true,false);
            }
        }
        else
        {
            m_StoneNum.text = GameManager.gameManager.EquipSetStoneManager.OtherPlayerGetCountStringOfGroup(nextData.StoneType,nextData.EquipType,nShowItem);
            SetGroupAttr(0,nextData,totalLevel,true,true);
        }
        if (m_UnableTitle != null)
        {
            m_UnableTitle.gameObject.SetActive(true);
            if (!allLock)
            {
                m_UnableTitle.text = StrDictionary.GetClientDictionaryString(2070013);
            }
            else if (!haveUnlocked)
            {
                m_UnableTitle.text = StrDictionary.GetClientDictionaryString(2070019);
            }
            else
            {
                m_UnableTitle.gameObject.SetActive(false);
            }

            if (m_UnableTitle.gameObject.activeSelf)
            {
                m_Grid.transform.localPosition = new Vector3(0, lastData == null ? -54 : -23);
            }
            else
            {
                m_Grid.transform. localPosition = new Vector3(0, lastData == null ? -34 : -3);
            }

            if (m_UnableTitle.gameObject.activeSelf)
            {
                m_StoneTitle.text = "";
                m_StoneNum.text = "";
            }
            else
            {
                m_StoneTitle.text = EquipSetStoneManager.GetNameOfGroup(equipSetStoneGroupAttr.StoneType,equipSetStoneGroupAttr.EquipType);
            }
        }
        m_Grid.Reposition();
    }
}
