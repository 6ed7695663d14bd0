/*
 * Acts on an incoming GC_Level2PwdShow message that carries a show flag, a type and a param. Show
 * 1 opens UI 491 and hands it the type and param through an event. Show 0 casts the type to
 * ELevel2PwdUnLockType and carries out the matching pending action. Many actions read a selection
 * an open panel stored earlier, such as the bag's m_curSelectCitemForLevel2PwdUnLock or a panel's
 * SelectIndex, and then either open an OK/Cancel box or send a request at once. The static methods
 * after Execute are the OK callbacks for those boxes, and several cases call them directly when no
 * confirmation is needed.
 */
using Shark;
using UnityEngine;
using Sharks;
using Games.GlobeDefine;
using System;
using Games.Item;

public class GC_Level2PwdShowHandeler
{
    /// <summary>
    /// Entry point for the message; anything other than a GC_Level2PwdShow is dropped at the null
    /// check below.
    /// </summary>
    public static void Execute(object msg)
    {
        Shark.GC_Level2PwdShow vMsg = msg as Shark.GC_Level2PwdShow;

        if (vMsg == null)
        {
            return;
        }

        // Show 0 runs the action named by type, and show 1 opens the selection UI instead; any
        // other value falls to the outer default and does nothing.
        switch (vMsg.show)
        {
            //立即使用
            case 0:
                // The raw int type is cast without a range check, so a value matching no case
                // reaches the inner default and is ignored. Inside the cases, a missing panel or
                // table row ends handling silently. A return there leaves Execute just as a break
                // would, since no code follows the outer switch.
                ELevel2PwdUnLockType eType = (ELevel2PwdUnLockType)vMsg.type;

                switch (eType)
                {
                    // The donation resumes only if the panel with UI info 226 is still open;
                    // otherwise nothing happens.
                    case ELevel2PwdUnLockType.UI_GuildWarehouseDonate:
                        GameObject warehouseUI = UIManager.GetUIByUIInfo(226);
                        if (warehouseUI != null)
                        {
                            ComponentFactory.Inst.GetComponent<GuildWarehousePanel>(warehouseUI, null).OnDonation();
                        }
                        break;

                    // Re-runs the sale click on the item control that the auction panel (UI info
                    // 107) had selected, so that control must still be set when this message
                    // arrives.
                    case ELevel2PwdUnLockType.UI_AutionPutAway:
                        GameObject saleAuctionUI = UIManager.GetUIByUIInfo(107);

                        if (saleAuctionUI != null)
                        {
                            ComponentFactory.Inst.GetComponent<NewAuctionUIControl>(saleAuctionUI, null).m_curSelectSaleUIItemCtrl.AuctionItemBtnOnClick();
                        }
                        break;

                    // Uses the same panel as the sale case, but resumes the buy click on
                    // m_curSelectBuyItem.
                    case ELevel2PwdUnLockType.UI_AutionBuyByPassword:
                        GameObject buyAuctionUI = UIManager.GetUIByUIInfo(107);

                        if (buyAuctionUI != null)
                        {
                            ComponentFactory.Inst.GetComponent<NewAuctionUIControl>(buyAuctionUI, null).m_curSelectBuyItem.BuyBtnOnClick();
                        }
                        break;

                    // The item comes from the bag panel (UI info 77), which keeps it in
                    // m_curSelectCitemForLevel2PwdUnLock; the decompose box is raised by event
                    // rather than opened here.
                    case ELevel2PwdUnLockType.UI_EquipSplit:
                        GameObject splitBagUI = UIManager.GetUIByUIInfo(77);

                        if (splitBagUI != null)
                        {
                            CEventManager.Instance.FireEvent<Games.Item.CItem>(EEventType.Event_ShowEquipDecomposeMsgBox, ComponentFactory.Inst.GetComponent<UIBagCtrl>(splitBagUI, null).m_curSelectCitemForLevel2PwdUnLock);
                        }
                        break;

                    case ELevel2PwdUnLockType.UI_Auction:
                        GameObject auctionBagUI = UIManager.GetUIByUIInfo(77);

                        if (auctionBagUI != null)
                        {
                            // The item is read before ShowUI, so the callback still holds that
                            // same item after panel 107 opens.
                            var citem = ComponentFactory.Inst.GetComponent<UIBagCtrl>(auctionBagUI, null).m_curSelectCitemForLevel2PwdUnLock;
                            UIManager.ShowUI(107, (bool bSynnc, object[] vParam) =>
                            {
                                // Runs from the ShowUI callback, so the jump to the first sale
                                // step is requested only once ShowUI invokes it.
                                CEventManager.Instance.FireEvent<object, EAuctionItemType>(EEventType.Event_JumpWantSaleUIStep0, citem, EAuctionItemType.ItemType_物品类型);
                            });
                        }
                        break;

                    case ELevel2PwdUnLockType.UI_Abandon:
                        GameObject abandonBagUI = UIManager.GetUIByUIInfo(77);
                        if (abandonBagUI != null)
                        {
                            var citem = ComponentFactory.Inst.GetComponent<UIBagCtrl>(abandonBagUI, null).m_curSelectCitemForLevel2PwdUnLock;
                            string color = ColorManager.ItemQualityColor[citem.GetQuality()];
                            string strName = color + citem.GetCommonItemTab.Name;
                            GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
                            // The confirmation text is dictionary string 11620; the item travels
                            // as the box's parameter, and AbandonItem receives it on OK.
                            MessageBoxLogic.OpenOKCancelBox(
                                StrDictionary.GetClientDictionaryString(11620),
                                null, new MessageBoxLogic.OnOKClickParam(AbandonItem), null, citem,
                                null, NGUIText.Alignment.Center
                            );
                        }
                        break;

                    case ELevel2PwdUnLockType.UI_Sell:
                        GameObject sellBagUI = UIManager.GetUIByUIInfo(77);
                        if (sellBagUI != null)
                        {
                            // Reads the same stored bag selection as the other bag cases; selling
                            // needs the main player, so without one the handler returns.
                            var citem = ComponentFactory.Inst.GetComponent<UIBagCtrl>(sellBagUI, null).m_curSelectCitemForLevel2PwdUnLock;

                            Games.LogicObj.Obj_MainPlayer vMainPlayer = ObjManager.Instance.MainPlayer;
                            if (vMainPlayer == null)
                            {
                                return;
                            }

                            // Rare items first get a confirmation naming the item in its quality
                            // color, and PerSell continues on OK; other items go straight to the
                            // sale.
                            if (citem.IsRareItem())
                            {
                                string strContent = ColorManager.ItemQualityColor[citem.GetQuality()] + StrDictionary.GetClientDictionaryString(11657, citem.GetName());
                                GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
                                MessageBoxLogic.OpenOKCancelBox(strContent, "", new MessageBoxLogic.OnOKClickParam(PerSell), null, citem, null, NGUIText.Alignment.Center);
                            }
                            else
                            {
                                // Stackable items (MaxStackSize above 1) go through the batch
                                // popup, which calls SellItem with the chosen count; a
                                // non-stackable item sells one unit without the popup.
                                if (citem.GetCommonItemTab.MaxStackSize > 1)
                                {
                                    PopBatchUsed.OpenPopBatchUsedUI(citem, vMainPlayer.SellItem, PopBatchUsed.BatchTipType.Sell);
                                }
                                else
                                {
                                    vMainPlayer.SellItem(citem, 1, false);
                                }
                            }
                            GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
                        }
                        break;

                    // Only opens UI 289; no data from the message is used.
                    case ELevel2PwdUnLockType.UI_VipXuFei:
                        UIManager.ShowUI(289);
                        break;

                    case ELevel2PwdUnLockType.UI_YueKaTouZi:
                        // A positive YueKaInvertRMBId selects text 38115, otherwise 38101. This
                        // matches the two paths in OnClickYueKaOk: a paid purchase through
                        // RMBBuyData, or a CG_YueKa_Ask request.
                        MessageBoxLogic.OpenOKCancelBox(
                                    StrDictionary.GetClientDictionaryString(GameManager.gameManager.PlayerDataPool.YueKaInvertRMBId > 0 ? 38115 : 38101),
                                                null, new MessageBoxLogic.OnOKClickParam(OnClickYueKaOk), null, null, null, NGUIText.Alignment.Left,
                                                -1, -1,StrDictionary.GetClientDictionaryString(1990001), StrDictionary.GetClientDictionaryString(1990002)
                                            );
                        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
                        break;

                    case ELevel2PwdUnLockType.UI_MergeTouZi:
                        {
                            GameObject mergeActivityUI = UIManager.GetUIByUIInfo(407);

                            if (mergeActivityUI != null)
                            {
                                var moduleInfo = ComponentFactory.Inst.GetComponent<MergeActivityPanel>(mergeActivityUI, null);

                                // SelectIndex is the row selected in the merge panel (UI info
                                // 407). It is both the FB_MergeTouZiType id for the cost text and
                                // the parameter that OnClickMergeTouZiOk sends as TouZiType.
                                var index = moduleInfo.m_MergeTouZiPanel.SelectIndex;

                                var tab = FB_MergeTouZiTypeProvider.Instance.GetDataById(index);

                                // If there is no table row for the index, no box is shown.
                                if (tab == null) return;

                                MessageBoxLogic.OpenOKCancelBox(
                                       StrDictionary.GetClientDictionaryString(38231, tab.MoneyConsum, tab.MoneyNum),
                                                   null, new MessageBoxLogic.OnOKClickParam(OnClickMergeTouZiOk), null, index, null, NGUIText.Alignment.Left,
                                                   -1, -1, StrDictionary.GetClientDictionaryString(1990001), StrDictionary.GetClientDictionaryString(1990002)
                                               );

                                GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

                            }
                        }
                        break;

                    case ELevel2PwdUnLockType.UI_VipInvest:
                        {
                            PlayerData vPlayerData = GameManager.gameManager.PlayerDataPool;
                            VIPInvestData vVIPInvestData = vPlayerData.VIPInvestData;
                            // The box is offered only when there is no VIP investment yet or its
                            // remaining days have run out; an active investment with days left
                            // falls through with no feedback.
                            if (!vVIPInvestData.IsHaveVIPInvest() || vVIPInvestData.ResidueInvestDays == 0)
                            {
                                // VIP level 4 and above may invest; lower levels get tip 1662468
                                // instead of the box.
                                if ((vPlayerData.VipLvl >= 4))
                                {
                                    // The 300 shown in text 9301 is the same amount MakeSureInvest
                                    // checks on OK; this overload takes MakeSureInvest directly,
                                    // with no parameter object.
                                    MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(9301, 300), null, MakeSureInvest, null, NGUIText.Alignment.Left,
                                                 -1, -1, null, null);
                                }
                                else
                                {
                                    MessageTipManager.ShowTips(1662468);
                                }
                            }
                        }
                        break;

                    case ELevel2PwdUnLockType.UI_BOSSInvest:                           
                        // A positive BossInvertRMBId picks text 38223 and makes OnClickBossOk
                        // start a paid purchase; otherwise text 38201 is shown and the yuanbao
                        // path is used.
                        MessageBoxLogic.OpenOKCancelBox(
                                    StrDictionary.GetClientDictionaryString(GameManager.gameManager.PlayerDataPool.BossInvertRMBId > 0 ? 38223 : 38201),
                                                null, new MessageBoxLogic.OnOKClickParam(OnClickBossOk), null, null, null, NGUIText.Alignment.Left,
                                                -1, -1, StrDictionary.GetClientDictionaryString(1990001), StrDictionary.GetClientDictionaryString(1990002)
                                            );                        
                        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
                        break;

                    case ELevel2PwdUnLockType.UI_YuanBaoInvest:
                        {
                            GameObject investVipUI = UIManager.GetUIByUIInfo(309);

                            if (investVipUI != null)
                            {
                                var moduleInfo = ComponentFactory.Inst.GetComponent<VIPMainPanel>(investVipUI, null);

                                // SelectIndex on the yuanbao invest panel of the VIP panel (UI
                                // info 309) is the FB_SYHYuanBaoInvestType id. It is passed to
                                // InvestBtn, so the cost is looked up again on OK.
                                var index = moduleInfo.m_YuanBaoInvestPanel.SelectIndex;

                                var tab = FB_SYHYuanBaoInvestTypeProvider.Instance.GetDataById(index);

                                if (tab == null) return;

                                // Text 134006 shows the row's MoneyConsum and MoneyNum; unlike the
                                // neighbouring cases, this box passes no custom button labels.
                                MessageBoxLogic.OpenOKCancelBox(
                                       StrDictionary.GetClientDictionaryString(134006, tab.MoneyConsum, tab.MoneyNum),
                                                   null, new MessageBoxLogic.OnOKClickParam(InvestBtn), null, index, null, NGUIText.Alignment.Left,
                                                   -1, -1
                                               );

                                GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

                            }
                        }
                        break;

                    case ELevel2PwdUnLockType.UI_YuanBaoAddInvest:
                        {
                            GameObject addInvestVipUI = UIManager.GetUIByUIInfo(309);

                            if (addInvestVipUI != null)
                            {
                                var moduleInfo = ComponentFactory.Inst.GetComponent<VIPMainPanel>(addInvestVipUI, null);

                                var InvestIndex = moduleInfo.m_YuanBaoInvestPanel.SelectIndex;

                                // The current investment type is kept as mission data under
                                // MDI_YUANBAO_INVEST_TYPE; both the old and the new rows must
                                // exist, or nothing is shown.
                                var OldInvestIndex = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDI_YUANBAO_INVEST_TYPE);

                                var Oldtab = FB_SYHYuanBaoInvestTypeProvider.Instance.GetDataById(OldInvestIndex);

                                if (Oldtab == null) return;

                                var tab = FB_SYHYuanBaoInvestTypeProvider.Instance.GetDataById(InvestIndex);

                                if (tab == null) return;

                                // The prompt shows only the difference to pay. For example, an old
                                // row costing 1000 and a new one costing 3000 shows 2000, the same
                                // difference AddInvestBtnOnClick checks against the player's
                                // yuanbao.
                                MessageBoxLogic.OpenOKCancelBox(
                                       StrDictionary.GetClientDictionaryString(134054,
                                     tab.MoneyConsum - Oldtab.MoneyConsum, tab.MoneyNum),
                                                   null, new MessageBoxLogic.OnOKClickParam(AddInvestBtnOnClick),
                                                   null, InvestIndex, null, NGUIText.Alignment.Left,
                                                   -1, -1, StrDictionary.GetClientDictionaryString(1990001), StrDictionary.GetClientDictionaryString(1990002)
                                               );

                                GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
                            }
                        }
                        break;

                    case ELevel2PwdUnLockType.UI_ItemTreasureFifty:
                        {
                            // Shop row 1000010 gives the PayGold price per missing item, and
                            // common item 102500014 gives its name; if either is missing, handling
                            // ends.
                            FB_ShopItem Tab = FB_ShopItemProvider.Instance.GetDataById(1000010);
                            if (Tab == null)
                                return;

                            FB_CommonItem vTab = FB_CommonItemProvider.Instance.GetDataById(102500014);
                            if (vTab == null)
                                return;

                            // Counts how many of item 102500014 the bag holds, to see whether the
                            // draw can be paid with items alone.
                            int vResidueCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(102500014);

                            // If the bag holds fewer than 45 items, the box offers to cover the
                            // gap with gold. With 20 in the bag the gap is 25, and the price shown
                            // is 25 times PayGold. With 45 or more, the request goes out without
                            // asking.
                            if (vResidueCount < 45)
                            {
                                MessageBoxLogic.OpenOKCancelBox(
                                    StrDictionary.GetClientDictionaryString(7901, vTab.Name, ((45 - vResidueCount) * Tab.PayGold), 45 - vResidueCount),
                                    null, new MessageBoxLogic.OnOKClickParam(OnClickOk), null, 2, null, NGUIText.Alignment.Left,
                                    -1, -1, StrDictionary.GetClientDictionaryString(1990001), StrDictionary.GetClientDictionaryString(1990002)
                                );
                                GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
                            }
                            else
                            {
                                // Type 2 is the value OnClickOk sends as CG_TreasureItem_Ask.Type
                                // for this case; the ten and one cases send 1 and 0.
                                OnClickOk(2);
                            }
                        }
                        break;

                    case ELevel2PwdUnLockType.UI_ItemTreasureTen:
                        {
                            FB_ShopItem Tab = FB_ShopItemProvider.Instance.GetDataById(1000010);
                            if (Tab == null)
                                return;

                            FB_CommonItem vTab = FB_CommonItemProvider.Instance.GetDataById(102500014);
                            if (vTab == null)
                                return;
                            int vResidueCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(102500014);

                            // Same flow as the case above, with a threshold of 10 and type 1:
                            // holding 7 items leaves a gap of 3, priced at 3 times PayGold.
                            if (vResidueCount < 10)
                            {
                                MessageBoxLogic.OpenOKCancelBox(
                                    StrDictionary.GetClientDictionaryString(7901, vTab.Name, ((10 - vResidueCount) * Tab.PayGold), 10 - vResidueCount),
                                    null, new MessageBoxLogic.OnOKClickParam(OnClickOk), null, 1, null, NGUIText.Alignment.Left,
                                    -1, -1, StrDictionary.GetClientDictionaryString(1990001), StrDictionary.GetClientDictionaryString(1990002)
                                );
                                GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
                            }
                            else
                            {
                                OnClickOk(1);
                            }
                        }
                        break;

                    case ELevel2PwdUnLockType.UI_ItemTreasureOne:
                        {
                            FB_ShopItem Tab = FB_ShopItemProvider.Instance.GetDataById(1000010);
                            if (Tab == null)
                                return;

                            FB_CommonItem vTab = FB_CommonItemProvider.Instance.GetDataById(102500014);
                            if (vTab == null)
                                return;

                            int vResidueCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(102500014);
                            // With no item at all, the gap is fixed at one item costing one
                            // PayGold; holding any of the item skips the box and sends type 0.
                            if (vResidueCount < 1)
                            {
                                MessageBoxLogic.OpenOKCancelBox(
                                    StrDictionary.GetClientDictionaryString(7901, vTab.Name, ((1) * Tab.PayGold), 1),
                                    null, new MessageBoxLogic.OnOKClickParam(OnClickOk), null, 0, null, NGUIText.Alignment.Left,
                                    -1, -1, StrDictionary.GetClientDictionaryString(1990001), StrDictionary.GetClientDictionaryString(1990002)
                                );
                                GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
                            }
                            else
                            {
                                OnClickOk(0);
                            }
                        }
                        break;

                    case ELevel2PwdUnLockType.UI_SkipMission:
                        // Here the param field carries the mission id; zero or negative values
                        // skip the request.
                        if (vMsg.param > 0)
                            GameManager.gameManager.MissionManager.MissionSkip(vMsg.param);
                        break;

                    // The three LingYuanGou cases differ only in the id sent: 1, 2 and 3 map to
                    // ids 0, 1 and 2.
                    case ELevel2PwdUnLockType.UI_LingYuanGou1:
                        {
                            Shark.CG_LingYuanGouBuy_Ask vMsgSend = new CG_LingYuanGouBuy_Ask();
                            vMsgSend.id = 0;
                            NetworkSystem.Instance.SendMessage(vMsgSend);
                            break;
                        }

                    case ELevel2PwdUnLockType.UI_LingYuanGou2:
                        {
                            Shark.CG_LingYuanGouBuy_Ask vMsgSend = new CG_LingYuanGouBuy_Ask();
                            vMsgSend.id = 1;
                            NetworkSystem.Instance.SendMessage(vMsgSend);
                            break;
                        }

                    case ELevel2PwdUnLockType.UI_LingYuanGou3:
                        {
                            Shark.CG_LingYuanGouBuy_Ask vMsgSend = new CG_LingYuanGouBuy_Ask();
                            vMsgSend.id = 2;
                            NetworkSystem.Instance.SendMessage(vMsgSend);
                            break;
                        }


                    case ELevel2PwdUnLockType.UI_StarWishOne:
                        {
                            // Uses shop row 1000047 and item 102500038. The arguments for text
                            // 30005011 come in a different order from the treasure text: price
                            // first, then count, then name.
                            FB_ShopItem Tab = FB_ShopItemProvider.Instance.GetDataById(1000047);
                            if (Tab == null)
                                return;

                            FB_CommonItem vTab = FB_CommonItemProvider.Instance.GetDataById(102500038);
                            if (vTab == null)
                                return;
                            
                            int vResidueCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(102500038);
                            // With no item, one item is priced at PayGold; unlike the ten-draw
                            // case, the box passes null as the first custom button label.
                            if (vResidueCount < 1)
                            {
                                MessageBoxLogic.OpenOKCancelBox(
                                    StrDictionary.GetClientDictionaryString(30005011, (Tab.PayGold), 1, vTab.Name),
                                    null, new MessageBoxLogic.OnOKClickParam(OnClickStarWishOk), null, 0, null, NGUIText.Alignment.Left,
                                    -1, -1, null, StrDictionary.GetClientDictionaryString(1990002)
                                );
                                GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
                            }
                            else
                            {
                                OnClickStarWishOk(0);
                            }
                        }
                        break;

                    case ELevel2PwdUnLockType.UI_StarWishTen:
                        {
                            FB_ShopItem Tab = FB_ShopItemProvider.Instance.GetDataById(1000047);
                            if (Tab == null)
                                return;

                            FB_CommonItem vTab = FB_CommonItemProvider.Instance.GetDataById(102500038);
                            if (vTab == null)
                                return;

                            int vResidueCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(102500038);
                            // The ten-draw case requires 30 items: holding 12 leaves 18, shown as
                            // 18 times PayGold. With 30 or more, OnClickStarWishOk sends type 1 at
                            // once.
                            if (vResidueCount < 30)
                            {
                                MessageBoxLogic.OpenOKCancelBox(
                                    StrDictionary.GetClientDictionaryString(30005011, ((30 - vResidueCount) * Tab.PayGold), 30 - vResidueCount, vTab.Name),
                                    null, new MessageBoxLogic.OnOKClickParam(OnClickStarWishOk), null, 1, null, NGUIText.Alignment.Left,
                                    -1, -1, StrDictionary.GetClientDictionaryString(1990001), StrDictionary.GetClientDictionaryString(1990002)
                                );
                                GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
                            }
                            else
                            {
                                OnClickStarWishOk(1);
                            }
                        }
                        break;

                    case ELevel2PwdUnLockType.UI_XingYunQiYuan:
                        {
                            // Looks up the pending extra event by ExtraEventData.ExtraEventId; an
                            // unknown id breaks out without any action.
                            var fb = FB_XingYunGuideEventProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.XingyunData.ExtraEventData.ExtraEventId);
                            if (fb == null) break;
                            // EvaLevel 2 or below asks first; higher levels go straight to
                            // XingYunQiYuanClick.
                            if(fb.EvaLevel <= 2)
                            {
                                // The level label is dictionary string EvaLevel plus 30020023, so
                                // level 1 reads string 30020024. It is prefixed with an NGUI color
                                // tag before being placed in text 30020021.
                                string starlog = "[ECD77B]" + StrDictionary.GetClientDictionaryString(fb.EvaLevel + 30020023);
                                string tips = StrDictionary.GetClientDictionaryString(30020021, starlog);
                                string key = StrDictionary.GetClientDictionaryString(1672014);
                                MessageBoxLogic.OpenOptionOkCancelBox(tips, key, XingYunQiYuanClick, null,
                                   null, NGUIText.Alignment.Left, -1, -1, null, null, false);
                            }
                            else
                            {
                                XingYunQiYuanClick(23);
                            }                   
                        }
                        break;
                    // The bag's stored item is sent by event to whichever listener shows the
                    // step-up split box.
                    case ELevel2PwdUnLockType.UI_StepUpChaiJie:
                        {
                            GameObject chaiJieBagUI = UIManager.GetUIByUIInfo(77);

                            if (chaiJieBagUI != null)
                            {
                                var citem = ComponentFactory.Inst.GetComponent<UIBagCtrl>(chaiJieBagUI, null).m_curSelectCitemForLevel2PwdUnLock;
                                CEventManager.Instance.FireEvent<CItem>(EEventType.Event_ShowStepUpChaiJieMsgBox, citem);
                            }
                            break;
                        }
                    // The event carries no data; the listener for Event_TreasureCheckLevel2Pwd
                    // decides what to resume.
                    case ELevel2PwdUnLockType.UI_NewTreasure :
                        {         
                            CEventManager.Instance.FireEvent(EEventType.Event_TreasureCheckLevel2Pwd);
                            break;
                        }                    
                    default:
                        break;
                }

                break;
            case 1: // Open pwd interface
                // The type and param are sent from the ShowUI callback, so the event is raised
                // only when ShowUI calls back for UI 491. This lets that UI learn which action and
                // param it was opened for.
                UIManager.ShowUI(491, (bSync, vParam) => {
                    CEventManager.Instance.FireEvent<int, int>(EEventType.Event_UpdateLevel2PwdSelectUIType, vMsg.type, vMsg.param);
                });
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// OK handler for the extra event choice, also called directly for higher EvaLevel values; it
    /// stops with tip 3103 when HasEnoughMoney is false.
    /// </summary>
    private static void XingYunQiYuanClick(object param)
    {
        if (!GameManager.gameManager.PlayerDataPool.XingyunData.HasEnoughMoney())
        {
            MessageTipManager.ShowTips(3103);
            return;
        }
        CG_XingYunExtra_Ask ask = new CG_XingYunExtra_Ask();
        // If there is no existing extra list entry, the replacement id is 0; otherwise it is the
        // first entry's ExtraEventId.
        if (GameManager.gameManager.PlayerDataPool.XingyunData.ExtraListData == null
            ||GameManager.gameManager.PlayerDataPool.XingyunData.ExtraListData.Count <= 0)
        {
            ask.RepleaceGuideEventId = 0;
        }
        else
        {
            ask.RepleaceGuideEventId = GameManager.gameManager.PlayerDataPool.XingyunData.ExtraListData[0].ExtraEventId;
        }
           
        NetworkSystem.Instance.SendMessage(ask);
        // IsPlaying and HasZhanbu are set as soon as the request is sent, before any reply
        // arrives, and then UI 609 is closed.
        GameManager.gameManager.PlayerDataPool.XingyunData.IsPlaying = true;
        GameManager.gameManager.PlayerDataPool.XingyunData.HasZhanbu = true;
        UIManager.CloseUI(609);
        
    }

    /// <summary>
    /// Sends the draw request for the treasure cases. The param must be a boxed int (0, 1 or 2 from
    /// the cases above), because any other type makes the cast throw. TreasureWarehouseData.IsSort
    /// is cleared on each request.
    /// </summary>
    public static void OnClickOk(object param)
    {
        CG_TreasureItem_Ask vMsgSend = new CG_TreasureItem_Ask();
        vMsgSend.Type = (int)param;
        NetworkSystem.Instance.SendMessage(vMsgSend);
        GameManager.gameManager.PlayerDataPool.TreasureWarehouseData.IsSort = false;
    }

    /// <summary>
    /// Star wish counterpart of OnClickOk, sending 0 or 1 as Type; the same boxed-int rule applies.
    /// </summary>
    public static void OnClickStarWishOk(object param)
    {
        CG_StarWish_Ask vMsgSend = new CG_StarWish_Ask();
        vMsgSend.Type = (int)param;
        NetworkSystem.Instance.SendMessage(vMsgSend);
    }

    /// <summary>
    /// OK handler for raising an existing yuanbao investment. It looks up the new row and the
    /// stored old row again rather than relying on the prompt, and returns if either is missing.
    /// </summary>
    public static void AddInvestBtnOnClick(object param)
    {
        int nInvestIndex = (int)param;

        int haveYuanbao = GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao();

        var tab = FB_SYHYuanBaoInvestTypeProvider.Instance.GetDataById(nInvestIndex);

        int OldInvestIndex = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDI_YUANBAO_INVEST_TYPE);

        var OldTab = FB_SYHYuanBaoInvestTypeProvider.Instance.GetDataById(OldInvestIndex);

        if (tab == null || OldTab == null) return;

        // Compares the yuanbao on hand with only the cost difference; when the player is short, UI
        // 281 opens instead of sending.
        if (haveYuanbao < tab.MoneyConsum - OldTab.MoneyConsum)
        {
            UIManager.ShowUI(281);
        }
        else
        {
            CG_YuanBaoInvest_Ask Msg = new CG_YuanBaoInvest_Ask();
            // OptType 1 marks the add request, against 0 in InvestBtn for a first investment.
            Msg.OptType = 1;
            Msg.YuanBaoInvestType = nInvestIndex;
            NetworkSystem.Instance.SendMessage(Msg);
        }
    }

    /// <summary>
    /// OK handler for a first yuanbao investment: the whole MoneyConsum of the chosen row must be
    /// on hand, or UI 281 opens instead.
    /// </summary>
    public static void InvestBtn(object param)
    {
        int nInvestIndex = (int)param;

        int haveYuanbao = GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao();

        var tab = FB_SYHYuanBaoInvestTypeProvider.Instance.GetDataById(nInvestIndex);

        if (tab == null) return;

        if (haveYuanbao < tab.MoneyConsum)
        {
            UIManager.ShowUI(281);
        }
        else
        {
            CG_YuanBaoInvest_Ask Msg = new CG_YuanBaoInvest_Ask();
            Msg.OptType = 0;
            Msg.YuanBaoInvestType = nInvestIndex;
            NetworkSystem.Instance.SendMessage(Msg);
        }
    }

    /// <summary>
    /// With a stored BossInvertRMBId the purchase goes through RMBBuyData and no yuanbao are
    /// checked. Otherwise the cost is the MoneyConsum of FB_BossInvestType row 1, and a player
    /// short of it gets UI 281.
    /// </summary>
    static void OnClickBossOk(object param)
    {
        if (GameManager.gameManager.PlayerDataPool.BossInvertRMBId > 0)
        {
            RMBBuyData(GameManager.gameManager.PlayerDataPool.BossInvertRMBId);
            return;
        }
        int haveYuanbao = GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao();

        var tab = FB_BossInvestTypeProvider.Instance.GetDataById(1);

        if (tab == null) return;

        if (haveYuanbao < tab.MoneyConsum)
        {
            UIManager.ShowUI(281);
        }
        else
        {
            CG_BOSSInvest_Ask ask = new CG_BOSSInvest_Ask();
            ask.AskType = 1;
            NetworkSystem.Instance.SendMessage(ask);
        }
    }

    /// <summary>
    /// Confirms the VIP investment only with at least 300 yuanbao, the amount shown in the prompt;
    /// 299 or less opens UI 281. Both OptType and VIPInvestType are sent as 0.
    /// </summary>
    static void MakeSureInvest()
    {
        if (GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao() >= 300)
        {
            CG_VIPInvest_Ask Msg = new CG_VIPInvest_Ask();
            Msg.OptType = 0;
            Msg.VIPInvestType = 0;
            NetworkSystem.Instance.SendMessage(Msg);
        }
        else
        {
            UIManager.ShowUI(281);
        }

    }

    /// <summary>
    /// Starts a platform payment for the FB_RMB row RMBID; an unknown id does nothing.
    /// </summary>
    static void RMBBuyData(int RMBID)
    {
        var PlayerData = GameManager.gameManager.PlayerDataPool;

        var LoginData = GameManager.gameManager.LoginInfo;

        Shark.FB_RMB fb = Shark.FB_RMBProvider.Instance.GetDataById(RMBID);

        if (fb != null)
        {
            // The product id string is 1 when the row has a ShopId, and otherwise Price divided by
            // ten, so a row with no ShopId and a Price of 60 gives 6.
            var productid = fb.ShopId > 0 ? 1 : (fb.Price / 10);
            
            // First passes the row's name, id, a quantity of 1 and the price. Then come the
            // player's yuanbao, GUID, level and role name, the server id and name, and a VIP label
            // such as Vip3 for VIP level 3. Last are the row's platform product id and shop id.
            Utils.Pay(fb.Name, fb.ID, 1, fb.Price, fb.Name, PlayerData.Money.GetMoney_YuanBao(), ObjManager.Instance.MainPlayer.GUID.ToString(), PlayerData.MainPlayerBaseAttr.Level, PlayerData.MainPlayerBaseAttr.RoleName, LoginData.AccData.m_nServerId.ToString(), LoginData.AccData.m_strServerName, "Vip" + PlayerData.VipLvl, fb.PlatformProductId, fb.ShopId, productid.ToString());
        }
    }

    /// <summary>
    /// A stored YueKaInvertRMBId means a paid purchase; otherwise CG_YueKa_Ask goes out with
    /// AskType 1, and no balance is checked here.
    /// </summary>
    static void OnClickYueKaOk(object param)
    {
        if (GameManager.gameManager.PlayerDataPool.YueKaInvertRMBId > 0)
        {
            RMBBuyData(GameManager.gameManager.PlayerDataPool.YueKaInvertRMBId);
            return;
        }
        CG_YueKa_Ask Msg = new CG_YueKa_Ask();
        Msg.AskType = 1;
        NetworkSystem.Instance.SendMessage(Msg);
    }

    /// <summary>
    /// Reuses CG_YueKa_Ask with AskType 11, sending the merge panel's selected index as TouZiType.
    /// </summary>
    static void OnClickMergeTouZiOk(object param)
    {
        int index = (int)param;
        CG_YueKa_Ask Msg = new CG_YueKa_Ask();
        Msg.AskType = 11;
        Msg.TouZiType = index;
        NetworkSystem.Instance.SendMessage(Msg);
    }

    /// <summary>
    /// Runs after the rare-item confirmation and repeats the sale step of the sell case: the batch
    /// popup for stackable items, or a single unit otherwise.
    /// </summary>
    private static void PerSell(object param)
    {
        Games.Item.CItem citem = param as Games.Item.CItem;
        Games.LogicObj.Obj_MainPlayer vMainPlayer = ObjManager.Instance.MainPlayer;
        if (vMainPlayer == null)
        {
            return;
        }

        if (citem.GetCommonItemTab.MaxStackSize > 1)
        {
            PopBatchUsed.OpenPopBatchUsedUI(citem, vMainPlayer.SellItem, PopBatchUsed.BatchTipType.Sell);
        }
        else
        {
            vMainPlayer.SellItem(citem, 1, false);
        }
    }

    /// <summary>
    /// Drops the confirmed item. Unlike selling, the choice rests on the actual ItemCount: more
    /// than one opens the batch delete popup, and otherwise DeleteItem removes the whole count at
    /// once.
    /// </summary>
    public static void AbandonItem(object param)
    {
        CItem citem = param as CItem;
        Games.LogicObj.Obj_MainPlayer vMainPlayer = ObjManager.Instance.MainPlayer;
        if (vMainPlayer == null)
        {
            return;
        }

        if (citem.ItemCount > 1)
        {
            PopBatchUsed.OpenPopBatchUsedUI(citem, vMainPlayer.DeleteItem, PopBatchUsed.BatchTipType.Delete);
        }
        else
        {
            vMainPlayer.DeleteItem(citem, citem.ItemCount);
        }
    }
}
