/*
 * Panel that lists display items from a marriage show row in a grid and closes by hiding its root
 * object. InitAttr binds the grid, a time label and the close button. InitItemList reads row 5 and
 * fills grid children in order with every entry whose id is not -1. It then hides the remaining
 * children and repositions the grid.
 */
using Games.Item;
using Shark;
using UnityEngine;

public class MarryLoveGift : ComponentBase
{
    private UIGrid m_Gird;

    private int m_BitNum;

    public UILabel m_TimeLabel;

    public override void Awake()
    {
        InitAttr();
    }

    private void InitAttr()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(11504);
        AttributeList attrList = GetAttrList();
        m_Gird = attrList.m_lstGameObj[0].GetComponent<UIGrid>();
        m_TimeLabel = attrList.m_lstLabel[0];
        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(ClosePanel));
    }

    private void ClosePanel()
    {
        SetRootObjActive(active: false);
    }

    private void InitItemList()
    {
        FB_MarryShowItem dataById = FB_MarryShowItemProvider.Instance.GetDataById(5);
        if (dataById != null)
        {
            int shownCount = 0;
            Transform gridTrans = m_Gird.transform;
            // shownCount advances only for real entries, so ids 10, -1, 12 fill children 0 and 1
            // and leave no visible gap.
            for (int i = 0; i < dataById.ItemIDListLength; i++)
            {
                if (dataById.GetItemIDList(i) != -1)
                {
                    GameObject itemObj = gridTrans.GetChild(shownCount).gameObject;
                    itemObj.SetActive(value: true);
                    UIItemCtrl uIItemCtrl = CheckAndAddComp<UIItemCtrl>(itemObj);
                    CItem item = new CItem { ItemId = dataById.GetItemIDList(i), ItemCount = dataById.GetItemCountList(i) };
                    uIItemCtrl.ChangeItem(item, m_BitNum);
                    uIItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
                    shownCount++;
                }
            }

            // Children left over from a longer earlier fill are hidden here, so Reposition lays
            // out only the shown items.
            for (int j = shownCount; j < gridTrans.childCount; j++)
            {
                gridTrans.GetChild(j).gameObject.SetActive(value: false);
            }

            m_Gird.Reposition();
        }
    }
}
