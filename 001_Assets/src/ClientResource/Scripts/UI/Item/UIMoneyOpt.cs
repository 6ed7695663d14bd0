/*
 * Shows up to five currency balances side by side, each in a slot with an icon, a count label and
 * an add button, and keeps them current while the panel is enabled. InitBtn assigns a money type
 * to each slot and caches the slot's widgets. After that, the balance-changed events registered in
 * OnEnable go through SetMoneyCount, which re-reads the amount from the player data pool and
 * writes an abbreviated string to the slot showing that type. Clicking a slot either opens the
 * recharge window or shows an item tip next to the slot, depending on the slot's money type.
 * OnReUse and OnRecle mirror OnEnable and OnDisable so that pooled instances subscribe and
 * unsubscribe like ordinary ones.
 */
using Shark;
using System;
using System.Collections.Generic;
using UnityEngine;

//通用的UI货币展示界面
public class UIMoneyOpt : ComponentBase
{
    /// <summary>
    /// Slot roots in display order; slot i shows m_lstMoneyType[i] and uses m_lstLbl[i],
    /// m_lstSprite[i] and m_addSprite[i], so all five lists must stay index-aligned.
    /// </summary>
    public List<GameObject>        m_lstItem = new List<GameObject>();
    /// <summary>
    /// Empty until InitBtn runs, so RefreshAll and the event handlers update nothing before then.
    /// </summary>
    private List<MONEYTYPE>        m_lstMoneyType = new List<MONEYTYPE>();
    private List<UILabel>          m_lstLbl = new List<UILabel>();
    private List<UISprite>         m_lstSprite = new List<UISprite>();
    private List<UISprite>         m_addSprite = new List<UISprite>();

    /// <summary>
    /// Offset added to the clicked slot's position when placing an item tip; Awake overwrites both
    /// components from the attribute list, so this default only holds until then.
    /// </summary>
    public Vector3                 m_TipsOffset = new Vector3(-78, 22);
    private UIAnchor               anchor;
    /// <summary>
    /// Exactly five slot objects are read from attribute entries 0 to 4, and the tip offset from
    /// the first two int values, so the prefab's attribute list must supply at least that many.
    /// </summary>
    public override void Awake()
    {
        AttributeList _list = GetAttrList();
        m_lstItem.Add(_list.m_lstGameObj[0]);
        m_lstItem.Add(_list.m_lstGameObj[1]);
        m_lstItem.Add(_list.m_lstGameObj[2]);
        m_lstItem.Add(_list.m_lstGameObj[3]);
        m_lstItem.Add(_list.m_lstGameObj[4]);
        m_TipsOffset.x = _list.m_lstIntValue[0];
        m_TipsOffset.y = _list.m_lstIntValue[1];

        for (int i = 0; i < m_lstItem.Count; i++) 
        {
            // Every slot shares one click handler; OnClickAdd tells them apart by comparing the
            // clicked object with each entry of m_lstItem.
            UIEventListener.Get(m_lstItem[i]).onClick = OnClickAdd;
        }
        anchor = this.gameObject.GetComponent<UIAnchor>();
    }

    public override void OnReUse()
    {
        // Pooled reuse does not go through Unity's enable path here, so the subscriptions are
        // redone by hand.
        base.OnReUse();
        OnEnable();
    }
    public override void OnRecle()
    {
        base.OnRecle();
        OnDisable();
    }
    public override void OnEnable()
    {
        // Refreshing before subscribing shows current values at once instead of waiting for the
        // next change event; before InitBtn the type list is empty and this does nothing.
        RefreshAll();
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateBindGold, SetBindMoney);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateUnBindGold, SetMoney);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateYuanBao, SetYuanBao);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateSense, SetSense);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdatePetPoint, SetPetPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateGuildMoney, SetGuildContribution);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateVitality, SetVitality);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdataChivalrousMoney, SetChivalrous);
        // These two events carry an int payload, so they use the generic overloads, and OnDisable
        // must unregister with the same generic form to remove them.
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateCardScore, SetCard);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdatePvpMoney, SetPvpMoney);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdataTeamMoney, SetTeamMoney);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateBindYuanBao, SetBindYuanBao);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdataJuHunExp, SetJuHunExp);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdataCopySceneScore, SetCopySceneScore);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdataJuHunStone, SetJuHunStone);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdataJuHunSpar, SetJuHunSpar);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateFuLingMoney, UpdateFuLingMoney);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateLingBaoPoint, UpdateLingBaoPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateJieYuanPoint, UpdateJieYuanPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateRuneExpAndSpar, UpdateRuneSpar);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateSoulPowerGold, UpdateSoulPowerGold);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateSoulPowerWood, UpdateSoulPowerWood);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateSoulPowerWater, UpdateSoulPowerWater);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateSoulPowerFire, UpdateSoulPowerFire);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateSoulPowerSoil, UpdateSoulPowerSoil);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateCardExpanedMoney, UpdateCardExpanedMoney);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateWuHunNewPoint, SetWuHunNewPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateOldGoldItemPoint, UpdateOldGoldItemPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateTianYu, UpdateTianYu);
    }

    /// <summary>
    /// Must unregister exactly the same event/handler pairs that OnEnable registered, or a disabled
    /// or recycled panel would keep receiving updates for labels it no longer owns.
    /// </summary>
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateBindGold, SetBindMoney);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateUnBindGold, SetMoney);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateYuanBao, SetYuanBao);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateSense, SetSense);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdatePetPoint, SetPetPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateGuildMoney, SetGuildContribution);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateVitality, SetVitality);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdataChivalrousMoney, SetChivalrous);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateCardScore, SetCard);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdatePvpMoney, SetPvpMoney);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdataTeamMoney, SetTeamMoney);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateBindYuanBao, SetBindYuanBao);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdataJuHunExp, SetJuHunExp);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdataJuHunStone, SetJuHunStone);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdataCopySceneScore, SetCopySceneScore);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdataJuHunSpar, SetJuHunSpar);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateFuLingMoney, UpdateFuLingMoney);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateLingBaoPoint, UpdateLingBaoPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateJieYuanPoint, UpdateJieYuanPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateRuneExpAndSpar, UpdateRuneSpar);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateSoulPowerGold, UpdateSoulPowerGold);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateSoulPowerWood, UpdateSoulPowerWood);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateSoulPowerWater, UpdateSoulPowerWater);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateSoulPowerFire, UpdateSoulPowerFire);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateSoulPowerSoil, UpdateSoulPowerSoil);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateCardExpanedMoney, UpdateCardExpanedMoney);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateWuHunNewPoint, SetWuHunNewPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateOldGoldItemPoint, UpdateOldGoldItemPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateTianYu, UpdateTianYu);
    }

    public override void OnDestroy()
    {
        // Unsubscribes again on destruction so the event manager keeps no handler pointing at a
        // destroyed component.
        OnDisable();
    }
    private void SetBindMoney()
    {
        SetMoneyCount(MONEYTYPE.MONEYTYPE_BIND_MONEY);
    }

    private void SetMoney()
    {
        SetMoneyCount(MONEYTYPE.MONEYTYPE_NO_BIND);
    }

    private void SetYuanBao()
    {
        SetMoneyCount(MONEYTYPE.MONEYTYPE_YUANBAO);
    }
    private void SetBindYuanBao()
    {
        SetMoneyCount(MONEYTYPE.MONEYTYPE_BIND_YUANBAO);
    }

    private void SetSense()
    {
        SetMoneyCount(MONEYTYPE.MONEYTYPE_SENSE);
    }

    private void SetPetPoint()
    {
        SetMoneyCount(MONEYTYPE.MONEYTYPE_PET_SCORE);
    }

    private void SetGuildContribution()
    {
        SetMoneyCount(MONEYTYPE.MONEYTYPE_GUILD);
    }

    private void SetVitality()
    {
        SetMoneyCount(MONEYTYPE.MONEYTYPE_VITALITY);
    }

    private void SetChivalrous()
    {
        SetMoneyCount(MONEYTYPE.MONEYTYPE_CHIVALROUS_MONEY);
    }

    /// <summary>
    /// The event value is ignored; the displayed amount is always re-read from the player data pool
    /// by money type.
    /// </summary>
    private void SetCard(int cardMoney)
    {
        SetMoneyCount(MONEYTYPE.MONEYTYPE_CARD);
    }

    private void SetPvpMoney(int pvpMoney)
    {
        SetMoneyCount(MONEYTYPE.MONEYTYPE_PVP);
    }

    private void SetTeamMoney()
    {
        SetMoneyCount(MONEYTYPE.MONEYTYPE_TEAM_POINT);
    }

    private void SetJuHunExp()
    {
        SetMoneyCount(MONEYTYPE.MONEYTYPE_JUHUN_EXP);
    }

    private void SetCopySceneScore()
    {
        SetMoneyCount(MONEYTYPE.MONEYTYPE_COPY_SECNEE_SCORE);
    }

    private void SetJuHunStone()
    {
        SetMoneyCount(MONEYTYPE.MONEYTYPE_JUHUN_STONE);
    }

    private void SetJuHunSpar()
    {
        SetMoneyCount(MONEYTYPE.MONEYTYPE_JUHUN_SPAR);
    }

    private void SetWuHunNewPoint()
    {
        SetMoneyCount(MONEYTYPE.MONEYTYPE_WUHUN);
    }

    private void UpdateFuLingMoney()
    {
        // One event covers several related types, so each one is refreshed, and any of them the
        // panel does not show is skipped inside SetMoneyCount.
        SetMoneyCount(MONEYTYPE.MONEYTYPE_FULING);
        SetMoneyCount(MONEYTYPE.MONEYTYPE_FULING_PRO);
    }

    private void UpdateLingBaoPoint()
    {
        SetMoneyCount(MONEYTYPE.MONEYTYPE_LINGBAO_POINT);
        SetMoneyCount(MONEYTYPE.MONEYTYPE_LINGBAO_HAND);
        SetMoneyCount(MONEYTYPE.MONEYTYPE_LINGBAO_FOOT);
        SetMoneyCount(MONEYTYPE.MONEYTYPE_LINGBAO_BAO);
        SetMoneyCount(MONEYTYPE.MONEYTYPE_LINGBAO_MATERIAL);
    }

    private void UpdateRuneSpar()
    {
        SetMoneyCount(MONEYTYPE.MONEYTYPE_RUNE_SPARY);
        SetMoneyCount(MONEYTYPE.MONEYTYPE_RUNE_EXP);
    }

    private void UpdateJieYuanPoint()
    {
        SetMoneyCount(MONEYTYPE.MONEYTYPE_JIEYUAN_POINT);
    }

    /// <summary>
    /// 更新魂线点数
    /// </summary>
    private void UpdateSoulPowerGold()
    {
        SetMoneyCount(MONEYTYPE.MONEYTYPE_SR_GOLD);
    }

    /// <summary>
    /// 更新魂线点数
    /// </summary>
    private void UpdateSoulPowerWood()
    {
        SetMoneyCount(MONEYTYPE.MONEYTYPE_SR_WOOD);
    }

    /// <summary>
    /// 更新魂线点数
    /// </summary>
    private void UpdateSoulPowerWater()
    {
        SetMoneyCount(MONEYTYPE.MONEYTYPE_SR_WATER);
    }

    /// <summary>
    /// 更新魂线点数
    /// </summary>
    private void UpdateSoulPowerFire()
    {
        SetMoneyCount(MONEYTYPE.MONEYTYPE_SR_FIRE);
    }

    /// <summary>
    /// 更新魂线点数
    /// </summary>
    private void UpdateSoulPowerSoil()
    {
        SetMoneyCount(MONEYTYPE.MONEYTYPE_SR_EARTH);
    }

    private void UpdateCardExpanedMoney()
    {
        SetMoneyCount(MONEYTYPE.MONEYTYPE_CYNICISM);
        SetMoneyCount(MONEYTYPE.MONEYTYPE_SYNTHESIS_POINT);
        SetMoneyCount(MONEYTYPE.MONEYTYPE_WASH_POINT);
        SetMoneyCount(MONEYTYPE.MONEYTYPE_NORMAL_POINT);
    }

    private void UpdateOldGoldItemPoint()
    {
        SetMoneyCount(MONEYTYPE.MONEYTYPE_OLD_GOLD_ITEM);
    }

    private void UpdateTianYu()
    {
        SetMoneyCount(MONEYTYPE.MONEYTYPE_TIANYU);
    }

    /// <summary>
    /// Types default to MONEYTYPE_NONE, so a caller passing fewer than five hides the remaining
    /// slots; for example InitBtn(A, B) shows slots 0 and 1 and deactivates slots 2 to 4.
    /// </summary>
    public void InitBtn(MONEYTYPE eMoney1, MONEYTYPE eMoney2 = MONEYTYPE.MONEYTYPE_NONE,
        MONEYTYPE eMoney3 = MONEYTYPE.MONEYTYPE_NONE, MONEYTYPE eMoney4 = MONEYTYPE.MONEYTYPE_NONE,
        MONEYTYPE eMoney5 = MONEYTYPE.MONEYTYPE_NONE)
    {
        for (int i = 0; i < m_lstItem.Count; i++)
        {
            Transform tran = m_lstItem[i].transform;
            // The label is the first UILabel under the slot, the icon is taken from child 0 and
            // the add marker from child 2, so the slot prefab must keep that child order.
            m_lstLbl.Add(m_lstItem[i].GetComponentInChildren<UILabel>());
            m_lstSprite.Add(tran.GetChild(0).GetComponentInChildren<UISprite>());
            m_addSprite.Add(tran.GetChild(2).GetComponentInChildren<UISprite>());
        }
        // The type list is cleared so each call defines the five slot types afresh.
        m_lstMoneyType.Clear();
        m_lstMoneyType.Add(eMoney1);
        m_lstMoneyType.Add(eMoney2);
        m_lstMoneyType.Add(eMoney3);
        m_lstMoneyType.Add(eMoney4);
        m_lstMoneyType.Add(eMoney5);
        for (int i = 0; i < m_lstItem.Count; i++) 
        {
            // Each slot is activated or hidden, given its count and given its icon according to
            // its type.
            SetMoneyInfo(i);
        }
    }

    public void RefreshAll()
    {
        for (int i = 0; i < m_lstMoneyType.Count; i++)
        {
            // NONE slots are hidden and have no balance to read, so they are skipped.
            if(m_lstMoneyType[i] != MONEYTYPE.MONEYTYPE_NONE)
                SetMoneyCount(i, m_lstMoneyType[i]);
        }
    }

   /// <summary>
   /// Only the fifth slot's add marker is off by default, and the method indexes m_addSprite, so it
   /// needs InitBtn to have run first.
   /// </summary>
   public void InitBtnAddShow(bool show1 = true, bool show2 = true, bool show3 = true, bool show4 = true, bool show5 = false)
    {
        List<bool> showList = new List<bool>();
        showList.Add(show1);
        showList.Add(show2);
        showList.Add(show3);
        showList.Add(show4);
        showList.Add(show5);

        for (int i = 0; i < m_lstItem.Count; i++)
        {
            // A marker appears only when its slot exists, is active (SetMoneyInfo hides NONE
            // slots) and its flag is true, so hidden slots never show one.
            m_addSprite[i].enabled = m_lstItem[i] != null && m_lstItem[i].activeSelf  && showList[i];
        }
    }

    /// <summary>
    /// Updates only the first slot holding the given type and then stops; if no slot shows that
    /// type the call does nothing.
    /// </summary>
    private void SetMoneyCount(MONEYTYPE eMoney)
    {
        for (int i = 0; i < m_lstMoneyType.Count; i++)
        {
            if (m_lstMoneyType[i] == eMoney)
            {
                SetMoneyCount(i,eMoney);
                return;
            }
        }
    }
    private void SetMoneyCount(int nIdx,MONEYTYPE eMoney)
    {
        // Indices outside the cached label list are ignored, which also covers calls made before
        // InitBtn.
        if(nIdx>=0 && nIdx < m_lstLbl.Count)
        {
            Int64 nMoney = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType((int)eMoney);
            // Large amounts are shortened by integer division with truncation before formatting:
            // 2×10^16 and above divides by 10^16 for Utils.YiYi, 10^12 and above by 10^12 for
            // Utils.WanYi, and 10^8 and above by 10^8 for Utils.Yi; e.g. 250,000,000 → 2 with
            // Utils.Yi.
            if (nMoney/10000000000000000 > 0)
            {
                nMoney /= 10000000000000000;
                m_lstLbl[nIdx].text = string.Format(Utils.YiYi,nMoney);
            }
            else if (nMoney /1000000000000> 0)
            {
                nMoney /= 1000000000000;
                m_lstLbl[nIdx].text = string.Format(Utils.WanYi, nMoney);
            }
            else if(nMoney/100000000 > 0)
            {
                nMoney /= 100000000;
                m_lstLbl[nIdx].text = string.Format(Utils.Yi, nMoney);
            }
            else if (nMoney / 1000000 > 0)
            {
                nMoney /= 10000;
                m_lstLbl[nIdx].text = string.Format(Utils.Wan, nMoney);
            }
            else
            {
                m_lstLbl[nIdx].text = nMoney.ToString();
            }
                
        }
    }
    private void SetMoneyInfo(int nIdx)
    {
        // A NONE type hides the whole slot, so an unused slot takes up no space on screen.
        if(nIdx <0 || nIdx > m_lstMoneyType.Count) { return; }
        MONEYTYPE eType = m_lstMoneyType[nIdx];
        if (eType == MONEYTYPE.MONEYTYPE_NONE)
        {
            m_lstItem[nIdx].SetActive(false);
            return;
        }
        m_lstItem[nIdx].SetActive(true);
        SetMoneyCount(nIdx, eType);
        string sIcon = Utils.GetMoneyIcon(eType);
        // The icon is only replaced when Utils.GetMoneyIcon returns a name; otherwise the slot
        // keeps its current sprite.
        if(!string.IsNullOrEmpty(sIcon))
        {
            m_lstSprite[nIdx].spriteName = sIcon;
        }
    }

    /// <summary>
    /// The button sound plays on every click, even when the slot's type has no action below.
    /// </summary>
    public void OnClickAdd(GameObject obj)
    {
        //播放按钮音效
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.SOUND_BUTTONCLICK_EFFECT_ID);

        for (int i = 0; i < m_lstItem.Count; i++)
        {
            if(obj == m_lstItem[i])
            {
                int nItemId = -1;
                // Most types map to an item id whose tip is shown beside the slot; the
                // unbound-money, YuanBao and TianYu types instead call their own handlers, and any
                // unlisted type does nothing further.
                switch(m_lstMoneyType[i])
                {
                    case MONEYTYPE.MONEYTYPE_BIND_MONEY://绑定铜钱-"获取铜钱"loopitem提示
                        nItemId = 107000059;
                        break;
                    case MONEYTYPE.MONEYTYPE_NO_BIND:
                        OnAddMoneyBtnClick();
                        break;
                    case MONEYTYPE.MONEYTYPE_BIND_YUANBAO://绑定元宝-“获取元宝”loopItem提示
                        nItemId = 107000058;
                        break;
                    case MONEYTYPE.MONEYTYPE_YUANBAO:
                        OnAddYuanBaoBtnClick();
                        break;
                    case MONEYTYPE.MONEYTYPE_RUNE_SPARY://战魂石-
                        nItemId = 160000029;
                        break;
                    case MONEYTYPE.MONEYTYPE_RUNE_EXP://战魂结晶-
                        nItemId = 160000023;
                        break;
                    case MONEYTYPE.MONEYTYPE_CARD://卡牌碎片-
                        nItemId = 160000008;
                        break;
                    case MONEYTYPE.MONEYTYPE_JUHUN_EXP://聚魂经验
                        nItemId = 160000062;
                        break;
                    case MONEYTYPE.MONEYTYPE_JUHUN_STONE://聚魂灵石
                        nItemId = 160000063;
                        break;
                    case MONEYTYPE.MONEYTYPE_JUHUN_SPAR://聚魂晶石
                        nItemId = 160000064;
                        break;
                    case MONEYTYPE.MONEYTYPE_LINGBAO_POINT://灵宝点数
                        nItemId = 160010008;
                        break;
                    case MONEYTYPE.MONEYTYPE_LINGBAO_HAND://手镯点数
                        nItemId = 160010009;
                        break;
                    case MONEYTYPE.MONEYTYPE_LINGBAO_FOOT://鞋子点数
                        nItemId = 160010010;
                        break;
                    case MONEYTYPE.MONEYTYPE_LINGBAO_BAO://锦囊点数
                        nItemId = 160010011;
                        break;
                    case MONEYTYPE.MONEYTYPE_LINGBAO_MATERIAL://灵宝材料点数
                        nItemId = 160010012;
                        break;
                    case MONEYTYPE.MONEYTYPE_SENSE_POINT://感悟点
                        nItemId = 160000069;
                        break;
                    case MONEYTYPE.MONEYTYPE_SR_GOLD://魂线点数(金)
                        nItemId = 160030001;
                        break;
                    case MONEYTYPE.MONEYTYPE_SR_WOOD://魂线点数(木)
                        nItemId = 160030002;
                        break;
                    case MONEYTYPE.MONEYTYPE_SR_WATER://魂线点数(水)
                        nItemId = 160030003;
                        break;
                    case MONEYTYPE.MONEYTYPE_SR_FIRE://魂线点数(火)
                        nItemId = 160030004;
                        break;
                    case MONEYTYPE.MONEYTYPE_SR_EARTH://魂线点数(土)
                        nItemId = 160030005;
                        break;
                    case MONEYTYPE.MONEYTYPE_CYNICISM://御灵装备强化材料
                        nItemId = 103210004;
                        break;
                    case MONEYTYPE.MONEYTYPE_SYNTHESIS_POINT://御灵装备合成材料
                        nItemId = 103210005;
                        break;
                    case MONEYTYPE.MONEYTYPE_WASH_POINT://御灵装备洗练材料
                        nItemId = 103210006;
                        break;
                    case MONEYTYPE.MONEYTYPE_NORMAL_POINT://万能卡
                        nItemId = 103210007;
                        break;
                    case MONEYTYPE.MONEYTYPE_WUHUN://勾魂点
                        nItemId = 103000703;
                        break;
                    case MONEYTYPE.MONEYTYPE_TIANYU://天玉符
                        OnAddTianYuBtnClick();
                        break;
                }
                // Handlers that open other UI leave nItemId at -1, so no tip is shown on top of
                // them.
                if(nItemId != -1)
                {
                    OnAddDefaultBtnClick(obj, nItemId);
                }
            }
        }
    }

    /// <summary>
    /// Has no body, so clicking an unbound-money slot only plays the click sound.
    /// </summary>
    private void OnAddMoneyBtnClick()
    {
    }

    private void OnAddYuanBaoBtnClick()
    {
        // The recharge window is not opened when Utils.IsInOtherWorld(true) reports true.
        if (Utils.IsInOtherWorld(true))
            return;
        UIManager.ShowUI(UIInfo.Recharge,
           (b, vParam) =>
           {
               // The value cached with the recharge window once it opens is 1 here and 2 in the
               // TianYu handler; that number is the only thing separating the two paths.
               UIManager.AddCacheUIInfo(1);
           });
    }

    /// <summary>
    /// 天玉跳转界面
    /// </summary>
    private void OnAddTianYuBtnClick()
    {
        if (Utils.IsInOtherWorld(true))
            return;
        UIManager.ShowUI(UIInfo.Recharge,
           (b, vParam) =>
           {
               UIManager.AddCacheUIInfo(2);
           });
    }

    /// <summary>
    /// Builds a bare CItem carrying only the id, which is enough for the shared item tip.
    /// </summary>
    private void OnAddDefaultBtnClick(GameObject obj , int itemId)
    {
        Games.Item.CItem item = new Games.Item.CItem();
        item.ItemId = itemId;
        // The slot's world position is converted into the space of the first UIRoot, where the tip
        // is placed.
        Vector3 localPosForDefaultWidth = UIRoot.list[0].transform.InverseTransformPoint(obj.transform.position);
        // Slots far to the left are clamped instead of offset: x = -300 becomes -260 and y drops
        // by 30. Otherwise the offset is added, so (100, 50) with an offset of (-78, 22) gives
        // (22, 72).
        if (localPosForDefaultWidth.x < -260)
        {
            localPosForDefaultWidth.x = -260.0f;
            localPosForDefaultWidth.y -= 30;
        }
        else
        {
            localPosForDefaultWidth += m_TipsOffset;
        }
        TipsManager.Instance.ShowCommonItemTips(item, false, localPosForDefaultWidth,false);
    }
}
