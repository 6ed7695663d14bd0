/*
 * Drives one row of the yuanbao investment list: InitItem copies a config entry into labels, a
 * money icon and up to two reward icons, then UpdateIsLingQuBtn picks which of three buttons to
 * show. Row state comes from two mission-data values. MDId1017 holds the investment type recorded
 * for the player, and MDId1018 is a bitmask of slots already claimed. Index packs both keys, with
 * the type as Index / 100 and the slot as Index % 100. InitItem must run first, because the button
 * logic reads Index and ShopData.
 */
using Games;
using Games.Item;
using Games.Mission;
using Games.RedPoint;
using Newbie;
using Shark;
using Shark.Json;
using Shark.Net.Http;
using Singular.Helper;
using System;
using System.Collections.Generic;
using UnityEngine;

public class YuanBaoInvestItem : ComponentBase
{
    public UILabel m_Tips1;
    public UILabel m_Tips2;
    public UILabel m_MoneyNum;
    public UISprite m_MoneyIcon;

    public const int MDId = 1017;
    public const int MDId2 = 1018;

    public int Index = -1;
    public GameObject m_LingQuBtn;
    public GameObject m_NoLingQuBtn;
    public GameObject m_YiLingQuBtn;
    public GameObject m_LingQuEff;
    public UIItemCtrl m_ItemCtrl;
    public UIItemCtrl m_ItemCtrl2;
    private string effectName = "WSUIeffect/WS_UI_anniutishi_02_pop";
    private const int BindYuanBaoItemId = 150000009;
    public Shark.FB_SYHYuanBaoInvest ShopData { get; set; }

    private int m_BitNum;
    public override void Awake()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(5801);
        // Widgets are bound by position in the attribute list, so the prefab's object order must
        // match these indices: three labels, three buttons, the effect, two item slots and the
        // icon.
        List<GameObject> objs = GetAttrList().m_lstGameObj;
        m_Tips1 = objs[0].GetComponent<UILabel>();
        m_Tips2 = objs[1].GetComponent<UILabel>();
        m_MoneyNum = objs[2].GetComponent<UILabel>();
        m_LingQuBtn = objs[3];
        m_NoLingQuBtn = objs[4];
        m_YiLingQuBtn = objs[5];
        m_LingQuEff = objs[6];
        m_ItemCtrl = CheckAndAddComp<UIItemCtrl>(objs[7]);
        m_ItemCtrl2 = CheckAndAddComp<UIItemCtrl>(objs[8]);
        m_MoneyIcon = objs[9].GetComponent<UISprite>();
        UIEventListener.Get(m_LingQuBtn).onClick = LingQuBtnOnClick;
        UIEventListener.Get(m_NoLingQuBtn).onClick = NoLingQuBtnOnClick;
        EffectManager.Instance.CreateEffect(effectName, m_LingQuBtn, 0, effectName);
        OnEnable();
    }

    public void echangeBtn(GameObject vObj)
    {
    }
    public void InitItem(Shark.FB_SYHYuanBaoInvest vShopInfo, int index)
    {
        this.Index = index;
        ShopData = vShopInfo;
        // A dictionary id of -1 means there is no text, so the label is hidden instead of filled.
        if (vShopInfo.StrDic == -1)
		{
            m_Tips1.gameObject.SetActive(false);
		}
		else
		{
            m_Tips1.text = StrDictionary.GetClientDictionaryString(vShopInfo.StrDic);
        }
        if (vShopInfo.Dic == -1)
        {
            m_Tips2.gameObject.SetActive(false);
        }
        else
        {
            m_Tips2.text = StrDictionary.GetClientDictionaryString(vShopInfo.Dic);
        }
        m_MoneyNum.text = vShopInfo.MoneyNum.ToString();
        UIManager.SetSprite(m_MoneyIcon, Utils.GetMoneyIcon((MONEYTYPE)vShopInfo.MoneyType));
        UpdateIsLingQuBtn();

        // The first reward slot always shows the fixed bound-yuanbao item, and only the item id is
        // set on a fresh CItem.
        Games.Item.CItem vItem = new Games.Item.CItem();
        vItem.ItemId = BindYuanBaoItemId;
        m_ItemCtrl.ChangeItem(vItem, m_BitNum);
        m_ItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();

        // ExtraReward holds an item id, and zero or a negative value hides the second slot.
        if (vShopInfo.ExtraReward > 0)
        {
            vItem = new Games.Item.CItem();
            vItem.ItemId = vShopInfo.ExtraReward;
            m_ItemCtrl2.ChangeItem(vItem, m_BitNum);
            m_ItemCtrl2.SetBtnOnClickNoneBtnAndNoneGetPath();
            m_ItemCtrl2.gameObject.SetActive(true);
        } 
        else
        {
            m_ItemCtrl2.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 更新购买按钮
    /// </summary>
    public void UpdateIsLingQuBtn()
    {
        // Example: Index 203 gives type 2 and slot 3. When MDId1017 is 2, the level limit is
        // checked first, then bit 1 << 3 = 8 of MDId1018 decides between claimable and already
        // claimed.
        if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDId1017) == this.Index / 100)
        {
            int Level = GameManager.gameManager.PlayerDataPool.AttrData.Level;
            int tIndex = this.Index % 100;
            if (Level < ShopData.LevelLimit)
            {
                m_NoLingQuBtn.SetActive(true);
                m_LingQuBtn.SetActive(false);
                m_YiLingQuBtn.SetActive(false);
            }
            else
            {
                if (GetYuanBaoInvest(tIndex))
                {
                    m_NoLingQuBtn.SetActive(false);
                    m_LingQuBtn.SetActive(true);
                    m_YiLingQuBtn.SetActive(false);
                }
                else
                {
                    m_NoLingQuBtn.SetActive(false);
                    m_LingQuBtn.SetActive(false);
                    m_YiLingQuBtn.SetActive(true);
                }
            }
        }
	    else
	    {
            // When the stored type is below 1 and this is slot 1, the claim button shows even
            // though the type differs. A click then takes the type-mismatch path in
            // LingQuBtnOnClick and fires the buy event.
            if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDId1017) < 1 && this.Index % 100 == 1)
            {
                m_NoLingQuBtn.SetActive(false);
                m_LingQuBtn.SetActive(true);
            }
            else
            {
                m_NoLingQuBtn.SetActive(true);
                m_LingQuBtn.SetActive(false);
            }
            m_YiLingQuBtn.SetActive(false);
        }
    }

    /// <summary>
    /// 领取或购买
    /// </summary>
    public void LingQuBtnOnClick(GameObject vObj)
    {
        // A type mismatch means this row cannot be claimed, so the click becomes a buy event for
        // other listeners instead of a network request.
        if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDId1017) != this.Index / 100)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_BuyYuanBaoInvest);
            return;
        }

        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // The request uses the same split of Index as UpdateIsLingQuBtn: slot in Index and type in
        // YuanBaoInvestType, with OptType fixed at 2 on this path.
        Shark.CG_YuanBaoInvest_Ask msg = new Shark.CG_YuanBaoInvest_Ask();
        msg.Index = this.Index % 100;
        msg.YuanBaoInvestType = this.Index / 100;
        msg.OptType = 2;
        Shark.NetworkSystem.Instance.SendMessage(msg);
    }

    public bool GetYuanBaoInvest(int Index)
    {
        // Returns true when the slot's bit is clear, meaning not yet claimed. C# masks an int
        // shift count to its low five bits, so slots must stay below 32; slot 33 would test bit 1.
        int BitPos = 1 << Index;
        if ((GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDId1018) & BitPos) == 0)
        {
            return true;
        }
        return false;
    }

    private void NoLingQuBtnOnClick(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // Tip 135002 is shown when the row's type is not the stored one. Tip 135003 is shown when
        // it is, which is the level-limit case.
        if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDId1017) != this.Index / 100)
        {
            MessageTipManager.ShowTips(135002);
        }
        else
        {
            MessageTipManager.ShowTips(135003);
        }
    }
}
