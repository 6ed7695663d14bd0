/*
 * Shows a popup listing attribute bonuses from heroes, for one group or for every group. It opens
 * through Event_ShowShenWangMainAttrPanel carrying a group id. UpdateView clears two parallel
 * lists of attribute ids and values, fills them from ShenWangDianData with each hero's upgrade and
 * equipment attributes, and then writes one label row per entry. Rows reuse existing children, new
 * ones are cloned from a template, and leftover rows are hidden.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;

public class ShenWangDianAttrSource : ComponentBase
{

    #region Attribute

    #endregion

    #region LogicObj

    #endregion

    #region Data

    /// <summary>
    /// This and the fields below are bound by position in InitAttributes.
    /// </summary>
    private UIScrollView m_Scroll_AttrList;

    private GameObject m_Obj_AttrListRoot;

    private UIGrid m_Grid_AttrList;

    private GameObject m_Item_Attr;

    private UILabel m_lb_Title;

    private ShenWangDianData m_ShenWangDianData;

    //属性Id列表
    private List<int> m_AttrIdList;

    //属性值列表
    private List<int> m_AttrValueList;

    //当前显示的分组id
    private int m_GroupId;
    #endregion

    #region 初始化
    public override void Awake()
    {
        InitAttributes();
        InitData();
        OnEnable();
        Start();
    }

    private void InitAttributes()
    {
        AttributeList the_sAttributeList = transform.GetComponent<AttributeList>();
        // Game object 0 holds the scroll view, 1 the grid root, and 2 the row template; label 0 is
        // the title, and button 0 closes the popup.
        m_Scroll_AttrList = the_sAttributeList.m_lstGameObj[0].GetComponent<UIScrollView>();
        m_Obj_AttrListRoot = the_sAttributeList.m_lstGameObj[1];
        m_Grid_AttrList = m_Obj_AttrListRoot.GetComponent<UIGrid>();
        m_Item_Attr = the_sAttributeList.m_lstGameObj[2];
        m_lb_Title = the_sAttributeList.m_lstLabel[0];
        the_sAttributeList.m_lstUIButton[0].onClick.Add(new EventDelegate(Close));
    }

    private void InitData()
    {
        // -1 is the all-groups value accepted by UpdateView.
        m_GroupId = -1;
        m_AttrIdList = new List<int>();
        m_AttrValueList = new List<int>();
        m_ShenWangDianData = GameManager.Instance.PlayerDataPool.ShenWangDianData;
    }

    private void Start()
    { }
    #endregion

    #region 功能方法
    /// <summary>
    /// 更新分组属性
    /// </summary>
    /// <param name="groupId">分组Id，-1表示显示所有分组的属性</param>
    private void UpdateView(int groupId)
    {
        // The lists are parallel, so index i of the id list pairs with index i of the value list;
        // they are cleared so that a new group does not add to the previous one.
        m_GroupId = groupId;
        m_AttrIdList.Clear();
        m_AttrValueList.Clear();
        //获取属性列表
        if (groupId == -1)
        {
            // All groups means every row in FB_HuanJingTypeProvider.ListData, each one handled
            // like a single group.
            GetAllGroupAttr();
        }
        else
        {
            GetGroupAttr(groupId);
        }
        //更新属性显示
        UpdateAttrShow();
    }

    /// <summary>
    /// 查看所有分组的属性
    /// </summary>
    private void GetAllGroupAttr()
    {
        var list = FB_HuanJingTypeProvider.Instance.ListData;
        for (int i = 0; i < list.Count; ++i)
        {
            GetGroupAttr(list[i].Id);
        }
    }
    /// <summary>
    /// 分组属性统计
    /// </summary>
    /// <param name="groupId"></param>
    private void GetGroupAttr(int groupId)
    {
        var list = m_ShenWangDianData.GetHerosByType(groupId);
        //神王属性统计
        if (null != list)
        {
            for (int i = 0; i < list.Count; ++i)
            {
                // Both calls receive the same two lists by ref, so entries accumulate across every
                // hero and, in the all-groups case, across groups.
                m_ShenWangDianData.GetOneHeroUpAttrList(list[i].Id,
                    ref m_AttrIdList, ref m_AttrValueList);

                m_ShenWangDianData.GetOneHeroEquipAttrList(list[i].Id,
                    ref m_AttrIdList, ref m_AttrValueList);
            }
        }
    }

    private void UpdateAttrShow()
    {
        for (int i = 0; i < m_AttrIdList.Count; ++i)
        {
            GameObject goItem;
            // Rows are reused by index, and the template is cloned only for the extra ones: with 5
            // attributes and 3 children, 3 are reused and 2 are added.
            if (i < m_Obj_AttrListRoot.transform.childCount)
            {
                goItem = m_Obj_AttrListRoot.transform.GetChild(i).gameObject;
            }
            else
            {
                goItem = NGUITools.AddChild(m_Obj_AttrListRoot, m_Item_Attr, false);
            }

            UIChecker.SetActive(goItem, true);
            var lbText = goItem.GetComponent<UILabel>();

            int attrId = m_AttrIdList[i];
            string nameTxt = UITool.GetFormatAttrName(attrId) + ":";
            string valueTxt = UIManager.GetAttrValueTxt(m_AttrValueList[i],
                (EPropertyType) attrId);
            // Each row reads as the name with a colon, then a colored +value, using NGUI color
            // markup.
            lbText.text = string.Format("{0} [5fffb9ff]+{1}[-]", nameTxt, valueTxt);
        }

        // Surplus rows are hidden rather than destroyed: with 2 attributes and 5 children,
        // children 2 to 4 are deactivated.
        if (m_AttrIdList.Count < m_Obj_AttrListRoot.transform.childCount)
        {
            for (int i = m_AttrIdList.Count;
                i < m_Obj_AttrListRoot.transform.childCount;
                ++i)
            {
                UIChecker.SetActive(m_Obj_AttrListRoot.transform.GetChild(i).gameObject,
                    false);
            }
        }
    }
    #endregion

    #region Function - aspect

    public override void OnDestroy()
    {
        OnDisable();
    }

    public override void OnEnable()
    {
        // The event's int argument is the group id, which goes straight into UpdateView.
        CEventManager.Instance.RegisterEvent<int>(
            EEventType.Event_ShowShenWangMainAttrPanel,
            UpdateView);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(
            EEventType.Event_ShowShenWangMainAttrPanel,
            UpdateView);
    }
    #endregion

    #region 响应事件

    public void Close()
    {
        UIManager.CloseUI(630);//630:神王界面属性来源
    }
    #endregion
}
