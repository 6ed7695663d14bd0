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
            int num = 0;
            Transform transform = m_Gird.transform;
            for (int i = 0; i < dataById.GetItemIDList(i); i++)
            {
                if (dataById.GetItemIDList(i) != -1)
                {
                    GameObject gameObject = transform.GetChild(num).gameObject;
                    gameObject.SetActive(value: true);
                    UIItemCtrl uIItemCtrl = CheckAndAddComp<UIItemCtrl>(gameObject);
                    CItem item = new CItem { ItemId = dataById.GetItemIDList(i), ItemCount = dataById.GetItemCountList(i) };
                    uIItemCtrl.ChangeItem(item, m_BitNum);
                    uIItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
                    num++;
                }
            }

            for (int j = num; j < transform.childCount; j++)
            {
                transform.GetChild(j).gameObject.SetActive(value: false);
            }

            m_Gird.Reposition();
        }
    }
}
