/*
 * Drives one entry of a random shop. It shows the item, colours the cost by whether the backpack
 * holds enough of the cost item, and switches on exactly one of three objects: the buy button, the
 * not-buyable button, or the already-exchanged mark. InitShopItem stores the shop data and draws
 * everything. RefreshItemNum later redraws the cost colour and buttons from that stored data, so
 * it needs InitShopItem to have run first. The buy button sends a purchase request for the shop id
 * and leaves the display as it is.
 */
using System.Collections.Generic;
using Shark;
using Shark.Packet;
using UnityEngine;
using Games.Item;

public class RandomShopItem : ComponentBase {
    private UIItemCtrl m_ShowItem;
    private GameObject m_BuyBtn;
    private GameObject m_NoBuyBtn;
    private GameObject m_YiDuiHuan;
    private UILabel m_Cost;
    private UILabel m_ItemName;
    public UISprite m_ItemIcon;
    SMDRandomShopData m_Info;
    /// <summary>
    /// Bit count passed to UIItemCtrl.ChangeItem, computed once in InitInspector.
    /// </summary>
    private int m_BitNum;
    
    /// <summary>
    /// Reads children by fixed positions in the AttributeList lists, so the prefab's list order
    /// must match these indices. Button 0 is wired to OnClickBuyBtn. Awake calls this, so the
    /// fields are ready before InitShopItem.
    /// </summary>
    private void InitInspector() {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(7601);
        AttributeList baseAttribute = transform.GetComponent<AttributeList>();
        List<GameObject> goList = baseAttribute.m_lstGameObj;
        m_ShowItem = CheckAndAddComp<UIItemCtrl>(goList[0], true);
		m_BuyBtn = goList[1];
		m_NoBuyBtn = goList[2];
		m_YiDuiHuan = goList[3];
        List<UILabel> labelList = baseAttribute.m_lstLabel;
        m_Cost = labelList[0];
        m_ItemName = labelList[1];
        List<UISprite> spriteList = baseAttribute.m_lstSprite;
        m_ItemIcon = spriteList[0];
        List<UIButton> goBtnList = baseAttribute.m_lstUIButton;
        goBtnList[0].onClick.Add(new EventDelegate(OnClickBuyBtn));
    }

    public override void Awake() {
        InitInspector();
    }

    public void InitShopItem(SMDRandomShopData vData) {
        // m_Info is set before the config check. An unknown item id still updates the data that
        // RefreshItemNum and the buy button use, while the labels keep their old text.
        m_Info = vData;

        FB_CommonItem cfg = FB_CommonItemProvider.Instance.GetDataById(m_Info.m_ItemId);
        if (cfg == null) {
            return;
        }

        m_ItemName.text = cfg.Name;
        m_Cost.text = m_Info.m_ConsumNum.ToString();
        // A CItem with only ItemId set is what ChangeItem receives to draw the entry.
        CItem tempItem = new CItem();
        
        tempItem.ItemId = m_Info.m_ItemId;
        
        m_ShowItem.ChangeItem(tempItem,m_BitNum);
        m_ShowItem.SetBtnOnClickNoneBtnAndNoneGetPath();
        int ownCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(m_Info.m_ConsumItemId);
        if (ownCount >= m_Info.m_ConsumNum) {
            m_Cost.color = Utils.GetColorByString("fbffff");
        }
        else {
            m_Cost.color = Utils.GetColorByString("ff5d6b");
        }

        m_BuyBtn.SetActive(false);
        m_NoBuyBtn.SetActive(false);
        m_YiDuiHuan.SetActive(false);
        // Buy needs enough of the cost item, remaining quota and no earlier purchase. A failed
        // quota or purchase check shows the exchanged mark regardless of the cost item. Only the
        // remaining case, being short of the cost item, shows the not-buyable button.
        if (ownCount >= m_Info.m_ConsumNum && JugleRemainNum(vData) && IsGouMai(vData)) {
            m_BuyBtn.SetActive(true);
        }
        else if(!JugleRemainNum(vData) || !IsGouMai(vData))
        {
            m_YiDuiHuan.SetActive(true);
        }
        else{
            m_NoBuyBtn.SetActive(true);
        }
        
    }

    /// <summary>
    /// Repeats InitShopItem's colour and button logic on the stored m_Info, so the two blocks must
    /// change together.
    /// </summary>
    public void RefreshItemNum() {
        int ownCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(m_Info.m_ConsumItemId);
        if (ownCount >= m_Info.m_ConsumNum) {
            m_Cost.color = Utils.GetColorByString("fbffff");
        }
        else {
            m_Cost.color = Utils.GetColorByString("ff5d6b");
        }
        
        
        m_BuyBtn.SetActive(false);
        m_NoBuyBtn.SetActive(false);
        m_YiDuiHuan.SetActive(false);
        if (ownCount >= m_Info.m_ConsumNum && JugleRemainNum(m_Info) && IsGouMai(m_Info)) {
            m_BuyBtn.SetActive(true);
        }
        else if(!JugleRemainNum(m_Info) || !IsGouMai(m_Info))
        {
            m_YiDuiHuan.SetActive(true);
        }

        else{
            m_NoBuyBtn.SetActive(true);
        }
    }

    /// <summary>
    /// 是否兑换过
    /// </summary>
    /// <param name="vData"></param>
    /// <returns></returns>
    public bool JugleRemainNum(SMDRandomShopData vData)
    {
        // Returns false once any purchase record for this shop id reaches m_CountLimit, and a
        // limit of -1 means unlimited. For example, limit 3 with count 3 gives false, and count 2
        // gives true.
        List<SMDRandomShopData>  shopInfoList =  GameManager.gameManager.PlayerDataPool.PurchaseInfo;
        
        for (int i = 0; i < shopInfoList.Count; i++)
        {
            if (shopInfoList[i].m_ShopId == vData.m_ShopId)
            {
                if (shopInfoList[i].m_ItemCount >= vData.m_CountLimit && vData.m_CountLimit != -1)
                {
                    return false;
                }
            }
        }

        return true;
    }

    /// <summary>
    /// 是否购买过
    /// </summary>
    /// <param name="vData"></param>
    /// <returns></returns>
    public bool IsGouMai(SMDRandomShopData vData)
    {
        // Returns false when the shop id appears in CurPur, independent of the count limit.
        List<int> curPur = GameManager.gameManager.PlayerDataPool.CurPur;
        for (var i = 0; i < curPur.Count; i++)
        {
            //buy
            if (curPur[i] == vData.m_ShopId)
            {
                return false;
            }
        }
        return true;
    }

    public void OnClickBuyBtn() {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        //发送购买命令
        CG_TimeLimitActivity_Ask _TimeLimitActivity_Ask = new CG_TimeLimitActivity_Ask();
        // The request carries only the activity type, the buy request type and the shop id. No
        // local state or display changes here.
        _TimeLimitActivity_Ask.TimeLimitActivityId = (int) ETimeActivityType.ActivityType_CouponStore;
        _TimeLimitActivity_Ask.ReqType = (int) ETimeActivityReqType.Buy;
        _TimeLimitActivity_Ask.SelectIndex = m_Info.m_ShopId;
        NetworkSystem.Instance.SendMessage(_TimeLimitActivity_Ask);
    }
}
