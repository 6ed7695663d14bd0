/*
 * A scrollable panel listing the player's attribute bonuses in three groups: per-type level-up
 * rows, per-type resonance (GongMing) rows, and resonance bonus rows. Awake works out once which
 * of the three types qualify for each group and stores their zero-based indices in count1, count2
 * and count3. It then caches the widgets and builds the rows in UpdateEffect. Each row is obtained
 * from the grid using the m_StoneEffectItemObj template and filled by a matching SetGroupAttr
 * method. The level-up and resonance methods look up table rows by id (type * 10000 + level). The
 * bonus method scans a table list.
 */
using System.Collections.Generic;

using UnityEngine;
using Shark;
using Games.GlobeDefine;
using Games.Item;
using Games;

public class JiLingAttrLogic : ComponentBase
{
    public UIScrollView m_EffectScrollView;
    public UIGrid m_EffectGrid;
    public GameObject m_StoneEffectItemObj;

    private GameObject itemRoot01;
    private float m_TmpHeight;

    /// <summary>
    /// These lists are filled only in Awake and never cleared. count1 holds the type indices (0 to
    /// 2) whose level-up level is above zero. count2 and count3 do the same for the resonance and
    /// bonus groups.
    /// </summary>
    List<int>count1=new List<int>();
    List<int>count2=new List<int>();
    List<int>count3=new List<int>();
    
    JiLingData mJiLingData
    {
        get { return GameManager.gameManager.PlayerDataPool.JiLingData; }
    }

    public override void Awake()
    {
        // Anchors this panel to the UI that is currently open, when there is one.
        if (UIManager.Instance().CurUIItem != null)
        {
            UIAnchor anchor = gameObject.GetComponent<UIAnchor>();
            if (anchor != null)
            {
                anchor.container = UIManager.Instance().CurUIItem.gameObject;
            }
        }

        // The three counting methods must run before UpdateEffect, because it loops over the lists
        // they fill.
        LevelCount();
        GongMingCount();
        GongMingJiaChengCount();
        var attrList = GetAttrList();
        m_EffectScrollView = attrList.m_lstGameObj[0].GetComponent<UIScrollView>();
        m_EffectGrid = attrList.m_lstGameObj[1].GetComponent<UIGrid>();
        m_StoneEffectItemObj = attrList.m_lstGameObj[3];
        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(CloseUIBtnOnClick));
        // The extra node is created once and then passed to HideChildren and GetChild in
        // UpdateEffect.
        if (null == itemRoot01)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        UpdateEffect();
    }
    void UpdateEffect()
    {
        // Existing rows are hidden before new rows are fetched for the current data.
        NGUITools.HideChildren(m_EffectGrid, itemRoot01, 0);
        // Rows are added in a fixed order: level-up rows first, then resonance rows, then bonus
        // rows.
        for (int i = 0; i < count1.Count; i++)
        {
             GameObject effectItem = NGUITools.GetChild(m_EffectGrid.gameObject, itemRoot01, m_StoneEffectItemObj);
            SetGroupAttr(effectItem,count1[i]);
        }
        for (int i = 0; i < count2.Count; i++)
        {
            GameObject effectItem = NGUITools.GetChild(m_EffectGrid.gameObject, itemRoot01, m_StoneEffectItemObj);
            SetGroupAttr2(effectItem, count2[i]);
        }

        for (int i = 0; i < count3.Count; i++)
        { 
            GameObject effectItem = NGUITools.GetChild(m_EffectGrid.gameObject, itemRoot01, m_StoneEffectItemObj);
            SetGroupAttr3(effectItem, count3[i]);
        }

        // The first grid child has its "Line" object hidden. The childCount check avoids calling
        // GetChild on an empty grid.
        if(m_EffectGrid.transform.childCount>0)
        HideLine(m_EffectGrid.GetChild(0));

            // The grid is repositioned after all rows are filled, so the scroll view reset sees
            // the final layout.
            m_EffectGrid.Reposition();
         
            m_EffectScrollView.ResetPosition();
    
    }

    void LevelCount()
    {
        for (int i = 0; i < 3; i++)
        {
            // Types are numbered 1 to 3 in JiLingData but stored here as 0 to 2.
            if (mJiLingData.GetQLLevelUpLevel(i + 1) > 0)
                count1.Add(i);
        }
    }

    void GongMingCount()
    {
        for (int i = 0; i < 3; i++)
        {
            if (mJiLingData.GetQLGongMingLevel(i + 1) > 0)
                count2.Add(i);
        }
    }
    void GongMingJiaChengCount()
    {
        var listAttr = FB_JiLingQiLingGongMingAddAttrProvider.Instance.ListData;
        for (int i = 0; i < listAttr.Count; i++)
        {
            // Table row i is paired with type i + 1. Example: for row 0 with QiLingType 1 and
            // QiLingLevel 5, index 0 is added when type 1's resonance level is 5 or more.
            if (listAttr[i].QiLingLevel <= mJiLingData.GetQLGongMingLevel(i + 1) && listAttr[i].QiLingType == i + 1)
                count3.Add(i);
        }
    }
    void SetGroupAttr(GameObject root,int i)
    {
        string strTitle = "";
        string strNum = "";
        List<string> strAttr = new List<string>();
        List<string> strAttrValue = new List<string>();

        // Row id = (index + 1) * 10000 + current level. For example, index 1 at level 7 looks up
        // 20007.
        var dataAttr01 = FB_JiLingQiLingLevelUpProvider.Instance.GetDataById((i + 1) * 10000 + mJiLingData.GetQLLevelUpLevel(i + 1));
        if (dataAttr01 != null)
        {
            // Level-up titles use even offsets from 30050074 (0, 2, 4), while SetGroupAttr2 uses
            // 30050075 + 2 * i, so the two groups alternate in the string table.
            strTitle = StrDictionary.GetClientDictionaryString(30050074 + 2 * i);
            strNum = mJiLingData.GetQLLevelUpLevel(i + 1).ToString();
            // Every level-up row shows exactly two attributes, written to the first two labels
            // under "Children".
            for (int j = 0; j < 2; j++)
            {
                strAttr.Add(StrDictionary.GetClientDictionaryString(dataAttr01.GetAttrIDList(j)));
                strAttrValue.Add(SetPersentStr(dataAttr01.GetAttrValueList(j), dataAttr01.GetAttrIDList(j)));
            }
        }
        root.transform.Find("Title").GetComponent<UILabel>().text = strTitle;
        root.transform.Find("Num").GetComponent<UILabel>().text = strNum;
        // GetComponentsInChildren returns only active labels, in hierarchy order by default, so
        // the children indices follow the template layout.
        var children = root.transform.Find("Children").GetComponentsInChildren<UILabel>();
        for (int j = 0; j < 2; j++)
        {
            children[j].text = strAttr[j] + "   " + strAttrValue[j];
        }
    }
    void SetGroupAttr2(GameObject root, int i)
    {
        string strTitle = "";
        string strNum = "";
        List<string> strAttr = new List<string>();
        List<string> strAttrValue = new List<string>();

        // Uses the same id scheme as SetGroupAttr, but with the resonance level and the resonance
        // table.
        var dataAttr01 = FB_JiLingQiLingGongMingProvider.Instance.GetDataById((i + 1) * 10000 + mJiLingData.GetQLGongMingLevel(i + 1));
        if (dataAttr01 != null)
        {
            strTitle = StrDictionary.GetClientDictionaryString(30050075 + 2 * i);
            strNum = mJiLingData.GetQLGongMingLevel(i + 1).ToString();
            for (int j = 0; j < 2; j++)
            {
                strAttr.Add(StrDictionary.GetClientDictionaryString(dataAttr01.GetAttrIDList(j)));
                strAttrValue.Add(SetPersentStr(dataAttr01.GetAttrValueList(j), dataAttr01.GetAttrIDList(j)));
            }
        }
        root.transform.Find("Title").GetComponent<UILabel>().text = strTitle;
        root.transform.Find("Num").GetComponent<UILabel>().text = strNum;
        var children = root.transform.Find("Children").GetComponentsInChildren<UILabel>();
        for (int j = 0; j < 2; j++)
        {
            children[j].text = strAttr[j] + "   " + strAttrValue[j];
        }
    }

    void SetGroupAttr3(GameObject root, int i)
    {
        string strTitle = "";
        string strNum = "";
        List<string> strAttr = new List<string>();
        List<string> strAttrValue = new List<string>();
        // attrCount stays -1 if no row matches. In that case the label loop below does nothing,
        // and the title and level stay empty.
        int attrCount = -1;
        var dataAttr01 = FB_JiLingQiLingGongMingAddAttrProvider.Instance.ListData;
        for (int id = 0; id < dataAttr01.Count; id++)
        {
            // Only the row at index i is used; its thresholds are compared against the resonance
            // level of type i + 1.
            if (id == i && dataAttr01[id].GongMingLevel <= mJiLingData.GetQLGongMingLevel(id + 1) && dataAttr01[id].QiLingType == id + 1)
            {
                strTitle = StrDictionary.GetClientDictionaryString(30050071 + i);
                // Shows the row's required GongMingLevel, not the player's current level.
                strNum = dataAttr01[id].GongMingLevel.ToString();
                for (int j = 0; j < dataAttr01[id].AttrIDListLength; j++)
                {

                    strAttr.Add(StrDictionary.GetClientDictionaryString(dataAttr01[id].GetAttrIDList(j)));
                    strAttrValue.Add(SetPersentStr(dataAttr01[id].GetAttrValueList(j), dataAttr01[id].GetAttrIDList(j)));
                }
                attrCount = dataAttr01[id].AttrIDListLength;
            }
        }
        root.transform.Find("Title").GetComponent<UILabel>().text = strTitle;
        root.transform.Find("Num").GetComponent<UILabel>().text = strNum;
        // Attr_2 is activated before the labels are gathered, because GetComponentsInChildren
        // would skip it while it is inactive.
        if (attrCount > 2)
        {
            root.transform.Find("Children/Attr_2").gameObject.SetActive(true);
        }
        var children = root.transform.Find("Children").GetComponentsInChildren<UILabel>();
        for (int j = 0; j < attrCount; j++)
        {
            children[j].text = strAttr[j] + "   " + strAttrValue[j];
        }
    }

    //字符串处理
    string SetPersentStr(int i, int j)
    {
        string valueText = "";
         
        // Attribute ids 206 to 208 are shown as percentages of a ten-thousandths value (250
        // becomes "2.5%"). All other ids show the raw integer.
        if (j>=206&&j<=208)
        {
            valueText = i/10000f*100 + "%";
        }
        else
        {
            valueText = i.ToString();
        }
        return valueText; 
    }
    void HideLine(Transform root)
    {
        
        // The row template must contain a child named "Line".
        root.Find("Line").gameObject.SetActive(false);
    }
    //关闭界面
    public void CloseUIBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        UIManager.CloseUI((int)UIInfo.JiLingAttrUI);
    }
}
