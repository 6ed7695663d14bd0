/*
 * Passes a fly speed-up reply, made of an on/off flag and a wing power value, to another player in
 * the scene once type, lookup and death checks pass.
 */
using Games.LogicObj;
using Shark;

public class GCFlySpeedUpRetHandler
{
    public static void Execute(object msg)
    {
        GC_FlySpeedUpRet gC_FlySpeedUpRet = msg as GC_FlySpeedUpRet;
        if (gC_FlySpeedUpRet == null)
        {
            return;
        }
        Obj_OtherPlayer otherPlayer = ObjManager.Instance.FindObjCharacterInScene(gC_FlySpeedUpRet.ObjId) as Obj_OtherPlayer;
        if (otherPlayer == null)
        {
            return;
        }
        if (otherPlayer.IsDie())
        {
            return;
        }
        // A player bound to a parent that is still in the scene is skipped, so the speed-up is not
        // applied to it; a BindParent of zero or less means no binding.
        if (otherPlayer.BindParent > 0 && Singleton<ObjManager>.Instance.FindObjCharacterInScene(otherPlayer.BindParent) != null)
        {
            return;
        }
        otherPlayer.SetSpeedUpResponse(gC_FlySpeedUpRet.IsSpeedUp, gC_FlySpeedUpRet.WingPow);
    }
}
