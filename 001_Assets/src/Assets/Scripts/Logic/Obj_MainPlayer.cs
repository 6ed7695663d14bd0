/*
 * Extends the main player with target picking, skill casting and presentation hooks. Target
 * searches walk ObjManager's pooled object list and filter by liveness, camp force, the team ship
 * flag, reputation relation and the skill table's TargetType bits, keeping only characters inside
 * a distance cutoff. Switching targets instead gathers hostile NPCs and players within 15 units,
 * orders them, and steps through them using each character's HasSelected flag as a visited mark.
 * OnEnterCombat ties these together: it resolves the skill rows, may retarget through
 * SelectSkillTarget, then either walks into range or stops and calls ActiveSkill, which gates and
 * throttles the send through UseSkillCheck and _lastSendSkillTime. The remaining members handle
 * jump setup and landing, the shadow effect by projector level, temporary skills, auto combat
 * entry and releasing attached components.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Shark;
using Games.GlobeDefine;
using Games.LogicObj;
using Games.EventEffectSpace;
using Games.SkillModle;

namespace Games.LogicObj
{
    public partial class Obj_MainPlayer : Obj_OtherPlayer
    {
        /// <summary>
        /// Reports whether some active, living character other than oldTargetObjId passes the same
        /// filters as SelectSkillTarget and is both under 25 units away and strictly closer than
        /// oldTargetDistance. It returns false when either skill row is missing or the skill needs
        /// no selected target. It returns at the first match rather than searching for the nearest,
        /// so the result only says that a closer candidate exists. Example: with oldTargetDistance
        /// 10, a candidate at 12 is rejected and a candidate at 8 returns true.
        /// </summary>
        private bool IsExistNearerCanSelectOtherPlayer(int targetSkillId,int oldTargetObjId,float oldTargetDistance)
        {
            FB_SkillEx SkillExinfo = FB_SkillExProvider.Instance.GetDataById(targetSkillId);
            if (SkillExinfo == null)
            {
                return false;
            }

            FB_SkillBase SkillBaseinfo = FB_SkillBaseProvider.Instance.GetDataById(SkillExinfo.BaseId);
            if (SkillBaseinfo == null)
            {
                return false;
            }

            if (!IsSkillNeedSelectTar(SkillBaseinfo, SkillExinfo))
            {
                return false;
            }

            int nMapId = GameManager.gameManager.m_RunningScene;
            int nMapPkType = GameManager.gameManager.PlayerDataPool.EnterSceneCache.m_PkModelId;
            int nMainPlayerForce = BaseAttr.m_nForce;

            // Fixed cutoff here: unlike in SelectSkillTarget it is never lowered, so every
            // candidate is tested against 25.
            float fTargetMinDis = 25f;

            {
                // Null entries and inactive GameObjects are skipped before the cast, so pooled but
                // hidden objects are never counted.
                List<Obj> listObjects = Singleton<ObjManager>.GetInstance().ObjPoolsValues;
                for (int i = 0; i < listObjects.Count; i++)
                {
                    if (listObjects[i] == null || !listObjects[i].gameObject.activeSelf)
                        continue;

                    Obj_Character ch = listObjects[i] as Obj_Character;
                    if (ch == null || ch.IsDie())
                        continue;

                    // The current target is left out so that only an alternative can make the
                    // answer true.
                    if (ch.ServerID == oldTargetObjId)
                        continue;

                    // The caster is skipped unless TargetType bit 3 is set and SelLogic is 0.
                    // Example: TargetType 8 with SelLogic 0 keeps the caster as a candidate, while
                    // TargetType 8 with SelLogic 1 drops it.
                    if ((SkillBaseinfo.TargetType & (1 << 3)) == 0 || SkillBaseinfo.SelLogic != 0)
                    {
                        if (ch.ServerID == ServerID)
                        {
                            continue;
                        }
                    }

                    // Other players flagged m_bInTeamShipNotCanAttacked are never candidates,
                    // whatever the skill allows.
                    if (ch.m_ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_OTHER_PLAYER)
                    {
                        Obj_OtherPlayer other = ch as Obj_OtherPlayer;
                        if (other != null)
                        {
                            if (other.m_bInTeamShipNotCanAttacked)
                            {
                                continue;
                            }
                        }
                    }

                    if (ch.m_ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_NPC)
                    {
                        // NPCs with Force 2 are dropped before any relation or TargetType test
                        // runs.
                        if (ch.BaseAttr.Force == 2)
                        {
                            continue;
                        }

                        // In scene 1350 an NPC whose role row has NpcType 9 is also dropped; if
                        // the role row is missing the NPC stays in play.
                        if (nMapId == 1350)//君山论剑
                        {
                            FB_RoleBaseAttr roleBase = FB_RoleBaseAttrProvider.Instance.GetDataById(ch.BaseAttr.RoleBaseID);
                            if (roleBase != null)
                            {
                                //君山论剑特殊主火性NPC子对象
                                if ((int)(GameDefine_Globe.ERoleType)roleBase.NpcType == 9)
                                {
                                    continue;
                                }
                            }
                        }
                    }

                    // Fellow objects are never candidates for this search.
                    if (ch.m_ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_FELLOW)
                    {
                        continue;
                    }

                    // The relation is computed from the scene id, PK model and player force read
                    // before the loop, so the filters below depend on the current scene settings.
                    CharacterDefine.REPUTATION_TYPE eRelation = Reputation.GetObjReputionType(ch, nMapId, nMapPkType, nMainPlayerForce);
                    // With TargetType bit 2 set, only neutral or hostile characters remain; every
                    // other relation is skipped.
                    if (((SkillBaseinfo.TargetType & (1 << 2)) != 0) &&
                       (eRelation != CharacterDefine.REPUTATION_TYPE.REPUTATION_NEUTRAL) &&
                       (eRelation != CharacterDefine.REPUTATION_TYPE.REPUTATION_HOSTILE))
                    {
                        continue;
                    }

                    // With bit 3 set, only relation value 0 remains, and an NPC must also have a
                    // role row whose DialogID is -1. An NPC with no row or with a dialog is
                    // skipped. If bits 2 and 3 are both set, both filters apply one after the
                    // other.
                    if ((SkillBaseinfo.TargetType & (1 << 3)) != 0)
                    {
                        if ((int)eRelation != 0)
                        {
                            continue;
                        }

                        if (ch.m_ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_NPC)
                        {
                            FB_RoleBaseAttr roleBase = FB_RoleBaseAttrProvider.Instance.GetDataById(ch.BaseAttr.m_nRoleBaseID);
                            if (roleBase == null || roleBase.DialogID != -1)
                            {
                                continue;
                            }
                        }
                    }

                    // This is the full 3D distance between Position values, whereas OnEnterCombat
                    // tests range with a 2D distance.
                    float fDis = Vector3.Distance(this.Position, ch.Position);
                    if (fDis >= fTargetMinDis)
                    {
                        continue;
                    }

                    // A distance equal to the old target's is not nearer, so ties never count.
                    if (fDis >= oldTargetDistance)
                    {
                        continue;
                    }

                    // Any character that reaches this point is enough; later entries are not
                    // examined.
                    return true;
                }
            }

            // Reached when the pool is empty or no character passed every filter.
            return false;
        }
        /// <summary>
        /// 符合当前技能的攻击条件的优先目标
        /// </summary>
        /// <param name="nSkillId"></param>
        /// <returns></returns>
        public Obj_Character SelectSkillTarget(int nSkillId)
        {
            // The filter chain below matches IsExistNearerCanSelectOtherPlayer except that no
            // target is excluded. Null comes back when either skill row is missing or
            // IsSkillNeedSelectTar says the skill needs no target.
            FB_SkillEx SkillExinfo = FB_SkillExProvider.Instance.GetDataById(nSkillId);
            if (SkillExinfo == null)
            {
                return null;
            }

            FB_SkillBase SkillBaseinfo = FB_SkillBaseProvider.Instance.GetDataById(SkillExinfo.BaseId);
            if (SkillBaseinfo == null)
            {
                return null;
            }

            if (!IsSkillNeedSelectTar(SkillBaseinfo, SkillExinfo))
            {
                return null;
            }

            int nMapId = GameManager.gameManager.m_RunningScene;
            int nMapPkType = GameManager.gameManager.PlayerDataPool.EnterSceneCache.m_PkModelId;
            int nMainPlayerForce = BaseAttr.m_nForce;

            Obj_Character SelectTarget = null;
            // Starts at 25 and drops to each accepted distance, so the loop ends holding the
            // nearest character that passed. Example: candidates at 20, 12 and 18 in pool order
            // give 20, then 12, and 18 is rejected, leaving the one at 12.
            float fTargetMinDis = 25f;

            {
                List<Obj> listObjects = Singleton<ObjManager>.GetInstance().ObjPoolsValues;
                for (int i = 0; i < listObjects.Count; i++)
                {
                    if (listObjects[i] == null || !listObjects[i].gameObject.activeSelf)
                        continue;

                    Obj_Character ch = listObjects[i] as Obj_Character;
                    if (ch == null || ch.IsDie())
                        continue;

                    // If the caster is in the pool, it is a candidate only with TargetType bit 3
                    // and SelLogic 0. Its own distance is 0, so once it passes the later filters
                    // no other character can replace it.
                    if ((SkillBaseinfo.TargetType & (1 << 3)) == 0 || SkillBaseinfo.SelLogic != 0)
                    {
                        if (ch.ServerID == ServerID)
                        {
                            continue;
                        }
                    }

                    if (ch.m_ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_OTHER_PLAYER)
                    {
                        Obj_OtherPlayer other = ch as Obj_OtherPlayer;
                        if (other != null)
                        {
                            if (other.m_bInTeamShipNotCanAttacked)
                            {
                                continue;
                            }
                        }
                    }

                    if (ch.m_ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_NPC)
                    {
                        if (ch.BaseAttr.Force == 2)
                        {
                            continue;
                        }

                        if (nMapId == 1350)//君山论剑
                        {
                            FB_RoleBaseAttr roleBase = FB_RoleBaseAttrProvider.Instance.GetDataById(ch.BaseAttr.RoleBaseID);
                            if (roleBase != null)
                            {
                                //君山论剑特殊主火性NPC子对象
                                if ((int)(GameDefine_Globe.ERoleType)roleBase.NpcType == 9)
                                {
                                    continue;
                                }
                            }
                        }
                    }

                    if (ch.m_ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_FELLOW)
                    {
                        continue;
                    }

                    // Same relation filters as in IsExistNearerCanSelectOtherPlayer: bit 2 keeps
                    // neutral or hostile characters, and bit 3 keeps relation 0 and NPCs without a
                    // dialog.
                    CharacterDefine.REPUTATION_TYPE eRelation = Reputation.GetObjReputionType(ch, nMapId, nMapPkType, nMainPlayerForce);
                    if (((SkillBaseinfo.TargetType & (1 << 2)) != 0) &&
                       (eRelation != CharacterDefine.REPUTATION_TYPE.REPUTATION_NEUTRAL) &&
                       (eRelation != CharacterDefine.REPUTATION_TYPE.REPUTATION_HOSTILE))
                    {
                        continue;
                    }

                    if ((SkillBaseinfo.TargetType & (1 << 3)) != 0)
                    {
                        if ((int)eRelation != 0)
                        {
                            continue;
                        }

                        if (ch.m_ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_NPC)
                        {
                            FB_RoleBaseAttr roleBase = FB_RoleBaseAttrProvider.Instance.GetDataById(ch.BaseAttr.m_nRoleBaseID);
                            if (roleBase == null || roleBase.DialogID != -1)
                            {
                                continue;
                            }
                        }
                    }

                    float fDis = Vector3.Distance(this.Position, ch.Position);
                    if (fDis >= fTargetMinDis)
                    {
                        continue;
                    }

                    // Accepting a character also tightens the cutoff, so later characters must be
                    // strictly closer than it.
                    fTargetMinDis = fDis;
                    SelectTarget = ch;
                }
            }

            // Null when nothing within 25 units passed every filter.
            return SelectTarget;
        }



        /// <summary>
        /// Steps through hostile NPCs within 15 units, nearest first, leaving out the current
        /// target and NPCs that are dead or still spawning. HasSelected marks NPCs already visited.
        /// When every candidate is already marked, the marks are cleared and the nearest is chosen
        /// again, which starts a new round. With no candidate at all it returns the current target
        /// unchanged, which may be null.
        /// </summary>
        private Obj_Character SwitchMonsterTarget()
        {
            Obj_Character CurrentTarget = null;
            Obj_Character SelectTarget = null;

            if (this.SelectTarget != null)
            {
                CurrentTarget = this.SelectTarget;
            }

            List<Obj> listObjects = Singleton<ObjManager>.GetInstance().ObjPoolsValues;
            // The list is borrowed from MyListPool and recycled before returning. DisToPlayer is
            // written onto each NPC so the sort below can read it without recomputing.
            List<Obj_NPC> vecHostileNpc = MyListPool<Obj_NPC>.Get();
            //计算所有怪物距离
            for (int i = 0; i < listObjects.Count; i++)
            {
                Obj_NPC npc = listObjects[i] as Obj_NPC;
                if (npc == null || npc == CurrentTarget || npc.IsDie() || npc.IsBorning())
                    continue;

                // Reputation is queried with -1 for scene, PK model and force here, not with the
                // scene values that the skill filters use.
                if (Reputation.GetObjReputionType(npc, -1, -1, -1) == CharacterDefine.REPUTATION_TYPE.REPUTATION_HOSTILE)
                {
                    npc.DisToPlayer = Vector3.Distance(npc.Position, this.Position);
                    if (npc.DisToPlayer < 15.0f)
                    {
                        vecHostileNpc.Add(npc);
                    }
                }
            }

            // Orders candidates nearest first by the cached DisToPlayer.
            vecHostileNpc.Sort(delegate (Obj_NPC a, Obj_NPC b)
            {
                float fADis = a.DisToPlayer;
                float fBDis = b.DisToPlayer;

                if (fADis >= fBDis)
                {
                    return 1;
                }

                return -1;
            });

            // The first unmarked NPC in distance order is taken and marked, so repeated calls move
            // outward through the list.
            for (int i = 0; i < vecHostileNpc.Count; i++)
            {
                if (vecHostileNpc[i].HasSelected == false)
                {
                    SelectTarget = vecHostileNpc[i];
                    SelectTarget.HasSelected = true;

                    break;
                }
            }

            // Every candidate was already marked: the current target and entries 1 onward are
            // unmarked. Entry 0 is skipped in the loop because it is marked again straight away as
            // the new pick.
            if (SelectTarget == null && vecHostileNpc.Count > 0)
            {
                if (this.SelectTarget != null)
                {
                    this.SelectTarget.HasSelected = false;
                }

                for (int i = 1; i < vecHostileNpc.Count; i++)
                {
                    vecHostileNpc[i].HasSelected = false;
                }

                SelectTarget = vecHostileNpc[0];
                SelectTarget.HasSelected = true;
            }

            //都没有
            if (SelectTarget == null)
            {
                // No hostile NPC is in range, so the existing selection is kept.
                SelectTarget = this.SelectTarget;
            }

            MyListPool<Obj_NPC>.Recycle(vecHostileNpc);

            return SelectTarget;
        }
        
        /// <summary>
        /// Builds one candidate list from hostile players and hostile NPCs within 15 units and
        /// takes the nearest unmarked entry, with the same HasSelected rounds as
        /// SwitchMonsterTarget. Players are considered only when the scene's PkModelId is above 0.
        /// The current target is always left out. If nothing qualifies it returns null rather than
        /// the current target.
        /// </summary>
        private Obj_Character SwitchCharacterTarget()
        {
            Obj_Character CurrentTarget = null;
            Obj_Character SelectTarget = null;

            if (this.SelectTarget != null)
            {
                CurrentTarget = this.SelectTarget;
            }
            
            // Three pooled lists: hostile players other than the focus player, hostile NPCs, and
            // the merged final list. All three are recycled before returning.
            List<Obj_OtherPlayer> vecHostileCharacter = MyListPool<Obj_OtherPlayer>.Get();
            List<Obj_NPC> vecHosTileMonster = MyListPool<Obj_NPC>.Get();
            List<Obj_Character> vecHostTile = MyListPool<Obj_Character>.Get();
            List<Obj> listObjects = Singleton<ObjManager>.GetInstance().ObjPoolsValues;
            for (int i = 0; i < listObjects.Count; i++)
            {
                if (listObjects[i].ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_OTHER_PLAYER)
                {
                    // With PkModelId 0 or below, other players are ignored entirely, so only NPCs
                    // can be switched to.
                    if (GameManager.gameManager.PlayerDataPool.EnterSceneCache.PkModelId > 0)
                    {
                        Obj_OtherPlayer operson = listObjects[i] as Obj_OtherPlayer;
                        if (operson == null || operson == CurrentTarget || operson.IsDie())
                        {
                            continue;
                        }
                            
                        if (Reputation.GetObjReputionType(operson, -1, -1, -1) == CharacterDefine.REPUTATION_TYPE.REPUTATION_HOSTILE)
                        {
                            operson.DisToPlayer = Vector3.Distance(operson.Position, this.Position);
                            if (operson.DisToPlayer < 15.0f)
                            {
                                // A hostile player whose ServerID matches
                                // PlayerDataPool.FocusOtherPlayer goes straight into the final
                                // list; other hostile players wait in vecHostileCharacter until
                                // the merge below.
                                if (GameManager.gameManager.PlayerDataPool.FocusOtherPlayer != null
                                   && GameManager.gameManager.PlayerDataPool.FocusOtherPlayer.gameObject != null
                                   && operson.gameObject != null
                                   && GameManager.gameManager.PlayerDataPool.FocusOtherPlayer.ServerID == operson.ServerID)
                                {
                                    vecHostTile.Add(operson);
                                }
                                else
                                {
                                    vecHostileCharacter.Add(operson);
                                }
                            }
                            else
                            {
                                continue;
                            }
                        }
                    }
                }
                else if (listObjects[i].ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_NPC)
                {
                    Obj_NPC npc = listObjects[i] as Obj_NPC;
                    if (npc == null || npc == CurrentTarget || npc.IsDie() || npc.IsBorning())
                        continue;

                    if (Reputation.GetObjReputionType(npc, -1, -1, -1) == CharacterDefine.REPUTATION_TYPE.REPUTATION_HOSTILE)
                    {
                        npc.DisToPlayer = Vector3.Distance(npc.Position, this.Position);
                        if (npc.DisToPlayer < 15.0f)
                        {
                            vecHosTileMonster.Add(npc);
                        }
                        else
                        {
                            continue;
                        }
                    }
                }
            }

            // Same NPCType falls back to nearest first. When a has the higher type, it is placed
            // after b unless a is NT_SPECIAL. When a has the lower type, it is placed first.
            vecHosTileMonster.Sort(delegate (Obj_NPC a, Obj_NPC b)
            {
                if (a.NPCType >= b.NPCType)
                {
                    if (a.NPCType == b.NPCType)
                    {
                        float fADis = a.DisToPlayer;
                        float fBDis = b.DisToPlayer;

                        if (fADis >= fBDis)
                        {
                            return 1;
                        }

                        return -1;
                    }

                    if ((int)a.NPCType == (int)GameDefine_Globe.NpcType.NT_SPECIAL)
                    {
                        return -1;
                    }

                    return 1;
                }

                return -1;
            });

            // With no hostile NPC in range, every waiting hostile player joins the final list.
            if (vecHosTileMonster.Count == 0)
            {
                for (int i = 0; i < vecHostileCharacter.Count; i++)
                {
                    vecHostTile.Add(vecHostileCharacter[i]);
                }
            }
            else
            {
                // Otherwise NPCs of type 2 or 3 go straight in. At the first NPC outside that
                // range, all waiting players are added together with it, and bFirst stops them
                // being added twice. If every NPC is type 2 or 3, the waiting players never enter
                // the list.
                bool bFirst = false;
                for (int i = 0; i < vecHosTileMonster.Count; i++)
                {
                    if ((int)vecHosTileMonster[i].NPCType > 1 &&
                       (int)vecHosTileMonster[i].NPCType < 4)
                    {
                        vecHostTile.Add(vecHosTileMonster[i]);
                    }
                    else
                    {
                        if (bFirst == false)
                        {
                            for (int j = 0; j < vecHostileCharacter.Count; j++)
                            {
                                vecHostTile.Add(vecHostileCharacter[j]);
                            }

                            vecHostTile.Add(vecHosTileMonster[i]);
                            bFirst = true;
                        }
                        else
                        {
                            vecHostTile.Add(vecHosTileMonster[i]);
                        }
                    }
                }
            }

            // The final order is by DisToPlayer alone. The NPCType sort above therefore only
            // changes the order in which entries are added; which players are included depends on
            // whether any NPC falls outside types 2 and 3.
            vecHostTile.Sort(delegate (Obj_Character a, Obj_Character b)
            {
                float fADis = a.DisToPlayer;
                float fBDis = b.DisToPlayer;

                if (fADis >= fBDis)
                {
                    return 1;
                }

                return -1;
            });

            // The nearest unmarked entry wins and is marked, so each call advances to the next
            // closest target.
            for (int i = 0; i < vecHostTile.Count; i++)
            {
                if (vecHostTile[i].HasSelected == false)
                {
                    SelectTarget = vecHostTile[i];
                    SelectTarget.HasSelected = true;

                    break;
                }
            }

            // Every entry was already marked: marks are cleared on the current target and on
            // entries 1 onward, and the round restarts at the nearest entry.
            if (SelectTarget == null && vecHostTile.Count > 0)
            {
                if (this.SelectTarget != null)
                {
                    this.SelectTarget.HasSelected = false;
                }

                for (int i = 1; i < vecHostTile.Count; i++)
                {
                    vecHostTile[i].HasSelected = false;
                }

                SelectTarget = vecHostTile[0];
                SelectTarget.HasSelected = true;
            }

            // The lists go back to their pools; the chosen character is returned directly and is
            // not held in any of them.
            MyListPool<Obj_OtherPlayer>.Recycle(vecHostileCharacter);
            MyListPool<Obj_NPC>.Recycle(vecHosTileMonster);
            MyListPool<Obj_Character>.Recycle(vecHostTile);

            return SelectTarget;
        }
        
        /// <summary>
        /// Applies the result of SwitchCharacterTarget with OnSelectTarget(…, false); when nothing
        /// qualifies, the current selection stays as it is.
        /// </summary>
        public void SwitchTarget()
        {

            Obj_Character nextTarget = SwitchCharacterTarget();

            if (nextTarget != null)
            {
                OnSelectTarget(nextTarget, false);
            }
        }

        /// <summary>
        /// Selects the first NPC in pool order whose RoleBaseId matches. Later matches are ignored,
        /// and nothing changes if there is no match.
        /// </summary>
        public void SelectNcp(int nRoleBaseId)
        {
            List<Obj> listObjects = Singleton<ObjManager>.GetInstance().ObjPoolsValues;
            for (int i = 0; i < listObjects.Count; i++)
            {
                if (listObjects[i].ObjType != GameDefine_Globe.OBJ_TYPE.OBJ_NPC)
                    continue;

                Obj_NPC npc = listObjects[i] as Obj_NPC;
                if (npc == null)
                    continue;
            
                if (npc.RoleBaseId == nRoleBaseId)
                {
                    OnSelectTarget(npc, true);
                    break;
                }
            }
        }

       
        
        /// <summary>
        /// Main casting path for CurUseSkillId against Target. Depending on state it queues the
        /// skill, walks toward the target, or stops and sends the cast. CurUseSkillId is reset to
        /// -1 only on the path that calls ActiveSkill, so every early return keeps the chosen skill
        /// for the next attempt.
        /// </summary>
        public override void OnEnterCombat(Obj_Character Target)
        {
            // With no skill queued, the first owned skill is used, so OwnSkillInfo must hold at
            // least one entry.
            if (CurUseSkillId == -1)
            {
                CurUseSkillId = OwnSkillInfo[0].SkillId;
            }

            FB_SkillEx SkillExinfo = FB_SkillExProvider.Instance.GetDataById(CurUseSkillId);
            if (SkillExinfo == null)
            {
                return;
            }

            FB_SkillBase SkillBaseinfo = FB_SkillBaseProvider.Instance.GetDataById(SkillExinfo.BaseId);
            if (SkillBaseinfo == null)
            {
                return;
            }

            //突破血脉技能中，提前解除状态
            if (IsEnteringBlood)
            {
                // While BloodAwakenId is positive the cast is abandoned. Otherwise IsEnteringBlood
                // is cleared and casting goes on.
                if (BloodAwakenId > 0)
                {
                    return;
                }
                else
                {
                    IsEnteringBlood = false;
                }
            }

            // When CheckBeforUseSkill fails, a skill without SkillClass bit 4 is recorded in
            // NextBehav and m_SkillCore.NextSkillId; a skill with bit 4 is dropped.
            if (CheckBeforUseSkill(CurUseSkillId) == false)
            {
                if ((SkillBaseinfo.SkillClass & 4) == 0)
                {
                    NextBehav = NextBehavior.SKILL;
                    m_SkillCore.NextSkillId = CurUseSkillId;
                }

                return;
            }


            // When Target has relation 0, is an NPC or the main player, and the skill has neither
            // TargetType bit 0 nor bit 3, Target is replaced by SelectSkillTarget's pick and
            // selected. Target may become null here.
            if (Target != null && (int)Reputation.GetObjReputionType(Target, -1, -1, -1) == 0)
            {
                if (Target.ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_NPC || Target.ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER)
                {
                    if (((SkillBaseinfo.TargetType & 1 << 0) == 0) && ((SkillBaseinfo.TargetType & 1 << 3) == 0))
                    {
                        Target = SelectSkillTarget(CurUseSkillId);
                        if (Target != null)
                        {
                            OnSelectTarget(Target, true);
                        }
                    }
                }
            }


            // A target that is still spawning blocks the cast, and the skill stays queued.
            if (Target != null && Target.IsBorning())
            {
                return;
            }

            // Skills with SelLogic 0 or SkillClass bit 4 require a target. Other skills may
            // continue with none and are sent with target id -1.
            if (SkillBaseinfo.SelLogic == 0 || (SkillBaseinfo.SkillClass & 4) != 0)
            {
                if (Target == null)
                {
                    return;
                }
            }

            int nSkillTarget = -1;
            if (Target != null)
            {

                if (IsSkillNeedSelectTar(SkillBaseinfo, SkillExinfo))
                {
                    FB_RoleBaseAttr roleBase = FB_RoleBaseAttrProvider.Instance.GetDataById(Target.BaseAttr.RoleBaseID);
                    // Range is the skill Radius plus the target's LogicRadius when that is
                    // positive, with a floor of 1. Example: Radius 3 with LogicRadius 0.5 gives
                    // 3.5; Radius 0.4 with no role row gives 1.
                    float fTotalRadius = SkillExinfo.Radius;
                    if (roleBase != null && roleBase.LogicRadius > 0f)
                    {
                        fTotalRadius += roleBase.LogicRadius;
                    }
                    float fTargetDis = Mathf.Max(fTotalRadius, 1f);

                    // The range test uses the 2D distance from GetDistance2D. When out of range,
                    // the player is sent toward the target with fTargetDis minus 1.8 as the second
                    // argument (3.5 gives 1.7), and the cast returns without being sent.
                    if (MyUtility.GetDistance2D(this.Position, Target.Position) > (fTargetDis))
                    {
                        if (IsCanOperate_Move())
                        {
                            // A new move request goes out only when the move target changed or the
                            // player is not moving, so repeated calls while walking to the same
                            // target do not send it again.
                            if (Target.gameObject != this.MoveTarget || !IsMoving)
                            {
                                m_fLastCheckTargetMove = Time.time;

                                RequestMoveTo(Target.Position, fTargetDis - 1.8f);

                                MoveTarget = Target.gameObject;
                            }
                        }
                        return;
                    }

                    nSkillTarget = Target.ServerID;
                }

            }

            // In range or no target needed: movement is halted and reported to the server, then
            // the cast is sent, the queued skill is cleared, the base combat logic runs and
            // RequestSkill records the time.
            RequestStopMove();

            ActiveSkill(CurUseSkillId, nSkillTarget);

            CurUseSkillId = -1;

            base.OnEnterCombat(Target);

            RequestSkill = Time.time;
        }
        /// <summary>
        /// Looks up both skill rows and logs and returns if either is missing. It sends
        /// CG_SKILL_USE only when UseSkillCheck passes, then stores the send time that the 0.2
        /// second throttle reads.
        /// </summary>
        public void ActiveSkill(int nSkillId, int targetId)
        {
            if (m_SkillCore == null)
            {
                return;
            }

            FB_SkillEx SkillExinfo = FB_SkillExProvider.Instance.GetDataById(nSkillId);
            if (SkillExinfo == null)
            {
                LogModule.DebugLog("SkillExinfo is Null: " + nSkillId);
                return;
            }

            int SkillBaseId = SkillExinfo.BaseId;
            FB_SkillBase SkillBaseinfo = FB_SkillBaseProvider.Instance.GetDataById(SkillBaseId);
            if (SkillBaseinfo == null)
            {
                LogModule.DebugLog("SkillBaseInfo is Null" + SkillBaseId);
                return;
            }
          
            if (UseSkillCheck(targetId, SkillExinfo, SkillBaseinfo))
            {
                CG_SKILL_USE cgInfo = new CG_SKILL_USE();
                cgInfo.skillId = nSkillId;
                cgInfo.targetId = targetId;

                NetworkSystem.Instance.SendMessage(cgInfo);

                _lastSendSkillTime = Time.time;
            }
        }

        /// <summary>
        /// Client-side gate before a cast is sent. It rejects a cast within 0.2 seconds of the last
        /// send, while the player is dead or in IsLightState, when a required target is missing or
        /// dead, while the skill's cooldown runs, or when any listed cost cannot be paid. Example:
        /// a send at time 10.00 blocks calls until 10.20.
        /// </summary>
        public bool UseSkillCheck(int targetId, FB_SkillEx SkillExinfo, FB_SkillBase SkillBaseinfo)
        {
            if ((Time.time - _lastSendSkillTime) < 0.2f)
            {
                return false;
            }

            // The lookup result is checked only for skills with SelLogic 0 or SkillClass bit 4;
            // for other skills it is unused.
            Obj_Character target = Singleton<ObjManager>.GetInstance().FindObjCharacterInScene(targetId);

            if (this.IsDie())
            {
                return false;
            }

            if (this.IsLightState)
            {
                return false;
            }

            if ((SkillBaseinfo.SelLogic == 0) || ((SkillBaseinfo.SkillClass & 4) != 0))
            {
                if (target == null)
                {
                    return false;
                }

                if (target.IsDie())
                {
                    return false;
                }
            }

            // A negative or out-of-range index skips the cooldown test instead of rejecting the
            // cast.
            int nIndex = GetSkillIndexById(SkillExinfo.SkillExID);
            if (nIndex >= 0 && nIndex < OwnSkillInfo.Length && OwnSkillInfo[nIndex].CDTime > 0)
            {
                return false;
            }


            // Each cost pairs the type at index i of DelTypeList with the amount at index i of
            // DelNumList. The first cost that cannot be paid rejects the cast.
            for (int i = 0; i < SkillExinfo.DelTypeListLength; i++)
            {
                ESkillDelGainsType delKeyType = (ESkillDelGainsType)SkillExinfo.GetDelTypeList(i);
                int nDelKeyValue = SkillExinfo.GetDelNumList(i);
                if (CheckForUseSkillNeed(delKeyType, nDelKeyValue) == false)
                {
                    return false;
                }
            }

            return true;
        }


        public bool IsUseingSkill()
        {
            if (m_SkillCore == null)
            {
                return false;
            }
            return m_SkillCore.IsUsingSkill;
        }

        /// <summary>
        /// Tests one cost against current HP, AP or bound money; a type not listed in the switch
        /// passes. Percent types compare the current value with nNeedValue percent of that same
        /// value, truncated to int. Example: a fixed HP cost of 50 with CurHp 40 fails.
        /// </summary>
        protected bool CheckForUseSkillNeed(ESkillDelGainsType nType, int nNeedValue)
        {
            bool bResult = true;
            switch (nType)
            {
                case ESkillDelGainsType.enum_SKILL_SUB_HP: //减固定值hp
                    {
                        if (m_playDataTool.AttrData.CurHp < nNeedValue)
                        {
                            bResult = false;
                        }
                        break;
                    }
                case ESkillDelGainsType.enum_SKILL_SUB_HP_PER://减%比例hp
                    {
                        if (m_playDataTool.AttrData.CurHp < (int)((nNeedValue * 1.0f / 100) * m_playDataTool.AttrData.CurHp))
                        {
                            bResult = false;
                        }
                        break;
                    }
                case ESkillDelGainsType.enum_SKILL_SUB_AP:// 减固定值ap
                    {
                        if (m_playDataTool.AttrData.CurAp < (int)nNeedValue)
                        {
                            bResult = false;
                        }
                        break;
                    }
                case ESkillDelGainsType.enum_SKILL_SUB_AP_PER://减%比例ap
                    {
                        if (m_playDataTool.AttrData.CurAp < (int)((nNeedValue * 1.0f / 100) * m_playDataTool.AttrData.CurAp))
                        {
                            bResult = false;
                        }
                        break;
                    }
                case ESkillDelGainsType.enum_SKILL_SUB_MONEY://银两
                    {
                        // The money cost is compared only with the amount from GetMoney_BindMoney.
                        if (m_playDataTool.Money.GetMoney_BindMoney() < (int)nNeedValue)
                        {
                            bResult = false;
                        }
                        break;
                    }
            }
            return bResult;
        }


        /// <summary>
        /// Stops locally first, then sends the current x and z position to the server in
        /// CG_StopMove. If DropItemManager is in the middle of a pickup, it moves on to the next
        /// drop item.
        /// </summary>
        public void RequestStopMove(bool bInterrupt = true)
        {
            StopMove(bInterrupt);

            CG_StopMove cgInfo = new CG_StopMove();
            cgInfo.posx = this.ObjTransform.position.x;
            cgInfo.posz = this.ObjTransform.position.z;
            NetworkSystem.Instance.SendMessage(cgInfo);

            //拾取终止行走状态
            if (Singleton<DropItemManager>.Instance.IsPicking)
            {
                Singleton<DropItemManager>.Instance.PickNextDropItem();
            }
        }

        /// <summary>
        /// The selection is cleared and the target board closed only when the given ServerID
        /// matches the current target; -1 is ignored.
        /// </summary>
        public void HideSelectedTargetBoardWhenTargetDead(int targetServerId)
        {
            if (targetServerId != -1 && this.SelectTarget != null)
            {
                if (SelectTarget.ServerID == targetServerId)
                {
                    this.SelectTarget = null;
                    UIManager.CloseTargetInfoBoard();
                }
            }
        }

        /// <summary>
        /// Mounted means alive, with MountID positive and a mount object present; if any of these
        /// fails the result is false.
        /// </summary>
        public override bool IsOnMount()
        {
            return !IsDie() && MountID > 0 && MountObj != null;
        }

        /// <summary>
        /// % binds tighter than &lt;&lt;, so the tested bit is nId % 100. Example: nId 103 tests
        /// bit 3, mask 8. C# uses only the low five bits of an int shift count, so a remainder of
        /// 33 tests bit 1.
        /// </summary>
        public bool IsPoseUnLock(int nId)
        {
            return (GameManager.gameManager.PlayerDataPool.Poses & (1 << nId % 100)) != 0;
        }

        /// <summary>
        /// Falls back to SCENETYPE_CLIENT when no running scene row is loaded.
        /// </summary>
        public GameDefine_Globe.SCENE_TYPE GetCurrentSceneType()
        {
            FB_SceneClass runningSceneClass = GameManager.gameManager.m_RunningSceneClass;
            if (runningSceneClass != null)
            {
                return (GameDefine_Globe.SCENE_TYPE)runningSceneClass.Type;
            }

            return GameDefine_Globe.SCENE_TYPE.SCENETYPE_CLIENT;
        }

        /// <summary>
        /// A duplicate id is ignored, so the existing entry keeps its state. A new entry is reset
        /// with CleanUp before its SkillId is set.
        /// </summary>
        public void AddTmpSkill(int nSkillExId)
        {
            if (m_playDataTool.TmpSkillInfo.ContainsKey(nSkillExId))
            {
                return;
            }
            OwnSkillData skillData = new OwnSkillData();
            skillData.CleanUp();

            skillData.SkillId = nSkillExId;
            m_playDataTool.TmpSkillInfo.Add(nSkillExId, skillData);
        }

        /// <summary>
        /// Removing an id that is not registered changes nothing.
        /// </summary>
        public void DeleteTmpSkill(int nSkillExId)
        {
            if (m_playDataTool.TmpSkillInfo.ContainsKey(nSkillExId))
            {
                m_playDataTool.TmpSkillInfo.Remove(nSkillExId);
            }
        }

        public override void OnUnBindOpt(Vector3 parentPos)
        {
            base.OnUnBindOpt(parentPos);
        }

        /// <summary>
        /// At projector level 0, any running shadow effect is stopped and effect 302 is started
        /// again; at every other level the effect is only stopped.
        /// </summary>
        public override void PlayShadowEffect()
        {
            int level = GameManager.gameManager.ProjectorManager.Level;
            int nEffId = 302;
            if (level == 0)
            {
                StopShadowEffect();

                PlayEffect(nEffId);
            }
            else
            {
                StopShadowEffect();
            }
        }


        /// <summary>
        /// At level 0 the shadow is refreshed only while not flying, and a flying player keeps
        /// whatever is already playing. Any other level stops the effect.
        /// </summary>
        public override void UpdateShoadowEffect()
        {
            if (GameManager.gameManager.ProjectorManager.Level == 0)
            {
                if (IsFlying == false)
                {
                    PlayShadowEffect();
                }
            }
            else
            {
                StopShadowEffect();
            }
        }

        public void PlayAnimCarve(int nId, Transform target)
        {
            m_AnimCurvePlayer.BeginAnim(nId, target);
        }

        /// <summary>
        /// Ignored while a camera animation is already playing, so a second request does not
        /// restart it.
        /// </summary>
        public void PlayCameraAnima(int animaId)
        {
            string prefabPath = AnimLogic.AnimResFilePath;
            if (m_CameraAnimation.IsPlaying() == false)
            {
                m_CameraAnimation.PlayAnima(animaId, prefabPath, ObjTransform);
            }
        }

        public bool IsPlayingCameraAnim()
        {
            return m_CameraAnimation.IsPlaying();
        }

        public void StopCameraAnim()
        {
            m_CameraAnimation.OnFinish();
        }

        /// <summary>
        /// 跳下庭院
        /// </summary>
        public override void PlayJumpAnim()
        {
            // Movement is halted and reported to the server before the base jump runs.
            RequestStopMove();

            base.PlayJumpAnim();
        }

        /// <summary>
        /// The sound id depends on MenPai, and for MenPai 30 and 40 also on Sex. Any other MenPai
        /// passes -1 to PlaySoundEffect.
        /// </summary>
        void PlayJumpSound()
        {
            int nEffId = -1;
            if (MenPai == 10)
                nEffId = 30022;
            else if (MenPai == 20)
                nEffId = 30023;
            else if (MenPai == 30)
            {
                if (Sex == 1)
                    nEffId = 30031;
                else
                    nEffId = 30131;
            }
            else if (MenPai == 40)
            {
                if (Sex == 1)
                    nEffId = 30032;
                else
                    nEffId = 30132;
            }
            GameManager.gameManager.SoundManager.PlaySoundEffect(nEffId, 1.0f);

        }

        /// <summary>
        /// Sets up the jump only when the base method agrees. It fires Event_BigSkillShowTime with
        /// false and plays the sound. It then makes sure a Jump node exists and is active, moves a
        /// JumpTarget node to the player, points the head billboard at it, shows JumpMask and
        /// closes tips and pop-ups. OnAnimationFinish for animation 27 resets the camera, fires the
        /// event with true and hides the mask.
        /// </summary>
        protected override bool OnPlayJumpAnima()
        {
            if (!base.OnPlayJumpAnima())
                return false;

            // 关闭第五技能演示的时候，Boss看向主角。
            CEventManager.Instance.FireEvent(EEventType.Event_BigSkillShowTime, false);
            PlayJumpSound();

            // Prefab里面包含了魔法阵跳跳片实体，以及跳板目标节点JumpTarget。
            Transform jumpHandle = ModelNode.transform.Find("Jump");
            if (jumpHandle == null)
            {
                // A freshly created Jump prefab is deactivated, parented to ObjTransform with an
                // identity local transform, and switched on in the block below.
                GameObject jumpPrefab = ResourceManager.InstantiateResource("Prefab/Logic/Jump", "Jump") as GameObject;
                if (jumpPrefab.activeSelf)
                    jumpPrefab.SetActive(false);

                jumpHandle = jumpPrefab.transform;
                jumpHandle.transform.parent = ObjTransform;
                jumpHandle.localPosition = Vector3.zero;
                jumpHandle.localScale = Vector3.one;
                jumpHandle.localRotation = Quaternion.identity;
            }

            if (jumpHandle != null)
            {
                if (!jumpHandle.gameObject.activeSelf)
                    jumpHandle.gameObject.SetActive(true);

                Transform jumpTargetHandle = jumpHandle.Find("JumpTarget");
                // A missing JumpTarget is created as a new, unparented GameObject.
                if (jumpTargetHandle == null)
                    jumpTargetHandle = new GameObject("JumpTarget").transform;

                // MenPaipath影响User绘制顺序，Dummy影响跳下时是否跟随摄像机。
                Transform bindNode = jumpHandle.Find(MenPai.ToString()).Find("Dummy001");
                // Camera jumping mode is turned on only when the MenPai-named child contains a
                // Dummy001 node.
                if (bindNode != null)
                    CameraLogic.Instance.IsJumping = true;

                // 尽量跟随主角，但是不受缩放影响
                bindNode = ModelNode.transform.Find("Bip001");
                if (bindNode != null)
                    jumpTargetHandle.parent = bindNode;

                // The position is set after reparenting, so JumpTarget starts at the player's
                // world position.
                jumpTargetHandle.position = this.ObjTransform.position;
                jumpTargetHandle.localRotation = Quaternion.identity;
                jumpTargetHandle.localScale = Vector3.one;

                // While jumping, the head billboard follows JumpTarget instead of the player and
                // is flagged with IsJumpBridge.
                if (HeadInfoBoard && null != m_playerHeadInfo.m_BillBoard)
                {
                    m_playerHeadInfo.m_BillBoard.BindObj = jumpTargetHandle.gameObject;
                    m_playerHeadInfo.m_BillBoard.IsJumpBridge = true;
                }

                // 跳起的时候伴有UI黑幕
                Transform maskHandle = UIRoot.list[0].transform.Find("JumpMask");
                if (maskHandle != null && !maskHandle.gameObject.activeSelf)
                    maskHandle.gameObject.SetActive(true);

                // 跳起时移除鼠标消息精灵。
                UIManager.CloseAllTipUI();
                UIManager.Instance().CloseAllPopUI();
            }
            return true;
        }

        public override void OnAnimationFinish(int animationID)
        {
            base.OnAnimationFinish(animationID);

            // Only animation 27 triggers the landing steps: the position is sent to the server,
            // the camera is given back to the player with IsJumping cleared and 7 passed to
            // ResetCameraPosition, mission pathing resumes, the event fires with true and the mask
            // is hidden.
            if (animationID == 27)
            {
                Vector3 nInitPos = this.ObjTransform.position;

                // 技能释放完还的设置新位置
                CG_RequestSetScenePos csgInfo = new CG_RequestSetScenePos();
                csgInfo.PosX = nInitPos.x;
                csgInfo.PosZ = nInitPos.z;
                NetworkSystem.Instance.SendMessage(csgInfo);

                // 设置镜头
                CameraLogic.Instance.SetTarget(this.ObjTransform);
                CameraLogic.Instance.IsJumping = false;
                CameraLogic.Instance.ResetCameraPosition(nInitPos, true, 7f);

                MissionManager manager = GameManager.gameManager.MissionManager;
                // The NextMissionID of mission row 9 is looked up among the active missions, and
                // pathing starts only when that mission is present.
                FB_MissionBase info = FB_MissionBaseProvider.Instance.GetDataById(9);
                if (info != null)
                {
                    MissionUnit missionUnit = null;
                    if (manager.Missions.MissionDict.TryGetValue(info.NextMissionID, out missionUnit))

                        GameManager.gameManager.MissionManager.OnMissionPathSearch(missionUnit, false, false);
                }

                // 开启第五技能演示的时候，Boss看向主角。
                CEventManager.Instance.FireEvent(EEventType.Event_BigSkillShowTime, true);
                // 跳落黑幕
                Transform maskHandle = UIRoot.list[0].transform.Find("JumpMask");
                if (maskHandle != null && maskHandle.gameObject.activeSelf)
                    maskHandle.gameObject.SetActive(false);
             }
        }

        /// <summary>
        /// Fires Event_BloodActive with true for ids 0 or above and false for negative ids. It then
        /// reloads the auto combat settings and shows UI 257 for non-negative ids.
        /// </summary>
        public override void OnBloodAwaken(int nBloodAwakenId)
        {
            base.OnBloodAwaken(nBloodAwakenId);
            CEventManager.Instance.FireEvent(EEventType.Event_BloodActive, nBloodAwakenId >= 0);
            ResetAutoCombat();

            if (nBloodAwakenId >= 0)
            {
                UIManager.ShowUI(257);
            }
        }

        public void SetShouHuVisible(bool bShowModel)
        {
            // The model is toggled only when its active state differs from the request.
            if (ShouHuLogic != null && ShouHuLogic.gameObject.activeSelf != bShowModel)
            {
                ShouHuLogic.gameObject.SetActive(bShowModel);
            }
        }

        /// <summary>
        /// Returns false only when the role maps to a world boss row whose tired counter has a
        /// non-negative limit that the player has reached. A missing row or a negative limit allows
        /// the attack. Example: with a limit of 3, a count of 3 blocks and a count of 2 allows.
        /// </summary>
        public bool CanAttackWorldBoss(int roleBaseId)
        {
            FB_RoleBaseAttr roleBase = FB_RoleBaseAttrProvider.Instance.GetDataById(roleBaseId);
            if (roleBase == null)
            {
                return true;
            }

            FB_WorldBoss worldBoss = FB_WorldBossProvider.Instance.GetDataById(roleBase.WorldBossType);
            if (worldBoss == null)
            {
                return true;
            }

            int needTireNum = -1;
            int hadTireNum = GameManager.gameManager.PlayerDataPool.WorldBossData.GetWorldBossTireCount(worldBoss.Tired, out needTireNum);
            if (needTireNum < 0)
            {
                return true;
            }

            if (hadTireNum >= needTireNum)
            {
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// Model and effect activation both depend on ObjManager.CanShowObj for this object.
        /// </summary>
        public override bool CanActiveModel()
        {
            if(!Singleton<ObjManager>.Instance.CanShowObj(this))
            {
                return false;
            }

            return true;
        }

        public override bool CanActiveEffect()
        {
            if(!Singleton<ObjManager>.Instance.CanShowObj(this))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Releases the head info, ShouHu, star soul and war pet components through
        /// ComponentFactory and nulls each field, so a second call does nothing.
        /// </summary>
        public void  Clear()
        {
            if (m_playerHeadInfo != null)
            {
                ComponentFactory.Inst.RemoveComponent(m_playerHeadInfo);
                m_playerHeadInfo = null;
            }

            if (ShouHuLogic != null)
            {
                ComponentFactory.Inst.RemoveComponent(ShouHuLogic);
                ShouHuLogic = null;
            }

            if (m_StarSoulObj != null)
            {
                ComponentFactory.Inst.RemoveComponent(m_StarSoulObj);
                m_StarSoulObj = null;
            }

            if (m_WarPetObj != null)
            {
                ComponentFactory.Inst.RemoveComponent(m_WarPetObj);
                m_WarPetObj = null;
            }
        }

        public bool IsBloodAwake
        {
            get;
            set;
        }

        /// <summary>
        /// Requires function bit 51 in FunctionOpen. While flying it shows tip 3802 and stops.
        /// Otherwise it calls BreakWillEnterAutoCombat before OnBeginAutoCombat.
        /// </summary>
        public void EnterAutoCombat()
        {
            if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 51))
            {
                return;
            }

            if (IsFlying)
            {
                MessageTipManager.ShowTips(3802);
                return;
            }

            BreakWillEnterAutoCombat();

            OnBeginAutoCombat();
        }

        public void EnterTmpAutoCombat(int nCaredMissionId)
        {
            // Starts auto combat without the function-bit and flying checks that EnterAutoCombat
            // makes.
            OnBeginAutoCombat();
        }

        /// <summary>
        /// Reloads search range, HP threshold and skill drug setting from PlayerPreferenceData,
        /// then calls OnBeginAutoCombat again only while GameManager reports auto combat on.
        /// </summary>
        public void ResetAutoCombat()
        {
            m_nSearchRange = PlayerPreferenceData.AutoCombatRange;
            m_nHpPercentUseDrug = PlayerPreferenceData.AutoCombatHpUseDrug;
            m_nSkillUseDrug = PlayerPreferenceData.AutoCombatSkillUseDrug;

            if (GameManager.gameManager.IsAutoCombat)
            {
                OnBeginAutoCombat();
            }
        }
    }
}
