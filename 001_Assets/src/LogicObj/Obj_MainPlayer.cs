/*
 * Handles the local player's client-side actions: using, deleting, splitting, selling and
 * equipping items, mounting, keeping the player's own team-list entry current, opening the relive
 * screen and cancelling movement. Most public methods check state, show a tip on refusal and
 * otherwise send one request message, leaving the outcome to the server. Item use runs UseItem →
 * UseItemByUseLogic, which switches on the item table's UseLogicId, then SendUseItemMsg, which
 * gates on CheckUseItem before sending CG_USE_ITEM. Buff items with a matching active impact store
 * the item guid in m_lCharmItemGuid before opening a confirm box, and the box callbacks read that
 * guid. Event items go through a callback chain: auto-search path, collect icon, progress bar,
 * then auto combat.
 */
using Shark;
using System;
using System.Collections;
using System.Collections.Generic;
using static GfxLogicBrige;
using UI.Guild;
using UI;
using UnityEngine;
using Games.Item;
using Games.ImpactModle;
using CustomUIControls;
using Games.CreatePlayerParam;
using Games.GlobeDefine;
using Games.PlayerDataDefine;
using Games.Role;
using Games.Scene;
using ProGameCommonLib;

namespace Games.LogicObj
{
    public partial class Obj_MainPlayer : Obj_OtherPlayer
    {
        /// <summary>
        /// Item changes can alter skill red-point state, so the skill red-point manager
        /// re-evaluates it through its item-change handler.
        /// </summary>
        public void OnSkillChange()
        {
            GameManager.gameManager.PlayerDataPool.SkillRedPointManager.OnItemChange();
        }

        /// <summary>
        /// Scene class 101 adds an extra rule: the relive UI is refused before the guild battle
        /// begins, or while UI 170 is already open. In every other case the running scene's table
        /// row decides, and a missing row returns false.
        /// </summary>
        public bool CheckOpenReliveUI()
        {
            if (GameManager.gameManager.PlayerDataPool.CurSceneClassId == 101)
            {
                if (!GameManager.gameManager.GuildManager.GuildBattle.IsGuildBattleBegin || UIManager.GetUIByUIInfo(170))
                {
                    return false;
                }
            }

            FB_SceneClass sceneTab = FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.RunningScene);
            return sceneTab != null && sceneTab.CanShowDeathUI;
        }

        /// <summary>
        /// The one-second delay comes before the IsDie check, so a player revived during the wait
        /// gets no relive screen. UI 75 opens only when UI 145 is not open. Function event 0 is
        /// queued only when it is not already in the current list, which keeps repeated deaths from
        /// queuing duplicates. The main UI closes whenever the player is still dead.
        /// </summary>
        IEnumerator OpenReliveUI()
        {
            yield return new WaitForSeconds(1f);
            if (IsDie())
            {
                if (UIManager.GetUIByUIInfo(145) == null)
                {
                    UIManager.ShowUI(75, null, null);
                    UIManager.CloseAllTipUI();
                }
                if (!GameManager.gameManager.FuncEventManager.IsContainsCurList(0))
                {
                    GameManager.gameManager.FuncEventManager.AddCacheEventQueue(0);
                }
                UIManager.CloseMainUI();
            }
        }
        #region 组队

        /// <summary>
        /// Only the player's own entry in the team list is changed; a player not in a team, or one
        /// missing from the list, is left alone. Level, VIP, realm, HP and scene fields are
        /// refreshed on every call. Model, weapon, colours, equip stars, wing and hair are copied
        /// only when nNeedToChangeModel is true. The event carries the guid and that flag, so
        /// listeners can tell whether the model changed.
        /// </summary>
        public void UpdatePlayerTeamInfo(bool nNeedToChangeModel = false)
        {
            if (!IsInTeam())
            {
                return;
            }
            long nGuid = GUID;
            var v_teammember = TeamManager.GetMemberByGuid(nGuid);
            if (v_teammember == null)
            {
                return;
            }

            v_teammember.Level = m_playDataTool.MainPlayerBaseAttr.Level;
            v_teammember.Viplvl = m_playDataTool.VipLvl;
            v_teammember.Realm = (int)m_playDataTool.MainPlayerBaseAttr.BigLevel;
            v_teammember.Online = true;
            v_teammember.CurHp = m_playDataTool.AttrData.CurHp;
            v_teammember.MaxHp = m_playDataTool.AttrData.MaxHP;

            v_teammember.SceneClassId = m_playDataTool.CurSceneClassId;
            v_teammember.SceneInstId = m_playDataTool.CurSceneInstId;
            if (nNeedToChangeModel)
            {
                v_teammember.ModelId = ModelID;
                v_teammember.WeaponId = CurWeaponModelID;
                v_teammember.AvatarColorInfo = AvatarColorInfos;
                v_teammember.StarCount = m_playDataTool.EquipPack.GetEquipStarCount();
                v_teammember.WingId = m_playDataTool.WingData.WingId;
                v_teammember.HairId = CurHairModelID;
            }
            // This field sits outside the nNeedToChangeModel block, so it is refreshed on every
            // call.
            v_teammember.QQDaWanKaInfo = GameManager.gameManager.PlayerDataPool.QQGameData.QQDataWanKaInfo;
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateTeamMemberInfo, nGuid, nNeedToChangeModel);
        }

        /// <summary>
        /// Copies the knead-face data reference into the player's own team entry. When the data is
        /// null, the entry keeps its old face data. Unlike UpdatePlayerTeamInfo, it fires no event.
        /// </summary>
        public void UpdatePlayerTeamFaceInfo()
        {
            if (!IsInTeam())
            {
                return;
            }
            long nGuid = GUID;
            var v_teammember = TeamManager.GetMemberByGuid(nGuid);
            if (v_teammember == null)
            {
                return;
            }
            if (GameManager.gameManager.PlayerDataPool.KneadFaceData.m_KneadfaceFinalData != null)
            { 
                v_teammember.KneadfaceFinalData = GameManager.gameManager.PlayerDataPool.KneadFaceData.m_KneadfaceFinalData;
            }
        }

        /// <summary>
        /// The checks run in order and stop at the first failure. A player who is already mounted
        /// passes before any other check, so a dismount request through AskRideMount is never
        /// blocked. Only the team-ship, combat and blood-awaken refusals show a tip, and only when
        /// bShowTips is true. Stun, freeze, imprisonment and an active skill refuse without a tip.
        /// </summary>
        public bool CanRideMount(bool bShowTips = true)
        {
            if (IsOnMount())
            {
                return true;
            }

            if (IsInTeam() && IsInTeamShip())
            {
                if (bShowTips)
                {
                    MessageTipManager.ShowTips(1063); // 队尾不能骑坐骑
                }
                return false;
            }

            if (IsCombatLimit)
            {
                if (bShowTips)
                {
                    MessageTipManager.ShowTips(2423); // 战斗状态不能骑坐骑
                }
                return false;
            }

            if (m_IsStun || m_IsFrozen || IsImprisoned)
            {
                return false;
            }

            // Any BloodAwakenId of 0 or more blocks riding, so a negative id is what allows it.
            if (BloodAwakenId >= 0)
            {
                if (bShowTips)
                {
                    MessageTipManager.ShowTips(3421); // 血脉状态不能骑坐骑
                }
                return false;
            }

            if (SkillCore.IsUsingSkill)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Index -1 is the same dismount value that AskUnMount sends. ride=true sends the player's
        /// MountID instead. Both go through CanRideMount, which shows its tips by default.
        /// </summary>
        public void AskRideMount(bool ride)
        {
            if (!CanRideMount())
            {
                return;
            }
            CG_PetRideMount_Ask vMsg = new CG_PetRideMount_Ask();
            vMsg.Index = ride ? this.MountID : -1; 
            NetworkSystem.Instance.SendMessage(vMsg);
        }
        #endregion
        /// <summary>
        /// 取消当前所有移动状态，
        /// 可指定是 继续自动寻路、取消所有状态，是否已经开始切出场景
        /// </summary>
        /// <param name="bAutoSearch"></param>
        public void CancelAllMoveOpt(bool bAutoSearch = false, bool bPreChangeScene = false)
        {
            // The joystick is released first, so stick input cannot restart movement after the
            // states below are cleared.
            GfxEventManager.FireEvent(GfxEventType.Gfx_ReleaseJoyStick);

            OnPlayerOptMove();

            // Passing bAutoSearch=true keeps an active auto-search path while the manual movement
            // is still cancelled.
            if (!bAutoSearch && GameManager.Instance.AutoSearch.IsAutoSearching)
            {
                GameManager.Instance.AutoSearch.ClearData();
            }

            // While flying, the player is only reset to flying idle and the method returns, so
            // StopMove never runs for a flying player. The reset argument is the inverse of
            // bPreChangeScene.
            if (IsFlyMoving)
            {
                ResetToFlyIdle(!bPreChangeScene);
                return;
            }

            if (IsMoving)
            {
                StopMove(true);
            }
        }

        /// <summary>
        /// After a reconnect, the pending world-transfer request flag is cleared so a new request
        /// can be sent. A skill progress bar that was running is broken, and its notify event is
        /// fired so the progress UI can update.
        /// </summary>
        public void OnReconnect()
        {
            GameManager.gameManager.PlayerDataPool.MiniMapData.m_isRequestWorldTrans = false;

            if (IsSkillProgressing)
            {
                SkillCore.BreakCurSkill(false);
                CEventManager.Instance.FireEvent(EEventType.Event_ProgressBarOpenNotify);
            }
        }

        // 神字封印
        private void ResetGodWordCharm()
        {
            // The reset and strengthen requests differ only in IsResetCharm. Both take the item
            // guid that UseItemCreateBuff stored in m_lCharmItemGuid before it opened the confirm
            // box, so they must not run before that assignment.
            CG_ResetGodWordCharm vMsg = new CG_ResetGodWordCharm();
            vMsg.IsResetCharm = true;
            vMsg.ItemGuid = m_lCharmItemGuid;
            NetworkSystem.Instance.SendMessage(vMsg);
        }

        private void StrengthGodWordCharm()
        {
            CG_ResetGodWordCharm vMsg = new CG_ResetGodWordCharm();
            vMsg.IsResetCharm = false;
            vMsg.ItemGuid = m_lCharmItemGuid;
            NetworkSystem.Instance.SendMessage(vMsg);
        }


        /// <summary>
        /// 使用道具
        /// </summary>
        /// <param name="nItem"></param>
        /// <param name="nNum"></param>
        /// <param name="bConfirmed"></param>
        public void UseItem(CItem nItem, int nNum = 1, bool bConfirmed = false)
        {
            // Auto combat that is about to start is broken before the item is used.
            BreakWillEnterAutoCombat();
            UseItemByUseLogic(nItem, bConfirmed, nNum);
        }

        /// <summary>
        /// UseLogicId from the item table selects the branch. A null item or a missing table row
        /// does nothing. Logic ids not listed below go straight to SendUseItemMsg, and so do most
        /// branches once their own checks pass.
        /// </summary>
        private void UseItemByUseLogic(CItem vItem, bool bConfirmed, int nNum = 1)
        {
            if (vItem == null)
            {
                return;
            }

            FB_CommonItem CommonItem = vItem.GetCommonItemTab;
            if (CommonItem == null)
            {
                return;
            }

            EItemUseLogicId logicId = (EItemUseLogicId)CommonItem.UseLogicId;

            switch (logicId)
            {
                case EItemUseLogicId.Event:
                    UseItemCreateMonster(vItem, CommonItem);
                    break;
                case EItemUseLogicId.CreateBuff:
                    UseItemCreateBuff(vItem, nNum, CommonItem);
                    break;
                case EItemUseLogicId.SetSect:
                    UIManager.ShowUI(348, ChangeMenPaiUILogic.OnShowUI, vItem.ItemGuid);
                    break;
                case EItemUseLogicId.AddHp:
                    {
                        // Potions need a scene that allows medicine and a player below max HP. At
                        // full HP, tip 1710 is shown and nothing is sent.
                        int nSceneClassId = GameManager.gameManager.RunningScene;
                        if (FB_SceneClassProvider.Instance.GetDataById(nSceneClassId).CanUseMedicine)
                        {
                            if (m_playDataTool.AttrData.CurHp >= m_playDataTool.AttrData.MaxHP)
                            {
                                MessageTipManager.ShowTips(1710);
                                return;
                            }
                            SendUseItemMsg(vItem, nNum, bConfirmed);
                        }
                        else
                        {
                            MessageTipManager.ShowTips(12018); //当前副本禁止使用药水
                        }
                        break;
                    }
                case EItemUseLogicId.DelPkValue:
                    // These two item ids get an extra precondition. The first needs a PK value
                    // above zero; the second needs the buff checked by IsHaveTianDorveraBuff. Any
                    // other DelPkValue item is sent directly.
                    if (vItem.ItemId == 103000078 && GameManager.gameManager.PlayerDataPool.PkValue == 0)
                    {
                        MessageTipManager.ShowTips(12103);
                        return;
                    }
                    if (vItem.ItemId == 103000079 && !GameManager.gameManager.PlayerDataPool.IsHaveTianDorveraBuff())
                    {
                        MessageTipManager.ShowTips(12104);
                        return;
                    }
                    SendUseItemMsg(vItem, nNum, bConfirmed);
                    break;
                case EItemUseLogicId.OpenBagGift:
                    // After the level check, UseParam picks the action. 290 and 291 open those UI
                    // ids and pass the item id to the panel callbacks. 292 sends a bag-treasure
                    // request. Any other value is itself used as the UI id to open.
                    if (GameManager.gameManager.PlayerDataPool.AttrData.Level < vItem.GetCommonItemTab.MinLevelRequire)
                    {
                        MessageTipManager.ShowTips(11618); // 打开背包的Lv不够
                        return;
                    }
                    if (vItem.GetCommonItemTab.UseParam == 290)
                    {
                        UIManager.ShowUI(290, InitBuyGiftPanel, vItem.ItemId);
                    }
                    else if (vItem.GetCommonItemTab.UseParam == 291)
                    {
                        UIManager.ShowUI(291, InitSelectGiftPanel, vItem.ItemId);
                    }
                    else if (vItem.GetCommonItemTab.UseParam == 292)
                    {
                        CG_BagTreasure_Ask askMsg = new CG_BagTreasure_Ask();
                        askMsg.ItemId = CommonItem.Id;
                        NetworkSystem.Instance.SendMessage(askMsg);
                    }
                    else
                    {
                        UIManager.ShowUI(vItem.GetCommonItemTab.UseParam);
                    }
                    break;
                case EItemUseLogicId.UseEmotion:
                    // When the emotion class in UseParam is already active, the decompose UI is
                    // shown in place of using the item.
                    if (GameManager.gameManager.PlayerDataPool.EmotionData.IsEmotionClassActive(CommonItem.UseParam))
                    {
                        FittingManager.Instance.ShowGoToFittindDecomposeUI();
                    }
                    else
                    {
                        SendUseItemMsg(vItem, nNum, bConfirmed);
                    }
                    break;
                case EItemUseLogicId.SkinMount:
                    {
                        // Bit 17 of the function-open flags must be set. UI 92 is queued before
                        // the mount list is scanned.
                        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 17))
                        {
                            MessageTipManager.ShowTips(37019);
                            return;
                        }
                        UIManager.AddCacheUIInfoToUI(92, (int)ViewGroupType.ExQueueRight);
                        List<FB_PetMount> v_petMounts = FB_PetMountProvider.Instance.ListData;
                        // The loop has no break, so when several mounts unlock with this item, the
                        // last match sets SelMountIdx.
                        for (int i = 0; i < v_petMounts.Count; i++)
                        {
                            if (v_petMounts[i].UnLockType == (int)PetMountUnLockType.Item && v_petMounts[i].UnLockParam == CommonItem.Id)
                            {
                                GameManager.gameManager.PlayerDataPool.PetData.SelMountIdx = v_petMounts[i].Id;
                            }
                        }
                        UIManager.ShowUI(92, delegate { });
                    }
                    break;
                case EItemUseLogicId.UseWing:
                    {
                        // UseParam is rounded down to a multiple of ten to find the wing's table
                        // id; for example, 12345 gives 12340. An owned wing whose ExpireTime is 0
                        // or below sends the player to the decompose UI and the item is not used.
                        int nTabId = (CommonItem.UseParam / 10) * 10;
                        SMDWingUnit Unit = GameManager.gameManager.PlayerDataPool.WingData.GetWingUnit(nTabId);
                        if (Unit != null)
                        {
                            if (Unit.ExpireTime <= 0)
                            {
                                FittingManager.Instance.ShowGoToFittindDecomposeUI();
                                return;
                            }
                        }
                        SendUseItemMsg(vItem, nNum, bConfirmed);
                    }
                    break;
                case EItemUseLogicId.UseAvatar:
                    {
                        PlayerData PlayerData = GameManager.gameManager.PlayerDataPool;
                        // The skin row id is offset by sex: Sex 1 keeps ItemId, and Sex 2 gives
                        // ItemId + 1.
                        int nId = vItem.ItemId + PlayerData.AttrData.Sex - 1;
                        AvatarUnit Unit = PlayerData.AvatarData.GetAvatarUnitByItemId(vItem.ItemId);
                        if (Unit != null)
                        {
                            // An owned avatar with a negative ExpireTime sends the player to the
                            // decompose UI and is not used again.
                            if (Unit.ExpireTime < 0)
                            {
                                FittingManager.Instance.ShowGoToFittindDecomposeUI();
                                return;
                            }
                        }

                        // Items not used on pickup whose skin has EquipType 1 play a fitting
                        // scene. Auto-search, auto combat, movement and the mount are stopped,
                        // pop-ups and cached UI are cleared, and the fitting camera opens. The use
                        // message is sent later by the UseAvatarItem coroutine, and the early
                        // return keeps it from also being sent here.
                        if (!CommonItem.IsUseOnGet)
                        {
                            FB_PlayerSkinBase vData = FB_PlayerSkinBaseProvider.Instance.GetDataById(nId);
                            if (vData != null && vData.EquipType == 1)
                            {
                                if (GameManager.gameManager.AutoSearch.IsAutoSearching)
                                {
                                    GameManager.gameManager.AutoSearch.Stop();
                                }
                                LeaveAutoCombat();
                                RequestStopMove(true);
                                AskUnMount();
                                UIManager.Instance().CloseAllPopUI();
                                UIManager.ClearAllCacheUI();
                                FittingManager.Instance.ShowFittingCamera(3f, false, -0.6f);
                                StartCoroutineManager.inst.StartCoroutine(UseAvatarItem(vItem, nNum, bConfirmed));
                                UIManager.ShowUI(336, SpecialFittingUILogic.OnShowUI, 1100041, 4f);
                                return;
                            }
                        }
                        SendUseItemMsg(vItem, nNum, bConfirmed);
                    }
                    break;
                case EItemUseLogicId.UseFlower:
                    {
                        // The flower event fires only from the UI-opened callback, so the flower
                        // UI exists before it receives the item id. The name and guid arguments
                        // are empty (null and 0).
                        UIManager.ShowUI(399, (bSync, vParam) =>
                        {
                            CEventManager.Instance.FireEvent<string, long, int>(EEventType.Event_FlowerUIOpen, null, 0, vItem.ItemId);
                        });
                        break;
                    }
                case EItemUseLogicId.OpenRuneBox:   //使用符石箱
                    // CanUseRuneBox must pass before anything is sent; otherwise tip 2030150 is
                    // shown.
                    if (CanUseRuneBox(vItem))
                    {
                        SendUseItemMsg(vItem, nNum, bConfirmed);
                    }
                    else
                    {
                        MessageTipManager.ShowTips(2030150); //符石箱符石区已满或者符石背包已满
                    }
                    break;
                case EItemUseLogicId.OpenDiamondResGift://点击打开钻石资源礼包界面
                    UIManager.ShowUI(519, (bSync, vParam) =>
                    {
                        CEventManager.Instance.FireEvent(EEventType.Event_OnDiamondTabSelect, 1);
                    });

                    break;
                case EItemUseLogicId.UseTeleToEvent:
                    // Inside another world this item is refused silently, with no tip.
                    if (Utils.IsInOtherWorld())
                    {
                        return;
                    }
                    SendUseItemMsg(vItem, nNum, bConfirmed);
                    break;
                default:
                    SendUseItemMsg(vItem, nNum, bConfirmed);
                    break;
            }
        }


        /// <summary>
        /// param[0] is the item id passed to UIManager.ShowUI in the OpenBagGift branch, unboxed
        /// back to int.
        /// </summary>
        private void InitBuyGiftPanel(bool bSuccess, object[] param)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_InitBuyGiftPanel, (int)param[0]);
        }

        private void InitSelectGiftPanel(bool bSuccess, object[] param)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_InitSelectGiftPanel, (int)param[0]);
        }

        /// <summary>
        /// Waits 1.5 seconds so the fitting camera started by the UseAvatar branch can play. It
        /// then plays effect 1019 and sends the use message with the item's current ItemCount.
        /// </summary>
        IEnumerator UseAvatarItem(CItem vItem, int nCount, bool bConfirmed)
        {
            yield return new WaitForSeconds(1.5f);
            PlayEffect(1019);
            SendUseItemMsg(vItem, vItem.ItemCount);
        }

        /// <summary>
        /// The dismount request is sent only while mounted, so calling this on foot does nothing.
        /// </summary>
        private void AskUnMount()
        {
            if (IsOnMount())
            {
                CG_PetRideMount_Ask MsgRequest = new CG_PetRideMount_Ask();
                MsgRequest.Index = -1;
                NetworkSystem.Instance.SendMessage(MsgRequest);
            }
        }

        /// <summary>
        /// Every use request passes CheckUseItem first. A refusal there stops the request, and the
        /// item's sound below does not play.
        /// </summary>
        private void SendUseItemMsg(CItem vItem, int nNum, bool bConfirmed = false)
        {
            if (!CheckUseItem(vItem))
            {
                return;
            }
            // 神迹碎片物品使用音效
            if (vItem.ItemId == 102000001)
            {
                FB_Sounds shardSound = FB_SoundsProvider.Instance.GetDataById(22026);
                if (shardSound != null)
                {
                    // Sound 22026's use count is looked up by the last path segment, its file
                    // name. The sound starts only when fewer than plyStep (1) copies are playing,
                    // so using several shards in a row does not stack the sound.
                    string[] soundPathAll = shardSound.FullPathName.Split('/');
                    int plyStep = 1;
                    if (soundPathAll.Length > 0)
                    {
                        if (GameManager.gameManager.SoundManager.GetPlaySoundCount(soundPathAll[soundPathAll.Length - 1]) < plyStep)
                        {
                            GameManager.gameManager.SoundManager.PlaySoundEffect(22026);
                        }
                    }
                }
            }
            
            CG_USE_ITEM vMsg = new CG_USE_ITEM();
            vMsg.ItemGuid = vItem.ItemGuid;
            vMsg.ItemNum = nNum;
            vMsg.IsConfirmed = bConfirmed;
            NetworkSystem.Instance.SendMessage(vMsg);
        }

        /// <summary>
        /// Scans the active impacts for the first one whose RefreshID equals that of the item's
        /// impact (UseParam), or whose MutexcollectionId equals UseParam. With no match, a new
        /// ClientImpactInfo is used, so IsVaild below picks the path without a null check. A valid
        /// match leads to a confirm box or a direct send, depending on ClassID.
        /// </summary>
        private void UseItemCreateBuff(CItem vItem, int nNum, FB_CommonItem vCommonItem)
        {
            string strInfo = string.Empty;
            ClientImpactInfo infoBuff = null;
            for (int i = 0; i < GameManager.gameManager.PlayerDataPool.ClientImpactInfo.Count; i++)
            {
                int nImpactId = GameManager.gameManager.PlayerDataPool.ClientImpactInfo[i].ImpactId;
                FB_Impact vData = FB_ImpactProvider.Instance.GetDataById(nImpactId);
                FB_Impact vUserData = FB_ImpactProvider.Instance.GetDataById(vCommonItem.UseParam);
                if (vData == null || vUserData == null)
                {
                    continue;
                }
                if (vData.RefreshID == vUserData.RefreshID || vData.MutexcollectionId == vCommonItem.UseParam)
                {
                    infoBuff = GameManager.gameManager.PlayerDataPool.ClientImpactInfo[i];
                    break;
                }
            }
            if (infoBuff == null)
            {
                infoBuff = new ClientImpactInfo();
            }
            if (infoBuff.IsVaild())
            {
                // The guid is stored here, before either message box opens, because
                // ResetGodWordCharm and StrengthGodWordCharm read it when the player chooses.
                m_lCharmItemGuid = vItem.ItemGuid;
                var sb = MyStrBuilder.Get();
                if (infoBuff.Attrs != null)
                {
                    strInfo = string.Empty;
                    for (int i = 0; i < infoBuff.Attrs.Count; i++)
                    {
                        // Each attribute value packs a name id and an amount: % 100 is the
                        // dictionary id and / 100 is the amount. For example, 1503 gives name
                        // string 3 and amount 15.
                        string attrName = StrDictionary.GetClientDictionaryString(infoBuff.Attrs[i] % 100);
                        sb.Append(attrName);
                        sb.Append(" ");
                        sb.Append(infoBuff.Attrs[i] / 100);
                        sb.Append(",");
                    }
                    strInfo = sb.ToString();
                    long time = infoBuff.GetLeftTime();
                    if (time < 0)
                    {
                        time = 0;
                    }
                    strInfo += StrDictionary.GetClientDictionaryString(1671037);
                    // The remaining time arrives in milliseconds and becomes seconds. Days, hours
                    // and minutes are each added only when non-zero, and seconds are dropped. For
                    // example, 90061000 ms → 90061 s → 1 day, 1 hour, 1 minute.
                    time = time / 1000;
                    if (time / 60 / 60 / 24 > 0)
                    {
                        strInfo += time / 60 / 60 / 24 + Utils.Day;
                    }
                    if (time / 60 / 60 % 24 > 0)
                    {
                        strInfo += time / 60 / 60 % 24 + Utils.Hour2;
                    }
                    if (time / 60 % 60 > 0)
                    {
                        strInfo += time / 60 % 60 + Utils.Minute2;
                    }
                }
                // Both boxes use GetClientDictionaryString(1672000) for their first button. The
                // charm box maps its two choices to reset and strengthen. The symbol box passes
                // the item to UseItemImpaceOK. Any other class sends the use at once with no
                // confirmation.
                if (vCommonItem.ClassID == (int)EClassID.GodWordCharm)
                {
                    MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(1814, strInfo), string.Empty, ResetGodWordCharm, StrengthGodWordCharm, NGUIText.Alignment.Left, 99, -1, StrDictionary.GetClientDictionaryString(1672000), StrDictionary.GetClientDictionaryString(1672001), () => { });
                }
                else if (vCommonItem.ClassID == (int)EClassID.GodSymbol)
                {
                    MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(11648, FB_ImpactProvider.Instance.GetDataById(infoBuff.ImpactId).Name, strInfo), null, UseItemImpaceOK, UseItemImpactCancel, vItem, vItem, NGUIText.Alignment.Left, 10, -1, StrDictionary.GetClientDictionaryString(1672000), StrDictionary.GetClientDictionaryString(1990002));
                }
                else
                {
                    SendUseItemMsg(vItem, nNum);
                }
                // The builder is returned to the pool only on the valid path, which is the only
                // path that took one.
                MyStrBuilder.Recycle(sb);
            }
            else
            {
                SendUseItemMsg(vItem, nNum);
            }
        }

        /// <summary>
        /// The cancel choice sends nothing, so the item stays unused.
        /// </summary>
        private void UseItemImpactCancel(object param)
        {
        }

        /// <summary>
        /// The confirmed use always sends a count of 1, whatever count the player first chose.
        /// </summary>
        private void UseItemImpaceOK(object param)
        {
            CItem vItem = param as CItem;
            if (vItem != null)
            {
                SendUseItemMsg(vItem, 1);
            }
        }

        /// <summary>
        /// Event items are refused while a skill progress bar runs or during a dimension mission.
        /// UseParam selects the location row. If the player is in another scene, or more than 1.0
        /// units (2D) from that point, auto-search builds a path and calls
        /// OnAutoSearchFinish_UseItem on arrival. Otherwise it is called at once. Both calls pass
        /// vCommonItem first and vData second.
        /// </summary>
        private void UseItemCreateMonster(CItem nItem, FB_CommonItem vCommonItem)
        {
            if (Singleton<ObjManager>.Instance.MainPlayer.IsSkillProgressing)
            {
                return;
            }
            if (GameManager.gameManager.MissionManager.IsInDimesionMission())
            {
                return;
            }
            FB_ItemLocation vData = FB_ItemLocationProvider.Instance.GetDataById(vCommonItem.UseParam);
            if (vData == null)
            {
                return;
            }

            UIManager.CloseUI(77); // 关闭道具提示UI
            // 如果不在寻路点
            if (vData.SceneID != GameManager.gameManager.RunningScene ||
                MyUtility.GetDistance2D(this.Position, ActiveScene.GetTerrainPosition(new Vector3(vData.PosX, 0.0f, vData.PosZ))) > 1.0f)
            {
                AutoSearchPoint searchPoint = new AutoSearchPoint(vData.SceneID, vData.PosX, vData.PosZ);
                GameManager.gameManager.AutoSearch.BuildPath(searchPoint, true, true, 0, this.OnAutoSearchFinish_UseItem, vCommonItem, vData);
                return;
            }
            else
            {
                OnAutoSearchFinish_UseItem(vCommonItem, vData);
            }

        }

        private void OnAutoSearchFinish_UseItem(params object[] vParams)
        {
            // Indexes follow the argument order from UseItemCreateMonster: [0] is the
            // FB_CommonItem and [1] is the FB_ItemLocation. The same array is passed on to the
            // collect icon, and OnProgressBar_UseItem receives it.
            FB_ItemLocation vData = vParams[1] as FB_ItemLocation;

            FB_ProgressBase vProgressBase =  FB_ProgressBaseProvider.Instance.GetDataById(vData.ProgressBase);
            if (vProgressBase != null)
            {
                CEventManager.Instance.FireEvent(EEventType.Event_ShowCollectIcon, false, vProgressBase.Icon, this.OnProgressBar_UseItem, vParams);                
            }
        }
        /// <summary>
        /// Called when the collect icon is used; objects[0] is the common item whose id is passed
        /// to the progress bar.
        /// </summary>
        void OnProgressBar_UseItem(object[] objects)
        {
            FB_CommonItem vCommon = objects[0] as FB_CommonItem;
            GroupPointManager.ShowCollectProgressBar((ELifeSkillId)300102, vCommon.Id, null, this.OnUseItemProgressBarFinish);
        }

        /// <summary>
        /// When the progress bar finishes, the animation returns to normal and auto combat starts
        /// again.
        /// </summary>
        private void OnUseItemProgressBarFinish()
        {
            SetObjAnimState(GameDefine_Globe.OBJ_ANIMSTATE.STATE_NORMOR);
            EnterAutoCombat();
        }

        private void OnUseMountItemOk()
        {
            CG_USE_ITEM vMsg = new CG_USE_ITEM();
            vMsg.ItemGuid = m_CurUseMountItemGuid;
            vMsg.ItemNum = 1;
            this.m_CurUseMountItemGuid = -1;
            NetworkSystem.Instance.SendMessage(vMsg);
        }
        #region 背包

        /// <summary>
        /// 使用道具检查
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool CheckUseItem(CItem item,bool bNotifyTips =true)
        {
            // A count of 0 passes this check; only negative counts fail.
            if (item.ItemCount < 0)
            {
                return false;
            }

            if (item.GetCommonItemTab == null)
            {
                return false;
            }

            // The cooldown tip appears only when bNotifyTips is true, so silent checks can reuse
            // this method.
            if (!GameManager.gameManager.PlayerDataPool.CoolDownData.WhetherOutCd(item.GetCommonItemTab.CooldownId))
            {
                if (bNotifyTips)
                {
                    MessageTipManager.ShowTips(11617);                
                }                
                return false;
            }

            if (item.GetCommonItemTab.UseLogicId < 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 删除物品
        /// </summary>
        /// <param name="item"></param>
        /// <param name="delCount"></param>
        public void DeleteItem(CItem item, int delCount = 1, bool bConfirmed = false)
        {
            // The delete request is sent only when CheckDeleteItem passes; it sends the item guid
            // and delCount.
            if (CheckDeleteItem(item, delCount))
            {
                CG_Delete_ITEM vMsg = new CG_Delete_ITEM();
                vMsg.itemguid = item.ItemGuid;
                vMsg.delcount = delCount;
                NetworkSystem.Instance.SendMessage(vMsg);
            }
        }
        /// <summary>
        /// 删除物品合法性检查
        /// </summary>
        /// <param name="item"></param>
        /// <param name="delCount"></param>
        /// <returns></returns>
        public bool CheckDeleteItem(CItem item, int delCount = 1)
        {
            // The row is read fresh from FB_CommonItemProvider by item id. A null item is logged
            // and refused. A missing row, or a delCount above the stack (for example, count 3 and
            // delete 4 gives -1), shows tip 11616. An item that cannot be thrown shows tip 11608.
            FB_CommonItem Tab = null;
            if (item != null)
            {
                Tab = FB_CommonItemProvider.Instance.GetDataById(item.ItemId);
            }
            else
            {
                LogModule.WarningLog("Obj_MainPlayer.CheckDeleteItem : item is null .");
                return false;
            }

            if (Tab != null
                && (item.ItemCount - delCount) >= 0)
            {
                if (Tab.CanThrow)
                {
                    return true;
                }
                else
                {
                    MessageTipManager.ShowTips(11608);
                }
                return false;
            }
            else
            {
                MessageTipManager.ShowTips(11616);
            }
            return false;
        }
        /// <summary>
        /// 拆分物品
        /// </summary>
        /// <param name="item"></param>
        /// <param name="nCount"></param>
        public void SplitItem(CItem vItem, int nCount, bool bConfirmed)
        {
            // Splitting needs a free backpack slot, a stackable item (MaxStackSize above 1) and
            // more than one item in the stack. Any failed condition returns silently.
            if (GameManager.gameManager.PlayerDataPool.BackPack.GetCanContainerSize() <= 0)
            {
                return;
            }
            if (vItem.GetCommonItemTab == null)
            {
                return;
            }
            if (vItem.GetCommonItemTab.MaxStackSize <= 1)
            {
                return;
            }
            if (vItem.ItemCount <= 1)
            {
                return;
            }
            CG_SplitItem_Ask vMsg = new CG_SplitItem_Ask();
            vMsg.ItemGuid = vItem.ItemGuid;
            vMsg.ItemCount = nCount;
            NetworkSystem.Instance.SendMessage(vMsg);
        }
        /// <summary>
        /// 出售物品
        /// </summary>
        /// <param name="item"></param>
        /// <param name="nCount"></param>
        public void SellItem(CItem vItem, int nCount, bool bConfirmed)
        {
            // Equipment is sold with Type 1 and everything else with Type 0. The request carries
            // one guid and one count, in matching list positions.
            if (vItem.ItemCount < 1)
            {
                return;
            }
            CG_ShopSell_Ask vMsg = new CG_ShopSell_Ask();
            if (vItem.IsEquipMent())
            {
                vMsg.Type = 1;
            }
            else
            {
                vMsg.Type = 0;
            }
            
            vMsg.ItemGuids.Add(vItem.ItemGuid);
            vMsg.ItemNums.Add(nCount);
            NetworkSystem.Instance.SendMessage(vMsg);
        }
        #endregion
        #region 背包容量改变
        /// <summary>
        /// 增加背包容量
        /// </summary>
        public void AddBackPackCapacity(int addCount = 1)
        {
            // The sound plays and the request is sent as given; the size rules are kept in
            // CheckAddBackPackCapacity.
            GameManager.gameManager.SoundManager.PlaySoundEffect(22009);
            CG_Add_BackPack_Capacity vMsg = new CG_Add_BackPack_Capacity();
            vMsg.add_count = addCount;
            NetworkSystem.Instance.SendMessage(vMsg);
        }

        public bool CheckAddBackPackCapacity(int addCount)
        {
            PlayerData PlayerData = GameManager.gameManager.PlayerDataPool;
            int nCurSize = PlayerData.BagSizeYBUnlock;
            int nMaxSize = PlayerData.TotalBagSize;
            // There are two caps. First, the total bag size after adding must not exceed
            // BagSizeDefault + BagMaxUnlock. Second, the paid-unlocked count after adding must not
            // exceed BagMaxUnlock. For example, with TotalBagSize 70 and addCount 5, the total 75
            // is compared with BagSizeDefault + BagMaxUnlock. Both refusals show tip 11613.
            if (addCount + nMaxSize > GameManager.gameManager.PlayerDataPool.BagSizeDefault + GameDefines.BagMaxUnlock)
            {
                MessageTipManager.ShowTips(11613);
                return false;
            }
            //背包容量受限制
            if (addCount + nCurSize > GameDefines.BagMaxUnlock)
            {
                MessageTipManager.ShowTips(11613);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 在背包中装备物品
        /// </summary>
        /// <param name="item"></param>
        /// <param name="guidSwap"></param>
        public void EquipItemInBackPack(CItem item, long guidSwap = -1)
        {
            if (!ItemTool.CanEquipItem(item))
            {
                return;
            }
            FB_EquipAttr vAttrTab = FB_EquipAttrProvider.Instance.GetDataById(item.ItemId);
            CItemContainer EquipPack = GameManager.gameManager.PlayerDataPool.EquipPack;
            // Component 8 with an item already equipped there opens the ring choice UI (238), with
            // false for the worn set. Otherwise the equip request is sent directly.
            if (vAttrTab.Component == 8 && EquipPack.GetEquipedItemByComponent(8) != null)
            {
                UIManager.ShowUI(238, UIEquipRing.OnOpenUI, item, false);
            }
            else
            {
                EquipEquip(item, guidSwap);
            }
        }

        /// <summary>
        /// 卸下背包中装备
        /// </summary>
        /// <param name="vItem"></param>
        public void UnEquipedEquip(CItem vItem)
        {
            if (!ItemTool.CanUnEquipItem(vItem))
            {
                return;
            }
            CG_UNEQUIP_ITEM vMsg = new CG_UNEQUIP_ITEM();
            vMsg.equipguid = vItem.ItemGuid;
            NetworkSystem.Instance.SendMessage(vMsg);
        }

        /// <summary>
        /// 装备物品
        /// </summary>
        /// <param name="item"></param>
        /// <param name="guidSwap"></param>
        public void EquipEquip(CItem item, long guidSwap = -1)
        {
            // The swap guid is set only when it is not the default -1, so the message otherwise
            // keeps its own default.
            if (!ItemTool.CanEquipItem(item))
            {
                return;
            }
            CG_EQUIP_ITEM vMsg = new CG_EQUIP_ITEM();
            vMsg.EquipGuid = item.ItemGuid;            
            if (guidSwap != -1)
            {
                vMsg.GuidSwap = guidSwap;
            }
            NetworkSystem.Instance.SendMessage(vMsg);
        }
        #region 收藏装备

        /// <summary>
        /// 在背包中装备物品
        /// </summary>
        /// <param name="item"></param>
        /// <param name="guidSwap"></param>
        public void CollectionItemInBackPack(CItem item, long guidSwap = -1)
        {
            if (!ItemTool.CanEquipItem(item))
            {
                return;
            }
            // The favourite slot for the item's component must have a table row and must not be
            // locked; otherwise tip 7200 is shown. The ring check reads the suit container at
            // CurrentFavIndex and passes true to the ring UI, in place of the worn equipment pack.
            FB_EquipFavPoint vData = FB_EquipFavPointProvider.Instance.GetDataById(item.GetEquipAttrTab.Component);
            if (vData == null || vData.Lock)
            {
                MessageTipManager.ShowTips(7200);
                return;
            }
            FB_EquipAttr vAttrTab = FB_EquipAttrProvider.Instance.GetDataById(item.ItemId);
            SuitEquipData vSuit = GameManager.gameManager.PlayerDataPool.SuitEquipData;
            CItemContainer EquipPack = vSuit.GetSuitEquipData(vSuit.CurrentFavIndex);
            if (vAttrTab.Component == 8 && EquipPack.GetEquipedItemByComponent(8) != null)
            {
                UIManager.ShowUI(238, UIEquipRing.OnOpenUI, item, true);
            }
            else
            {
                CollectionEquip(item, guidSwap);
            }
        }

        /// <summary>
        /// 装备物品
        /// </summary>
        /// <param name="item"></param>
        /// <param name="guidSwap"></param>
        public void CollectionEquip(CItem item, long guidSwap = -1)
        {
            if (!ItemTool.CanEquipItem(item))
            {
                return;
            }
            // Same as EquipEquip, but it sends the favourite-equip request, and the swap guid is
            // set only when it is not -1.
            CG_FavEquip_Ask vMsg = new CG_FavEquip_Ask();
            vMsg.EquipGuid = item.ItemGuid;
            if (guidSwap != -1)
            {
                vMsg.GuidSwap = guidSwap;
            }            
            NetworkSystem.Instance.SendMessage(vMsg);
        }
        #endregion
        #endregion


        /// <summary>
        /// Prepares the same fitting scene as the avatar branch of UseItemByUseLogic: it leaves
        /// auto combat, stops movement, dismounts and clears pop-ups and cached UI. It also closes
        /// the main UI, stops auto-search, opens the camera for 1 second and shows UI 336 with id
        /// 1100042 for 4 seconds.
        /// </summary>
        public void ShowShouHuFittingCameraEffect()
        {
            LeaveAutoCombat();
            RequestStopMove(true);
            AskUnMount();
            UIManager.Instance().CloseAllPopUI();
            UIManager.ClearAllCacheUI();
            UIManager.CloseMainUI();
            if (GameManager.gameManager.AutoSearch.IsAutoSearching)
            {
                GameManager.gameManager.AutoSearch.Stop();
            }
            FittingManager.Instance.ShowFittingCamera(1f,false,0f);
            UIManager.ShowUI(336, SpecialFittingUILogic.OnShowUI, 1100042, 4f);
        }

        #region 卸下装备
        /// <summary>
        /// 卸下已装备装备
        /// </summary>
        /// <param name="item"></param>
        public void UnEquipItem(CItem item)
        {
            // A refused unequip is only logged; no tip is shown.
            if (CheckUnEquipItem(item))
            {
                CG_UNEQUIP_ITEM vMsg = new CG_UNEQUIP_ITEM();
                vMsg.equipguid = item.ItemGuid;
                NetworkSystem.Instance.SendMessage(vMsg);
                return;
            }
            LogModule.DebugLog("Obj_MainPlayer.UnEquipItem is false operate , It's FallDown .");
            return;
        }

        /// <summary>
        /// 检测已装备装备合法性
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool CheckUnEquipItem(CItem item)
        {
            // The only rule is a free backpack slot to receive the item; a full pack returns
            // false.
            bool bSucessed = false;
            if (GameManager.gameManager.PlayerDataPool.BackPack.GetCanContainerSize() <= 0)
            {
                return bSucessed;
            }
            bSucessed = true;
            return bSucessed;
        }
        #endregion

        /// <summary>
        /// 统计要求范围的总和值
        /// </summary>
        /// <param name="f_id"></param>
        /// <param name="t_id"></param>
        public int GetSumOfRequireValue(int f_id, int t_id)
        {
            // Sums RequireValue over the PackageUnlock rows from f_id through t_id inclusive; for
            // example, 3 and 5 add rows 3, 4 and 5. Missing rows add nothing, and f_id greater
            // than t_id returns 0.
            int nSum = 0;
            FB_PackageUnlockProvider FB_Provider = FB_PackageUnlockProvider.Instance;
            if (FB_Provider == null)
            {
                LogModule.ErrorLog("Obj_MainPlayer.GetSumOfRequireValue : Data is null .");
                return nSum;
            }
            for (int H = f_id; H < t_id + 1; H++)
            {
                FB_PackageUnlock vData = FB_Provider.GetDataById(H);
                if (vData != null)
                {
                    nSum += vData.RequireValue;
                }
            }
            return nSum;
        }

    }
}
