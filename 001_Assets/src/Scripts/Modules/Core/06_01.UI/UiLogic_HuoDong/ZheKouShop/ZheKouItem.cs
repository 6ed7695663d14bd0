/*
 * Runs one entry of the discount shop list. It shows up to three reward items, the discount, the
 * prices and the remaining purchase count, and switches between the buy and already-bought states.
 * A buy click checks the player's yuanbao and bag space, then sends a one-unit purchase request.
 * The later Event_BuyItemSuccess for this entry's id refreshes the panel from the player's
 * purchase records, and when the entry is sold out the parent grid and scroll view are re-laid
 * out.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using Shark;
using Games.Item;

public class ZheKouItem :ComponentBase
{
    GameObject m_BuyGo;
    GameObject m_AlreadyBuyGo;
    GameObject[] m_Items = new GameObject[3];
    GameObject m_Item;
    GameObject m_QualityEffect = null;
    UILabel m_Discount;
    UILabel m_OriginPrice;
    UILabel m_Currentprice;
    UILabel m_MaxNum;
    UILabel m_ItemName;
    UIScrollView m_ScrollView;
    UIGrid m_Grid;
    int m_Price;
    int m_BuyItemId = -1;
    int m_BitNum;
    FB_ZheKouShangDian m_ZheKouShopInfo;
    SMDZheKouShangDianUnit m_unitInfo;
    GameObject m_BuyTip;
    UISprite m_TypeSp;
    /// <summary>
    /// The player's purchase records, each holding a shop entry Id and how many times it was
    /// bought.
    /// </summary>
    List<SMDZheKouShangDianUnit> ZheKouShangDianList {
        get {
            return GameManager.gameManager.PlayerDataPool.ZheKouShangDianData;
        }
    }
    /// <summary>
    /// Wires references from the attribute list by fixed index. The tip object, scroll view and
    /// grid are found by climbing one, two and three parents, so the item must sit under a grid
    /// inside a scroll view.
    /// </summary>
    void InitInpector()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(5402);
        AttributeList attList = GetAttrList();
        List<GameObject> objList = attList.m_lstGameObj;
        m_BuyGo = objList[0];
        m_AlreadyBuyGo = objList[1];
        m_Items[0] = objList[2];
        m_Items[1] = objList[3];
        m_Items[2] = objList[4];

        List<UILabel> labelList = attList.m_lstLabel;
        m_Discount = labelList[0];
        m_OriginPrice = labelList[1];
        m_Currentprice = labelList[2];
        m_MaxNum = labelList[3];
        m_ItemName = labelList[4];
        m_TypeSp = attList.m_lstSprite[0];

        m_BuyTip = transform.parent.parent.parent.Find("ZheKouShopTip").gameObject;
        m_BuyTip.SetActive(false);
        m_ScrollView = transform.parent.parent.GetComponent<UIScrollView>();
        m_Grid = transform.parent.GetComponent<UIGrid>();
        UIEventListener.Get(attList.m_lstUIButton[0].gameObject).onClick = OnClickBuyBtn;
    }

    string XianGouColor = "[12A453FF]";
    public override void Awake()
    {
        InitInpector();
        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_BuyItemSuccess, BuyItemSuccess);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_BuyItemSuccess, BuyItemSuccess);
    }

    /// <summary>
    /// Unsubscribes again here so a destroyed item no longer receives purchase events.
    /// </summary>
    public override void OnDestroy()
    {
        base.OnDestroy();
        OnDisable();
    }

    /// <summary>
    /// Fills the three reward slots from tData. A slot is shown only when its reward id exists in
    /// the common item table; otherwise it is hidden. The price, purchase id and panel text are
    /// refreshed from each shown slot. A null tData leaves the item unchanged.
    /// </summary>
    public  void Init(FB_ZheKouShangDian tData)
    {
        
        if (tData != null)
        {
            m_ZheKouShopInfo = tData;
        }
        else
        {
            return;
        }

        int count = 0 ;
        for (int i = 0; i < 3; i++)
        {
            if (FB_CommonItemProvider.Instance.GetDataById(tData.GetRewardItemIdList(i)) != null)
            {
                count++;
                CItem item = new CItem();
                item.ItemId = tData.GetRewardItemIdList(i);
                item.ItemCount = tData.GetRewardItemCountList(i);
                item.BindFlag = true;
                GameObject itemGo = m_Items[i];
                if (itemGo == null)
                {
                    return;
                }
                if (!itemGo.activeSelf)
                {
                    itemGo.SetActive(true);
                }
                UIItemCtrl itemCtrl = this.CheckAndAddComp<UIItemCtrl>(itemGo);
                itemCtrl.SetQualityEffect();
                itemCtrl.ChangeItem(item, m_BitNum);
                itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
                itemGo.SetActive(true);
                m_Price = tData.Price;
                m_BuyItemId = tData.ID;
                InitPanel(tData);
            }
            else
            {
                GameObject itemGo = m_Items[i];
                if (itemGo == null)
                {
                    return;
                }
                if (itemGo.activeSelf)
                {
                    itemGo.SetActive(false);
                }
            }

            // Centres the shown slots 86 units apart: three shown give -86, 0 and 86, two give -43
            // and 43, and one sits at 0. Positions are assigned in slot order from slot 0.
            switch (count)
            {
                case 3:
                    m_Items[0].transform.localPosition = new Vector3(-86, 0, 0);
                    m_Items[1].transform.localPosition = new Vector3(0, 0, 0);
                    m_Items[2].transform.localPosition = new Vector3(86, 0, 0);
                    break;
                case 2:
                    m_Items[0].transform.localPosition = new Vector3(-43, 0, 0);
                    m_Items[1].transform.localPosition = new Vector3(43, 0, 0);
                    break;
                case 1:
                    m_Items[0].transform.localPosition = new Vector3(0, 0, 0);
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// The discount text id is an offset from 1663000; for example, a Discount of 8 gives string id
    /// 1663008.
    /// </summary>
    void InitPanel(FB_ZheKouShangDian tData)
    {
        int strID = 1663000 + tData.Discount;
        m_Discount.text =  StrDictionary.GetClientDictionaryString(strID);
        m_OriginPrice.text = tData.OriginPrice.ToString();
        m_Currentprice.text = tData.Price.ToString();
        m_unitInfo = IsHaveBuyItem();
        string buyCount = StrDictionary.GetClientDictionaryString(13057);
        if (m_unitInfo != null)
        {
            // Remaining purchases are MaxCount minus BuyCount. For example, MaxCount 5 and
            // BuyCount 2 give "3/5", and a remaining count of 0 is written with its own colour
            // tag.
            int curCount = tData.MaxCount - m_unitInfo.BuyCount;
            StringBuilder strbuilder = MyStrBuilder.Get();
            strbuilder.Append(XianGouColor);
            strbuilder.Append(buyCount);
            if (curCount == 0)
            {
                strbuilder.Append("[FF5D6B]0");
            }
            else
            {
                strbuilder.Append(XianGouColor);
                strbuilder.Append(curCount);
            }
            strbuilder.Append("[12A453FF]/");
            strbuilder.Append(tData.MaxCount);
            string strNum = strbuilder.ToString();
            MyStrBuilder.Recycle(strbuilder);
            m_MaxNum.text = strNum;
        }
        else
        {
            // No purchase record yet, so a zero-count record is made locally and the label shows
            // MaxCount/MaxCount.
            m_unitInfo = new SMDZheKouShangDianUnit();
            m_unitInfo.Id = tData.ID;
            m_unitInfo.BuyCount = 0;
             
            StringBuilder strbuilder = MyStrBuilder.Get();
            strbuilder.Append(XianGouColor);
            strbuilder.Append(buyCount);
            strbuilder.Append(XianGouColor);
            strbuilder.Append(tData.MaxCount);
            strbuilder.Append("/");
            strbuilder.Append(tData.MaxCount);

            string strNum = strbuilder.ToString();
            MyStrBuilder.Recycle(strbuilder);
            m_MaxNum.text = strNum;
        }


        // Only RewardType values 0 to 2 change the type sprite; any other value leaves the
        // previous sprite.
        switch (tData.RewardType)
        {
            case 0:
                m_TypeSp.spriteName = "rewardtype0";
                break;
            case 1:
                m_TypeSp.spriteName = "rewardtype1";
                break;
            case 2:
                m_TypeSp.spriteName = "rewardtype2";
                break; 
        }
        InitBuyBtnSprite();
    }

    /// <summary>
    /// Linear search of the player's purchase records by this entry's ID; returns null when the
    /// entry has never been bought.
    /// </summary>
    SMDZheKouShangDianUnit IsHaveBuyItem()
    {
        for (int i = 0; i < ZheKouShangDianList.Count; i++)
        {
            if (ZheKouShangDianList[i].Id == m_ZheKouShopInfo.ID)
            {
                return ZheKouShangDianList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Shows the already-bought state only when the recorded BuyCount equals MaxCount exactly.
    /// </summary>
    void InitBuyBtnSprite()
    {
        if (m_ZheKouShopInfo != null)
        {
            if (m_unitInfo != null)
            {
                if (m_unitInfo.BuyCount == m_ZheKouShopInfo.MaxCount)
                {
                    m_BuyGo.SetActive(false);
                    m_AlreadyBuyGo.SetActive(true);
                }
                else
                {
                    m_BuyGo.SetActive(true);
                    m_AlreadyBuyGo.SetActive(false);
                }
            }
            else
            {
                m_BuyGo.SetActive(true);
                m_AlreadyBuyGo.SetActive(false);
            }
        }
    }

    void OnClickBuyBtn(GameObject go)
    {

        GameManager.gameManager.SoundManager.PlaySoundEffect(21042, 1f);
        int gold = GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao();
        // Money is checked before bag space, so a player short on yuanbao sees UI 281 even with a
        // full bag.
        if (gold < m_Price)
        {
            UIManager.ShowUI(281);
        }else if (GameManager.gameManager.PlayerDataPool.BackPack.GetCanContainerSize() > 0)
        {
            CG_BuyZheKouShangDianItem_Ask txMsg = new CG_BuyZheKouShangDianItem_Ask();
            txMsg.Id = m_BuyItemId;
            txMsg.Count = 1;
            NetworkSystem.Instance.SendMessage(txMsg);
        }
        else
        {
            MessageTipManager.ShowTips(13050);
        }
    }

    /// <summary>
    /// Every item listens to the same event, so the id filter limits the refresh to the bought
    /// entry. InitPanel re-reads the purchase record and calls InitBuyBtnSprite again with the
    /// updated count.
    /// </summary>
    void BuyItemSuccess(int nId)
    {
        if (nId == m_BuyItemId)
        {
            InitBuyBtnSprite();
            InitPanel(m_ZheKouShopInfo);
            if (m_unitInfo.BuyCount == m_ZheKouShopInfo.MaxCount)
            {
                m_Grid.Reposition();
                m_ScrollView.ResetPosition();
            }
        }
    }
}
