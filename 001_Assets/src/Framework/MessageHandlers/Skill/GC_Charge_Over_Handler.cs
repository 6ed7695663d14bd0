/*
 * When a charge ends, plays the message's AnimId on the sender's AnimLogic. This only happens when
 * the character is in the scene and has a non-null SkillCore.
 */
using Games.LogicObj;
using Games.FSMState;
using Games.SkillModle;
using Games;
using Games.GlobeDefine;

namespace Shark
{
    public class GC_Charge_Over_Handler
    {
        public static void Execute(object msg)
        {
            GC_Charge_Over gcmsg = msg as GC_Charge_Over;
            if (gcmsg == null)
                return;
            int ObjID = gcmsg.ObjId;
            int AnimId = gcmsg.AnimId;
            Obj_Character CharSender = Singleton<ObjManager>.GetInstance().FindObjCharacterInScene((int)ObjID);
            if (CharSender == null) return;
            if (CharSender.SkillCore == null) return;
            CharSender.AnimLogic.Play(AnimId);
        }

    }
}
