/*
 * Lists the player's items queued for sale in a fixed grid, lets the player take single items out
 * by tapping them, and sends the rest to the server once the sale is confirmed. Awake sets up the
 * caches, wires the buttons from the AttributeList and fills the grid through Start and
 * InitContent. m_CacheList holds the items still to be sold, and it feeds both the price label and
 * the sell request. A tapped slot leaves that list and waits in m_TweenCacheGo until its scale
 * tween ends and RecycleItem empties it. Confirming opens an OK/Cancel box whose OK callback sends
 * the request and closes the window.
 */
using System;
using System.Collections.Generic;
using Shark;
using UnityEngine;

public class BenYuanSellUI : ComponentBase
{
    /// <summary>
    /// Reads from the player data pool on each access instead of caching a reference.
    /// </summary>
    private BenYuanData BenYuanData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.BenYuanData;
        }
    }

    private void InitAttr()
    {
        // The grid has exactly this many slots, so entries of the sell list past index 47 are
        // never shown, priced or sent.
        this.TOTAL_COUNT = 48;
        this.m_CacheList = new List<SMDBenYuanItemUnit>();
        this.m_TweenCacheGo = new Queue<BenYuanItemCtrl>();
    }

    private void InitInspector()
    {
        // All lookups here are positional: objects 0–2 are the scroll view, grid and slot
        // template, label 0 is the price and buttons 0 and 1 are close and sell.
        AttributeList attrList = base.transform.GetComponent<AttributeList>();
        List<GameObject> lstGameObj = attrList.m_lstGameObj;
        List<UIButton> lstUIButton = attrList.m_lstUIButton;
        List<UILabel> lstLabel = attrList.m_lstLabel;
        this.m_ScrollView = lstGameObj[0].GetComponent<UIScrollView>();
        this.m_Grid = lstGameObj[1].GetComponent<UIGrid>();
        this.m_SellItemObj = lstGameObj[2];
        this.m_PriceLabel = lstLabel[0];
        // The node is created once and reused as the parent handed to NGUITools.GetChild for every
        // slot.
        if (this.itemRoot01 == null)
        {
            this.itemRoot01 = UIManager.CreateEmptyNode(base.gameObject);
        }
        lstUIButton[0].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnCloseBtnClick)));
        lstUIButton[1].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnSellBtnClick)));
    }

    public override void Awake()
    {
        this.InitAttr();
        this.InitInspector();
        // Start is called directly so the grid is already filled when Awake returns.
        this.Start();
    }

    private void Start()
    {
        this.InitContent();
    }

    private void InitContent()
    {
        // Old slots are removed and m_CacheList is cleared, so the cache only ever mirrors the
        // slots built below.
        ComponentTools.DestroyChildrenComponents(this.m_Grid.transform, this);
        List<SMDBenYuanItemUnit> sellItemList = this.BenYuanData.GetSellItemList();
        this.m_CacheList.Clear();
        int count = sellItemList.Count;
        for (int i = 0; i < this.TOTAL_COUNT; i++)
        {
            GameObject child = NGUITools.GetChild(this.m_Grid.gameObject, this.itemRoot01, this.m_SellItemObj);
            // With 5 items, slots 0–4 get an item and a tap handler and slots 5–47 are set to
            // empty with ChangeItem(null).
            if (i < count)
            {
                BenYuanItemCtrl benYuanItemCtrl = this.CheckAndAddComp<BenYuanItemCtrl>(child, true, null);
                if (benYuanItemCtrl != null)
                {
                    SMDBenYuanItemUnit sMDBenYuanItemUnit = sellItemList[i];
                    // A null entry leaves its slot blank, out of m_CacheList and without a tap
                    // handler.
                    if (sMDBenYuanItemUnit != null)
                    {
                        this.m_CacheList.Add(sMDBenYuanItemUnit);
                        benYuanItemCtrl.ChangeItem(sMDBenYuanItemUnit);
                        if (child.GetComponent<UIButton>() != null)
                        {
                            UIEventListener.Get(child).onClick = new UIEventListener.VoidDelegate(this.OnCancelBtnClick);
                        }
                    }
                }
            }
            else
            {
                BenYuanItemCtrl benYuanItemCtrl2 = this.CheckAndAddComp<BenYuanItemCtrl>(child, true, null);
                if (benYuanItemCtrl2 != null)
                {
                    benYuanItemCtrl2.ChangeItem(null);
                }
            }
        }
        // Layout and scroll position are reset only after every slot exists, then the price is
        // computed from the fresh cache.
        this.m_Grid.Reposition();
        this.m_ScrollView.ResetPosition();
        this.UpdateSellPrice();
    }

    /// <summary>
    /// Adds the table SellPrice of each cached item, skipping missing rows and prices of zero or
    /// less; prices 30, 0 and 50 give 80.
    /// </summary>
    private void UpdateSellPrice()
    {
        int totalPrice = 0;
        for (int i = 0; i < this.m_CacheList.Count; i++)
        {
            SMDBenYuanItemUnit sMDBenYuanItemUnit = this.m_CacheList[i];
            if (sMDBenYuanItemUnit != null)
            {
                FB_BenYuanItemBase dataById = FB_BenYuanItemBaseProvider.Instance.GetDataById(sMDBenYuanItemUnit.Id);
                if (dataById != null)
                {
                    int sellPrice = dataById.SellPrice;
                    if (sellPrice > 0)
                    {
                        totalPrice += sellPrice;
                    }
                }
            }
        }
        this.m_Price = totalPrice;
        this.m_PriceLabel.text = this.m_Price.ToString();
    }

    /// <summary>
    /// The tap handler is cleared first so a second tap cannot queue the same slot twice, and the
    /// controller is queued before the tween starts so RecycleItem can dequeue it on finish.
    /// </summary>
    public void OnCancelBtnClick(GameObject vObj)
    {
        BenYuanItemCtrl benYuanItemCtrl = this.CheckAndAddComp<BenYuanItemCtrl>(vObj, true, null);
        if (benYuanItemCtrl == null)
        {
            return;
        }
        TweenScale tweenScale = vObj.GetComponent<TweenScale>();
        if (tweenScale == null)
        {
            tweenScale = vObj.AddComponent<TweenScale>();
        }
        UIEventListener.Get(vObj).onClick = null;
        this.m_TweenCacheGo.Enqueue(benYuanItemCtrl);
        tweenScale.SetOnFinished(new EventDelegate.Callback(this.RecycleItem));
        tweenScale.enabled = true;
        benYuanItemCtrl.SetSelect(true);
        this.m_CacheList.Remove(benYuanItemCtrl.Item);
        this.UpdateSellPrice();
    }

    /// <summary>
    /// Takes the oldest queued controller, so tweens ending in tap order empty the matching slots;
    /// does nothing when the queue is empty.
    /// </summary>
    public void RecycleItem()
    {
        if (this.m_TweenCacheGo != null && this.m_TweenCacheGo.Count > 0)
        {
            BenYuanItemCtrl benYuanItemCtrl = this.m_TweenCacheGo.Dequeue();
            if (benYuanItemCtrl != null)
            {
                benYuanItemCtrl.ChangeItem(null);
                benYuanItemCtrl.gameObject.GetComponent<UIButton>().onClick.Clear();
                benYuanItemCtrl.gameObject.GetComponent<TweenScale>().onFinished.Clear();
            }
        }
    }

    public void OnSellBtnClick()
    {
        // With nothing left to sell no prompt is shown.
        if (this.m_CacheList.Count <= 0)
        {
            return;
        }
        // Any open box is closed before the confirmation opens.
        MessageBoxLogic.CloseBox();
        MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(25116, new object[0]), StrDictionary.GetClientDictionaryString(1663015, new object[0]), new MessageBoxLogic.OnOKClickParam(this.ConfirmSell), null, StrDictionary.GetClientDictionaryString(1663016, new object[0]), StrDictionary.GetClientDictionaryString(1663017, new object[0]), NGUIText.Alignment.Left, -1, -1, null, null, null, null, null, -1);
    }

    private void ConfirmSell(object pram)
    {
        // Only non-negative GUIDs are sent, and the window closes right after sending.
        List<long> sellGuidList = new List<long>();
        for (int i = 0; i < this.m_CacheList.Count; i++)
        {
            SMDBenYuanItemUnit sMDBenYuanItemUnit = this.m_CacheList[i];
            if (sMDBenYuanItemUnit != null)
            {
                long guid = sMDBenYuanItemUnit.Guid;
                if (guid >= 0L)
                {
                    sellGuidList.Add(guid);
                }
            }
        }
        CG_BenYuanSell_Ask cG_BenYuanSell_Ask = new CG_BenYuanSell_Ask();
        cG_BenYuanSell_Ask.SellList.AddRange(sellGuidList);
        NetworkSystem.Instance.SendMessage(cG_BenYuanSell_Ask);
        UIManager.CloseUI(448, true, false, null, new object[0]);
    }

    public void OnCloseBtnClick()
    {
        UIManager.CloseUI(448, true, false, null, new object[0]);
    }

    private UIScrollView m_ScrollView;

    private UIGrid m_Grid;

    private GameObject m_SellItemObj;

    private UILabel m_PriceLabel;

    private GameObject itemRoot01;

    private int TOTAL_COUNT;

    /// <summary>
    /// Items still to be sold, in sell-list order.
    /// </summary>
    private List<SMDBenYuanItemUnit> m_CacheList;

    /// <summary>
    /// Controllers whose slot is tweening out, waiting for RecycleItem.
    /// </summary>
    private Queue<BenYuanItemCtrl> m_TweenCacheGo;

    private int m_Price;
}
