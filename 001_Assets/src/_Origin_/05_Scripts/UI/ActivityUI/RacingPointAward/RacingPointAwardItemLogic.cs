/*
 * Fills one row of the racing point reward list from a FB_XingYuReward entry: background, point
 * icon and name, and a grid of reward items. InitInspector, run from Awake, binds widgets by fixed
 * AttributeList indexes, so InitInfo only works after Awake. Grid cells are reused and surplus
 * ones hidden, so a row can be refilled with another entry.
 */
using Shark;
using UnityEngine;

public class RacingPointAwardItemLogic : ComponentBase
{
    private GameObject m_ObjBg;
    private UIScrollView m_Scroll_AwardList;
    private UIGrid m_Grid_AwardList;
    private GameObject m_AwardItem;

    private UILabel m_PointName;
    private UISprite m_PointIcon;

    /// <summary>
    /// Passed to UIItemCtrl.ChangeItem for every reward cell; read once in InitInspector from the
    /// item show type list for id 18002.
    /// </summary>
    private int m_BitNum;

    public override void Awake()
    {
        InitInspector();
    }

    public override void OnEnable()
    {
    }

    public override void OnDisable()
    {
    }

    private void InitInspector()
    {
        var list = GetAttrList();
        m_ObjBg = list.m_lstGameObj[0];
        m_Scroll_AwardList = list.m_lstGameObj[1].GetComponent<UIScrollView>();
        m_Grid_AwardList = list.m_lstGameObj[2].GetComponent<UIGrid>();
        m_AwardItem = list.m_lstGameObj[3];
        m_PointName = list.m_lstLabel[0];
        m_PointIcon = list.m_lstSprite[0];
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(18002);
    }

    public void InitInfo(FB_XingYuReward _XingYuReward)
    {
        if (_XingYuReward == null)
        {
            return;
        }

        SetObjBgShow(_XingYuReward.ID);
        SetPointIcon(_XingYuReward.ID);
        SetAwardList(_XingYuReward);
    }

    /// <summary>
    /// Odd IDs show the background and even IDs hide it, so consecutive rows alternate: ID 3 shows
    /// it, ID 4 hides it.
    /// </summary>
    private void SetObjBgShow(int index)
    {
        if(index%2==1)
        {
            if (!(m_ObjBg.activeSelf))
            {
                m_ObjBg.SetActive(true);
            }
        }
        else
        {
            if (m_ObjBg.activeSelf)
            {
                m_ObjBg.SetActive(false);
            }
        }
    }

    /// <summary>
    /// ID 2 gives the sprite "PointIcon_2"; the name comes from dictionary entry 1662810 + ID - 1,
    /// so ID 1 reads 1662810, the first of the entries RacingPointAwardLogic uses for its point
    /// labels.
    /// </summary>
    private void SetPointIcon(int index)
    {
        var builder = MyStrBuilder.Get();
        builder.Append("PointIcon_");
        builder.Append(index);
        string sIcnoName = builder.ToString();
        MyStrBuilder.Recycle(builder);

        m_PointIcon.spriteName = sIcnoName;
        m_PointName.text = StrDictionary.GetClientDictionaryString(1662810 + index-1);
    }

    private void SetAwardList(FB_XingYuReward _XingYuReward)
    {
        if (_XingYuReward == null)
        {
            if (m_Scroll_AwardList.gameObject.activeSelf)
            {
                m_Scroll_AwardList.gameObject.SetActive(false);
            }
            return;
        }
        else
        {
            if (!(m_Scroll_AwardList.gameObject.activeSelf))
            {
                m_Scroll_AwardList.gameObject.SetActive(true);
            }
        }

        // itemCount counts only shown rewards and is also the index of the next child to reuse;
        // cells are cloned from m_AwardItem only when existing children run out.
        var itemCount = 0;
        for (int i = 0; i < _XingYuReward.RewardListLength; i++)
        {
            // A reward ID of -1 is skipped without taking a cell.
            if (_XingYuReward.GetRewardList(i) != -1)
            {
                GameObject _item;
                if (itemCount < m_Grid_AwardList.transform.childCount)
                {
                    _item = m_Grid_AwardList.transform.GetChild(itemCount).gameObject;
                }
                else
                {
                    _item = NGUITools.AddChild(m_Grid_AwardList.gameObject, m_AwardItem);
                }
                itemCount++;
                if (!(_item.activeSelf))
                {
                    _item.SetActive(true);
                }
                var _UIItemCtrl = this.CheckAndAddComp<UIItemCtrl>(_item);
                var _item_info = _UIItemCtrl.Item;
                if(_item_info == null)
                {
                    _item_info = new Games.Item.CItem();
                }
                // The cell's existing CItem is reused, so CleanUp clears old values before the ID
                // and the count from the same ParamList slot are set.
                _item_info.CleanUp();
                _item_info.ItemId = _XingYuReward.GetRewardList(i);
                _item_info.ItemCount = _XingYuReward.GetParamList(i);
                _UIItemCtrl.ChangeItem(_item_info, m_BitNum);
                _UIItemCtrl.SetBtnOnClickNoneBtn();
            }
        }

        // Hides children left from an earlier, longer list before the grid re-lays out.
        for (int i = itemCount; i < m_Grid_AwardList.transform.childCount; i++)
        {
            GameObject _item = m_Grid_AwardList.transform.GetChild(i).gameObject;
            if (_item.activeSelf)
            {
                _item.SetActive(false);
            }
        }

        m_Grid_AwardList.Reposition();
        m_Scroll_AwardList.ResetPosition();
    }
}
