/*
 * Keeps a row of currency labels in step with the player's money pool. On enable it fills every
 * label once through Init, then registers one handler per currency update event. Each handler
 * reads the current amount for its money type and writes it to the matching label. OnDisable
 * removes the same seven handlers, and OnDestroy calls it, so the event manager holds no handler
 * for a destroyed component. Two of the button handlers swap between the VIP introduction panel
 * and the bind-gold exchange panel.
 */
using Shark;
using UnityEngine;

class GoldItem : ComponentBase
{
    public UILabel BindMoney;
    public UILabel Money;
    public UILabel YuanBao;
    public UILabel Sense;
    public UILabel PetPoint;
    public UILabel GuildContribution;
    public UILabel PvpMoney;
    /// <summary>
    /// Calls OnEnable directly, so the labels are filled and the handlers registered as soon as the
    /// component wakes.
    /// </summary>
    public override void Awake()
    {
        OnEnable();
    }

    public override void OnEnable()
    {
        // Init runs first so each label shows the current amount before any update event arrives.
        Init();
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateBindGold, SetBindMoney);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateUnBindGold, SetMoney);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateYuanBao, SetYuanBao);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateSense, SetSense);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdatePetPoint, SetPetPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateGuildMoney, SetGuildContribution);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdatePvpMoney, SetPvpMoney);
    }

    public override void OnDisable()
    {
        // Each unregistration pairs with a registration in OnEnable that uses the same event and
        // method; a handler added there without a matching line here stays registered.
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateBindGold, SetBindMoney);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateUnBindGold, SetMoney);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateYuanBao, SetYuanBao);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateSense, SetSense);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdatePetPoint, SetPetPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateGuildMoney, SetGuildContribution);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdatePvpMoney, SetPvpMoney);
    }
    
    public override void OnDestroy()
    {
        OnDisable();
    }
    
    public void OnAddBindMoneyBtnClick()
    {
        // Opening the VIP panel closes the exchange panel, and OnAddMoneyBtnClick does the
        // reverse, so each of these two buttons swaps one panel for the other.
        UIManager.ShowUI(UIInfo.VipIntroductionUI);
        UIManager.CloseUI(UIInfo.BindGoldExchange);
    }

    public void OnAddMoneyBtnClick()
    {
        UIManager.ShowUI(UIInfo.BindGoldExchange);
        UIManager.CloseUI(UIInfo.VipIntroductionUI);
    }

    public void OnAddYuanBaoBtnClick()
    {
        
    }

    void Init()
    {
        SetBindMoney();
        SetMoney();
        SetYuanBao();
        SetSense();
        SetPetPoint();
        SetGuildContribution();
        SetPvpMoney();
    }

    void SetBindMoney()
    {
        SetMoneyByType(MONEYTYPE.MONEYTYPE_Bind);
    }

    void SetMoney()
    {
        SetMoneyByType(MONEYTYPE.MONEYTYPE_Gold);
    }

    void SetYuanBao()
    {
        SetMoneyByType(MONEYTYPE.MONEYTYPE_Diamond);
    }

    void SetSense()
    {
        SetMoneyByType(MONEYTYPE.MONEYTYPE_Sense);
    }

    void SetPetPoint()
    {
        SetMoneyByType(MONEYTYPE.MONEYTYPE_PetPoint);
    }

    void SetGuildContribution()
    {
        SetMoneyByType(MONEYTYPE.MONEYTYPE_GuildCont);
    }

    void SetPvpMoney()
    {
        SetMoneyByType(MONEYTYPE.MONEYTYPE_Pvp);
    }

    /// <summary>
    /// Reads the amount for nType by passing the enum's integer value to the money pool, then
    /// writes it in plain decimal form to the label for that type. A label left unassigned in the
    /// Inspector is skipped, and a money type with no case here is read but shown nowhere.
    /// </summary>
    void SetMoneyByType(MONEYTYPE nType)
    {
        long nMoney =
                GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(
                    (int)nType);
        // Example: an Event_UpdatePetPoint event calls SetPetPoint, which lands in the
        // MONEYTYPE_PetPoint case, so a pool value of 1500 sets the PetPoint label to "1500".
        switch (nType)
        {
            case MONEYTYPE.MONEYTYPE_Bind:
                if (BindMoney != null)
                {
                    UIManager.SetLabel(BindMoney, nMoney.ToString());
                }

                break;
            case MONEYTYPE.MONEYTYPE_Gold:
                if (Money != null)
                {
                    UIManager.SetLabel(Money, nMoney.ToString());
                }

                break;
            case MONEYTYPE.MONEYTYPE_Diamond:
                if (YuanBao != null)
                {
                    UIManager.SetLabel(YuanBao, nMoney.ToString());
                }

                break;
            case MONEYTYPE.MONEYTYPE_Sense:
                if (Sense != null)
                {
                    UIManager.SetLabel(Sense, nMoney.ToString());
                }

                break;
            case MONEYTYPE.MONEYTYPE_PetPoint:
                if (PetPoint != null)
                {
                    UIManager.SetLabel(PetPoint, nMoney.ToString());
                }

                break;
            case MONEYTYPE.MONEYTYPE_GuildCont:
                if (GuildContribution != null)
                {
                    UIManager.SetLabel(GuildContribution, nMoney.ToString());
                }
                break;
            case MONEYTYPE.MONEYTYPE_Pvp:
            {
                if (PvpMoney != null)
                {
                    UIManager.SetLabel(PvpMoney, nMoney.ToString());
                }
            }break;
        }
    }
}
