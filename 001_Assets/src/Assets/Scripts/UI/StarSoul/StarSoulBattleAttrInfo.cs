/*
 * Refreshes a panel of summed attribute bonuses and resonance entries for the units placed in
 * formation slots. UpdateInfo runs both parts from the player's star soul data and does not use
 * its two arguments. UpdateAttri sums each placed unit's level attributes into one total per
 * attribute, scaling them when the unit is on battle. It writes the totals into a fixed set of
 * label rows and shows the summed slot multiplier as a percentage. UpdateJBInfo counts placed
 * units per quality, marks each resonance row active when that count reaches its star count, sorts
 * the rows and fills the grid.
 */
using UnityEngine;
using Shark;
using System;
using System.Collections.Generic;
using Games.GlobeDefine;

/// <summary>
/// 上阵属性和三生石羁绊加成展示信息
/// </summary>
class StarSoulBattleAttrInfo : ComponentBase
{
    UILabel m_AtrTimesLabel;
    UILabel[] attrNameArray;
    UILabel[] attrValueArray;

    UIGrid mJBGrid;
    GameObject mJBPrefab;
    GameObject mHideItemRoot;

    public override void Awake()
    {
        base.Awake();

        // Label 0 is the multiplier text. Object 0 holds one child per attribute row, each with
        // AttrName and AttrValue labels. Objects 1 to 3 are the resonance grid, its entry prefab
        // and the root for hidden entries.
        AttributeList attrCtrl = GetAttrList();
        m_AtrTimesLabel = attrCtrl.m_lstLabel[0];
        var topAttriRoot = attrCtrl.m_lstGameObj[0];

        // 属性
        var topAttriTf = topAttriRoot.transform;
        // The row count also sets how many attribute columns UpdateAttri reads for each unit.
        attrNameArray = new UILabel[topAttriTf.childCount];
        attrValueArray = new UILabel[topAttriTf.childCount];
        for (int i=0; i<topAttriTf.childCount; ++i)
        {
            Transform attrItemTf = topAttriTf.GetChild(i);
            attrNameArray[i] = attrItemTf.Find("AttrName").GetComponent<UILabel>();
            attrValueArray[i] = attrItemTf.Find("AttrValue").GetComponent<UILabel>();
        }

        //羁绊技
        var jbRoot = attrCtrl.m_lstGameObj[1];
        mJBGrid = jbRoot.GetComponent<UIGrid>();
        mJBPrefab = attrCtrl.m_lstGameObj[2];
        mHideItemRoot = attrCtrl.m_lstGameObj[3];
    }

    public void UpdateInfo(int hjszId, int hjId)
    {
        UpdateAttri();
        UpdateJBInfo();
    }

    private void UpdateAttri()
    {
        StarSoulData starSoulData = GameManager.gameManager.PlayerDataPool.StarSoulData;
        List<SMDHunJiangShangZhenUnit> allShangZhenInfo = starSoulData.lstShangZhenUnitData;

        Dictionary<int, int> attrDic = new Dictionary<int, int>();
        float itemMutiplies = 0f;
        foreach (var unit in allShangZhenInfo)
        {
            // A HunJiangId of zero or more counts as a placed unit in this method.
            if (unit.HunJiangId >= 0)
            {
                int shangZhenWeiId = unit.Index; // 上阵位索引
                int hunJiangId = unit.HunJiangId;
                FB_HunJiangShangZhen baseInfo = FB_HunJiangShangZhenProvider.Instance.GetDataById(shangZhenWeiId);
                // The slot multiplier is added before the level row lookup, so it counts even when
                // that row is missing and the unit is skipped.
                itemMutiplies += baseInfo.ShangZhenAttrmultiple;

                SMDStarSoulDataUnit hunJiangUnit = starSoulData.GetHunJiangUnit(hunJiangId);
                // A unit with no stored data is treated as level 1.
                int hunjiangLevel = 1;
                if (hunJiangUnit != null)
                {
                    hunjiangLevel = hunJiangUnit.Level;
                }
                // Level rows are keyed by id times 100 plus level. For example, id 12 at level 3
                // reads row 1203.
                FB_StarSoulUnitLevel hunJiangLevelAttr = FB_StarSoulUnitLevelProvider.Instance.GetDataById(hunJiangId * 100 + hunjiangLevel);
                if (hunJiangLevelAttr == null)
                {
                    continue;
                }
                int idx = starSoulData.IsHunJiangOnBattle(hunJiangId); // 是否上阵
                FB_HunJiangShangZhen values = null;
                bool isOnBattle = false;
                if (idx != -1)
                {
                    values = FB_HunJiangShangZhenProvider.Instance.GetDataById(idx);
                    if (values != null)
                    {
                        isOnBattle = true;
                    }
                }

                // One attribute column is read per label row. Each attribute id gets its own
                // total, which starts at 0 the first time the id appears.
                for (int i=0; i< attrValueArray.Length; ++i)
                {
                    int attrValue = 0;

                    if (!attrDic.ContainsKey(hunJiangLevelAttr.GetAttrIdList(i)))
                    {
                        attrDic.Add(hunJiangLevelAttr.GetAttrIdList(i), 0);
                    }

                    if (isOnBattle)
                    {
                        // On battle, the value is multiplied by one plus the slot multiple and
                        // rounded, so 100 with multiple 0.2 becomes 120. Otherwise it is added
                        // unchanged.
                        attrValue = Mathf.RoundToInt(hunJiangLevelAttr.GetAttrValueList(i) * (values.ShangZhenAttrmultiple + 1));
                    }
                    else
                    {
                        attrValue = hunJiangLevelAttr.GetAttrValueList(i);
                    }
                    attrDic[hunJiangLevelAttr.GetAttrIdList(i)] += attrValue;
                }
            }
        }

        var enumerator = attrDic.GetEnumerator();
        int index = 0;
        while(enumerator.MoveNext())
        {
            // A negative attribute id hides the row at the current index without advancing the
            // index, so the next valid id writes into that row and shows it again.
            if (enumerator.Current.Key < 0)
            {
                attrValueArray[index].gameObject.SetActive(false);
                attrNameArray[index].gameObject.SetActive(false);
                continue;
            }

            attrValueArray[index].gameObject.SetActive(true);
            attrNameArray[index].gameObject.SetActive(true);
            string showValue = UIManager.GetAttrValueTxt(enumerator.Current.Value, (EPropertyType)enumerator.Current.Key);
            UIManager.SetLabel(attrNameArray[index], UITool.GetFormatAttrName(enumerator.Current.Key));
            UIManager.SetLabel(attrValueArray[index], showValue);
            ++index;
        }

        // The multiplier sum is shown times 100 with a percent sign. Two slots of 0.25 give 50%.
        m_AtrTimesLabel.text = StrDictionary.GetClientDictionaryString("#{2030038}", itemMutiplies * 100 + "%");
    }

    private void UpdateJBInfo()
    {
        StarSoulData starSoulData = GameManager.gameManager.PlayerDataPool.StarSoulData;
        List<SMDHunJiangShangZhenUnit> allShangZhenInfo = starSoulData.lstShangZhenUnitData;

        Dictionary<int, int> jmDic = new Dictionary<int, int>();
        foreach (var unit in allShangZhenInfo)
        {
            // Units with an id above zero are counted per quality, taken from their base row. Each
            // quality key starts at 0.
            if (unit.HunJiangId > 0)
            {
                FB_StarSoulUnitBase hunjiangData = FB_StarSoulUnitBaseProvider.Instance.GetDataById(unit.HunJiangId);
                if (!jmDic.ContainsKey(hunjiangData.Quality))
                {
                    jmDic.Add(hunjiangData.Quality, 0);
                }
                jmDic[hunjiangData.Quality]++;
            }
        }

        // 显示
        List<StarSoulHJGM> showData = new List<StarSoulHJGM>();
        List<FB_HunJiangGongMing> allData = FB_HunJiangGongMingProvider.Instance.ListData;
        foreach (var data in allData)
        {
            bool isActive = false;
            int curCount = 0;
            // An entry is active when the placed units of its quality number at least its
            // StarCount. With StarCount 3, three units of that quality activate it and two do not.
            if (jmDic.TryGetValue(data.Quality, out curCount) && curCount >= data.StarCount)
            {
                isActive = true;
            }
            showData.Add(new StarSoulHJGM(data, isActive, GetQuantityDesc(data.Quality)));
        }

        // 排序
        showData.Sort((StarSoulHJGM a, StarSoulHJGM b) => 
        {
            // Active entries come first. Within the same state, higher quality sorts first because
            // b minus a is negative when a is higher.
            if (a.mIsActive != b.mIsActive) // 已激活
            {
                return a.mIsActive ? -1 : 1;
            }
            else // 高品质优先
            {
                return b.mData.Quality - a.mData.Quality;
            }
        });

        // 刷新UI
        NGUITools.HideChildren(mJBGrid.gameObject, mHideItemRoot);
        int index = 0;
        foreach(var data in showData)
        {
            var go = NGUITools.GetChild(mJBGrid, mHideItemRoot, mJBPrefab);
            go.name = index.ToString();
            var entry = CheckAndAddComp<StarSoulMutualBenefit>(go);
            entry.UpdateInfo(data);
            ++index;
        }
        mJBGrid.Reposition();
    }

    /// <summary>
    /// 获取珍品阶级文字
    /// </summary>
    /// <param name="quantity"></param>
    /// <returns></returns>
    public string GetQuantityDesc(int quantity)
    {
        // Quality values outside the six listed cases return an empty string.
        string str = string.Empty;
        switch (quantity)
        {
            case (int)EStarSoulJingLei.Jing_lei_N:
                str = "N";
                break;
            case (int)EStarSoulJingLei.Jing_lei_R:
                str = "R";
                break;
            case (int)EStarSoulJingLei.Jing_lei_SR:
                str = "SR";
                break;
            case (int)EStarSoulJingLei.Jing_lei_SSR:
                str = "SSR";
                break;
            case (int)EStarSoulJingLei.Jing_lei_UR:
                str = "UR";
                break;
            case (int)EStarSoulJingLei.Jing_lei_URPlus:
                str = "UR+";
                break;
        }
        return str;
    }
}
