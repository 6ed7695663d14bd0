/*
 * Drives the main player's per-frame behaviour. This covers auto combat, automatic pickup of
 * drops, automatic HP potion use and purchase, queued move, skill and target-switch actions, and
 * the UI shown when the player object starts. Update runs the base update, then UpdateAutoCombat
 * and UpdateUseDrug, then a hand-invoked FixedUpdate, so all of them run once per rendered frame.
 * Auto combat reads fields that OnBeginAutoCombat fills and LeaveAutoCombat clears: the search
 * range and start position, the drug thresholds and each owned skill's PriorityAutoCombat. Targets
 * come from a nearest-within-range scan, and skills come from SelectSkill unless
 * SetAutoCombatNextSkill queued one in the last second. Awake registers Gfx event handlers, resets
 * state and calls Start, which builds the UI through ShowAllUI and caches m_selfAttr and
 * m_playDataTool for later per-frame use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Games.GlobeDefine;
using Games.Item;
using Shark;
using Common.Config;
using hotfix.FB;
using SceneClass = Shark.FB_SceneClass;

#pragma warning disable 0612

namespace Games.LogicObj
{
    public partial class Obj_MainPlayer : Obj_OtherPlayer
    {
        /// <summary>
        /// Signature of the onFindNoEnemy callback. AdaptDelegate picks it per scene, and
        /// UpdateAutoCombat invokes it when no attackable target remains after a search.
        /// </summary>
        public delegate void OnFindNoEnemy();   //当找不到怪物时执行的代理

        void OnBeginAutoCombat()
        {
            // Preset to the purchase threshold checked in UpdateUseDrug, so the first potion
            // shortage after auto combat begins triggers AutoBuyHp immediately instead of after 60
            // more counts.
            m_BuyHpCDTime = 60;

            // Anchor for target searches: GetCanAttackTar and GetCanAttackTarInBrawlCS measure
            // distance from this point, not from where the player currently stands.
            m_AutoCombatStarPos = Position;

            byte[] FOFlag = GameManager.gameManager.PlayerDataPool.FunctionOpen;
            // If the auto-combat function bit is not open, only the two fields above change; the
            // combat flag, search range and skill priorities are left as they were.
            if (!BitOperator.GetBitFlag(FOFlag, (int)FunctionOpen.eFOK_AntoCombat))
            {
                return;
            }

            GameManager.gameManager.SetAutocombat(true);

            if (GameManager.gameManager.IsInCopyScene)
            {
                SceneClass sceneclass = GameManager.gameManager.m_RunningSceneClass;
                if (sceneclass != null)
                {
                    // In a copy scene the range follows the scene config, for example ZoneSize 20
                    // gives a search range of 60; with no running scene class the previous range
                    // is kept.
                    m_nSearchRange = sceneclass.ZoneSize * 3;
                }
            }
            else if (Utils.IsInYiLuoZhanJing(GameManager.gameManager.PlayerDataPool.CurSceneClassId))
            {
                m_nSearchRange = 10;
            }
            else
            {
                m_nSearchRange = PlayerPreferenceData.AutoCombatRange;
            }
            // Both thresholds come from player preferences: the HP percent that triggers a potion
            // in UpdateUseDrug, and a bit mask whose bit j enables the skill at position j of
            // SkillIdList below.
            m_nHpPercentUseDrug = PlayerPreferenceData.AutoCombatHpUseDrug;
            m_nSkillUseDrug = PlayerPreferenceData.AutoCombatSkillUseDrug;
            // Clearing the queued skill (-1) also re-enables the 0.1 s throttle in
            // UpdateAutoCombat.
            m_nNextSkill = -1;

            ClearTempManualTime();

            // Starting the pickup accumulator at its 0.5 s threshold makes UpdatePickUp run its
            // drop check on the first call instead of half a second later.
            m_fPickDropCheckTime = 0.5f;
            m_fStartPickDropCheckTime = 0;

            DropItemManager.Instance.StopPick();

            // Rebinds onFindNoEnemy for the current scene before the status event lets listeners
            // react.
            AdaptDelegate();

            CEventManager.Instance.FireEvent(EEventType.Event_AutoCombatStatus);

            FB_OccupationBase OccupationCfg = FB_OccupationBaseProvider.Instance.GetDataById(MenPai);
            // Without an occupation config the method stops here, so each owned skill keeps
            // whatever PriorityAutoCombat it already had.
            if (OccupationCfg == null)
            {
                return;
            }
            //职业技能buff,玩家 + 血脉 + OwnSkillItem,  不区分职业

            List<int> SkillIdList = null;
            // With a positive blood-awaken id the skill list comes from the blood model config.
            // The column index is MenPai / 10 - 1, so MenPai 10 reads index 0 and MenPai 20 reads
            // index 1. Otherwise the sect skill list is used.
            if (BloodAwakenId > 0)
            {
                FB_BloodPossessed cfg = FB_BloodPossessedProvider.Instance.GetDataById(BloodAwakenId);
                if (cfg != null)
                {
                    FB_BloodPossessedModel cfgm = FB_BloodPossessedModelProvider.Instance.GetDataById(cfg.GetJobModelIDList((MenPai / 10 - 1)));
                    if (cfgm != null)
                    {
                        SkillIdList = FBTools.GetListInt(cfgm.GetSkillIDList, cfgm.SkillIDListLength);
                    }
                }
            }
            else
            {
                SkillIdList = GameManager.gameManager.PlayerDataPool.MenPaiSkills;
            }
            // A missing blood config or model leaves the list null, and priorities are then not
            // recomputed.
            if (SkillIdList == null)
            {
                return;
            }

            // The star soul skill is appended at the end, so its enable bit in m_nSkillUseDrug is
            // the position it lands at.
            if (GameManager.gameManager.PlayerDataPool.XingHunData.IsStarSoulSkillLearn() && !SkillIdList.Contains(OccupationCfg.StarSoulSkillId))
            {
                SkillIdList.Add(OccupationCfg.StarSoulSkillId);
            }

            SkillModle.OwnSkillData[] OwnSkillArray = OwnSkillInfo;

            PlayerData PD = GameManager.gameManager.PlayerDataPool;
            List<int> SheTongSkillIdList = PD.GetShenTongList();

            // Recomputes every owned skill's auto-combat priority: 1 if some enabled list position
            // maps to it, else 0. Empty slots (negative id) are skipped and keep their old value.
            for (int i = 0; i < OwnSkillArray.Length; ++i)
            {
                int SkillId = OwnSkillArray[i].m_nSkillId;
                if (SkillId < 0)
                {
                    continue;
                }

                OwnSkillArray[i].PriorityAutoCombat = 0;

                for (int j = 0; j < SkillIdList.Count; ++j)
                {
                    int _Index = 0;
                    int _iSkillId = -1;
                    // Without blood awakening (negative id) every list entry is considered, and
                    // the entry may be swapped for a matching ShenTong skill. With blood awakening
                    // only exact matches count. With an id of exactly 0, only exact matches count
                    // and the function-open check below is skipped.
                    if ((BloodAwakenId < 0) || (SkillIdList[j] == SkillId))
                    {
                        if (BloodAwakenId < 0)
                        {
                            // An entry is replaced by a ShenTong skill sharing its id / 100. For
                            // example, entry 10203 and ShenTong 10205 both give 102, so 10205 is
                            // compared with the owned skill. When several match, the last one in
                            // the ShenTong list wins.
                            while (_Index < SheTongSkillIdList.Count)
                            {
                                if (SkillIdList[j] / 100 == SheTongSkillIdList[_Index] / 100)
                                {
                                    _iSkillId = SheTongSkillIdList[_Index];
                                }
                                _Index++;
                            }
                        }
                        if (_iSkillId == -1)
                        {
                            _iSkillId = SkillIdList[j];
                        }
                        if (_iSkillId == SkillId)
                        {
                            // Bit j of the preference mask decides whether list position j is used
                            // in auto combat. The match sets the priority, and the checks below
                            // may set it back to 0.
                            if (BitOperator.GetBitFlag(m_nSkillUseDrug, j))
                            {
                                OwnSkillArray[i].PriorityAutoCombat = 1;
                                if (j >= 1 && j <= 6)//不是战斗连斩技能，需要检查功能开关
                                {
                                    if (BloodAwakenId < 0)//不是血脉觉醒
                                    {
                                        bool bOpen = false;
                                        // Positions 1 to 5 each depend on their own function-open
                                        // bit and position 6 on the star soul being learned.
                                        // Position 0 and positions above 6 have no such check.
                                        switch (j)
                                        {
                                            case 1:
                                                bOpen = BitOperator.GetBitFlag(FOFlag, (int)FunctionOpen.eFOK_GuaJi_Skil_G); break;//怒气剑气用同一个开关
                                            case 2:
                                                bOpen = BitOperator.GetBitFlag(FOFlag, (int)FunctionOpen.eFOK_GuaJi_Skil_1); break;
                                            case 3:
                                                bOpen = BitOperator.GetBitFlag(FOFlag, (int)FunctionOpen.eFOK_GuaJi_Skil_2); break;
                                            case 4:
                                                bOpen = BitOperator.GetBitFlag(FOFlag, (int)FunctionOpen.eFOK_GuaJi_Skil_3); break;
                                            case 5:
                                                bOpen = BitOperator.GetBitFlag(FOFlag, (int)FunctionOpen.eFOK_GuaJi_Skil_R); break;
                                            case 6:
                                                bOpen = PD.XingHunData.IsStarSoulSkillLearn(); break;
                                        }
                                        if (!bOpen)
                                        {
                                            OwnSkillArray[i].PriorityAutoCombat = 0;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        public void LeaveAutoCombat()
        {
            // State is reset only when auto combat was actually on, but the 8 s copy-scene retry
            // timer below restarts either way.
            if (GameManager.gameManager.IsAutoCombat == true)
            {
                GameManager.gameManager.IsAutoCombat = false;
                CEventManager.Instance.FireEvent(EEventType.Event_AutoCombatStatus);
                // Clearing both the skill core's queued skill and the auto-combat queued skill
                // keeps SelectSkill and UpdateNextBehavior from firing a leftover skill after
                // leaving.
                m_SkillCore.NextSkillId = Define.INVALID_ID;
                m_nNextSkill = -1;
                MoveTarget = null;
                ClearTempManualTime();

                m_fPickDropCheckTime = 0;
                m_fStartPickDropCheckTime = 0;
                DropItemManager.Instance.StopPick();
            }

            BreakWillEnterAutoCombat();
        }

        public void CallDelayEnterAutoCombat()
        {
            // The coroutine waits until the end of the current frame before calling
            // EnterAutoCombat, so whatever else runs this frame completes first.
            StartCoroutineManager.inst.ProcessFun(DelayEnterAutoCombat());
        }
        public IEnumerator DelayEnterAutoCombat()
        {
            yield return new WaitForEndOfFrame();
            EnterAutoCombat();
        }

        public bool UpdatePickUp()
        {
            // Returns true while a pickup is in progress or was just started; UpdateAutoCombat
            // then skips fighting for this call.
            bool bPickup = false;
            //捡取物品
            if (DropItemManager.Instance.IsPicking)
            {
                if (IsMoving == false)
                {
                    // A pickup that has stopped moving is treated as finished and cancelled.
                    DropItemManager.Instance.StopPick();
                }
                else
                {
                    bPickup = true;
                }
            }
            else
            {
                // Two timers run here. m_fPickDropCheckTime polls for pickable drops every 0.5 s.
                // m_fStartPickDropCheckTime counts, once armed, how long to wait before actually
                // walking to them.
                m_fPickDropCheckTime += Time.deltaTime;
                if (m_bStartPickCounter)
                {
                    m_fStartPickDropCheckTime += Time.deltaTime;
                }
                if (m_fPickDropCheckTime >= 0.5f)
                {
                    if (GameManager.gameManager.PlayerDataPool.AttrData.AutoPickUp < (int)PickUpLvel.eFinish)
                    {
                        // The poll timer resets only while AutoPickUp is below eFinish. At or
                        // beyond eFinish it keeps growing and no new countdown is armed.
                        m_fPickDropCheckTime = 0;

                        //可以移动、背包没满且有可捡取的物品时去捡取
                        if (IsCanOperate_Move() && !BackPackIsFull() && DropItemManager.Instance.DropItemsCanPickup.Count > 0)
                        {
                            // Arming happens only when the player can move, the bag is not full
                            // and at least one drop is pickable.
                            m_bStartPickCounter = true;
                        }
                    }
                }

                if (m_bStartPickCounter)
                {
                    // The pickup starts 3 s after arming, or at once if auto search is running.
                    // bPickup is then whatever BeginPickDropItem reports.
                    if (m_fStartPickDropCheckTime >= 3f
                        || GameManager.gameManager.AutoSearch.IsAutoSearching)
                    {
                        m_fStartPickDropCheckTime = 0;
                        m_bStartPickCounter = false;
                        bPickup = DropItemManager.Instance.BeginPickDropItem();
                    }
                }
            }
            return bPickup;
        }

        public void UpdateAutoCombat()//刷新自动战斗起跑条件
        {
            if (IsDie() == true)
            {
                // Death ends auto combat and returns before any of the copy-scene retry logic
                // below.
                LeaveAutoCombat();
                return;
            }
            //临时手动操作
            if (IsTempManualModel == true)
            {
                // While the player is in temporary manual control, neither auto combat nor the
                // copy-scene retry runs.
                return;
            }

            if (GameManager.gameManager.IsAutoCombat == false)
            {
                if (GameManager.Instance.IsInCopyScene)
                {
                    // Outside auto combat in a copy scene, the first call only stamps the time.
                    // After that, FindCopyMissionAndAutoSearch runs every 8 s.
                    // BreakWillEnterAutoCombat restarts this wait.
                    if (m_fWaitMissAutoSearch == 0)
                    {
                        m_fWaitMissAutoSearch = Time.time;
                    }
                    else if (Time.time - m_fWaitMissAutoSearch > 8.0f)
                    {
                        FindCopyMissionAndAutoSearch();
                        m_fWaitMissAutoSearch = Time.time;
                    }
                }
                return;
            }

            //捡取物品
            if (UpdatePickUp())
            {
                // Fighting is skipped while UpdatePickUp is handling drops.
                return;
            }

            // Combat decisions run at most every 0.1 s of real time. A queued skill (m_nNextSkill
            // not -1) bypasses the throttle so it is used the next frame.
            if (Time.realtimeSinceStartup - m_fAutoLastTime < 0.1f && m_nNextSkill == -1)
            {
                return;
            }

            //切换副本场景，副本场景载入完毕才能AutoCombat
            if (GameManager.Instance.IsInCopyScene)
            {
                // Combat waits until the copy scene's start time has been reached on the server
                // clock, and in a destiny copy scene also until its camera animation has finished.
                if (GameManager.Instance.CopySceneStartTime > ServerTimeHelper.CurServerTime)
                {
                    return;
                }

                if (GameManager.gameManager.TheDestinyManager.IsDestinyCopyScene(GameManager.gameManager.RunningScene))
                {
                    if (GameManager.gameManager.PlayerDataPool.IsOverDestinyCopySceneCameraAnim == false)
                    {
                        return;
                    }
                }
            }

            // The throttle timestamp is taken only after the copy-scene gates pass, so blocked
            // frames don't delay the first real decision.
            m_fAutoLastTime = Time.realtimeSinceStartup;

            //欲海无涯，boss刷新范围
            if (GameManager.gameManager.PlayerDataPool.CopySceneId == 803
                && GameManager.gameManager.PlayerDataPool.CurSceneClassId == 203
                && SelectTarget!=null &&
                Vector3.Distance(SelectTarget.Position, new Vector3(41.93f, 37, 0)) < 65)
            {
                // When the selected target is within 65 units of the fixed point above in this
                // scene, a path is built to scene 203 at (41, 69). OnAutoStopAutoCombat is the
                // callback, and the rest of this call is skipped.
                AutoSearchPoint asp = new AutoSearchPoint(203, 41, 69, -1);
                asp.ChangeSenceType = 2;
                GameManager.gameManager.AutoSearch.BuildPath(asp, false, false, 2, OnAutoStopAutoCombat);
                EnterAutoCombat();
                return;
            }

            if (IsCanAttackObj(SelectTarget) == false)
            {
                // SeekNewTarget changes SelectTarget only when it finds something, so the target
                // is checked again below rather than assumed valid.
                SeekNewTarget();
            }

            if (IsCanAttackObj(SelectTarget))
            {
                // SelectSkill may return -1 when no skill qualifies; that value goes straight to
                // UseSkillOpt.
                UseSkillOpt(SelectTarget, SelectSkill());
            }
            else
            {
                if (GameManager.Instance.IsInCopyScene && !GameManager.Instance.IsCopySceneEnd)//在副本场景，却找不到的目标，怪物是被隐身了
                {
                    FindCopyMissionAndAutoSearch();
                }
                if (onFindNoEnemy != null)
                {
                    onFindNoEnemy();
                }
            }
        }

        void OnAutoStopAutoCombat(params object[] vParams)
        {
            // Re-enters auto combat and picks a fresh nearest target, for use as the path-building
            // callback above.
            EnterAutoCombat();

            SeekNewTarget();
        }

        void UpdateCurrentTarget()
        {
            // Keeps the current target unless it is missing, dead, not an enemy (neutral targets
            // are dropped here although IsCanAttackObj accepts them) or a flying player.
            if (SelectTarget == null)
            {
                SeekNewTarget();
                return;
            }

            if (SelectTarget.IsDie() == true || Reputation.IsEnemy(SelectTarget) == false)
            {
                SeekNewTarget();
                return;
            }

            if (SelectTarget.ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_OTHER_PLAYER)
            {
                //阿修羅杀气门 使用烈血出窍的时候
                Obj_OtherPlayer player = SelectTarget as Obj_OtherPlayer;
                if (player != null && player.IsFlying)
                {
                    SeekNewTarget();
                    return;
                }
            }
        }

        void SeekNewTarget()
        {
            Obj_Character tagert = null;
            // Scene 54 uses the sorted search, which does not skip NpcType 9; every other scene
            // uses GetCanAttackTar. If neither finds a target, the old selection stays.
            if (GameManager.gameManager.m_RunningScene == 54)
            {
                tagert = GetCanAttackTarInBrawlCS();
            }
            else
            {
                tagert = GetCanAttackTar();
            }
            if (tagert != null)
            {
                OnSelectTarget(tagert, false);
            }
        }

        //临时改变打怪状态函数（同userAutoMatchUpdate函数）
        public void BreakWillEnterAutoCombat()
        {
            // Restamping the copy-scene wait timer postpones UpdateAutoCombat's next
            // FindCopyMissionAndAutoSearch call by a full 8 s.
            m_fWaitMissAutoSearch = Time.time;
        }

        /// <summary>
        /// 自动服用气血药品设置
        /// </summary>
        public void UpdateUseDrug()
        {
            if (ObjManager.Instance.MainPlayer == null)
            {
                return;
            }
            // The drug timer is started once with 30 and reused afterwards; CountingTimer below
            // gates how often a potion can be taken.
            if (!m_HpDragTimer.IsSetTimer())
            {
                m_HpDragTimer.BeginTimer(30);
            }
            //吃药回血
            int nScene = GameManager.gameManager.RunningScene;
            // Potion use only runs in scenes whose config allows medicine.
            if (FB_SceneClassProvider.Instance.GetDataById(nScene).CanUseMedicine)
            {
                FB_CommonItem HpLrragItem = FB_CommonItemProvider.Instance.GetDataById(m_nHpDragItemId);
                if (HpLrragItem == null)
                {
                    return;
                }
                if (ObjManager.Instance.MainPlayer == null)
                {
                    return;
                }
                // The threshold uses integer math. For example, MaxHP 5000 at 30 percent gives
                // 1500, so a potion is used when CurHp drops below 1500, if the timer, life and
                // item cooldown checks also pass.
                if (m_selfAttr.MaxHP * m_nHpPercentUseDrug / 100 > m_selfAttr.CurHp &&
                    m_HpDragTimer.CountingTimer(Time.frameCount) &&
                    !ObjManager.Instance.MainPlayer.IsDie() &&
                    GameManager.gameManager.PlayerDataPool.CoolDownData.WhetherOutCd(HpLrragItem.CooldownId))
                {
                    CItem itemHp = GameManager.gameManager.PlayerDataPool.BackPack.GetItemByItemId(m_nHpDragItemId);
                    // A potion already in the bag is used first; buying is only considered when
                    // none is usable.
                    if (itemHp != null && CheckUseItem(itemHp, false))
                    {
                        UseItem(itemHp, 1, false);
                    }
                    else
                    {
                        // Free slots are default size plus unlocked size minus items held. For
                        // example, 100 + 20 - 119 = 1, which is below 2, so nothing is bought.
                        if ((GameManager.gameManager.PlayerDataPool.BagSizeDefault + GameManager.gameManager.PlayerDataPool.BagSizeYBUnlock - GameManager.gameManager.PlayerDataPool.BackPack.ItemList.Count) < 2)
                        {
                            return;
                        }
                        else if (m_BuyHpCDTime >= 60.0f)
                        {
                            m_BuyHpCDTime = 0;
                            AutoBuyHp();
                        }
                        else
                        {
                            m_BuyHpCDTime++;
                        }
                    }
                }
            }
        }

        void AutoBuyHp()
        {


            // Nothing happens unless the auto-buy-drug setting is on.
            if (GameManager.gameManager.IsGuaJiOpen(EGuaJiGameSetType.AutoBuyDrug))//买药开关已打开
            {
                FB_ShopItem item = FB_ShopItemProvider.Instance.GetDataById(m_nShopItemId_Hp);
                if (item == null)
                {
                    LogModule.ErrorLog($"表 FB_ShopItem ID 為 {m_nShopItemId_Hp} 的數據不存在");
                    return;
                }
                // The price and currency are checked locally against the shop row before asking. A
                // shortfall shows tip 60007 and sends nothing.
                if (GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(item.GoldType) < item.PayGold)
                {
                    //货币不足
                    MessageTipManager.ShowTips(60007);
                    return;
                }
                // The request carries only the setting type; the shop item id and price checked
                // above are not part of the message.
                CG_GuaJiOperation_Ask msg = new CG_GuaJiOperation_Ask();
                msg.Type = (int)EGuaJiGameSetType.AutoBuyDrug;
                NetworkSystem.Instance.SendMessage(msg);
                return;
            }
            else
            {
                return;
            }
        }



        /// <summary>
        /// 先取后设置的技能，再用先设置的技能
        /// </summary>
        /// <returns></returns>
        public int SelectSkill()
        {
            int nSelectSkillId = -1;
            //1.判断下一招是否有设置
            if (m_nNextSkill > 0)
            {
                // A queued skill is returned as is, even on the call that clears it. After 1 s it
                // is dropped, but this call still returns it once more.
                nSelectSkillId = m_nNextSkill;
                const float fSkillCacheTime = 1.0f;
                if (Time.time - m_fNextSkillSetTime > fSkillCacheTime)
                {
                    m_nNextSkill = -1;
                }
            }
            else
            {
                bool bInTeam = IsInTeamShip();
                int highPriority = -1;
                // The scan walks slots from last to first and takes a skill whenever its Priority
                // is at least the best so far. On ties the lowest slot index wins: if slots 5 and
                // 2 both have Priority 3, slot 2 is chosen. Returns -1 when none qualifies.
                for (int index = OwnSkillInfo.Length - 1; index >= 0; index--)
                {
                    SkillModle.OwnSkillData ownSkillData = OwnSkillInfo[index];
                    int skillId = ownSkillData.m_nSkillId;
                    if (skillId == Define.INVALID_ID)
                    {
                        continue;
                    }

                    // Only skills given a positive PriorityAutoCombat by OnBeginAutoCombat, off
                    // cooldown, present in FB_SkillEx and passing CheckBeforUseSkill are
                    // candidates.
                    if (0 >= ownSkillData.PriorityAutoCombat)
                    {
                        continue;
                    }

                    if (ownSkillData.CDTime > 0)
                    {
                        continue;
                    }
                    FB_SkillEx fB_SkillEx = FB_SkillExProvider.Instance.GetDataById(skillId);
                    if (fB_SkillEx == null)
                    {
                        continue;
                    }
                    if (!CheckBeforUseSkill(skillId, fB_SkillEx, bInTeam))
                    {
                        continue;
                    }
                    if (fB_SkillEx.Priority >= highPriority)
                    {
                        nSelectSkillId = skillId;
                        highPriority = fB_SkillEx.Priority;
                    }
                }
            }

            return nSelectSkillId;
        }

        /// <summary>
        /// 分庄恶霸 用
        /// </summary>
        /// <returns></returns>
        Obj_Character GetCanAttackTarInBrawlCS()
        {
            // Objects are ordered by ObjType descending. Because a later object must be strictly
            // closer to replace the current pick, this order only decides ties at equal distance.
            List<Obj> ObjPoolValues = ObjManager.GetInstance().ObjPoolsValues.OrderByDescending(o => o.ObjType).ToList<Obj>();
            float nSearchRange = m_nSearchRange;
            //获取最近的npc的距离           
            Obj_Character tagert = null;
            for (int i = 0; i < ObjPoolValues.Count; i++)
            {
                if (ObjPoolValues[i] != null)
                {
                    Obj_Character objChar = ObjPoolValues[i] as Obj_Character;
                    if (IsCanAttackObj(objChar))
                    {
                        // Each accepted object shrinks the search radius to its distance, so the
                        // result is the nearest attackable object under m_nSearchRange from the
                        // auto-combat start point, or null.
                        float distance = Vector3.Distance(m_AutoCombatStarPos, objChar.Position);
                        if (distance < nSearchRange)
                        {
                            nSearchRange = distance;
                            tagert = objChar;
                            continue;
                        }
                    }
                }
            }
            return tagert;
        }

        Obj_Character GetCanAttackTar()
        {
            // Nearest-target scan over the object pool in pool order. Any object strictly closer
            // than the best so far, and within m_nSearchRange of m_AutoCombatStarPos, becomes the
            // target.
            float nSearchRange = m_nSearchRange;
            //获取最近的npc的距离           
            Obj_Character tagert = null;

            List<Obj> ObjPoolValues = ObjManager.GetInstance().ObjPoolsValues;

            for (int i = 0; i < ObjPoolValues.Count; i++)
            {
                if (ObjPoolValues[i] != null)
                {
                    Obj_Character objChar = ObjPoolValues[i] as Obj_Character;
                    if (IsCanAttackObj(objChar))
                    {
                        FB_RoleBaseAttr roleBaseAttr = FB_RoleBaseAttrProvider.Instance.GetDataById(objChar.BaseAttr.RoleBaseID);
                        // Objects whose role config has NpcType 9 are never targeted here.
                        if (roleBaseAttr != null && roleBaseAttr.NpcType == 9)//跳过打酱篓
                        {
                            continue;
                        }
                        float distance = Vector3.Distance(m_AutoCombatStarPos, objChar.Position);
                        if (distance < nSearchRange)
                        {
                            nSearchRange = distance;
                            tagert = objChar;
                            continue;
                        }
                    }
                }
            }
            return tagert;
        }

        //是否是可攻击的对象
        bool IsCanAttackObj(Obj_Character targeObjCharacter)
        {
            // A target must exist, be alive and not in its birth state, and be an enemy or
            // neutral. Beyond that, NPCs with Force 2 and flying other players are refused.
            if (targeObjCharacter == null)
            {
                return false;
            }

            if (targeObjCharacter.IsDie() == true)
            {
                return false;
            }

            if (targeObjCharacter.IsBorning() == true)  //出生怪物不能打
            {
                return false;
            }

            //自动打怪分为两种模式，一种是打怪，一种是打怪和中立
            if (Reputation.IsEnemy(targeObjCharacter) == false && Reputation.IsNeutral(targeObjCharacter) == false)
            {
                return false;
            }

            if (targeObjCharacter.ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_NPC)
            {
                Obj_NPC npc = targeObjCharacter as Obj_NPC;

                if (npc != null)
                {
                    if (npc.BaseAttr.Force == 2)
                    {
                        return false;
                    }
                }
            }
            else if (targeObjCharacter.ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_OTHER_PLAYER)
            {
                Obj_OtherPlayer player = targeObjCharacter as Obj_OtherPlayer;
                //阿修羅杀气门 使用烈血出窍的时候
                if (player != null && player.IsFlying)
                {
                    return false;
                }
            }
            return true;
        }

        #region  代理操作
        void AdaptDelegate()//根据场景匹配代理
        {
            // Cleared first so that in scene 999 no callback stays bound, and the null check in
            // UpdateAutoCombat skips the call.
            onFindNoEnemy = null;
            int nSceneId = GameManager.gameManager.RunningScene;
            if (nSceneId != 999)
            {
                onFindNoEnemy = new OnFindNoEnemy(FindNoEnemyCommon);
            }
        }

        void FindNoEnemyCommon()
        {
        }
        #endregion

        /// <summary>
        /// 当前场景使用技能码
        /// </summary>
        /// <returns></returns>
        int GetUsedSkillValueSymbolByMenPai()
        {
            // The preference value is chosen by SelectRoleNum 0 to 3; any other value yields 0.
            int iUsedSkillValueSymbol = 0;
            switch (GameManager.gameManager.SelectRoleNum)
            {
                case 0:
                    iUsedSkillValueSymbol = PlayerPreferenceData.UsedSkillValueSymbolJL;
                    break;
                case 1:
                    iUsedSkillValueSymbol = PlayerPreferenceData.UsedSkillValueSymbolLX;
                    break;
                case 2:
                    iUsedSkillValueSymbol = PlayerPreferenceData.UsedSkillValueSymbolQM;
                    break;
                case 3:
                    iUsedSkillValueSymbol = PlayerPreferenceData.UsedSkillValueSymbolQL;
                    break;
            }
            return iUsedSkillValueSymbol;
        }

        /// <summary>
        /// 从技能值中取出某位的技能
        /// </summary>
        /// <param name="i">序列号:0-9</param>
        /// <returns>技能id</returns>
        int GetByteOfSkillSymbol(int i)
        {
            // Reads one decimal digit of the per-role preference value. For 43210, index 0 gives
            // 0, 1 gives 1, 2 gives 2, 3 gives 3, and 4 gives 4. Indexes outside 0 to 4 give 0.
            int iUsedSkillValueSymbol = GetUsedSkillValueSymbolByMenPai();

            int iSySkill = 0;
            switch (i)
            {
                case 0:
                    {
                        iSySkill = iUsedSkillValueSymbol % 10;
                    }
                    break;
                case 1:
                    {
                        iSySkill = (iUsedSkillValueSymbol % 100) / 10;
                    }
                    break;
                case 2:
                    {
                        iSySkill = (iUsedSkillValueSymbol % 1000) / 100;
                    }
                    break;
                case 3:
                    {
                        iSySkill = (iUsedSkillValueSymbol % 10000) / 1000;
                    }
                    break;
                case 4:
                    {
                        // Index 4 takes everything from the ten-thousands place up, so 123456
                        // yields 12 rather than a single digit.
                        iSySkill = (iUsedSkillValueSymbol) / 10000;
                    }
                    break;
                default:
                    {
                        iSySkill = 0;
                    }
                    break;
            }
            return iSySkill;
        }

        /// <summary>
        /// 副本任務全部遊戲法則，找路徑完成
        /// </summary>
        /// <returns></returns>
        public bool FindCopyMissionAndAutoSearch()
        {
            // Delegates to the mission manager and returns its result unchanged.
            return GameManager.gameManager.MissionManager.FindCopyMissionAndAutoSearch();
        }

        /// <summary>
        /// 设置下一招技能
        /// </summary>
        public void SetAutoCombatNextSkill(int nSkillId)
        {
            // The time stamp starts SelectSkill's one-second window for this queued skill.
            m_nNextSkill = nSkillId;
            m_fNextSkillSetTime = Time.time;
        }

        public void OnAutoCombatUseSkill(int nSkillId)
        {
            // The queued skill is cleared only if it is the one just used. RequestSkill is reset
            // on every call.
            if (m_nNextSkill == nSkillId)
            {
                m_nNextSkill = -1;
            }
            RequestSkill = -1;
        }

        /// <summary>
        /// 尝试打坐
        /// </summary>
        /// <returns></returns>
        public bool BeginAutoCombat()
        {
            // The start point is set first because GetCanAttackTar measures from it.
            m_AutoCombatStarPos = Position;

            //附近有怪物，直接进入自动打坐状态
            if (GetCanAttackTar() != null)
            {
                // With a target nearby the result is true even when the auto-combat switch is off
                // and combat is not entered.
                if (GameManager.gameManager.GoToAutoCombatSwitch)
                {
                    EnterAutoCombat();
                }
                return true;
            }

            // No target nearby: if the GuaJi mode UI is already open, nothing more is done.
            if (UIManager.GetUIByUIInfo((int)EUIID.UI_GuaJiMode) != null)
            {
                return false;
            }

            //尝试进入临时挂机状态
            if (!GameManager.gameManager.GoToAutoCombatSwitch || GameManager.gameManager.AutoSearch.IsAutoSearching || GameManager.gameManager.IsAutoCombat)
            {
                // Temporary auto combat is offered only when the switch is on, no auto search is
                // running and auto combat is not already active.
                return false;
            }

            //没有找到离线挂机地点时不进入
            if (MiniMapData.GetPerfectGuaJiOffLineId() == -1)
            {
                // A result of -1 means no offline GuaJi spot was found, so nothing is offered.
                return false;
            }

            // Returns true once the GuaJi mode UI is requested; Event_InitTempCobat fires from the
            // UI's show callback, not here.
            UIManager.ShowUI((int)EUIID.UI_GuaJiMode, delegate { CEventManager.Instance.FireEvent(EEventType.Event_InitTempCobat); });
            return true;
        }

        public void Awake()
        {
            if (null == ObjTransform)
            {
                m_ObjTransform = gameObject.transform;
            }

            // Joystick dragging sets the skill core's next skill to -2, which TryUseNextSkill
            // treats as "no skill".
            GfxLogicBrige.GfxEventManager.RegisterEvent(GfxEventType.Gfx_JoyStickMouseDrag, BreakCombatToPathSearch);
            GfxLogicBrige.GfxEventManager.RegisterEvent(GfxEventType.Gfx_OnLastShotFinish, OnLastShotFinish);

            // This transform is moved to the player's position every frame in Update.
            m_GameManagerTrans = UnityInvoke.Instance.transform;
            
            ResetAutoCombat();

            if (SkillCore != null)
            {
                SkillCore.ResetSkillState();
            }

            // Start runs at the end of Awake, so the UI setup and the m_selfAttr cache are done
            // before the first Update.
            Start();
        }

        /// <summary>
        /// 显示所有UI
        /// </summary>
        public void ShowAllUI()
        {
            // A dead player sees the death UI only when OnRelife reports false. The main UI is
            // still shown afterwards if IsShowMain allows it.
            if (IsDie())
            {
                if (!OnRelife())
                {
                    UIManager.ShowUI((int)EUIID.UI_DeadMain);
                }
                UIManager.CloseAllTipUI();//隐藏右上角信息界面

                int dataDay = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionDataId_AutoSearchNULLWithoutSave);
                // CurServerTime is multiplied by 10000 and passed as DateTime ticks (100 ns each),
                // so a millisecond count becomes ticks. nowDay packs the date as YYMMDD: the
                // year's last two digits times 10000, plus month times 100, plus day.
                DateTime ServerTimeDate = new DateTime(ServerTimeHelper.CurServerTime * 10000);
                int nowDay = (ServerTimeDate.Year % 100 * 10000 + ServerTimeDate.Month * 100 + ServerTimeDate.Day) % 1000000;
                // The mission data entry is written only when the stored day differs, so repeated
                // calls on the same day do nothing.
                if (dataDay != nowDay)
                {
                    GameManager.gameManager.MissionManager.Missions.SetMissionDataById(EMissionDataId.EMissionDataId_AutoSearchNULLWithoutSave, nowDay);
                }

                if (GameManager.IsShowMain)
                {
                    UIManager.ShowUI((int)EUIID.UI_MainUI, OnShowMainUI);
                }
            }
            else
            {
                if (GameManager.gameManager.TheDestinyManager.IsDestinyCopyScene(GameManager.gameManager.RunningScene))
                {
                    // In a destiny copy scene the main UI appears only when reconnecting;
                    // otherwise it is closed.
                    if (GameManager.gameManager.PlayerDataPool.IsDestinyCopySceneReconnect)
                    {
                        if (GameManager.IsShowMain)
                        {
                            UIManager.ShowUI((int)EUIID.UI_MainUI, OnShowMainUI);
                        }
                    }
                    else
                    {
                        UIManager.CloseMainUI();
                    }
                }
                else
                {
                    if (GameManager.IsShowMain)
                    {
                        UIManager.ShowUI((int)EUIID.UI_MainUI, OnShowMainUI);
                    }

                    if (GameManager.gameManager.RunningScene == 55)
                    {
                        // The prefab is loaded asynchronously. The callback deactivates the
                        // instance and stores it as the gesture handler's click effect.
                        GameManager.gameManager.ABManager.AddLoadTask(new PrefabLoadTask(
                        "Prefab/Effect/WSPlayer/WSPublic/WS_efx_groundOnClick", delegate (GameObject instGo, object p1, object p2, object p3)
                        {
                            //关闭instGo
                            if (instGo.activeSelf)
                            {
                                instGo.SetActive(false);
                            }

                            //点击特效的全局引用
                            GuestureHandler.instance.clickEffect_last = instGo;
                        }, gameObject));//加载点击地面特效
                    }
                }
            }

            // These two steps run on every path, dead or alive.
            UIManager.ShowUI((int)EUIID.UI_ShootManager);
            GameManager.gameManager.PlayerDataPool.CanCheckUIClickInfo = true;//可以开始检查网络消息提示队列
        }

        private void OnShowDeadMainUI(bool bSucc, object[] param)
        {
            // Shows the death UI, loads the ground-click effect and updates the same YYMMDD
            // mission entry as ShowAllUI.
            UIManager.ShowUI((int)EUIID.UI_DeadMain);//不需要等待相机动画，玩家已经死了
            UIManager.CloseAllTipUI();//隐藏右上角信息界面
            GameManager.gameManager.ABManager.AddLoadTask(new PrefabLoadTask(
                "Prefab/Effect/WSPlayer/WSPublic/WS_efx_groundOnClick", delegate (GameObject instGo, object p1, object p2, object p3)
                {
                    //关闭instGo
                    if (instGo.activeSelf)
                    {
                        instGo.SetActive(false);
                    }
                    //点击特效的全局引用
                    GuestureHandler.instance.clickEffect_last = instGo;
                }, gameObject));//加载点击地面特效

            int dataDay = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionDataId_AutoSearchNULLWithoutSave);
            DateTime ServerTimeDate = new DateTime(ServerTimeHelper.CurServerTime * 10000);
            int nowDay = (ServerTimeDate.Year % 100 * 10000 + ServerTimeDate.Month * 100 + ServerTimeDate.Day) % 1000000;
            if (dataDay != nowDay)
            {
                GameManager.gameManager.MissionManager.Missions.SetMissionDataById(EMissionDataId.EMissionDataId_AutoSearchNULLWithoutSave, nowDay);
            }
        }

        public void BreakCombatToPathSearch()
        {
            // -2 marks the queued skill as cancelled without using Define.INVALID_ID, and
            // TryUseNextSkill refuses both values.
            SkillCore.NextSkillId = -2;
        }

        private void OnShowMainUI(bool bSucc, object[] param)
        {
            // Runs after the main UI loads. It closes the UI again if the player died during
            // loading, then fires a show or close event for each scene-specific panel so that only
            // the panel matching RunningScene stays up.
            if (IsDie())
            {
                UIManager.CloseMainUI();
            }
            else
            {
                UIManager.ShowMainUI();
            }
            if (GameManager.gameManager.RunningScene == 55)
            {
                CEventManager.Instance.FireEvent(EEventType.Event_ShowLadderMainUI);
            }
            else
            {
                CEventManager.Instance.FireEvent(EEventType.Event_CloseLadderMainUI);
            }

            if (GameManager.gameManager.RunningScene == 600)
            {
                CEventManager.Instance.FireEvent(EEventType.Event_ShowChiJiMainUI);
            }
            else
            {
                CEventManager.Instance.FireEvent(EEventType.Event_CloseChiJiMainUI);
            }

            if (GameManager.gameManager.RunningScene == 1350)
            {
                // In scene 1350 the NPC talk UI is closed while the activity is running and opened
                // otherwise. Leaving the scene clears IsChickenLittleGaming.
                if (GameManager.gameManager.PlayerDataPool.IsChickenLittleGaming)
                {
                    CEventManager.Instance.FireEvent(EEventType.Event_ShowKuaFuActivityMainUI);

                    if (UIManager.GetUIByUIInfo((int)EUIID.UI_NpcTalk) != null)
                    {
                        UIManager.CloseUI((int)EUIID.UI_NpcTalk);
                    }
                }
                else
                {
                    if (UIManager.GetUIByUIInfo((int)EUIID.UI_NpcTalk) == null)
                    {
                        CEventManager.Instance.FireEvent(EEventType.Event_CloseNpcPaoPaoUi);

                        UIManager.ShowUI((int)EUIID.UI_NpcTalk);
                    }
                }
            }
            else
            {
                CEventManager.Instance.FireEvent(EEventType.Event_CloseKuaFuActivityMainUI);
                GameManager.gameManager.PlayerDataPool.IsChickenLittleGaming = false;
            }

            if (GameManager.gameManager.RunningScene == 57)
            {
                CEventManager.Instance.FireEvent(EEventType.Event_ShowOfflineCompetitionMainUI);
            }
            else
            {
                CEventManager.Instance.FireEvent(EEventType.Event_CloseOfflineCompetitionMainUI);
            }

            GameManager.gameManager.ABManager.AddLoadTask(new PrefabLoadTask(
                "Prefab/Effect/WSPlayer/WSPublic/WS_efx_groundOnClick", delegate (GameObject instGo, object p1, object p2, object p3)
                {
                    //关闭instGo
                    if (instGo.activeSelf)
                    {
                        instGo.SetActive(false);
                    }
                    //点击特效的全局引用
                    GuestureHandler.instance.clickEffect_last = instGo;
                }, gameObject));//加载点击地面特效

            // Same YYMMDD day stamp as in ShowAllUI.
            int dataDay = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionDataId_AutoSearchNULLWithoutSave);
            DateTime ServerTimeDate = new DateTime(ServerTimeHelper.CurServerTime * 10000);
            int nowDay = (ServerTimeDate.Year % 100 * 10000 + ServerTimeDate.Month * 100 + ServerTimeDate.Day) % 1000000;
            if (dataDay != nowDay)
            {
                GameManager.gameManager.MissionManager.Missions.SetMissionDataById(EMissionDataId.EMissionDataId_AutoSearchNULLWithoutSave, nowDay);
            }
        }

        private void Start()
        {
            // 主界面已经打开，说明已经在游戏主要界面了，后面初始化主角必要信息 
            bool bMainUIActive = UIManager.GetUIByUIInfo((int)EUIID.UI_MainUI) != null;
            // bMainUIActive was read before this call, which can itself open the main UI. It
            // therefore records whether the main UI was already open, and only then does
            // auto-equip run below.
            ShowAllUI();

            GameManager.gameManager.GameSettingManager.GroupPointRoot = this.gameObject;

            //检查未领取的临时背包物品，提示玩家
            if (GameManager.gameManager.PlayerDataPool.TmpBackPack.ItemList.Count > 0 &&
                GameManager.gameManager.FuncEventManager.IsContainsCurList(1) == false)
            {
                // Event 1 is queued only once while the temporary backpack holds items.
                GameManager.gameManager.FuncEventManager.AddCacheEventQueue(1);
            }

            CEventManager.Instance.FireEvent(EEventType.Event_ShowHpEffect);
            // 进入新地图，如果没有名字版，进行初始化
            if (!GameManager.gameManager.OnLineState)
            {
                InitNameBoard();
            }

            //玩家刚登录进来,将其他的玩家信息提前更新一遍 
            if (GameManager.gameManager.RunningScene != 0)
            {
                // Refreshes the name board and every displayed stat once, so they are current
                // before any change event arrives.
                InitNameBoard();
                OptHPChange();
                OptMPChange();
                OptXPChange();
                OptLevelChange();
                OptForceChange();
                OptStealthLevChange();
                OptNameChange();
                OptChangPKModle();
                OnExpChange();
                OnOffLineExpChange();
            }

            //缓存playerdata，用于技能表格的参数
            if (GameManager.gameManager != null)
            {
                // m_playDataTool and m_selfAttr are cached here; UpdateUseDrug reads m_selfAttr
                // every frame.
                m_playDataTool = GameManager.gameManager.PlayerDataPool;
            }

            if (GameManager.gameManager.IsLowAndroid || GameManager.gameManager.IsLowIOS)
            {
                StartCoroutineManager.inst.StartCoroutine(GCAfterMainPlayerCreate());
            }


            m_selfAttr = GameManager.gameManager.PlayerDataPool.AttrData;
            //检查直接使用推送回去再上线的情况
            GoToBossOnEnterScene();

            //增加自动挂机，装备自动穿戴
            if (bMainUIActive && BaseAttr.Level <= 100)
            {
                // Auto-equip runs only for players at level 100 or below, and not in scenes whose
                // type is eScene_PVP or eScene_32, or whose config is missing.
                int nSceneId = m_playDataTool.CurSceneClassId;
                FB_SceneClass cfg = FB_SceneClassProvider.Instance.GetDataById(nSceneId);
                if (cfg != null && cfg.Type != (int)eSceneType.eScene_PVP && cfg.Type != (int)eSceneType.eScene_32)
                {
                    int nrealLevel = m_playDataTool.RealmData.Level;
                    AutoEquip.AddBackPackEquip(MenPai, BaseAttr.Level, nrealLevel);
                }
            }
        }

        protected override void Update()
        {
            base.Update();

            // Order matters. Manual-control state is updated before UpdateAutoCombat reads
            // IsTempManualModel, and potion use follows the combat step.
            UpdateTargetMove();
            UpdateWingPower();
            UpdateTempManual();

            UpdateAutoCombat();

            UpdateUseDrug();

            m_GameManagerTrans.position = this.ObjTransform.position;

            // FixedUpdate is invoked here from Update, so its checks run per rendered frame.
            FixedUpdate();

            if (m_fTimeDelayOnItemChange > 0 && Time.time > m_fTimeDelayOnItemChange)
            {
                // Setting the delay to -1 before calling DelayOnItemChange makes the deferred
                // item-change handling run once per scheduling.
                m_fTimeDelayOnItemChange = -1;
                DelayOnItemChange();
            }
        }

        void FixedUpdate()
        {
            TeamFollowUpdate();

            if (GameManager.gameManager.OnLineState)
            {
                int sd = BindParent;
            }

            UpdateNextBehavior();

            UpdateTmpBagRemainTime();

            UserAutoMatchUpdate();
            UpdateWorldBossPK();
            UpdatGuildDinnerInfoPanel();
            UpdateWorldBoss();
            UpdateBloodAwakeState();
            // The NPC distance check is limited to once per second by pushing m_fSecondUpdate one
            // second ahead.
            if (m_fSecondUpdate < Time.time)
            {
                ObjManager.Instance.CheckNPCDestance();
                m_fSecondUpdate = Time.time + 1;
            }
        }
        public override void LateUpdate()
        {
            base.LateUpdate();
            m_AnimCurvePlayer.UpdateAnim();
            m_CameraAnimation.Update();
        }

        // 若为NONE则代表此变量无效,这个变量主要在主玩家走到目标处后使用技能，切换目标使用
        public NextBehavior NextBehav { get; set; }
        /// <summary>
        /// Destination used when NextBehav is MOVE; UpdateNextBehavior retries the move each frame
        /// until movement is allowed.
        /// </summary>
        public Vector3 NextDest { get; set; }

        // 判断当前主角状态，走路之处理移动，战斗则使用技能
        // 如果下一招是空值，返回false
        // 如果正在施法且当前技能不能打断自动吟唱则返回false;
        // 反之返回true
        private bool TryUseNextSkill()
        {
            if (m_SkillCore == null)
            {
                return false;
            }

            if (m_SkillCore.NextSkillId == Define.INVALID_ID || SkillCore.NextSkillId == -2)
            {
                return false;
            }

            // 自动吟唱处理
            if (m_SkillCore.IsUsingSkill && !m_SkillCore.CanBreakAutoRepeatSkill)
            {
                // While a skill that cannot be broken is running, the queued skill stays pending
                // and is retried next frame.
                return false;
            }

            m_SkillCore.BreakCurSkill(false); //打断当前技能
            // The current skill is broken before the queued one is used, and the queue is cleared
            // afterwards so the skill fires only once.
            UseSkillOpt(m_SkillCore.NextSkillId, null); //使用下一个技能
            m_SkillCore.NextSkillId = Define.INVALID_ID; // 清空下一招技能
            return true;
        }

        private bool TrySwitchTarget()
        {
            if (m_SkillCore == null)
            {
                return false;
            }

            // 自动吟唱处理
            if (m_SkillCore.IsUsingSkill && !m_SkillCore.CanBreakAutoRepeatSkill)
            {
                return false;
            }

            //这里必须打断当前技能，因为目标已经变成切换后的目标，不一致会造成使用技能异常
            m_SkillCore.BreakCurSkill(false);
            // Returns true only after the running skill was broken, so UpdateNextBehavior keeps
            // SWITCH pending until that is possible.
            return true;
        }

        private void UpdateNextBehavior()
        {
            // Each pending behaviour is cleared to NONE only when it succeeds; otherwise it is
            // tried again on the next frame.
            switch (NextBehav)
            {
                case NextBehavior.MOVE:
                    if (IsCanOperate_Move() == false)
                    {
                        break;
                    }
                    RequestMoveTo(NextDest);
                    NextBehav = NextBehavior.NONE;
                    break;
                case NextBehavior.SKILL:
                    if (!TryUseNextSkill())
                    {
                        break;
                    }

                    NextBehav = NextBehavior.NONE;
                    break;
                case NextBehavior.SWITCH:
                    if (!TrySwitchTarget())
                        break;

                    NextBehav = NextBehavior.NONE;
                    break;
                default:
                    break;
            }
        }

        public void ShowPlayerLevelUpLabel(int level)
        {
            // The level-up label is shown through a coroutine on the shared coroutine manager
            // rather than on this object.
            StartCoroutineManager.inst.StartCoroutine(ShowLevelUpLabel(level));
        }
    }
}
