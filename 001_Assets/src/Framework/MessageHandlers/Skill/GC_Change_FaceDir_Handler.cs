/*
 * Finds the character by ObjId and sets its local rotation from the server face direction,
 * converted by Utils.DirServerToClient. A character that is not in the scene is skipped.
 */
using Games.LogicObj;

namespace Shark
{
    public class GC_Change_FaceDir_Handler
    {
        public static void Execute(object msg)
        {

            GC_ChangeFaceDir gcmsg = msg as GC_ChangeFaceDir;
            Obj_Character CharSender = Singleton<ObjManager>.GetInstance().FindObjCharacterInScene(gcmsg.ObjId);
            if (CharSender != null)
            {
                CharSender.ObjTransform.localRotation = Utils.DirServerToClient(gcmsg.faceDir);

            }
        }

    }
}
