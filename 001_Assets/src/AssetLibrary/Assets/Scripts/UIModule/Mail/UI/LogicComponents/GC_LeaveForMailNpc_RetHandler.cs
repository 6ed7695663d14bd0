/*
 * On a successful reply (Result 0), looks up the NPC in the scene NPC table. It then closes the
 * mail operate UI and starts auto-pathing to the NPC's scene and position. When the path is done,
 * OnSelectNPC makes the main player select that NPC, found by its role-base id.
 */
using Games.Global;
using Games.GlobeDefine;
using Games.LogicObj;
using Rangers;
using Shark;

public class GC_LeaveForMailNpc_RetHandler
{
    public static void Execute(object msg)
    {
        GC_LeaveForMailNpc_Ret TempMessage = msg as GC_LeaveForMailNpc_Ret;

        if (TempMessage == null)
        {
            return;
        }

        if(TempMessage.Result == 0)
        {
            var data = FB_SceneNpcProvider.Instance.GetDataById(TempMessage.NpcId);

            var role = FB_RoleBaseAttrProvider.Instance.GetDataById(data.DataID);
            float fx = data.PosX;
            float fz = data.PosZ;
            int nSceneId = data.SceneID;

            // Pathing only starts when the NPC's DataID has a role entry; otherwise the reply does
            // nothing.
            if (role != null)
            {
                LogModule.DebugLog("GC_LeaveForMailNpc_RetHandler");
                UIManager.CloseUI(UIInfo.MailOperateUi, true);

                AutoSearchPoint target = new AutoSearchPoint(nSceneId, fx, fz, -1);
                target.ChangeSenceType = 2;

                //请求自动寻路到指定的NPC
                GameManager.gameManager.AutoSearch.BuildPath(target, true, true, 2, OnSelectNPC, data.DataID);
            }
        }
 
    }

    /// <summary>
    /// vParams[0] is the DataID given to BuildPath. If no character with that role-base id is in
    /// the scene, nothing is selected.
    /// </summary>
    static void OnSelectNPC(object[] vParams)
    {
        int nRoleBaseId = (int)vParams[0];
            Obj_Character toNpcObj = Singleton<ObjManager>.Instance.FindObjCharacterInSceneByRoleBaseId(nRoleBaseId) as Obj_Character;
            if (null != toNpcObj)
            {
                Singleton<ObjManager>.Instance.MainPlayer.OnSelectTarget(toNpcObj);
            }
    }


}
