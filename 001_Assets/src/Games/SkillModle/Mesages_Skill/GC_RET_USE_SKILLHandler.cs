/*
 * Handles the server's answer to a skill use. A skillfailType from 1 to 7 clears the main player's
 * pending RequestSkill and shows a matching tip, but processing continues. With type 0, a
 * main-player sender with a found target walks into range instead of casting, provided movement is
 * allowed. Any nonzero type plays the skill through the sender's SkillCore, then runs the
 * main-player, companion, XingHun and skill-tip effects.
 */
using Games.LogicObj;
using System;

namespace Shark
{
    /// <summary>
    /// 服务器返回技能请求
    /// </summary>
    public class GC_RET_USE_SKILLHandler
    {
        public static void Execute(object msg)
        {
            GC_RET_USE_SKILL gcmsg = msg as GC_RET_USE_SKILL;
            if (gcmsg == null)
                return;

            Obj_MainPlayer mainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
            if (mainPlayer == null)
                return;
            // Each type from 1 to 7 maps to its own tip Id. Other values show no tip and leave
            // RequestSkill as it is.
            if (gcmsg.skillfailType == 1)
            {
                mainPlayer.RequestSkill = -1;
          
                MessageTipManager.ShowTips(12115);
            }
            else if (gcmsg.skillfailType == 2)
            {
                mainPlayer.RequestSkill = -1;
                
                MessageTipManager.ShowTips(12116);
            }
            else if (gcmsg.skillfailType == 3)
            {
                mainPlayer.RequestSkill = -1;
                MessageTipManager.ShowTips(12117);
            }
            else if (gcmsg.skillfailType == 4)
            {
                mainPlayer.RequestSkill = -1;
               
                MessageTipManager.ShowTips(12118);
            }
            else if (gcmsg.skillfailType == 5)
            {
                mainPlayer.RequestSkill = -1;
                
                MessageTipManager.ShowTips(8601);
            }
            else if (gcmsg.skillfailType == 6)
            {
                mainPlayer.RequestSkill = -1;
                
                MessageTipManager.ShowTips(12129);
            }
            else if (gcmsg.skillfailType == 7)
            {
                mainPlayer.RequestSkill = -1;
                
                MessageTipManager.ShowTips(12135);
            }



            int skillId = gcmsg.skillId;
            int senderId = gcmsg.senderId;
            int targetId = gcmsg.TargetId;

            // The rest of the handler needs the sender in the scene with a SkillCore and a known
            // skill row. If any is missing, processing stops here, after any tip above has already
            // been shown.
            Obj_Character CharSender = Singleton<ObjManager>.GetInstance().FindObjCharacterInScene((int)senderId);
            
            if (CharSender == null) return;
            if (CharSender.SkillCore == null) return;
            FB_SkillEx skillEx = FB_SkillExProvider.Instance.GetDataById((int)skillId);
            if (skillEx == null)
            {
                return;
            }
            // With type 0, a sender that is not the main player, or a main player whose target is
            // missing or who cannot move, falls through and nothing more happens.
            if (gcmsg.skillfailType == 0)
            {
                if (CharSender.ObjType == Games.GlobeDefine.GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER)
                {
                    Obj_Character CharTarget = Singleton<ObjManager>.GetInstance().FindObjCharacterInScene((int)targetId);

                    if (CharTarget != null )
                    {
                        if (mainPlayer.IsCanOperate_Move())
                        {
                            mainPlayer.RequestSkill = -1;
                            mainPlayer.CurUseSkillId = (int)skillId;
                            FB_RoleBaseAttr attr = FB_RoleBaseAttrProvider.Instance.GetDataById(CharTarget.BaseAttr.RoleBaseID);
                            // The approach distance is the skill Radius, plus the target's
                            // LogicRadius when that is positive, minus 0.5, with a minimum of 1.0.
                            // For example, Radius 3 with LogicRadius 1 gives 3.5, and Radius 0.8
                            // alone gives 1.0.
                            float targetOffset = skillEx.Radius;
                            if (attr != null && attr.LogicRadius > 0)
                            {
                                targetOffset += attr.LogicRadius;
                            }
                            mainPlayer.RequestMoveTo(CharTarget.Position, Math.Max(targetOffset - 0.5f, 1.0f), true, false, CharTarget.gameObject);
                            return;
                        }
                    }

                }
            }
            else
            {
                if (CharSender.ObjType == Games.GlobeDefine.GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER)
                {
                    mainPlayer.OnAutoCombatUseSkill((int)skillId);
                }

                CharSender.SkillCore.UseSkill((int)skillId, (int)senderId, (int)targetId, gcmsg.skillname);

                // The big skill effect fires only for a main-player sender whose skill has a
                // non-empty BigSkillTex containing neither Nil nor nil, and only while no popup UI
                // is open.
                if (CharSender.ObjType == Games.GlobeDefine.GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER)
                {
                    //通知显示大招通知面板
                    if (!string.IsNullOrEmpty(skillEx.BigSkillTex) && !skillEx.BigSkillTex.Contains("Nil") && !skillEx.BigSkillTex.Contains("nil"))
                    {
                        if (!UIManager.IsHavePopUI())
                        {
                            CEventManager.Instance.FireEvent(EEventType.Event_PlayBigSkillEffect, skillEx.SkillExID);
                        }
                    }
                }
                // Skill Ids from 300100 to 300111 trigger no companion attacks. For other Ids,
                // each present star soul, war pet and MaiDian object attacks the target when the
                // skill's IsUsePassive is set.
                if ((skillId < 300100 || skillId >= 300112))
                {
                    if (CharSender.StarSoulObj != null && skillEx.IsUsePassive)
                    {
                        CharSender.StarSoulObj.PlayAttack((int)targetId);
                    }

                    if (CharSender.WarPetObj != null && skillEx.IsUsePassive)
                    {
                        CharSender.WarPetObj.PlayAttack((int)targetId);
                    }

                    if (CharSender.MaiDianStarSoulObj != null && skillEx.IsUsePassive)
                    {
                        CharSender.MaiDianStarSoulObj.PlayAttack((int)targetId);
                    }
                    if (CharSender.MaiDianStarSoulObj2 != null && skillEx.IsUsePassive)
                    {
                        CharSender.MaiDianStarSoulObj2.PlayAttack((int)targetId);
                    }
                }            

                // The XingHun attack applies only when the sender casts to Obj_OtherPlayer and has
                // a XingHunObj.
                if (skillEx.IsXingHunSkill)
                {
                    Obj_OtherPlayer player = CharSender as Obj_OtherPlayer;
                    if (player != null && player.XingHunObj != null)
                    {
                        player.XingHunObj.PlayAttack(2);
                    }
                }

                // A positive SkillTipId adds the tip text to the system chat channel and opens UI
                // 175. The open callback of that UI fires Event_InitSystemTips with 1 and the same
                // text.
                if (skillEx.SkillTipId > 0)
                {
                    string strSkillTip = StrDictionary.GetClientDictionaryString(skillEx.SkillTipId);
                    //加到聊天里
                    GameManager.gameManager.ChatManager.AddLocalChat(EChannalType.ECT_System, strSkillTip, StrDictionary.GetClientDictionaryString(1672014));
                    UIManager.ShowUI(175, new UILoadTask.OnOpenUIDelegate(delegate (bool bSync, object[] vParams) {
                        CEventManager.Instance.FireEvent(EEventType.Event_InitSystemTips, 1, strSkillTip);
                    }));
                }
            }
        }

    }
}
