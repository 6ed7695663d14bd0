/*
 * Builds one entry of an equipment-fusion tip: a set name, an activated count out of 10, and a
 * grid with one row per attribute bonus. Awake creates a holder node and takes the labels, grid
 * and row template from the attribute list, so it must run before Init. Init looks up the base
 * record and the current count. It then calls SaveAttrData to merge suit bonuses and the player's
 * fusion entries into two parallel lists, and fills one grid row per list index.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Client;
using Shark;
using UnityEngine;

public class EquipFusionTipsAttrItem : ComponentBase
{
    private UILabel m_suitName;
    private UILabel m_suitCount;

    private UIGrid m_attrGrid;
    private GameObject m_attrPref;

    /// <summary>
    /// Parallel to m_AllAttNum: index k holds an attribute id here and its summed value there, each
    /// id at most once.
    /// </summary>
    private List<int> m_AllAtt;
    private List<int> m_AllAttNum;
    /// <summary>
    /// Made once in Awake and passed to the NGUITools row helpers as the holder node for the grid
    /// rows.
    /// </summary>
    GameObject itemRoot01;

    public override void Awake()
    {
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        InitAttr();
    }


    /// <summary>
    /// Depends on the attribute list's order: object 0 holds the grid, object 1 is the row
    /// template, label 0 shows the name and label 1 the count.
    /// </summary>
    void InitAttr()
    {        
        AttributeList attrList = GetAttrList();
        List<UILabel> labelList = attrList.m_lstLabel;
        List<GameObject> objList = attrList.m_lstGameObj;
        m_attrGrid = objList[0].GetComponent<UIGrid>();
        m_attrPref = objList[1];

        m_suitName = labelList[0];
        m_suitCount = labelList[1];
    }

    /// <summary>
    /// Returns with nothing changed if baseId has no base record.
    /// </summary>
    public void Init(int baseId)
    {
        FB_EquipFusionBase equipFusionBase = FB_EquipFusionBaseProvider.Instance.GetDataById(baseId);
        if (equipFusionBase == null)
            return;

        int curNum = GameManager.gameManager.EquipFusionManager.GetSuitCount(baseId);
        m_suitName.text = equipFusionBase.Name + StrDictionary.GetClientDictionaryString(60000041);

        //当前类型激活个数
        {
            StringBuilder strBuilder = MyStrBuilder.Get();
            strBuilder.Append("(");
            strBuilder.Append(curNum);
            strBuilder.Append("/");
            strBuilder.Append(10);
            strBuilder.Append(")");

            string finalTxt = strBuilder.ToString();
            MyStrBuilder.Recycle(strBuilder);

            m_suitCount.text = finalTxt;
        }

        // The suit rows run from baseId*100 up to but not including the end; baseId 3 with curNum
        // 2 reads rows 300 and 301, and curNum 0 reads none.
        SaveAttrData(baseId, baseId * 100, baseId * 100 + curNum);

        //初始化Attr列表
        {
            // Hides existing rows first so rows filled by an earlier Init do not stay visible.
            NGUITools.HideChildren(m_attrGrid, itemRoot01, 0);

            for (int i = 0; i < m_AllAtt.Count; ++i)
            {
                // One row per distinct attribute id, in the order the id was first met in
                // SaveAttrData.
                Transform item = NGUITools.GetChild(m_attrGrid.gameObject, itemRoot01, m_attrPref).transform;

               UILabel attrName = item.Find("Attr").GetComponent<UILabel>();
               UILabel num = item.Find("Cur").GetComponent<UILabel>();
               attrName.text = UIManager.GetAttrNameById(m_AllAtt[i]);
               UITool.AdjustLabelXSpace(attrName, "：");

               StringBuilder strBuilder = MyStrBuilder.Get();
               strBuilder.Append("+ ");
               strBuilder.Append(UIManager.GetAttrValueTxt(m_AllAttNum[i], (EPropertyType)m_AllAtt[i]));
               string finalTxt = strBuilder.ToString();
               MyStrBuilder.Recycle(strBuilder);

               num.text = finalTxt;
            }
        }

        // Re-lays out the grid after its rows are filled.
        m_attrGrid.Reposition();
    }


    /// <summary>
    /// Rebuilds both lists on every call and skips negative ids. A repeated id adds to its existing
    /// entry, so id 5 with values 10 and 20 gives one entry worth 30.
    /// </summary>
    void SaveAttrData(int baseId, int fusionStartId, int fusionEndId)
    {
        m_AllAtt = new List<int>();
        m_AllAttNum = new List<int>();
       
        for (int i = fusionStartId; i < fusionEndId; i++)
        {
            FB_EquipFusionAttr element = FB_EquipFusionAttrProvider.Instance.GetDataById(i);
            if (element == null)
                continue;

            for (int j = 0; j < element.SuitAttrIdListLength; j++)
            {
                if (element.GetSuitAttrIdList(j) >= 0)
                {
                    if (m_AllAtt.Contains(element.GetSuitAttrIdList(j)))
                    {
                        for(int k = 0; k < m_AllAtt.Count; ++k)
                        {
                            if(m_AllAtt[k] == element.GetSuitAttrIdList(j))
                            {
                                m_AllAttNum[k] += element.GetSuitAttrValueList(j);
                                break;
                            }
                        }                        
                    }
                    else
                    {
                        m_AllAtt.Add(element.GetSuitAttrIdList(j));
                        m_AllAttNum.Add(element.GetSuitAttrValueList(j));
                    }
                }
            }
        }

        // Second pass: adds the per-piece AttrIdList values of the player's fusion entries for
        // this base into the same lists, after the suit bonuses.
        List<SMDEquipFusionData> datas = GameManager.gameManager.PlayerDataPool.EquipFusionData;
        for (int i = 0; i < datas.Count; ++i)
        {
            if (datas[i].FustionBaseId != baseId)
                continue;          

            for (int j = 0; j < datas[i].EquipFusionIdList.Count; ++j)
            {
                FB_EquipFusionAttr element = FB_EquipFusionAttrProvider.Instance.GetDataById(datas[i].EquipFusionIdList[j]);
                if (element == null)
                    continue;

                for (int k = 0; k < element.AttrIdListLength; k++)
                {
                    if (element.GetAttrIdList(k) >= 0)
                    {
                        if (m_AllAtt.Contains(element.GetAttrIdList(k)))
                        {
                            for (int m = 0; m < m_AllAtt.Count; ++m)
                            {
                                if (m_AllAtt[m] == element.GetAttrIdList(k))
                                {
                                    m_AllAttNum[m] += element.GetAttrValueList(k);
                                    break;
                                }
                            }
                        }
                        else
                        {
                            m_AllAtt.Add(element.GetAttrIdList(k));
                            m_AllAttNum.Add(element.GetAttrValueList(k));
                        }
                    }
                }
            }
        }
    }
}
