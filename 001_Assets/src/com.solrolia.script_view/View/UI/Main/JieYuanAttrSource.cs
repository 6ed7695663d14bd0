/*
 * Builds a list of the player's total attribute bonuses from JieYuan equipment, its suits, slot
 * resonance and soul stones, and writes one label per attribute into an NGUI grid. Awake wires the
 * controls and then Init runs the four Calc methods. Each Calc method adds into the shared
 * nAttrDic by attribute id, so values for the same id from different sources are summed. Init then
 * orders the ids, fills label rows from a template, and repositions the grid and scroll view.
 * nAttrDic is cleared only in OnDestroy.
 */
using System;
using System.Collections.Generic;
using Shark;
using UnityEngine;

public class JieYuanAttrSource : ComponentBase
{
    /// <summary>
    /// Looked up through GameManager on each access; no reference to the data is cached in this
    /// component.
    /// </summary>
    JieYuanData JieYuanData { get { return GameManager.gameManager.PlayerDataPool.JieYuanData; } }

    GameObject m_AttrLabelGo;
    UIScrollView m_ScrollView;
    UIGrid m_Grid;
    /// <summary>
    /// Running totals keyed by attribute id, written by every Calc method and read by Init. Because
    /// it is cleared only in OnDestroy, the Calc methods must run once per instance for the totals
    /// to be right.
    /// </summary>
    private Dictionary<int, int> nAttrDic = new Dictionary<int, int>();

    public override void Awake()
    {
        // InitInspector must run first, since Init writes into m_Grid and m_ScrollView, which
        // InitInspector assigns.
        InitInspector();
        Start();
    }

    void Start()
    {
        Init();
    }

    public override void OnDestroy()
    {
        m_AttrLabelGo = null;
        m_ScrollView = null;
        m_Grid = null;
        nAttrDic.Clear();
    }

    void InitInspector()  //查找 关联 初始化 赋值 控件
    {
        AttributeList attri = GetAttrList();
        List<GameObject> goList = attri.m_lstGameObj;
        List<UIButton> UIButtonList = attri.m_lstUIButton;

        // The indices follow the prefab's attribute list: object 0 holds the scroll view, 1 the
        // grid and 2 the label template, and button 0 closes the form.
        m_ScrollView = goList[0].GetComponent<UIScrollView>();
        m_Grid = goList[1].GetComponent<UIGrid>();
        m_AttrLabelGo = goList[2];

        UIButtonList[0].onClick.Add(new EventDelegate(CloseUI));
    }

    /// <summary>
    /// 计算界元属性
    /// </summary>
    void CalcJieYuanAttr()
    {
        // For each non-null equipped unit, adds three lists into nAttrDic: the base and special
        // attributes of its FB_JieYuanBase row and the attributes of its strengthen level. A pair
        // counts only when both id and value are non-negative. If the level row is missing, the
        // unit's base and special attributes are skipped as well, since all three loops sit inside
        // that check.
        List<SMDJieYuanItemUnit> unitList = JieYuanData.EquipList;
        for (int u = 0; u < unitList.Count; u++)
        {
            var equip = unitList[u];
            if (equip != null)
            {
                FB_JieYuanBase jieyuanBase = FB_JieYuanBaseProvider.Instance.GetDataById(equip.Id);
                if (jieyuanBase != null)
                {
                    int cLevel = JieYuanData.GetJieYuanStrengthenLevel(jieyuanBase.Component);
                    // The level row id packs component and strengthen level: component 3 at level
                    // 5 gives 3 * 1000 + 5 = 3005.
                    FB_JieYuanLevelUp jieyuanLevel = FB_JieYuanLevelUpProvider.Instance.GetDataById(jieyuanBase.Component * 1000 + cLevel);
                    if (jieyuanLevel != null)
                    {
                        for (int i = 0; i < jieyuanBase.BaseAttrIdListLength; i++)
                        {
                            int attId = jieyuanBase.GetBaseAttrIdList(i);
                            int attValue = jieyuanBase.GetBaseAttrValueList(i);
                            if (attId >= 0 && attValue >= 0)
                            {
                                // Adds a new key or accumulates into it, so an attribute given by
                                // several units or lists is summed; for example, 50 from a base
                                // list and 20 from a level list give 70.
                                if (!nAttrDic.ContainsKey(attId))
                                {
                                    nAttrDic.Add(attId, attValue);
                                }
                                else
                                {
                                    nAttrDic[attId] += attValue;
                                }
                            }
                        }
                        for (int i = 0; i < jieyuanBase.SpecialAttrIdListLength; i++)
                        {
                            int attId = jieyuanBase.GetSpecialAttrIdList(i);
                            int attValue = jieyuanBase.GetSpecialAttrValueList(i);
                            if (attId >= 0 && attValue >= 0)
                            {
                                if (!nAttrDic.ContainsKey(attId))
                                {
                                    nAttrDic.Add(attId, attValue);
                                }
                                else
                                {
                                    nAttrDic[attId] += attValue;
                                }
                            }
                        }
                        for (int i = 0; i < jieyuanLevel.AttrIdListLength; i++)
                        {
                            int attId = jieyuanLevel.GetAttrIdList(i);
                            int attValue = jieyuanLevel.GetAttrValueList(i);
                            if (attId >= 0 && attValue >= 0)
                            {
                                if (!nAttrDic.ContainsKey(attId))
                                {
                                    nAttrDic.Add(attId, attValue);
                                }
                                else
                                {
                                    nAttrDic[attId] += attValue;
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 计算界元套装属性
    /// </summary>
    void CalcSuitAttr()
    {
        // For each suit id in JieYuanSuitDict, the number of pieces held (the value's Count)
        // decides how many suit bonus tiers apply. The tier ids are read from the start of the
        // suit's SuitIDList.
        var suitIdList = JieYuanData.JieYuanSuitDict.GetEnumerator();
        while (suitIdList.MoveNext())
        {
            int suitId = suitIdList.Current.Key;
            FB_JieYuanSuitInfo info = FB_JieYuanSuitInfoProvider.Instance.GetDataById(suitId);
            if (info != null)
            {
                int count = suitIdList.Current.Value.Count;
                // 2-3 pieces give tier 0, 4-5 give tiers 0-1, 6-7 give 0-2, 8-9 give 0-3, and
                // exactly 10 give 0-4. Fewer than 2 or more than 10 add nothing. For example, 7
                // pieces apply the first three tier ids.
                if (count >= 2 && count < 4)
                {
                    int suitAttrId = info.GetSuitIDList(0);
                    AddSuitAttr(suitAttrId, nAttrDic);
                }
                else if (count >= 4 && count < 6)
                {
                    int suitAttrId = info.GetSuitIDList(0);
                    int suitAttrId2 = info.GetSuitIDList(1);
                    AddSuitAttr(suitAttrId, nAttrDic);
                    AddSuitAttr(suitAttrId2, nAttrDic);
                }
                else if (count >= 6 && count < 8)
                {
                    int suitAttrId = info.GetSuitIDList(0);
                    int suitAttrId2 = info.GetSuitIDList(1);
                    int suitAttrId3 = info.GetSuitIDList(2);
                    AddSuitAttr(suitAttrId, nAttrDic);
                    AddSuitAttr(suitAttrId2, nAttrDic);
                    AddSuitAttr(suitAttrId3, nAttrDic);
                }
                else if (count >= 8 && count < 10)
                {
                    int suitAttrId = info.GetSuitIDList(0);
                    int suitAttrId2 = info.GetSuitIDList(1);
                    int suitAttrId3 = info.GetSuitIDList(2);
                    int suitAttrId4 = info.GetSuitIDList(3);
                    AddSuitAttr(suitAttrId, nAttrDic);
                    AddSuitAttr(suitAttrId2, nAttrDic);
                    AddSuitAttr(suitAttrId3, nAttrDic);
                    AddSuitAttr(suitAttrId4, nAttrDic);
                }
                else if (count == 10)
                {
                    int suitAttrId = info.GetSuitIDList(0);
                    int suitAttrId2 = info.GetSuitIDList(1);
                    int suitAttrId3 = info.GetSuitIDList(2);
                    int suitAttrId4 = info.GetSuitIDList(3);
                    int suitAttrId5 = info.GetSuitIDList(4);
                    AddSuitAttr(suitAttrId, nAttrDic);
                    AddSuitAttr(suitAttrId2, nAttrDic);
                    AddSuitAttr(suitAttrId3, nAttrDic);
                    AddSuitAttr(suitAttrId4, nAttrDic);
                    AddSuitAttr(suitAttrId5, nAttrDic);
                }
            }
        }
        suitIdList.Dispose();
    }

    /// <summary>
    /// 增加界元百分比属性
    /// </summary>
    /// <param name="nSuitAttrId"></param>
    /// <param name="nAttrDic"></param>
    void AddSuitAttr(int nSuitAttrId, Dictionary<int, int> nAttrDic)
    {
        // A missing suit row adds nothing. Otherwise each pair with a non-negative id and value is
        // summed into the passed dictionary, which CalcSuitAttr fills from the nAttrDic field.
        FB_JieYuanSuit data = FB_JieYuanSuitProvider.Instance.GetDataById(nSuitAttrId);
        if (data == null)
        {
            return;
        }
        for (int i = 0; i < data.AttrIdListLength; i++)
        {
            int attId = data.GetAttrIdList(i);
            int attValue = data.GetAttrValueList(i);
            if (attId >= 0 && attValue >= 0)
            {
                if (!nAttrDic.ContainsKey(attId))
                {
                    nAttrDic.Add(attId, attValue);
                }
                else
                {
                    nAttrDic[attId] += attValue;
                }
            }
        }
    }

    /// <summary>
    /// 计算界元槽位共鸣属性
    /// </summary>
    void CalcSlotResonanceAttr()
    {
        // Sums the strengthen levels of the components of all equipped units; a unit whose base
        // row is missing contributes nothing.
        int sumlv = 0;
        for (int i = 0; i < JieYuanData.EquipList.Count; i++)
        {
            var equip = JieYuanData.EquipList[i];
            if (equip != null)
            {
                FB_JieYuanBase jieyuanBase = FB_JieYuanBaseProvider.Instance.GetDataById(equip.Id);
                if (jieyuanBase != null)
                {
                    // StrengthenLevel is indexed from zero while components start at 1, so
                    // component 1 reads index 0.
                    sumlv += JieYuanData.StrengthenLevel[jieyuanBase.Component - 1];
                }
            }
        }
        // Picks the resonance tier for sumlv, expecting ListData ordered by rising MinLevel with
        // consecutive IDs. The loop stops at the first tier whose MinLevel is above sumlv, and the
        // applied tier is then the one with the ID before it. If nothing stops the loop, data is
        // the last entry, and that entry itself applies when sumlv reaches its MinLevel.
        List<FB_JieYuanSlotResonance> nListData = FB_JieYuanSlotResonanceProvider.Instance.ListData;
        FB_JieYuanSlotResonance data = null; ;
        if (nListData != null)
        {
            for (int i = 0; i < nListData.Count; i++)
            {
                data = nListData[i];
                if (data != null && sumlv < data.MinLevel)
                {
                    break;
                }
            }
            if (data == null)
            {
                return;
            }
            // Take tiers ID 1-3 at MinLevel 10, 20 and 30. sumlv 25 stops at ID 3 and applies ID
            // 2. sumlv 35 runs through, keeps ID 3 and applies it. sumlv 5 stops at ID 1 and looks
            // up ID 0, adding attributes only if that lookup returns a row.
            FB_JieYuanSlotResonance preData = FB_JieYuanSlotResonanceProvider.Instance.GetDataById(data.ID - 1);
            if (sumlv >= data.MinLevel)
            {
                preData = data;
            }
            if (preData != null)
            {
                for (int i = 0; i < preData.AttrIDListLength; i++)
                {
                    int attId = preData.GetAttrIDList(i);
                    int attValue = preData.GetAttrValueList(i);
                    // Only the id is checked here, so resonance values are summed whatever their
                    // sign.
                    if (attId >= 0)
                    {
                        if (!nAttrDic.ContainsKey(attId))
                        {
                            nAttrDic.Add(attId, attValue);
                        }
                        else
                        {
                            nAttrDic[attId] += attValue;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 计算精灵属性
    /// </summary>
    void CalcJieSoulAttr()
    {
        FB_JieSoulStone data = null;
        // Each soul stone in the player's list adds its table attributes multiplied by the stone's
        // level; for example, value 15 at level 4 adds 60. A stone with no table row is skipped.
        List<SMDJieSoulStoneUnit> dataList = GameManager.gameManager.PlayerDataPool.JieSoulStoneData.JieSoulStoneList;
        for (int i = 0; i < dataList.Count; i++)
        {
            SMDJieSoulStoneUnit unit = dataList[i];
            data = FB_JieSoulStoneProvider.Instance.GetDataById(unit.Id);
            if (data != null)
            {
                for (int j = 0; j < data.AttrIDListLength; j++)
                {
                    int attId = data.GetAttrIDList(j);
                    int attValue = data.GetAttrList(j);
                    if (attId >= 0 && attValue >= 0)
                    {
                        if (!nAttrDic.ContainsKey(attId))
                        {
                            nAttrDic.Add(attId, attValue * unit.Level);
                        }
                        else
                        {
                            nAttrDic[attId] += attValue * unit.Level;
                        }
                    }
                }
            }
        }
    }

    void Init()
    {
        //计算属性
        CalcJieYuanAttr();
        CalcSuitAttr();
        CalcSlotResonanceAttr();
        CalcJieSoulAttr();

        // All four sources must be summed before this point. Ids 0, 30 and 31 go first in that
        // order, and every other id follows in ascending order. For example, totals for ids 12,
        // 30, 5 and 0 become rows in the order 0, 30, 5, 12.
        var enumerator = nAttrDic.GetEnumerator();
        Dictionary<int, int> nNewAttrDic = new Dictionary<int, int>();
        List<int> nNewAttrList = new List<int>();
        while (enumerator.MoveNext())
        {
            int attId = enumerator.Current.Key;
            if (attId != 0 && attId != 30 && attId != 31)
            {
                nNewAttrList.Add(attId);
            }
        }
        nNewAttrList.Sort(CompareTo);
        // 战斗力 百分比 加血上限
        if (nAttrDic.ContainsKey(0))
            nNewAttrDic.Add(0, nAttrDic[0]);
        if (nAttrDic.ContainsKey(30))
            nNewAttrDic.Add(30, nAttrDic[30]);
        if (nAttrDic.ContainsKey(31))
            nNewAttrDic.Add(31, nAttrDic[31]);
        for (int i = 0; i < nNewAttrList.Count; i++)
        {
            int attId = nNewAttrList[i];
            nNewAttrDic.Add(attId, nAttrDic[attId]);
        }
        enumerator.Dispose();
        int i2 = 0;
        var enumerator2 = nNewAttrDic.GetEnumerator();
        while (enumerator2.MoveNext())
        {
            // The entry's id selects both the client dictionary name and, cast to EPropertyType,
            // how UIManager formats the value.
            string name = StrDictionary.GetClientDictionaryString(enumerator2.Current.Key);
            string value = UIManager.GetAttrValueTxt(enumerator2.Current.Value, (EPropertyType)enumerator2.Current.Key, 0);
            GameObject go;
            // The first row reuses the grid's existing child 0, and every later row is a new clone
            // of m_AttrLabelGo under the grid. With no totals at all, no label is written and
            // child 0 keeps its prefab text.
            if (i2 == 0) //第一个
            {
                go = m_Grid.GetChild(0).gameObject;
            }
            else
            {
                go = NGUITools.AddChild(m_Grid.gameObject, m_AttrLabelGo, false);
            }

            // The NGUI color tag colors the plus sign and the value, while the name keeps the
            // label's own color.
            go.GetComponent<UILabel>().text = string.Format("{0} [5fffb9ff]+{1}", name, value);
            i2++;
        }
        enumerator2.Dispose();
        // Reposition lays out the added children, and ResetPosition then moves the scroll view
        // back to the start of the content.
        m_Grid.Reposition();
        m_ScrollView.ResetPosition();

    }

    /// <summary>
    /// Plain ascending comparison of ids, used to sort nNewAttrList.
    /// </summary>
    private int CompareTo(int nId1, int nId2)
    {
        if (nId1 == nId2)
        {
            return 0;
        }

        if (nId1 < nId2)
        {
            return -1;
        }

        return 1;
    }

    #region UI事件
    //关闭界面
    public void CloseUI()
    {
        // Closes this form through UIManager using its UIInfo id.
        UIManager.CloseUI((int)UIInfo.JieYuanAttrForm);
    }
    #endregion
}
