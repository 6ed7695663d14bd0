/*
 * Plays a skill's hit effect on the receiving character, repeated Count times, and flashes an NPC
 * when the main player is the one who hit it.
 */
using Shark;
using System;

public class GC_Impact_Hit_Handler
{
    public static void Execute(object msg)
    {
        GC_Impact_Hit ret = msg as GC_Impact_Hit;
        if (ret == null)
        {
            return;
        }
        Games.LogicObj.Obj_Character character = ObjManager.Instance.FindObjCharacterInScene(ret.ReceiverId);
        if (character == null)
        {
            return;
        }
        FB_SkillEx skillData = FB_SkillExProvider.Instance.GetDataById(ret.SkillId);
        if (skillData == null)
        {
            return;
        }
        int hitEffect = skillData.HitEffect;
        if (hitEffect > 0)
        {
            character.PlayEffect(hitEffect, null, null, null);
            // Interval is in milliseconds. The first effect plays at once and the rest are delayed
            // by multiples of the interval; for example, Count 3 with Interval 200 plays effects
            // at 0, 0.2 and 0.4 seconds. A Count of 0 or 1 plays the effect once.
            float interval = (float)ret.Interval / 1000f;
            for (int i = 1; (long)i < (long)((ulong)ret.Count); i++)
            {
                character.PlayEffectDelay(hitEffect, interval * (float)i);
            }
        }
        if (ret.SenderId > 0)
        {
            Games.LogicObj.Obj_MainPlayer mainPlayer = ObjManager.Instance.MainPlayer;
            ObjManager.Instance.FindObjCharacterInScene(ret.SenderId);
            // The flash needs all three conditions: a main player exists, the sender is that
            // player's server id, and the receiver is an NPC.
            if (mainPlayer != null && ret.SenderId == mainPlayer.ServerID && character.m_ObjType == Games.GlobeDefine.GameDefine_Globe.OBJ_TYPE.OBJ_NPC)
            {
                character.PlayFlashLightEffect(1.5f, 0f, 0f);
            }
        }
    }
}
