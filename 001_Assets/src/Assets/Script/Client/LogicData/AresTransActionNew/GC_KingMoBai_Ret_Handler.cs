/*
 * Plays the KingMoBai effect between the target player object and the target king object when the
 * reply reports a flower or bomb action.
 */
using System;
using Shark;
using DG.Tweening;
using UnityEngine.Rendering;
using UnityEngine;

namespace Shark
{
    public class GC_KingMoBai_Ret_Handler
    {
        public static void Execute(object msg)
        {
            GC_KingMoBai_Ret vMsg = msg as GC_KingMoBai_Ret;
            if (vMsg == null) return;
            // The int Type is matched against EKingMoBaiType values and passed on as the enum; any
            // other value is ignored without effect.
            switch (vMsg.Type)
            {
                case (int)EKingMoBaiType.EKingMoBai_Flower:
                    GameManager.gameManager.KingMoBaiEffect(vMsg.TargetPlayerObjId, vMsg.TargetKingObjId, EKingMoBaiType.EKingMoBai_Flower);
                    break;
                case (int)EKingMoBaiType.EKingMoBai_Bomb:
                    GameManager.gameManager.KingMoBaiEffect(vMsg.TargetPlayerObjId, vMsg.TargetKingObjId, EKingMoBaiType.EKingMoBai_Bomb);
                    break;
            }
        }
    }
}
