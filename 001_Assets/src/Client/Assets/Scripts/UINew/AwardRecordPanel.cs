/*
 * Fills a scrollable table with reward records, one label per record giving the player name and
 * the reward items. Awake binds the widgets and creates itemRoot01, which Init hands to NGUITools
 * when hiding old rows and fetching new ones, so Init relies on Awake having run.
 */
using Fantasy;
using Shark;
using System.Collections.Generic;
using UnityEngine;

public class AwardRecordPanel : ComponentBase
{
    private GameObject ItemPrefab;

    private UIScrollView m_ScrollView;

    private UITable m_Grid;

    private GameObject m_Notice;

    private GameObject itemRoot01;

    private void InitInspector()
    {
        AttributeList attrList = GetAttrList();
        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickClose));
        m_Notice = attrList.m_lstGameObj[1];
        ItemPrefab = attrList.m_lstGameObj[2];
        m_ScrollView = attrList.m_lstGameObj[3].GetComponent<UIScrollView>();
        m_Grid = attrList.m_lstGameObj[4].GetComponent<UITable>();
    }

    public override void Awake()
    {
        InitInspector();
        OnEnable();
        Start();
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        OnDisable();
    }

    private void Start()
    {
    }

    public override void OnEnable()
    {
    }

    public override void OnDisable()
    {
    }

    private void OnClickClose()
    {
        SetRootObjActive(active: false);
    }

    /// <summary>
    /// Each row uses dictionary string 30076007 with the player name and a reward text built from
    /// parallel lists, so ItemCountList needs as many entries as ItemIdList; items A and B with
    /// counts 2 and 5 give "A*2 B*5 ".
    /// </summary>
    public void Init(List<SMDRewardDrop> data)
    {
        NGUITools.HideChildren(m_Grid.gameObject, itemRoot01);
        for (int i = 0; i < data.Count; i++)
        {
            GameObject child = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, ItemPrefab);
            string rewardText = "";
            for (int j = 0; j < data[i].ItemIdList.Count; j++)
            {
                FB_CommonItem dataById = FB_CommonItemProvider.Instance.GetDataById(data[i].ItemIdList[j]);
                rewardText = rewardText + dataById.Name + "*" + data[i].ItemCountList[j] + " ";
            }
            child.GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(30076007, data[i].PlayerName, rewardText);
        }
        // The table is laid out before the scroll view is reset, so the reset sees the final row
        // positions.
        m_Grid.Reposition();
        m_ScrollView.ResetPosition();
        m_Notice.SetActive(value: false);
    }
}
