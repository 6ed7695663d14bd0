/*
 * Shows one exchange row of a collection activity and sends its exchange request. InitItem adds a
 * grid cell for each required item whose id is not -1, then a last cell for the reward item. A
 * count label turns red, and the "no" object replaces the buy button, when the backpack holds too
 * few of that item or the activity has ended. Clicking the button checks the end time and every
 * count again before sending a request carrying this row's Index. OnEChangeSuccess later reads the
 * backpack counts again into the existing labels.
 */
using System;
using System.Linq;
using UnityEngine;
using Games.Item;
using Shark;


public class CollectShopItem:ComponentBase  {
	
			/// <summary>
			/// Stays -1 until InitItem runs; it is the id for provider lookups and the exchange
			/// request.
			/// </summary>
			public int Index = -1;
	/// <summary>
	/// 礼物列表
	/// </summary>
	public UIGrid m_GiftGrid;
	public FB_CollectActivity ShopData{ get; set; }
	public GameObject m_GiftTypeObj;
	public GameObject m_noBuyBtn;
	public GameObject m_BuyBtn;

    public GameObject m_BuyEff;
    private int m_BitNum;
    public override void Awake()
    {
        // Computed once here and passed to every ChangeItem call.
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(6202);
        InitAttr();
		UIEventListener.Get(m_BuyBtn).onClick = echangeBtn;
		OnEnable();
	}
	
	private void InitAttr ()
	{
		// These finds replace any values set in the inspector; a missing path makes Find return
		// null and the chained call throw.
		m_GiftGrid = transform.Find ("ItemList/ScrollView/Grid").GetComponent<UIGrid> ();
		m_noBuyBtn = transform.Find ("no").gameObject;
		m_BuyBtn = transform.Find ("btn").gameObject;
        m_BuyEff = transform.Find("btn/GameObject").gameObject;
		m_GiftTypeObj = transform.Find ("awardBox").gameObject;
	}
	
	
	
	public  void echangeBtn(GameObject vObj )
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);	
			// Uses a fresh lookup by Index, not the ShopData passed to InitItem.
			FB_CollectActivity data = FB_CollectActivityProvider.Instance.GetDataById (this.Index);
        if (data == null)
        {
            return;
        }
        if (!IsOpenCollect()) //是否开启了这个活动
        {
            return;
        }
        // Entries with id -1 are skipped; any single shortfall returns without sending a request
        // or telling the player.
        for (int i = 0; i < data.ShowItemIDListLength; i++) {
			if (data.GetShowItemIDList(i) != -1 && GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(data.GetShowItemIDList(i)) < data.GetShowItemNumList(i)) {
                return;
			}
		}
		Shark.CG_ExchangeGift_Req req = new Shark.CG_ExchangeGift_Req ();
		req.ExchangeIndex = this.Index;
		Shark.NetworkSystem.Instance.SendMessage (req);
	}
	
	public bool IsOpenCollect()
	{
		long vEndTime = GameManager.gameManager.PlayerDataPool.CollectActivityEnd;
		if (vEndTime > 0)
		{
				// Both values are handled as DateTime ticks; server time is multiplied by 10000
				// because one millisecond is 10,000 ticks, so 1,000 ms becomes 10,000,000 ticks.
				// The activity counts as open only when an end is set and now is at or before it.
				DateTime isDateTime = new DateTime(vEndTime);
				DateTime _nowtime = new DateTime (ServerTimeHelper.CurServerTime * 10000);
				if (_nowtime <= isDateTime) {
						return true;
			}
		}
		return false;
	}
	
	public void OnEChangeSuccess()
	{
        FB_CollectActivity vShopInfo = FB_CollectActivityProvider.Instance.GetDataById(this.Index);
        if (vShopInfo == null)
        {
            return;
        }
		for (int i = 0; i < vShopInfo.ShowItemIDListLength; i++) {
			if (vShopInfo.GetShowItemIDList(i) != -1) {
                // Grid child i is taken as the cell for list entry i.
                UnityEngine.GameObject vObj = m_GiftGrid.GetChildList()[i].gameObject;
				if(vObj == null){
					
					continue;
				}
				
                UILabel vItemNum = vObj.transform.Find("Num").gameObject.GetComponent<UILabel>();
				int _CurNum = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(vShopInfo.GetShowItemIDList(i));
                // This only turns labels red and hides the buy button; nothing here shows the
                // button again when the counts are enough.
                if (_CurNum < vShopInfo.GetShowItemNumList(i))
                {
                    vItemNum.color = Utils.GetColorByString ("FF5D6B",false,1);
					m_noBuyBtn.SetActive(true);
					m_BuyBtn.SetActive(false);
				} 
				vItemNum.text = _CurNum.ToString ();
			}
		}
	}
	
    public void InitItem(FB_CollectActivity vShopInfo, int index)
    {
		this.Index = index;
		ShopData = vShopInfo;
        // The hint effect is created only when the holder is empty, so a second InitItem call adds
        // no copy.
        if (m_BuyEff.transform.childCount == 0)
        {
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_anniutishi_01_small", m_BuyEff, 0, "BG_FirstEffect", -1, null, false);
        }
		for (int i = 0; i < vShopInfo.ShowItemIDListLength; i++) {
			if (vShopInfo.GetShowItemIDList(i) != -1) {
				FB_CommonItem m_BagGameItemData = FB_CommonItemProvider.Instance.GetDataById(vShopInfo.GetShowItemIDList(i));
				if(m_BagGameItemData == null)
				{			
					// A missing item definition stops the whole build, so no later cells and no
					// reward cell are added.
					return;
				}
				GameObject newGickObj = NGUITools.AddChild (m_GiftGrid.gameObject, m_GiftTypeObj, false);
				newGickObj.SetActive (true);

                GameObject _squareItemBig = newGickObj.transform.Find ("ItemRoot/SquareItemBig").gameObject;
				UIItemCtrl itemCtrl = CheckAndAddComp<UIItemCtrl> (_squareItemBig);
				
				CItem vItem = new CItem ();
                if (m_BagGameItemData.BindType != 0)
                {
					vItem.BindFlag = true;
				}else{
					vItem.BindFlag = false;
				}
				
				vItem.ItemShowGetPath = true;
				vItem.ItemId = vShopInfo.GetShowItemIDList(i);	
				vItem.ItemCount = vShopInfo.GetShowItemNumList(i);
				
				int _CurNum = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(vShopInfo.GetShowItemIDList(i));
                UILabel _labelNum = newGickObj.transform.Find("Num").gameObject.GetComponent<UILabel>();
                // One short item or a closed activity is enough to hide the buy button for the
                // whole row.
                if (_CurNum < vShopInfo.GetShowItemNumList(i) || !IsOpenCollect())
                {
                    _labelNum.color = Utils.GetColorByString ("FF5D6B",false,1);
					m_noBuyBtn.SetActive(true);
					m_BuyBtn.SetActive(false);
				} 
				_labelNum.text = _CurNum.ToString ();
				
               // The cell at index SumItem - 1 has its "jiahao" sprite replaced by "denghao".
               if (i == vShopInfo.SumItem - 1)
                {
                    newGickObj.transform.Find("jiahao").gameObject.GetComponent<UISprite>().spriteName = "denghao";
                }
           
				itemCtrl.ChangeItem (vItem, m_BitNum);
				itemCtrl.SetBtnOnClickNoneBtn ();
				
				// Called after each added cell so the grid lays out again.
				m_GiftGrid.Reposition ();
			}
		}
				//网格的最后一个用来兑换的奖品的处理
				 GameObject newEndGickObj = NGUITools.AddChild (m_GiftGrid.gameObject, m_GiftTypeObj, false);
						newEndGickObj.gameObject.SetActive (true);
						newEndGickObj.transform.Find ("Num").gameObject.SetActive(false);
				
						FB_CommonItem m_BagEndGameItemData = FB_CommonItemProvider.Instance.GetDataById(vShopInfo.DropDescID);
						UIItemCtrl itemCtrlEnd = CheckAndAddComp<UIItemCtrl> (newEndGickObj.transform.Find ("ItemRoot/SquareItemBig").gameObject);
						CItem vItemEnd = new CItem ();
                		if (m_BagEndGameItemData.BindType != 0)
                		{
							vItemEnd.BindFlag = true;
						}else{
							vItemEnd.BindFlag = false;
						}
				vItemEnd.ItemShowGetPath = false;
				vItemEnd.ItemId =vShopInfo.DropDescID;
				
				newEndGickObj.transform.Find ("jiahao").gameObject.SetActive(false);
				
				itemCtrlEnd.ChangeItem (vItemEnd, m_BitNum);
				itemCtrlEnd.SetBtnOnClickNoneBtnAndNoneGetPath ();
				m_GiftGrid.Reposition ();
	}
	
	public  void SignTypeBtnOnClick ()
	{
		return;
	}
	
}
