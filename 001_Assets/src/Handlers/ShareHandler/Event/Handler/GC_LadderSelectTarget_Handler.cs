/*
 * Sets the main player's selected target to the in-scene character whose ObjId the server sent. If
 * the message is of another type, or no such character is in the scene, the current selection
 * stays unchanged.
 */
using Games.GlobalDefine;
using Games.LogicObj;
using Games.Mission;
using Shark;

namespace Shark
{
    public class GC_LadderSelectTarget_Handler
    {
        public static void Execute(object msg)
        {
            GC_LadderSelectTarget selectTarget = msg as GC_LadderSelectTarget;
            if (selectTarget == null)
            {
                return;
            }
            Obj_Character findNode = ObjManager.Instance.FindObjCharacterInScene(selectTarget.ObjId);
            if (findNode == null)
            {
                return;
            }
            ObjManager.Instance.MainPlayer.SelectTarget = findNode;
        }
    }
}
