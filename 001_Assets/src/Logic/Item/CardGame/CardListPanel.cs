/*
 * Fills a scrolling grid with the cards of one chapter. Init collects the chapter's cards from the
 * card table and puts those whose IsCanActive is true first. Each group is sorted by quality and
 * then by id, both descending. Grid children are reused or created for the cards, padded with
 * empty items up to eight slots, and then repositioned. The CardItems created are tracked so
 * ClearCardItemList can unregister their update events.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Shark;

public class CardListPanel : ComponentBase
{
    private GameObject m_cardItemPref;

    private UIGrid m_grid;
    private Transform m_gridTr;
    private UIScrollView m_scrollView;

    GameObject itemRoot01;

    /// <summary>
    /// Init appends to this list without clearing it; only ClearCardItemList empties it.
    /// </summary>
    private List<CardItem> cardItemList;

    private CardGameData m_cardGameData;

    public override void Awake()
    {
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }

        m_cardGameData = GameManager.gameManager.PlayerDataPool.CardGameData;
        cardItemList = new List<CardItem>();
        SetAttributes();
    }

    private void SetAttributes()
    {
        AttributeList attr = GetAttrList();
        // Attribute slots are positional: item prefab, grid, scroll view.
        m_cardItemPref = attr.m_lstGameObj[0];
        m_grid = attr.m_lstGameObj[1].GetComponent<UIGrid>();
        m_gridTr = m_grid.transform;
        m_scrollView = attr.m_lstGameObj[2].GetComponent<UIScrollView>();
    }

    // 初始化界面
    public void Init(FB_StarmapSection tab)
    {
        List<ListCardInfo> listCardInetgrate = new List<ListCardInfo>();
        List<ListCardInfo> groupCard = new List<ListCardInfo>();

        ListCardInfo info;
        List<FB_ChapterCardBase> list = FB_ChapterCardBaseProvider.Instance.ListData;
        for (int i = 0; i < list.Count; i++)
        {
            // A card belongs to the tab when its ChapterID equals the tab's ID.
            if (list[i].ChapterID == tab.ID)
            {
                bool canShow = m_cardGameData.IsCanActive(list[i].ID);
                if (canShow)
                {
                    info = new ListCardInfo();
                    info.Id = list[i].ID;
                    info.Quanlity = m_cardGameData.GetCardQuality(list[i].ID);
                    listCardInetgrate.Add(info);
                }
                else
                {
                    info = new ListCardInfo();
                    info.Id = list[i].ID;
                    info.Quanlity = m_cardGameData.GetCardQuality(list[i].ID);
                    groupCard.Add(info);
                }
            }
        }

        // E.g. activatable cards A (quality 2, id 5) and B (quality 2, id 9) order as B, A, and
        // both come before every non-activatable card, however high its quality.
        listCardInetgrate = listCardInetgrate.OrderByDescending(card => card.Quanlity).ThenByDescending(card => card.Id).ToList();
        groupCard = groupCard.OrderByDescending(card => card.Quanlity).ThenByDescending(card => card.Id).ToList();
        listCardInetgrate.AddRange(groupCard);

        //1.先隐藏所有子物体
        for (int i = 0; i < m_gridTr.childCount; i++)
        {
            // Hiding everything first means grid children beyond those used by this call stay
            // hidden.
            m_gridTr.GetChild(i).gameObject.SetActive(false);
        }

        //2.如果8个card item不够了就生成，我们想显示的如果超过了8个也生成
        for (int i = 0; i < listCardInetgrate.Count; i++)
        {
            GameObject go = null;
            // Existing children are reused by index; only the shortfall is instantiated from the
            // prefab.
            if (i < m_gridTr.childCount)
            {
                go = m_gridTr.GetChild(i).gameObject;
            }
            else
            {
                go = NGUITools.AddChild(m_grid.gameObject, m_cardItemPref);
            }
            if (go)
            {
                go.SetActive(true);
                CardItem cardItem = CheckAndAddComp<CardItem>(go);
                cardItem.Init(listCardInetgrate[i].Id);
                cardItemList.Add(cardItem);
            }
        }

        //3.剩下的不是card的物体
        GameObject emptyGo = null;
        Transform tmp_trans = m_gridTr;
        // Pads to eight slots: with five cards, slots 5 to 7 become empty items; with eight or
        // more nothing is padded.
        for (int i = listCardInetgrate.Count; i < 8; i++)
        {
            if (i < tmp_trans.childCount)
            {
                emptyGo = tmp_trans.GetChild(i).gameObject;
            }
            else
            {
                emptyGo = NGUITools.AddChild(m_grid.gameObject, m_cardItemPref);
            }

            emptyGo.SetActive(true);
            CheckAndAddComp<CardItem>(emptyGo).InitNullItem(true, i);
        }

        //5.重新布置一下界面
        if (m_grid != null)
        {
            // Layout runs after all activation changes so it reflects the final set of visible
            // items.
            m_grid.Reposition();
        }

        //6.让滑动界面回到最初的界面显示
        if (m_scrollView)
        {
            m_scrollView.ResetPosition();
        }
    }

    public void ClearCardItemList()
    {
        if (cardItemList != null && cardItemList.Count > 0)
        {
            for (int i = 0; i < cardItemList.Count; i++)
            {
                // OnDestroy is called directly to unregister each item's update event; the
                // GameObjects themselves remain.
                cardItemList[i].OnDestroy();
            }
            cardItemList.Clear();
        }
    }
}
