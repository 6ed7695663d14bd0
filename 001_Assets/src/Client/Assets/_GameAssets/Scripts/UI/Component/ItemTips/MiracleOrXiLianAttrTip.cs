/*
 * Fills a tooltip section that lists up to four item attributes under a title, with a divider
 * object placed beneath them. Awake binds the labels, and then one of the Init overloads is called
 * for each item kind. Each Init resets the running height and the combat-power totals, then reads
 * either config rows or the item's packed attribute integers, and hands each slot to SetAttr,
 * SetThousandAttr or SetAttrXingZhang. Those helpers hide a slot when its id is negative;
 * otherwise they show it, write its text and grow MiracleAttrHeight or XiLianAttrHeight by 25.
 * After the loop the Init method moves m_Line down by the grown height, so the height and
 * combat-power properties hold their final values only once an Init call has returned.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Games.Item;
using Shark;
using UnityEngine;

/// <summary>
/// 奇迹和洗炼属性
/// </summary>
public class MiracleOrXiLianAttrTip : ComponentBase
{
    //标题
    private UILabel                 m_TitleLabel;
    /// <summary>
    /// The four attribute slots, bound in order from inspector labels 2 to 5. Every Init loop runs
    /// over all of them, so slots left from a previous item are either hidden or rewritten.
    /// </summary>
    private List<UILabel>           m_AttrList;
    /// <summary>
    /// Secondary heading shown above randomly rolled attributes. Only the InitRandomMiracleAttr
    /// overloads activate it and set its text.
    /// </summary>
    private UILabel m_RandomTitle;


    //直线
    private GameObject              m_Line;

    //属性奇迹
    public int MiracleAttrHeight
    {
        // Height of the block on the miracle paths. Each such Init sets it to 40 and each shown
        // slot adds 25, so three shown slots give 115 and m_Line ends at y = -115.
        get;
        set;
    }

    //属性洗炼
    public int XiLianAttrHeight
    {
        // The same running height for the XiLian path. InitXiLianAttr sets it to 40, and it grows
        // by 25 for each shown slot.
        get; set;
    }

    /// <summary>
    /// Summed by the miracle overloads that read an item's own attributes. The random overloads and
    /// InitXiLianAttr reset it to 0 and leave it there.
    /// </summary>
    public float BaseCombatPower //基础属性战斗力
    {
        get; set;
    }

    /// <summary>
    /// Summed only by InitXiLianAttr; every other Init resets it to 0.
    /// </summary>
    public float AddCombatPower //元素属性战斗力
    {
        get; set;
    }

    //属性品质
    private const string                    AttrQuality_1 = "5FFFB9";
    /// <summary>
    /// Together with the constant above, these are hex color strings turned into colors through
    /// Utils.GetColorByString. SetXiLianColor maps qualities 1 to 5 onto them in order, and some
    /// Init paths use one directly.
    /// </summary>
    private const string                    AttrQuality_2 = "53C7FF";
    private const string                    AttrQuality_3 = "FC70FF";
    private const string                    AttrQuality_4 = "FAB76A";
    private const string                    AttrQuality_5 = "FF5D6B";





    /// <summary>
    /// Creates the slot list empty. InitInspector appends to it, so this has to run first, as it
    /// does in Awake.
    /// </summary>
    private void InitAttr()
    {
        m_AttrList = new List<UILabel>();
    }

    /// <summary>
    /// Binds widgets by position from GetAttrList: label 0 is the title, label 1 the random
    /// heading, labels 2 to 5 the four slots, and game object 0 the divider. The collections need
    /// at least six labels and one object, or the indexing fails.
    /// </summary>
    private void InitInspector()
    {
        var vAttrList = GetAttrList();
        var vGameObjs = vAttrList.m_lstGameObj;
        var vLabels   = vAttrList.m_lstLabel;
        m_TitleLabel = vLabels[0];
        m_RandomTitle = vLabels[1];

        // Fixed at four slots, so every Init shows at most four attributes even if the item
        // carries more.
        for (int i = 0; i < 4; i++)
        {
            m_AttrList.Add(vLabels[2 + i]);
        }
        m_Line      = vGameObjs[0];
    }

    /// <summary>
    /// 重写Awake方法
    /// </summary>
    public override void Awake()
    {
        InitAttr();
        InitInspector();
    }
    
    /// <summary>
    /// 初始化神兽mk1属性
    /// </summary>
    public void InitMiracleAttr(SMDShenShouItem vEquipItem)
    {
        // Every Init repeats this reset: totals go to zero and the height to 40 before any slot
        // adds to it.
        AddCombatPower = 0f;
        BaseCombatPower = 0f;
        m_TitleLabel.text = StrDictionary.GetClientDictionaryString(1662199);
        MiracleAttrHeight = 40;
        // With no config row the method returns before touching the slots or m_Line, so labels
        // from the previous item stay as they were.
        if (FB_ShenShouEquipBaseProvider.Instance.GetDataById(vEquipItem.Id) == null)
        {
            return;
        }
        for (int i = 0; i < m_AttrList.Count; i++)
        {
            if (i < vEquipItem.AttrAndValue.Count)
            {
                // Each entry packs an id and a value. The last two digits are the attribute id,
                // the whole number goes to SetAttr as the value, and the quotient by 100 goes to
                // the combat-power sum. For 12345 the id is 45 and CalcCombatPowerByAdd gets (123,
                // 45).
                SetAttr(m_AttrList[i], vEquipItem.AttrAndValue[i] % 100,vEquipItem.AttrAndValue[i], true); //设置属性值
                // Slots below the item's StarCount take AttrQuality_3 and the rest take
                // AttrQuality_2. With StarCount 2 and three attributes, slots 0 and 1 share one
                // color and slot 2 has the other.
                if (i < vEquipItem.StarCount)
                {
                    m_AttrList[i].color = Utils.GetColorByString(AttrQuality_3, false, 1f);//设置颜色
                }
                else
                {
                    m_AttrList[i].color = Utils.GetColorByString(AttrQuality_2, false, 1f);
                }
                BaseCombatPower += MyUtility.CalcCombatPowerByAdd(vEquipItem.AttrAndValue[i]/100, vEquipItem.AttrAndValue[i]%100);
            }
            else
            {
                // An id of -1 makes SetAttr hide the slot without adding height.
                SetAttr(m_AttrList[i], -1, -1, true);//设置属性值
            }
        }
        // Moves the divider under the last shown slot. This must run after the loop, because the
        // height is final only once every SetAttr call has added its 25.
        m_Line.transform.localPosition = new Vector3(0f, -MiracleAttrHeight, 0f);
    }

    /// <summary>
    /// 初始化神器的属性
    /// </summary>
    /// <param name="nShenQiId"></param>
    /// <param name="nShenQiLvl"></param>
    public void InitShenQiAttr(int nShenQiId, int nShenQiLvl)
    {
        AddCombatPower = 0f;
        BaseCombatPower = 0f;
        m_TitleLabel.text = StrDictionary.GetClientDictionaryString(1662200);
        MiracleAttrHeight = 40;
        // The config key joins id and level; id 7 at level 15 gives 7015. Keys stay distinct only
        // while the level is below 1000.
        int nKey = nShenQiId * 1000 + nShenQiLvl;
        FB_ArtifactBaseLevelUp vData = FB_ArtifactBaseLevelUpProvider.Instance.GetDataById(nKey);
        if (vData != null)
        {
            for (int i = 0; i < m_AttrList.Count; i++)
            {
                // Only config entries 3 and 4 are shown, in slots 0 and 1, and slots 2 and 3 are
                // always hidden. A negative id at either index also hides that slot.
                if (i == 0)
                {
                    if (vData.GetAttrIdList(3) >= 0)
                    {
                        // The value passed to SetAttr is packed as value*10000 + id, so value 250
                        // with id 12 gives 2500012. The combat-power call takes the value and id
                        // directly.
                        SetAttr(m_AttrList[i], vData.GetAttrIdList(3), vData.GetAttrValueList(3) * 10000 + vData.GetAttrIdList(3), true);
                        m_AttrList[i].color = Utils.GetColorByString(AttrQuality_3, false, 1f);
                        BaseCombatPower += MyUtility.CalcCombatPowerByAdd(vData.GetAttrValueList(3), vData.GetAttrIdList(3));
                    }
                    else
                    {
                        SetAttr(m_AttrList[i], -1, -1, true);
                    }
                }
                else if(i==1)
                {
                    if (vData.GetAttrIdList(4) >= 0)
                    {
                        SetAttr(m_AttrList[i], vData.GetAttrIdList(4), vData.GetAttrValueList(4) * 10000 + vData.GetAttrIdList(4), true);
                        m_AttrList[i].color = Utils.GetColorByString(AttrQuality_3, false, 1f);
                        BaseCombatPower += MyUtility.CalcCombatPowerByAdd(vData.GetAttrValueList(4), vData.GetAttrIdList(4));
                    }
                    else
                    {
                        SetAttr(m_AttrList[i], -1, -1, true);
                    }
                }
                else
                {
                    SetAttr(m_AttrList[i], -1, -1, true);
                }
            }
        }
        // This also runs when no config row is found. In that case the height stays 40 and the
        // slots keep their previous content.
        m_Line.transform.localPosition = new Vector3(0f, -MiracleAttrHeight, 0f);
    }

    /// <summary>
    /// 初始化本源飞升属性
    /// </summary>
    public void InitMiracleAttr(SMDBenYuanItemUnit vEquipItem)
    {
        AddCombatPower = 0f;
        BaseCombatPower = 0f;
        m_TitleLabel.text = StrDictionary.GetClientDictionaryString(1662199);
        MiracleAttrHeight = 40;
        // Uses the same two-digit unpacking as the ShenShou overload. Each slot's color comes from
        // the color manager, using the config Quality, the item's StarCount and the slot index.
        FB_BenYuanItemBase data = FB_BenYuanItemBaseProvider.Instance.GetDataById(vEquipItem.Id);
        if (data == null)
        {
            return;
        }
        if (vEquipItem != null && vEquipItem.AttrAndValue != null)
        {
            int n_Num = vEquipItem.AttrAndValue.Count;
            for (int i = 0; i < m_AttrList.Count; i++)
            {
                if (i < n_Num)//装备有这个属性
                {
                    SetAttr(m_AttrList[i], vEquipItem.AttrAndValue[i] % 100, vEquipItem.AttrAndValue[i], true); //设置属性值
                    UIManager.SetLabelColor(m_AttrList[i], GameManager.Instance.ColorManager.GetAttrColor(data.Quality, vEquipItem.StarCount, i));
                    BaseCombatPower += MyUtility.CalcCombatPowerByAdd(vEquipItem.AttrAndValue[i] / 100, vEquipItem.AttrAndValue[i] % 100);
                }
                else//装备没有这个属性
                {
                    SetAttr(m_AttrList[i], -1, -1, true);//设置属性值
                }
            }
        }
        m_Line.transform.localPosition = new Vector3(0f, -MiracleAttrHeight, 0f);
    }





    /// <summary>
    /// 初始化奇迹属性
    /// </summary>
    public void InitMiracleAttr(CItem vEquipItem)
    {
        AddCombatPower = 0f;
        BaseCombatPower = 0f;
        m_TitleLabel.text = StrDictionary.GetClientDictionaryString(1662199);
        MiracleAttrHeight = 40;
        // A null item or null list skips the slots entirely but still places the divider at -40.
        if (vEquipItem != null && vEquipItem.ArtifactAttrList != null)
        {
            int n_Num = vEquipItem.ArtifactAttrList.Count;
            // ShenZhuang entries use a different layout: the id is the last three digits and the
            // value is the quotient by 10000, so 1500012 gives id 12 and value 150. At most three
            // entries are shown, starting at index 3 when quality is 6 or more and at index 2
            // otherwise, so slot 3 is always hidden.
            if (vEquipItem.GetEquipAttrTab.IsShenZhuang)//神装
            {
                if (vEquipItem.GetQuality()>=6)
                {
                    for (int i = 0; i < m_AttrList.Count; i++)
                    {
                        // The check i + 3 < n_Num makes sure the source index exists. With five
                        // entries at quality 6, slots 0 and 1 show entries 3 and 4, and slot 2 is
                        // hidden.
                        if (i<3&&i+3 < n_Num)//装备有这个属性且是神装的黄金第二条奇迹
                        {
                            SetAttr(m_AttrList[i], vEquipItem.ArtifactAttrList[i + 3] % 1000, vEquipItem.ArtifactAttrList[i+3],true); //设置属性值
                            UIManager.SetLabelColor(m_AttrList[i], GameManager.Instance.ColorManager.GetShenZhuangMiracleAttrColor(vEquipItem, i));
                            BaseCombatPower += MyUtility.CalcCombatPowerByAdd(vEquipItem.ArtifactAttrList[i + 3] / 10000, vEquipItem.ArtifactAttrList[i + 3] % 1000);
                        }
                        else//装备没有这个属性
                        {
                            SetAttr(m_AttrList[i], -1,-1, true);//设置属性值
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < m_AttrList.Count; i++)
                    {
                        if (i < 3 && i + 2 < n_Num)//装备有这个属性且是神装的黄金第二条奇迹
                        {
                            SetAttr(m_AttrList[i], vEquipItem.ArtifactAttrList[i + 2] % 1000, vEquipItem.ArtifactAttrList[i + 2], true); //设置属性值
                            UIManager.SetLabelColor(m_AttrList[i], GameManager.Instance.ColorManager.GetShenZhuangMiracleAttrColor(vEquipItem, i));
                            BaseCombatPower += MyUtility.CalcCombatPowerByAdd(vEquipItem.ArtifactAttrList[i + 2] / 10000, vEquipItem.ArtifactAttrList[i + 2] % 1000);
                        }
                        else//装备没有这个属性
                        {
                            SetAttr(m_AttrList[i], -1, -1, true);//设置属性值
                        }
                    }
                }            
            }
            else
            {
                // Other items use the two-digit layout and show entries 0 to 3 one-to-one. Each
                // slot is colored by UIManager.SetEquipExAttrColorByQuality from the item and the
                // slot index.
                for (int i = 0; i < m_AttrList.Count; i++)
                {
                    if (i < n_Num)//装备有这个属性
                    {
                        SetAttr(m_AttrList[i], vEquipItem.ArtifactAttrList[i] % 100, vEquipItem.ArtifactAttrList[i], true); //设置属性值
                        UIManager.SetEquipExAttrColorByQuality(m_AttrList[i], vEquipItem,i);
                        BaseCombatPower += MyUtility.CalcCombatPowerByAdd(vEquipItem.ArtifactAttrList[i] / 100, vEquipItem.ArtifactAttrList[i] % 100);
                    }
                    else//装备没有这个属性
                    {
                        SetAttr(m_AttrList[i], -1, -1, true);//设置属性值
                    }
                }
            }
            
        }
        m_Line.transform.localPosition = new Vector3(0f, -MiracleAttrHeight, 0f);
    }

    /// <summary>
    /// Shows the attributes an item could roll rather than ones it has. Every SetAttr call passes
    /// bIsRandom true to prefix the text, and no combat power is added.
    /// </summary>
    public void InitRandomMiracleAttr(FB_BenYuanItemBase vBenYuanData)
    {
        AddCombatPower = 0f;
        BaseCombatPower = 0f;
        m_RandomTitle.gameObject.SetActive(true);
        m_TitleLabel.text = StrDictionary.GetClientDictionaryString(1662199);
        MiracleAttrHeight = 40;
        // The key is built from config fields; Component 3, Step 4 and Quality 5 give 23045.
        // Quality must stay below 10 and Step*10 below 1000, or the digit groups overlap.
        int n_ID = (20 + vBenYuanData.Component) * 1000 + vBenYuanData.Step * 10 + vBenYuanData.Quality; //读取MK2奇迹
        FB_EquipTips vData = FB_EquipTipsProvider.Instance.GetDataById(n_ID); //获取装备奇迹
        if (vData != null)
        {
            // Quality 5 only changes the heading. Above 5, each shown text also has one dictionary
            // string replaced by another. Below 5, the heading keeps whatever text it already had.
            if (vBenYuanData.Quality >= 5)
            {
                m_RandomTitle.text = StrDictionary.GetClientDictionaryString(1662201);
            }            
            if (vBenYuanData.Quality <= 5)
            {
                // Only config entries 0 to 2 are shown, and slot 3 is always hidden. The color is
                // a fixed markup string, not one of the constants above.
                for (int i = 0; i < m_AttrList.Count; i++)
                {
                    if (i < 3)
                    {
                        SetAttr(m_AttrList[i], vData.GetAttrValueList(i) % 100, vData.GetAttrValueList(i), true, true); //设置属性值
                        UIManager.SetLabelColor(m_AttrList[i], "[5FFFB9ff]");
                    }
                    else
                    {
                        SetAttr(m_AttrList[i], -1,-1, true, true); //设置属性值
                    }
                }
            }
            else
            {
                for (int i = 0; i < m_AttrList.Count; i++)
                {
                    if (i < 3)
                    {
                        SetAttr(m_AttrList[i], vData.GetAttrValueList(i) % 100, vData.GetAttrValueList(i), true, true); //设置属性值
                        UIManager.SetLabelColor(m_AttrList[i], "[5FFFB9ff]");
                        // Replace must run after SetAttr, because it edits the text SetAttr has
                        // just written.
                        m_AttrList[i].text = m_AttrList[i].text.Replace(StrDictionary.GetClientDictionaryString(1662202), StrDictionary.GetClientDictionaryString(1662203));
                    }
                    else
                    {
                        SetAttr(m_AttrList[i], -1, -1, true, true); //设置属性值
                    }
                }
            }
        }
        m_Line.transform.localPosition = new Vector3(0f, -MiracleAttrHeight, 0f);
    }

    //设置神兽mk2的随机奇迹
    public void InitRandomMiracleAttr(FB_ShenShouEquipBase vShenShouData)
    {
        AddCombatPower = 0f;
        BaseCombatPower = 0f;
        m_RandomTitle.gameObject.SetActive(true);
        m_TitleLabel.text = StrDictionary.GetClientDictionaryString(1662199);
        MiracleAttrHeight = 40;
        // A null argument returns here, after the random heading has already been activated and
        // without moving the divider.
        if (vShenShouData==null)
        {
            return;
        }
        // Uses two-digit groups; Component 2 with Quality 6 gives 1206.
        int n_ID = (10+vShenShouData.Component)*100 + vShenShouData.Quality; //读取MK2奇迹
        FB_EquipTips vData = FB_EquipTipsProvider.Instance.GetDataById(n_ID); //获取装备奇迹
        if (vData != null)
        {
            if (vShenShouData.Quality >= 5)
            {
                m_RandomTitle.text = StrDictionary.GetClientDictionaryString(1662201);
            }
            // Follows the same three-entry layout and Quality 5 threshold as the BenYuan overload.
            if (vShenShouData.Quality <= 5)
            {
                for (int i = 0; i < m_AttrList.Count; i++)
                {
                    if (i < 3)
                    {
                        SetAttr(m_AttrList[i], vData.GetAttrValueList(i) % 100, vData.GetAttrValueList(i), true, true); //设置属性值
                        UIManager.SetLabelColor(m_AttrList[i], "[5FFFB9ff]");
                    }
                    else
                    {
                        SetAttr(m_AttrList[i], -1, -1, true, true); //设置属性值
                    }
                }
            }
            else
            {
                for (int i = 0; i < m_AttrList.Count; i++)
                {
                    if (i < 3)
                    {
                        SetAttr(m_AttrList[i], vData.GetAttrValueList(i) % 100, vData.GetAttrValueList(i), true, true); //设置属性值
                        UIManager.SetLabelColor(m_AttrList[i], "[5FFFB9ff]");
                        m_AttrList[i].text = m_AttrList[i].text.Replace(StrDictionary.GetClientDictionaryString(1662202), StrDictionary.GetClientDictionaryString(1662203));
                    }
                    else
                    {
                        SetAttr(m_AttrList[i], -1, -1, true, true); //设置属性值
                    }
                }
            }
        }
        m_Line.transform.localPosition = new Vector3(0f, -MiracleAttrHeight, 0f);
    }

    //随机设置MK2的随机奇迹
    public void InitRandomMiracleAttr(CItem vEquipItem)
    {
        AddCombatPower = 0f;
        BaseCombatPower = 0f;
        m_RandomTitle.gameObject.SetActive(true);
        m_TitleLabel.text = StrDictionary.GetClientDictionaryString(1662199);
        MiracleAttrHeight = 40;
        int nId = -1;
        // The key uses GetQuality(). Quality 6 adds JieLvl, so JieLvl 3 and Component 5 give
        // 60305; any other quality gives quality*100 + Component, for example 405 at quality 4.
        // The switches below read GetCommonItemTab.Quality instead.
        if (vEquipItem.GetQuality() == 6)
        {
            nId = vEquipItem.GetQuality() * 10000 + vEquipItem.GetEquipAttrTab.JieLvl*100+vEquipItem.GetEquipAttrTab.Component;
        }
        else
        {
            nId = vEquipItem.GetQuality() * 100 + vEquipItem.GetEquipAttrTab.Component;
        }
            FB_EquipTips vData = FB_EquipTipsProvider.Instance.GetDataById(nId); //获取装备奇迹
        if (vData != null)
        {
            // Picks the heading for qualities 3 to 6; any other value leaves the heading's
            // previous text.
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
                    m_RandomTitle.text = StrDictionary.GetClientDictionaryString(1662207);
                    break;
            }

            switch (vEquipItem.GetCommonItemTab.Quality)
            {
                case 3:
                case 4:
                case 5:
                    // For qualities 3 to 5, a StarCount of 3 or more gives entries 0 to 2 one
                    // color plus the text replacement. Below 3 stars they get the other color and
                    // plain text.
                    if (vEquipItem.GetEquipAttrTab.StarCount >= 3)
                    {
                        for (int i = 0; i < m_AttrList.Count; i++)
                        {
                            if (i < 3)
                            {
                                SetAttr(m_AttrList[i], vData.GetAttrValueList(i) % 100, vData.GetAttrValueList(i), true, true); //设置属性值
                                UIManager.SetLabelColor(m_AttrList[i], "[FC70FFff]");
                                if (vEquipItem.GetEquipAttrTab.StarCount >= 3)
                                {
                                    m_AttrList[i].text = m_AttrList[i].text.Replace(StrDictionary.GetClientDictionaryString(1662202), StrDictionary.GetClientDictionaryString(1662203));
                                }
                            }
                            else
                            {
                                SetAttr(m_AttrList[i], -1, -1, true, true); //设置属性值
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < m_AttrList.Count; i++)
                        {
                            if (i < 3)
                            {
                                SetAttr(m_AttrList[i], vData.GetAttrValueList(i) % 100, vData.GetAttrValueList(i), true, true); //设置属性值
                                UIManager.SetLabelColor(m_AttrList[i], "[5FFFB9ff]");
                                if (vEquipItem.GetEquipAttrTab.StarCount >= 3)
                                {
                                    m_AttrList[i].text = m_AttrList[i].text.Replace(StrDictionary.GetClientDictionaryString(1662202), StrDictionary.GetClientDictionaryString(1662203));
                                }
                            }
                            else
                            {
                                SetAttr(m_AttrList[i], -1, -1, true, true); //设置属性值
                            }
                        }
                    }
                    break;
                case 6:
                case 7:
                case 8:
                case 9:
                    // Qualities 6 to 9 fill four slots: slot 0 takes config entry 3 with its own
                    // color and the replacement, and slots 1 to 3 take entries 0 to 2. A StarCount
                    // of 3 or more only changes the color of slots 1 to 3.
                    if (vEquipItem.GetEquipAttrTab.StarCount >= 3)//金装的紫装属性第二条
                    {
                        SetAttr(m_AttrList[0], vData.GetAttrValueList(3) % 100, vData.GetAttrValueList(3), true, true); //设置属性值
                        UIManager.SetLabelColor(m_AttrList[0], "[FAB76Aff]");
                        m_AttrList[0].text = m_AttrList[0].text.Replace(StrDictionary.GetClientDictionaryString(1662202), StrDictionary.GetClientDictionaryString(1662203));
                        for (int i = 1; i < m_AttrList.Count; i++)
                        {
                            if (i < 4)
                            {
                                // The i - 1 shifts the source index, so slot 1 shows entry 0.
                                SetAttr(m_AttrList[i], vData.GetAttrValueList(i - 1) % 100, vData.GetAttrValueList(i - 1), true, true); //设置属性值
                                UIManager.SetLabelColor(m_AttrList[i], "[FC70FFff]");
                                m_AttrList[i].text = m_AttrList[i].text.Replace(StrDictionary.GetClientDictionaryString(1662202), StrDictionary.GetClientDictionaryString(1662203));
                            }
                            else
                            {
                                SetAttr(m_AttrList[i], -1, -1, true, true); //设置属性值
                            }
                        }
                    }
                    else
                    {
                        SetAttr(m_AttrList[0], vData.GetAttrValueList(3) % 100, vData.GetAttrValueList(3), true, true); //设置属性值
                        UIManager.SetLabelColor(m_AttrList[0], "[FAB76Aff]");
                        m_AttrList[0].text = m_AttrList[0].text.Replace(StrDictionary.GetClientDictionaryString(1662202), StrDictionary.GetClientDictionaryString(1662203));
                        for (int i = 1; i < m_AttrList.Count; i++)
                        {
                            if (i < 4)
                            {
                                SetAttr(m_AttrList[i], vData.GetAttrValueList(i - 1) % 100, vData.GetAttrValueList(i - 1), true, true); //设置属性值
                                UIManager.SetLabelColor(m_AttrList[i], "[5FFFB9ff]");
                                m_AttrList[i].text = m_AttrList[i].text.Replace(StrDictionary.GetClientDictionaryString(1662202), StrDictionary.GetClientDictionaryString(1662203));
                            }
                            else
                            {
                                SetAttr(m_AttrList[i], -1, -1, true, true); //设置属性值
                            }
                        }
                    }
                    break;
            }
            
        }
        m_Line.transform.localPosition = new Vector3(0f, -MiracleAttrHeight, 0f);
    }

    /// <summary>
    /// 初始化洗炼属性
    /// </summary>
    public void InitXiLianAttr(List<long> vAttrList)
    {
        // This path grows XiLianAttrHeight and adds to AddCombatPower, leaving MiracleAttrHeight
        // untouched.
        m_TitleLabel.text = StrDictionary.GetClientDictionaryString(1662208);
        XiLianAttrHeight = 40;
        AddCombatPower = 0f;
        BaseCombatPower = 0f;
        for (int i = 0; i < m_AttrList.Count; i++)
        {
            if (i<vAttrList.Count)
            {
                // Each long packs star, id and value in decimal. For 12345 the star is 5, the id
                // is 34 (12345 % 1000 = 345, then /10 = 34), and the value passed on is 1234; the
                // combat-power call then gets 12 and 34. The casts assume each result fits in an
                // int.
                int nStar = (int)(vAttrList[i] % 10);//星级
                int nId = (int)(vAttrList[i]%1000/10); //属性ID
                int nValue = (int)(vAttrList[i]/10);//属性值
                // Every slot gets AttrQuality_1, whatever its star.
                m_AttrList[i].color = Utils.GetColorByString(AttrQuality_1, false, 1f);//设置颜色
                SetAttr(m_AttrList[i], nId, nValue, false); //设置属性值
                AddCombatPower += MyUtility.CalcCombatPowerByAdd(nValue/100,nId);
            }
            else
            {
                SetAttr(m_AttrList[i], -1, -1, false); //设置属性值
            }
        }
        m_Line.transform.localPosition = new Vector3(0f, -XiLianAttrHeight, 0f);
    }


    //设置属性品质颜色
    private void SetXiLianColor(UILabel vLabel, int nQuality)
    {
        // Qualities outside 1 to 5 leave the label color unchanged.
        switch (nQuality)
        {
            case 1:
                vLabel.color = Utils.GetColorByString(AttrQuality_1, false, 1f);
                break;
            case 2:
                vLabel.color = Utils.GetColorByString(AttrQuality_2, false, 1f);
                break;
            case 3:
                vLabel.color = Utils.GetColorByString(AttrQuality_3, false, 1f);
                break;
            case 4:
                vLabel.color = Utils.GetColorByString(AttrQuality_4, false, 1f);
                break;
            case 5:
                vLabel.color = Utils.GetColorByString(AttrQuality_5, false, 1f);
                break;
        }
    }

    /// <summary>
    /// Shared slot writer. A negative id hides the label and returns without changing any height,
    /// so hidden slots take no space. Otherwise it shows the label, adds 25 to the height chosen by
    /// bIsMiracle, and builds the text from an optional random prefix, the dictionary name for the
    /// id, a sign and the formatted value.
    /// </summary>
    private void SetAttr(UILabel vLabel, int nAttrId, int nAttrValue, bool bIsMiracle, bool bIsRandom = false)
    {
        if (nAttrId < 0)
        {
            UIChecker.SetActive(vLabel.gameObject, false);
            return;
        }
        UIChecker.SetActive(vLabel.gameObject, true);
        if (bIsMiracle)
        {
            MiracleAttrHeight += 25;
        }
        else
        {
            XiLianAttrHeight += 25;
        }
        string str = "";
        // The builder comes from a pool and is returned with Recycle only after ToString, so it
        // must not be used after that call.
        StringBuilder vStringBuilder = MyStrBuilder.Get();
        if (bIsRandom)
        {
            vStringBuilder.Append(StrDictionary.GetClientDictionaryString(1662209));
        }
        vStringBuilder.Append(StrDictionary.GetClientDictionaryString(nAttrId));
        // Attribute id 55 is written with a minus sign; every other id gets a plus.
        if (nAttrId==55)
        {
            vStringBuilder.Append("-");
        }
        else
        {
            vStringBuilder.Append("+");
        }
        vStringBuilder.Append(UIManager.GetAttrValueTxtByAttrAndValue(nAttrValue));

        str = vStringBuilder.ToString();
        MyStrBuilder.Recycle(vStringBuilder);
        vLabel.text = str;
    }

    /// <summary>
    /// 关闭直线
    /// </summary>
    public void CloseLine()
    {
        // No Init method reactivates m_Line; they only reposition it, so once closed it stays
        // hidden for later items.
        m_Line.SetActive(false);
    }


    /// <summary>
    /// 设置飞升随机
    /// </summary>
    /// <param name="vItemBase"></param>
    public void InitRandomMiracleAttr(FB_OldGodItemBase vItemBase)
    {
        AddCombatPower = 0f;
        BaseCombatPower = 0f;
        m_RandomTitle.gameObject.SetActive(true);
        // Here the height is reset before the titles are set, and the random heading uses a fixed
        // dictionary entry instead of a quality switch.
        MiracleAttrHeight = 40;
        m_TitleLabel.text = StrDictionary.GetClientDictionaryString(1662199);
        m_RandomTitle.text = StrDictionary.GetClientDictionaryString(430046);
        // Example key: GodId 2, Component 3 and Quality 6 give 402306.
        int n_ID = (400+vItemBase.GodId)*1000 + vItemBase.Component*100 + vItemBase.Quality; //读取飞升随机奇迹
        FB_EquipTips vData = FB_EquipTipsProvider.Instance.GetDataById(n_ID); //获取装备奇迹
        if (vData != null)
        {
            for (int i = 0; i < m_AttrList.Count; i++)
            {
                // The loop stops at the config array length and skips entries of -1 or less, so
                // with fewer than four entries the remaining slots are hidden.
                if (i < vData.AttrValueListLength && vData.GetAttrValueList(i) > -1)
                {
                    // These entries use a three-digit id (value % 1000) and go through
                    // SetThousandAttr, which formats the value with
                    // GetThousandAttrValueTxtByAttrAndValue.
                    SetThousandAttr(m_AttrList[i], vData.GetAttrValueList(i) % 1000, vData.GetAttrValueList(i), true, true); //设置属性值
                    UIManager.SetLabelColor(m_AttrList[i], "[00c200ff]");
                    if (vItemBase.Quality == 6)
                    {
                        m_AttrList[i].text = m_AttrList[i].text.Replace(StrDictionary.GetClientDictionaryString(1662202), StrDictionary.GetClientDictionaryString(1662203));
                    }
                }
                else
                {
                    SetThousandAttr(m_AttrList[i], -1, -1, true, true); //设置属性值
                }
            }
        }
        m_Line.transform.localPosition = new Vector3(0f, -MiracleAttrHeight, 0f);
    }

    /// <summary>
    /// 初始化星障奇迹属性
    /// </summary>
    public void InitMiracleAttr(SMDOldGodItemUnit vEquipItem)
    {
        AddCombatPower = 0f;
        BaseCombatPower = 0f;
        MiracleAttrHeight = 40;
        // When the config row is missing, this returns before the title is set, so the previous
        // title, slots and divider stay as they were.
        FB_OldGodItemBase godBase = FB_OldGodItemBaseProvider.Instance.GetDataById(vEquipItem.Id);
        if (godBase == null)
        {
            return;
        }

        int value = 0;
        int id = 0;

        var gushenInfo = GameManager.gameManager.PlayerDataPool.GuShenData;

        m_TitleLabel.text = StrDictionary.GetClientDictionaryString(1662199);
        for (int i = 0; i < m_AttrList.Count; i++)
        {
            if (vEquipItem.AttrAndValue.Count > i)
            {
                // The arguments go to SetAttrXingZhang as (value, id), so the low three digits
                // fill its nAttrId parameter and the quotient by 1000 fills nAttrValue. For 12034
                // the label uses 34 as its dictionary key and property type, and 12 as its value.
                // CalcCombatPowerByAdd gets (12, 34), the same high-then-low order the other
                // overloads use.
                value = vEquipItem.AttrAndValue[i] % 1000;
                id = vEquipItem.AttrAndValue[i] / 1000;

                SetAttrXingZhang(m_AttrList[i], value, id, true); //设置属性值
                UIManager.SetLabelColor(m_AttrList[i], GameManager.Instance.ColorManager.GetGuShenMiracleAttrColor(vEquipItem, i));
                BaseCombatPower += MyUtility.CalcCombatPowerByAdd(id, value);
            }
            else
            {
                SetAttrXingZhang(m_AttrList[i], -1, -1, true); //设置属性值
            }
        }
        m_Line.transform.localPosition = new Vector3(0f, -MiracleAttrHeight, 0f);
    }
    /// <summary>
    /// Follows the same control flow as SetAttr, but builds the text by concatenation instead of
    /// the pooled builder and formats the value with the thousand-based formatter.
    /// </summary>
    private void SetThousandAttr(UILabel vLabel, int nAttrId, int nAttrValue, bool bIsMiracle, bool bIsRandom = false)
    {
        if (nAttrId < 0)
        {
            vLabel.gameObject.SetActive(false);
            return;
        }
        vLabel.gameObject.SetActive(true);
        if (bIsMiracle)
        {
            MiracleAttrHeight += 25;
        }
        else
        {
            XiLianAttrHeight += 25;
        }
        string str = "";
        if (bIsRandom)
        {
            str += StrDictionary.GetClientDictionaryString(1662209);
        }
        str += StrDictionary.GetClientDictionaryString(nAttrId);
        if (nAttrId == 55)
        {
            str += "-" + UIManager.GetThousandAttrValueTxtByAttrAndValue(nAttrValue);
        }
        else
        {
            str += "+" + UIManager.GetThousandAttrValueTxtByAttrAndValue(nAttrValue);
        }
        vLabel.text = str;
    }


    /// <summary>
    /// Same as SetThousandAttr, except the value text comes from UIManager.GetAttrValueTxt, which
    /// also receives the id cast to EPropertyType.
    /// </summary>
    private void SetAttrXingZhang(UILabel vLabel, int nAttrId, int nAttrValue, bool bIsMiracle, bool bIsRandom = false)
    {
        if (nAttrId < 0)
        {
            vLabel.gameObject.SetActive(false);
            return;
        }
        vLabel.gameObject.SetActive(true);
        if (bIsMiracle)
        {
            MiracleAttrHeight += 25;
        }
        else
        {
            XiLianAttrHeight += 25;
        }
        string str = "";
        if (bIsRandom)
        {
            str += StrDictionary.GetClientDictionaryString(1662209);
        }
        str += StrDictionary.GetClientDictionaryString(nAttrId);
        if (nAttrId == 55)
        {
            str += "-" + UIManager.GetAttrValueTxt(nAttrValue, (EPropertyType)nAttrId, 0);
        }
        else
        {
            str += "+" + UIManager.GetAttrValueTxt(nAttrValue, (EPropertyType)nAttrId, 0);
        }
        vLabel.text = str;
    }
}
