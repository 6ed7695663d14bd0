/*
 * Shows a three-tier VIP card purchase window. Rows "0", "1" and "2" under m_ItemList map to the
 * High, Between and Low entries of the parallel ComItemList and ShopItemList. Init runs from
 * OnEnable and fills each row's name, quality color and price, then adds button effects to a
 * number of rows set by the VIP level. OnClickBuy maps the clicked row back to its shop entry and
 * checks the player's money. It then either sends CG_BuyVipCard or opens the assist window, and
 * both paths close this window.
 */
using Games.GlobalDefine;
using Games.Item;
using Shark;
using System.Collections.Generic;
using UnityEngine;

public class VipRenew : ComponentBase
{
    public GameObject m_ItemList;
    public GameObject m_Panel;
    public UILabel m_Name;

    List<int> ComItemList = new List<int>();
    List<int> ShopItemList = new List<int>();

    const int ComItemHigh = 103100004;
    const int ComItemBetween = 103100003;
    const int ComItemLow = 103100002;

    const int ShopItemHigh = 1000019;
    const int ShopItemBetween = 1000018;
    const int ShopItemLow = 1000017;

    string effectName = "UIEffect/BG_UI_lingqu_tip_02";

    public override void Awake()
    {
        List<GameObject> objList = GetAttrList().m_lstGameObj;
        m_ItemList = objList[0];
        m_Panel = objList[1];
        m_Name = objList[2].GetComponent<UILabel>();
        UIEventListener.Get(objList[3]).onClick = OnClickClose;

        // OnClickBuy parses each button's parent name as the row index, so these child names must
        // stay numeric and in list order.
        UIEventListener.Get(m_ItemList.transform.Find("0/Btn").gameObject).onClick = OnClickBuy;
        UIEventListener.Get(m_ItemList.transform.Find("1/Btn").gameObject).onClick = OnClickBuy;
        UIEventListener.Get(m_ItemList.transform.Find("2/Btn").gameObject).onClick = OnClickBuy;
        OnEnable();
    }

    public override void OnEnable()
    {
        Init();
    }

    public void Init()
    {
        int vipLvl = GameManager.gameManager.PlayerDataPool.VipLvl;
        int id = 590036;
        m_Name.text = StrDictionary.GetClientDictionaryString(id);

        // Both lists are cleared first because Init runs on every enable and would otherwise
        // append the same ids again.
        ComItemList.Clear();
        ShopItemList.Clear();

        // Order matters: index 0 is High, 1 is Between and 2 is Low in both lists, matching rows
        // "0" to "2".
        ComItemList.Add(ComItemHigh);
        ComItemList.Add(ComItemBetween);
        ComItemList.Add(ComItemLow);

        ShopItemList.Add(ShopItemHigh);
        ShopItemList.Add(ShopItemBetween);
        ShopItemList.Add(ShopItemLow);

        for (int i = 0; i < ComItemList.Count; i++)
        {
            CItem item = new CItem();
            item.ItemId = ComItemList[i];

            FB_CommonItem ComItemInfo = FB_CommonItemProvider.Instance.GetDataById(ComItemList[i]);
            if (ComItemInfo != null)
            {
                UILabel name = m_ItemList.transform.Find(i + "/Name").GetComponent<UILabel>();

                name.text = ComItemInfo.Name;
                // Quality indexes ColorManager.ItemQualityColor directly, so it must lie within
                // that table's range.
                UIManager.SetLabelColor(name, ColorManager.ItemQualityColor[ComItemInfo.Quality]);
            }

            FB_ShopItem ShopInfo = FB_ShopItemProvider.Instance.GetDataById(ShopItemList[i]);
            if (ShopInfo != null)
            {
                UILabel costItem = m_ItemList.transform.Find(i + "/Money/Cost").GetComponent<UILabel>();
                costItem.text = ShopInfo.PayGold.ToString();
            }
        }

        // When the DirectShopOpenVIP01 flag is set, the window behaves as for VIP level 0,
        // whatever the real level is.
        if(GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.DirectShopOpenVIP01))
        {
            vipLvl = 0;
        }
        // Level 0 highlights all three buttons, level 1 the High and Between rows, and levels 2
        // and 3 only High; any other level adds no effect. The prices written in these branches
        // repeat what the loop above already set.
        switch (vipLvl)
        {
            case 0:
            {
                FB_ShopItem ShopInfoHigh = FB_ShopItemProvider.Instance.GetDataById(ShopItemHigh);
                FB_ShopItem ShopInfoBetween = FB_ShopItemProvider.Instance.GetDataById(ShopItemBetween);
                FB_ShopItem ShopInfoLow = FB_ShopItemProvider.Instance.GetDataById(ShopItemLow);

                UILabel cost1 = m_ItemList.transform.Find("0/Money/Cost").GetComponent<UILabel>();
                cost1.text = ShopInfoHigh.PayGold.ToString();

                UILabel cost2 = m_ItemList.transform.Find("1/Money/Cost").GetComponent<UILabel>();
                cost2.text = ShopInfoBetween.PayGold.ToString();

                string str1 = StrDictionary.GetClientDictionaryString(590017);

                GameObject go1 = m_ItemList.transform.Find("0/Btn").gameObject;
                EffectManager.Instance.CreateEffect(effectName, go1, 0, effectName);
                GameObject go2 = m_ItemList.transform.Find("1/Btn").gameObject;
                EffectManager.Instance.CreateEffect(effectName, go2, 0, effectName);
                GameObject go3 = m_ItemList.transform.Find("2/Btn").gameObject;
                EffectManager.Instance.CreateEffect(effectName, go3, 0, effectName);
                break;
            }
            case 1:
            {
                FB_ShopItem ShopInfoHigh = FB_ShopItemProvider.Instance.GetDataById(ShopItemHigh);
                FB_ShopItem ShopInfoBetween = FB_ShopItemProvider.Instance.GetDataById(ShopItemBetween);
                FB_ShopItem ShopInfoLow = FB_ShopItemProvider.Instance.GetDataById(ShopItemLow);

                UILabel cost1 = m_ItemList.transform.Find("0/Money/Cost").GetComponent<UILabel>();
                cost1.text = ShopInfoHigh.PayGold.ToString();

                UILabel cost2 = m_ItemList.transform.Find("1/Money/Cost").GetComponent<UILabel>();
                cost2.text = ShopInfoBetween.PayGold.ToString();

                string str1 = StrDictionary.GetClientDictionaryString(590016, vipLvl, ShopInfoLow.PayGold);

                GameObject go1 = m_ItemList.transform.Find("0/Btn").gameObject;
                EffectManager.Instance.CreateEffect(effectName, go1, 0, effectName);
                GameObject go2 = m_ItemList.transform.Find("1/Btn").gameObject;
                EffectManager.Instance.CreateEffect(effectName, go2, 0, effectName);
                break;
            }
            case 2:    
            case 3:
            {
                FB_ShopItem ShopInfoHigh = FB_ShopItemProvider.Instance.GetDataById(ShopItemHigh);
                FB_ShopItem ShopInfoBetween = FB_ShopItemProvider.Instance.GetDataById(ShopItemBetween);

                UILabel cost1 = m_ItemList.transform.Find("0/Money/Cost").GetComponent<UILabel>();
                cost1.text = ShopInfoHigh.PayGold.ToString();

                string str1 = StrDictionary.GetClientDictionaryString(590016, vipLvl, ShopInfoBetween.PayGold);

                GameObject go1 = m_ItemList.transform.Find("0/Btn").gameObject;
                EffectManager.Instance.CreateEffect(effectName, go1, 0, effectName);
                break;
            }
        }

        // All three buttons get the same caption, whichever branch ran.
        string strall = StrDictionary.GetClientDictionaryString(1662045);
        m_ItemList.transform.Find("0/Btn/Label").GetComponent<UILabel>().text = strall;
        m_ItemList.transform.Find("1/Btn/Label").GetComponent<UILabel>().text = strall;
        m_ItemList.transform.Find("2/Btn/Label").GetComponent<UILabel>().text = strall;
    }

    public void OnClickClose(GameObject vObj)
    {
        // A null argument marks an internal close, which skips the close sound. OnClickBuy uses
        // this after playing its own sound.
        if (null != vObj)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        }

        UIManager.CloseUI(EUIID.UI_VipRenew);
    }

    public void OnClickBuy(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        // The handler sits on each row's Btn child, so the parent's name is the list index.
        // Example: a click on "1/Btn" selects ShopItemList[1] = 1000018 and sends VipCardLvl 2.
        go = go.transform.parent.gameObject;

        FB_ShopItem ShopInfo = FB_ShopItemProvider.Instance.GetDataById(ShopItemList[int.Parse(go.name)]);
        if (ShopInfo != null)
        {
            int vipLvl = GameManager.gameManager.PlayerDataPool.VipLvl;
            int reduceVip = 0;
            // reduceVip is 0, so the check compares the balance of ShopInfo.GoldType with the full
            // PayGold.
            if(GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(ShopInfo.GoldType) >= ShopInfo.PayGold - reduceVip)
            {
                CG_BuyVipCard msg = new CG_BuyVipCard();
                // Low maps to card level 1, Between to 2 and High to 4.
                if(ShopInfo.ID == ShopItemLow)
                {
                    msg.VipCardLvl = 1;
                }
                else if (ShopInfo.ID == ShopItemBetween)
                {
                    msg.VipCardLvl = 2;
                }
                else if (ShopInfo.ID == ShopItemHigh)
                {
                    msg.VipCardLvl = 4;
                }
                NetworkSystem.Instance.SendMessage(msg);

                if (ShopInfo.ID == ShopItemHigh)
                {
                    // Buying the High card also sets the DirectShopOpenSVIP flag locally, right
                    // after the request is sent.
                    GameManager.gameManager.MissionManager.Missions.SetMissionFlagById(Shark.EMissionFlagId.DirectShopOpenSVIP, true);
                }

                GameManager.gameManager.SoundManager.PlaySoundEffect(22030);
                OnClickClose(null);
            }
            else
            {
                // With too little money, the assist window opens and this window closes without
                // sending anything.
                UIManager.ShowUI(EUIID.UI_Embed_Assist);
                GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
                OnClickClose(null);
            }
        }
    }
}
