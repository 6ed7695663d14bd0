/*
 * Fills one recharge product tile from an FB_RMB row. Awake finds the child widgets by fixed
 * paths. OnInitData then chooses between a box view and a money view. For money products it sets
 * an icon by slot index, the amount, and a bonus amount that depends on how many times this
 * product has been recharged, read from the player's first-recharge records. It then writes the
 * price and stores the slot index.
 */
using UnityEngine;
using Shark;
using System;
using hotfix.FB;

public class ProductItem : ComponentBase
{
    public UILabel m_priceLabel;
    public UILabel m_yuanBaoLabel;
    public UILabel m_bindYuanBaoLabel;

    public GameObject m_godBoxContainer;
    public GameObject m_moneyContainer;
    public GameObject m_dailyPresentContainer;
    public TweenAlpha m_tweenAlpha;
    public TweenPosition m_tweenPos;
    public UISprite m_moneyIcon;
    public Transform m_moneyIcon2;
    public UIButtonScale m_buttonScale;
    public GameObject m_redPoint;
    public UISprite m_MoneyType;

    public Shark.FB_RMB m_rmbData;

    public Transform m_Tips;

    public override void Awake()
    {
        this.m_priceLabel = transform.Find("RMBNumLabel").GetComponent<UILabel>();
        this.m_yuanBaoLabel = transform.Find("MoneyContainer/YuanBaoNumLabel").GetComponent<UILabel>();
        this.m_bindYuanBaoLabel = transform.Find("MoneyContainer/FirstPresent/NumLabel").GetComponent<UILabel>();
        this.m_MoneyType = transform.Find("MoneyContainer/FirstPresent/NumLabel/Sprite").GetComponent<UISprite>();

        this.m_godBoxContainer = transform.Find("GodBoxContainer").gameObject;
        this.m_moneyContainer = transform.Find("MoneyContainer").gameObject;
        this.m_dailyPresentContainer = transform.Find("MoneyContainer/FirstPresent").gameObject;
        // The tweens and button scale are read from this object itself, not from children, so
        // GetComponent gives null when they are absent.
        this.m_tweenAlpha = gameObject.GetComponent<TweenAlpha>();
        this.m_tweenPos = gameObject.GetComponent<TweenPosition>();
        this.m_moneyIcon = transform.Find("MoneyContainer/MoneyBoxIcon").GetComponent<UISprite>();
        this.m_moneyIcon2 = transform.Find("MoneyContainer/MoneyIcon");
        this.m_buttonScale = gameObject.GetComponent<UIButtonScale>();
        this.m_redPoint = transform.Find("RedPoint").gameObject;
        // Tips is optional, and later code checks it for null before use.
        this.m_Tips = transform.Find("Tips");
    }

    public int Index{ get; set; }

    public void OnInitData(Shark.FB_RMB vRmbData, int i)
    {
        // A null row leaves the tile unchanged, including Index.
        if (vRmbData == null)
        {
            return;
        }

        // Price is divided by 100 with integer division; for example, 3000 gives 30.
        var dwPrice = vRmbData.Price / 100;
        // A row with zero YuanBao shows the box container instead of the money container and skips
        // all the bonus logic below.
        if( vRmbData.YuanBao == 0  ) 
        {
            this.m_godBoxContainer.SetActive(true);
            this.m_moneyContainer.SetActive(false);
        }
        else
        {
            this.m_godBoxContainer.SetActive(false);
            this.m_moneyContainer.SetActive(true);

            var szMoneyIcon = MyStrBuilder.Get();
            szMoneyIcon.Append("YuanBao");
            // The icon name is built from the slot index plus one, so i = 0 gives "YuanBao1". The
            // string is taken out before the builder is recycled.
            szMoneyIcon.Append(i+1);
            var newSzMoneyIcon = szMoneyIcon.ToString();
            MyStrBuilder.Recycle(szMoneyIcon);

            this.m_moneyIcon.spriteName = newSzMoneyIcon;
            this.m_moneyIcon.MakePixelPerfect();
            // The custom format adds group separators; for example, 12000 becomes "12,000" when
            // the culture uses commas.
            this.m_yuanBaoLabel.text = vRmbData.YuanBao.ToString("###,###");
            if(m_Tips != null)
                m_Tips.gameObject.SetActive(false);
            //首充信息
            Shark.SMDFirstRechargeData data = GameManager.gameManager.PlayerDataPool.FirstRechargeData.Find(a => a.RMBID == vRmbData.ID);
            if (data != null)
            {
                // giftList holds only the positive entries of the bind list, and its count limits
                // how many past recharges still show a bonus.
                System.Collections.Generic.List<int> giftList = FBTools.GetListInt(vRmbData.GetBindYuanBaoList, vRmbData.BindYuanBaoListLength).FindAll(a=>a>0);
                // RechargeCount indexes the unfiltered money type and bind lists directly; for
                // example, a count of 1 reads entry 1 of each.
                if (data.RechargeCount < giftList.Count)
                {
                    this.m_dailyPresentContainer.SetActive(true);
                    // Money type 1 selects GIFT_GOLD, and any other value selects GOLD_BIND.
                    MONEYTYPE moneyType = vRmbData.GetMoneyTypeList(data.RechargeCount) == 1?MONEYTYPE.GIFT_GOLD:MONEYTYPE.GOLD_BIND;
                    UIManager.SetSprite(m_MoneyType, Utils.GetMoneyIcon(moneyType));
                    this.m_bindYuanBaoLabel.text = vRmbData.GetBindYuanBaoList(data.RechargeCount).ToString();
                    if (m_Tips != null)
                        m_Tips.gameObject.SetActive(data.RechargeCount == 0);
                }
                else
                {
                    this.m_dailyPresentContainer.SetActive(false);
                    SetMoneyIconPos();
                }
            }
                //获得绑钻（有可能为0）
            else if (vRmbData.GetBindYuanBaoList(0) > 0)
            {
                m_dailyPresentContainer.SetActive(true);
                MONEYTYPE moneyType = vRmbData.GetMoneyTypeList(0) == 1 ? MONEYTYPE.GIFT_GOLD : MONEYTYPE.GOLD_BIND;
                UIManager.SetSprite(m_MoneyType, Utils.GetMoneyIcon(moneyType));
                this.m_bindYuanBaoLabel.text = vRmbData.GetBindYuanBaoList(0).ToString();
            }
            else
            {
                this.m_dailyPresentContainer.SetActive(false);
            }
        }
        // The price and Index are written on every call with a non-null row, for both views.
        this.m_priceLabel.text = dwPrice.ToString("###,###");
        this.Index = i;
    }

    public void SetSelect(bool state)
    {
    }

    public void SetMoneyIconPos()
    {
	}
}
