/*
 * Shows feedback when a passive skill triggers for the main player. The skill row is looked up, a
 * damage-board text with its name is shown, and a sound plays if the row has one. The board type
 * defaults to PASSIVESKILL_NAME and is replaced by the row's DamageBoardID when that value is
 * positive.
 */
using Games.GlobeDefine;
using Games.LogicObj;

namespace Shark
{
    public class GC_TriggerPassiveSkillHandler
    {

        public static void Execute(object msg)
        {
            GC_TriggerPassiveSkill gcmsg = msg as GC_TriggerPassiveSkill;
            if (gcmsg == null)
                return;

            Obj_MainPlayer mainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
            if (mainPlayer == null)
                return;

            FB_PassiveSkillBase passiveSkillBase = FB_PassiveSkillBaseProvider.Instance.GetDataById(gcmsg.SkillId);
            if (passiveSkillBase == null)
            {
                return;
            }
            GameDefine_Globe.DAMAGEBOARD_TYPE tempType = GameDefine_Globe.DAMAGEBOARD_TYPE.PASSIVESKILL_NAME;
            if (passiveSkillBase.DamageBoardID > 0)//魔戒技能伤害飘字
            {
                tempType = (GameDefine_Globe.DAMAGEBOARD_TYPE)passiveSkillBase.DamageBoardID;
            }

            // The STARSOULSKILL_NAME type is shown on the star soul object instead of the player,
            // and is skipped when the player has no star soul object.
            if (tempType == GameDefine_Globe.DAMAGEBOARD_TYPE.STARSOULSKILL_NAME)
            {
                if (mainPlayer.StarSoulObj != null)
                {
                    mainPlayer.StarSoulObj.ShowDamageBoard(passiveSkillBase.Name);
                }
            }
            else
            {
                mainPlayer.ShowDamageBoard_SkillName(tempType, passiveSkillBase.Name, false);
            }

            // The passive skill panel event uses the same positive-DamageBoardID test that picked
            // a custom board type.
            if (passiveSkillBase.DamageBoardID > 0)
            {
                CEventManager.Instance.FireEvent(EEventType.Event_ShowPassiveSkillPanel, passiveSkillBase.ID);
            }
            //播放声音
            if (passiveSkillBase.SoundId > 0)
            {
                GameManager.gameManager.SoundManager.PlaySoundEffect(passiveSkillBase.SoundId);
            }
        }

    }
}
