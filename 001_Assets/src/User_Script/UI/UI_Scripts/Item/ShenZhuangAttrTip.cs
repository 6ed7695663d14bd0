/*
 * Fills the ShenZhuang part of an equipment tooltip in one of three ways. InitShenZhuangAttr uses
 * the item's own ArtifactAttrList. InitRandomShenZhuangAttr looks rows up in FB_EquipTips by
 * quality, step and component. InitShenZhuangStrengthenAttr uses FB_ShenZhuangLevelUp at the
 * player's level for that equip slot. Awake must run first, because it takes the line, both titles
 * and three attribute labels from the AttributeList by fixed index. Each Init resets
 * ShenZhuangAttrHeight to 40, SetAttr adds 28 per shown row, and the line is then moved down by
 * that total.
 */
using System.Collections.Generic;
using System.Text;
using Games.Item;
using Shark;
using UnityEngine;

public class ShenZhuangAttrTip : ComponentBase
{
    #region 成员变量
        private UILabel m_TitleLabel;                   // 标题
        private UILabel m_RandomTitle;                  // 随机属性的标题
        /// <summary>
        /// After InitInspector it holds exactly three labels, so every loop over it writes rows 0
        /// to 2.
        /// </summary>
        private List<UILabel> m_AttrList;               // 属性列表
        private GameObject m_Line;                      // 横线

        /// <summary>
        /// Reset to 40 by each Init method, grown by 28 for every visible attribute row, and used
        /// as the negative y of the line.
        /// </summary>
        public int ShenZhuangAttrHeight { get; set; }   // 神装的高度
        /// <summary>
        /// Reset to 0 by each Init method. Only the fixed-attribute and strengthening paths add to
        /// it, so after the random path it stays 0.
        /// </summary>
        public float BaseCombatPower { get; set; }      // 基础属性提供的战力
    #endregion

    #region UNITY_FUNC
        /// <summary>
        /// 唤醒
        /// </summary>
        public override void Awake()
        {
            InitVariables();
            InitInspector();
        }
    #endregion

    #region 数据初始化
        /// <summary>
        /// 初始化变量
        /// </summary>
        private void InitVariables()
        {
            m_AttrList = new List<UILabel>();
        }

        /// <summary>
        /// 初始化检视面板
        /// </summary>
        private void InitInspector()
        {
            // The layout relies on fixed positions: object 0 is the line, label 0 the title, label
            // 1 the random title, and labels 2 to 4 the attribute rows. Fewer entries make the
            // List indexer throw ArgumentOutOfRangeException.
            AttributeList scrollContent = GetAttrList();
            List<GameObject> lstGameObj = scrollContent.m_lstGameObj;
            List<UILabel> lstLabel = scrollContent.m_lstLabel;

            m_Line = lstGameObj[0];
            m_TitleLabel = lstLabel[0];
            m_RandomTitle = lstLabel[1];
            for (int i = 0; i < 3; i++)
            {
                m_AttrList.Add(lstLabel[2 + i]);
            }
        }
    #endregion

    #region 界面 - 神装属性

        /// <summary>
        /// 设置物品属性
        /// </summary>
        /// <param name="vEquipItem"></param>
        public void InitShenZhuangAttr(CItem vEquipItem)
        {
            // vEquipItem must not be null, because it is dereferenced here. Items that are not
            // ShenZhuang return at once and leave the labels as they were.
            if (!vEquipItem.GetEquipAttrTab.IsShenZhuang) return;
            BaseCombatPower = 0f;
            // The title string is picked by weapon kind only. The same choice is repeated in the
            // random path.
            if (vEquipItem.IsHongMengWeapon())
            {
                UIManager.SetLabel(m_TitleLabel, StrDictionary.GetClientDictionaryString(7247));
            }
            else
            {
                UIManager.SetLabel(m_TitleLabel, StrDictionary.GetClientDictionaryString(7224));
            }
            ShenZhuangAttrHeight = 40;
            if (vEquipItem != null && vEquipItem.ArtifactAttrList != null)
            {
                // Only the first count - 3 entries become rows. With 5 entries, rows 0 and 1 show
                // and row 2 hides; with 3 or fewer entries, every row hides.
                int count = vEquipItem.ArtifactAttrList.Count;
                for (int i = 0; i < m_AttrList.Count; i++)
                {
                    if (i < count - 3)
                    {
                        // Each entry packs the attribute ID in its last three digits and the
                        // amount from the fifth digit up. For example, 250012 gives ID 12 and
                        // combat-power amount 25. SetAttr gets the packed number whole and decodes
                        // it through GetAttrValueTxtByAttrAndValue.
                        SetAttr(m_AttrList[i], vEquipItem.ArtifactAttrList[i] % 1000, vEquipItem.ArtifactAttrList[i]);
                        UIManager.SetLabelColor(m_AttrList[i], GameManager.Instance.ColorManager.GetShenZhuangAttrColor(vEquipItem, i));
                        BaseCombatPower += MyUtility.CalcCombatPowerByAdd(vEquipItem.ArtifactAttrList[i] / 10000, vEquipItem.ArtifactAttrList[i] % 1000);
                    }
                    else
                    {
                        // Passing -1 hides the row without adding height, so the line moves up to
                        // meet the last visible row.
                        SetAttr(m_AttrList[i], -1, -1);
                    }
                }
            }
            // The line sits under the last visible row. With two rows shown, the height is 40 + 2
            // × 28 = 96, so the line goes to y = -96.
            m_Line.transform.localPosition = new Vector3(0f, -ShenZhuangAttrHeight, 0f);
        }

        /// <summary>
        /// 设置物品属性
        /// </summary>
        /// <param name="vEquipItem"></param>
        public void InitRandomShenZhuangAttr(CItem vEquipItem)
        {
            if (!vEquipItem.GetEquipAttrTab.IsShenZhuang) return;
            BaseCombatPower = 0f;
            // Only this path turns the random title on. The other Init methods leave its active
            // state unchanged.
            UIChecker.SetActive(m_RandomTitle.gameObject, true);
            if (vEquipItem.IsHongMengWeapon())
            {
                UIManager.SetLabel(m_TitleLabel, StrDictionary.GetClientDictionaryString(7247));
            }
            else
            {
                UIManager.SetLabel(m_TitleLabel, StrDictionary.GetClientDictionaryString(7224));
            }
            ShenZhuangAttrHeight = 40;
            int nAttr = -1;
            // This compares enum values, so it relies on qualities above legendary having larger
            // values than EEQ_LEGENDARY.
            if (vEquipItem.GetQuality() > EnumEquipQuality.EEQ_LEGENDARY)
            {
                //传说以上，神装可升阶，应优先使用自身有的阶数；
                nAttr = ((int)vEquipItem.GetQuality() + 10) * 10000 + vEquipItem.GetEquipAttrTab.JieLvl * 100
                        + vEquipItem.GetEquipAttrTab.Component;
            }
            else
            {
                nAttr = ((int)vEquipItem.GetQuality() + 10) * 10000 + vEquipItem.GetEquipAttrTab.Component;
            }

            // With no matching row, the titles are set but the attribute labels keep whatever text
            // they last had, and only the line is moved.
            FB_EquipTips tab = FB_EquipTipsProvider.Instance.GetDataById(nAttr);
            if (tab != null)
            {
                // This switch reads Quality from GetCommonItemTab rather than GetQuality().
                // Qualities not listed leave the random title text unchanged.
                switch (vEquipItem.GetCommonItemTab.Quality)
                {
                    case (int)EnumEquipQuality.EEQ_LEGENDARY:
                        if (vEquipItem.IsHongMengWeapon())
                        {
                            m_RandomTitle.text = StrDictionary.GetClientDictionaryString(7248);
                        }
                        else
                        {
                            m_RandomTitle.text = StrDictionary.GetClientDictionaryString(7231);
                        }
                        break;
                    case (int)EnumEquipQuality.EEQ_DARKGOLDEN:
                    case (int)EnumEquipQuality.EEQ_MINGWEN:
                    case (int)EnumEquipQuality.EEQ_ANHUN:
                    case (int)EnumEquipQuality.EEQ_EPIC:
                        if (vEquipItem.IsHongMengWeapon())
                        {
                            m_RandomTitle.text = StrDictionary.GetClientDictionaryString(7249);
                        }
                        else
                        {
                            m_RandomTitle.text = StrDictionary.GetClientDictionaryString(7232);
                        }
                        break;
                }

                switch (vEquipItem.GetCommonItemTab.Quality)
                {
                    case (int)EnumEquipQuality.EEQ_LEGENDARY:
                        // For legendary items, rows 0 and 1 come from the table and row 2 is
                        // hidden. Only the row colour depends on whether StarCount is at least 5.
                        if (vEquipItem.GetEquipAttrTab.StarCount >= 5)
                        {
                            for (int i = 0; i < m_AttrList.Count; i++)
                            {
                                if (i < 2)
                                {
                                    SetAttr(m_AttrList[i], tab.GetAttrValueList(i) % 1000, tab.GetAttrValueList(i), true);
                                    //设置颜色，4绝世5紫色,和可洗练的随机属性颜色一样
                                    UIManager.SetLabelColor(m_AttrList[i], "[FC70FFff]");
                                    if (vEquipItem.GetEquipAttrTab.StarCount >= 5)
                                    {
                                        // Swaps one dictionary string for another inside the row
                                        // text that SetAttr has just built. This only works
                                        // because SetAttr already wrote the text.
                                        m_AttrList[i].text = m_AttrList[i].text.Replace(StrDictionary.GetClientDictionaryString(1662202), StrDictionary.GetClientDictionaryString(1662203));
                                    }
                                }
                                else
                                {
                                    SetAttr(m_AttrList[i], -1, -1, true);
                                }
                            }
                        }
                        else
                        {
                            //设置属性
                            for (int i = 0; i < m_AttrList.Count; i++)
                            {
                                if (i < 2)
                                {
                                    SetAttr(m_AttrList[i], tab.GetAttrValueList(i) % 1000, tab.GetAttrValueList(i), true);
                                    //设置颜色，4绝世5紫色,和可洗练的随机属性颜色一样
                                    UIManager.SetLabelColor(m_AttrList[i], "[5FFFB9ff]");
                                    if (vEquipItem.GetEquipAttrTab.StarCount >= 5)
                                    {
                                        m_AttrList[i].text = m_AttrList[i].text.Replace(StrDictionary.GetClientDictionaryString(1662202), StrDictionary.GetClientDictionaryString(1662203));
                                    }
                                }
                                else
                                {
                                    SetAttr(m_AttrList[i], -1, -1, true);
                                }
                            }
                        }
                        break;
                    case (int)EnumEquipQuality.EEQ_DARKGOLDEN:
                    case (int)EnumEquipQuality.EEQ_MINGWEN:
                    case (int)EnumEquipQuality.EEQ_ANHUN:
                    case (int)EnumEquipQuality.EEQ_EPIC:
                        // For these qualities, row 0 always gets the gold colour. Rows 1 and 2
                        // take their colour from the star count, and every row gets the same text
                        // swap whatever the star count.
                        if (vEquipItem.GetEquipAttrTab.StarCount >= 5)
                        {
                            SetAttr(m_AttrList[0], tab.GetAttrValueList(0) % 1000, tab.GetAttrValueList(0), true);
                            UIManager.SetLabelColor(m_AttrList[0], "[ecd77bff]");
                            m_AttrList[0].text = m_AttrList[0].text.Replace(StrDictionary.GetClientDictionaryString(1662202), StrDictionary.GetClientDictionaryString(1662203));

                            for (int i = 1; i < m_AttrList.Count; i++)
                            {
                                if (i < 3)
                                {
                                    SetAttr(m_AttrList[i], tab.GetAttrValueList(i) % 1000, tab.GetAttrValueList(i), true);
                                    UIManager.SetLabelColor(m_AttrList[i], "[FC70FFff]");
                                    m_AttrList[i].text = m_AttrList[i].text.Replace(StrDictionary.GetClientDictionaryString(1662202), StrDictionary.GetClientDictionaryString(1662203));
                                }
                                else
                                {
                                    SetAttr(m_AttrList[i], -1, -1, true);
                                }
                            }
                        }
                        else
                        {
                            SetAttr(m_AttrList[0], tab.GetAttrValueList(0) % 1000, tab.GetAttrValueList(0), true);
                            UIManager.SetLabelColor(m_AttrList[0], "[ecd77bff]");
                            m_AttrList[0].text = m_AttrList[0].text.Replace(StrDictionary.GetClientDictionaryString(1662202), StrDictionary.GetClientDictionaryString(1662203));

                            for (int i = 1; i < m_AttrList.Count; i++)
                            {
                                if (i < 3)
                                {
                                    SetAttr(m_AttrList[i], tab.GetAttrValueList(i) % 100, tab.GetAttrValueList(i), true);
                                    UIManager.SetLabelColor(m_AttrList[i], "[5FFFB9ff]");
                                    m_AttrList[i].text = m_AttrList[i].text.Replace(StrDictionary.GetClientDictionaryString(1662202), StrDictionary.GetClientDictionaryString(1662203));
                                }
                                else
                                {
                                    SetAttr(m_AttrList[i], -1, -1, true);
                                }
                            }
                        }
                        break;
                }
            }
            // Every table-found or not-found path reaches this line placement. The strengthening
            // path differs, because its early return skips it.
            m_Line.transform.localPosition = new Vector3(0f, -ShenZhuangAttrHeight, 0f);
        }

        /// <summary>
        /// 设置物品属性
        /// </summary>
        /// <param name="vEquipItem"></param>
        public void InitShenZhuangStrengthenAttr(CItem vEquipItem)
        {
            // The title is written before the guard, so items rejected on the next line still show
            // this title.
            UIManager.SetLabel(m_TitleLabel, StrDictionary.GetClientDictionaryString(7225));
            // Only the player's own ShenZhuang items go on to fill rows.
            if (!vEquipItem.GetEquipAttrTab.IsShenZhuang || !vEquipItem.IsMyEquip()) return;
            BaseCombatPower = 0f;
            UIManager.SetLabel(m_TitleLabel, StrDictionary.GetClientDictionaryString(7225));
            ShenZhuangAttrHeight = 40;
            // A negative result means the GUID is not in the equip pack. nLvl then stays -1 and
            // the level array is not indexed.
            int nComponent = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipComponetByGuId(vEquipItem.ItemGuid);
            int nLvl = -1;
            if (nComponent >= 0)
            {
                nLvl = GameManager.gameManager.PlayerDataPool.ShenZhuangData.ShenZhuangLevel[nComponent];
            }

            // The key is component × 1000 + level. For example, component 3 at level 12 gives
            // 3012, and an unfound slot gives -1 × 1000 - 1 = -1001.
            FB_ShenZhuangLevelUp tab = FB_ShenZhuangLevelUpProvider.Instance.GetDataById(nComponent * 1000 + nLvl);
            // Returning here leaves the rows and the line where they were from the previous fill.
            if (tab == null) return;
            for (int i = 0; i < m_AttrList.Count; i++)
            {
                // A negative attribute ID marks an unused slot in the table row.
                if (tab.GetAttrIDList(i) >= 0)
                {
                    // The table holds plain values, so bIsRealValue makes SetAttr format them by
                    // property type instead of decoding a packed number.
                    SetAttr(m_AttrList[i], tab.GetAttrIDList(i), tab.GetAttrValueList(i), false, true);
                    BaseCombatPower += MyUtility.CalcCombatPowerByAdd(tab.GetAttrValueList(i), tab.GetAttrIDList(i));
                }
                else
                {
                    SetAttr(m_AttrList[i], -1, -1);
                }
            }
            m_Line.transform.localPosition = new Vector3(0f, -ShenZhuangAttrHeight, 0f);
        }
    #endregion

    #region 界面 - 共有属性
    /// <summary>
    /// 设置属性
    /// </summary>
    /// <param name="vLabel"></param>
    /// <param name="nAttrId"></param>
    /// <param name="nAttrValue"></param>
    /// <param name="bIsRandom"></param>
    private void SetAttr(UILabel vLabel, int nAttrId, int nAttrValue, bool bIsRandom = false, bool bIsRealValue = false)
    {
        // A negative ID hides the label and returns before the height grows, so hidden rows take
        // no space.
        if (nAttrId < 0)
        {
            UIChecker.SetActive(vLabel.gameObject, false);
            return;
        }
        // Each shown row adds 28 to the block height, which the callers use to place the line.
        ShenZhuangAttrHeight += 28;
        // The builder comes from a pool and goes back after ToString. Using strValue after Recycle
        // would share it with other callers.
        StringBuilder strValue = MyStrBuilder.Get();
        if (bIsRandom)
        {
            // Random rows get an extra prefix string before the attribute name.
            strValue.Append(StrDictionary.GetClientDictionaryString(1662209));
        }
        strValue.Append(StrDictionary.GetClientDictionaryString(nAttrId));
        // Attribute 55 is shown with a minus sign; every other ID gets a plus sign.
        if (nAttrId == 55)
        {
            strValue.Append("-");
        }
        else
        {
            strValue.Append("+");
        }

        // Real values are formatted by the property type cast from the ID. Other values go to
        // GetAttrValueTxtByAttrAndValue, which receives only the value.
        if (bIsRealValue)
        {
            strValue.Append(UIManager.GetAttrValueTxt(nAttrValue, (EPropertyType)nAttrId));
        }
        else
        {
            strValue.Append(UIManager.GetAttrValueTxtByAttrAndValue(nAttrValue));
        }
        string strRet = strValue.ToString();
        MyStrBuilder.Recycle(strValue);
        vLabel.text = strRet;
        UIChecker.SetActive(vLabel.gameObject, true);
    }

        /// <summary>
        /// 关闭横线
        /// </summary>
        public void CloseLine()
        {
            // None of the Init methods turn the line back on, so after this call it stays hidden
            // until something else activates it.
            UIChecker.SetActive(m_Line, false);
        }
    #endregion
}
