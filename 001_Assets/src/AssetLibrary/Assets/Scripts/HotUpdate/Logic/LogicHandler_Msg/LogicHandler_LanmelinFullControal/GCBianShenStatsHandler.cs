/*
 * Applies a server message that sets the main player's BianShen id. When the id differs from the
 * one stored in PlayerDataPool, the main player's model is reloaded through
 * ObjManager.ReloadModel, which is given LoadModelOkForBianShen as its callback. After that, in
 * every case, the new id is stored and the skill list may be replaced. The camera is adjusted for
 * a vehicle entry that can battle. Skills are recomputed and a skill update event is fired. Once
 * the new model has loaded, the callback restores scale, weapon, wing, head board and visibility.
 */
using UnityEngine;
using Shark;
using Rangers;
using GameCore;
using Games.Global;
using Games.LogicObj;

public class GCBianShenStatsHandler
{
    public static void Execute(object msg)
    {
        GC_BianShenStatus tempMsg = msg as GC_BianShenStatus;
        if (tempMsg == null)
        {
            return;
        }

        int nBianShenId = tempMsg.IdBianShen;
        // This check must run before the id is overwritten further down. Otherwise the change
        // would never be seen, and the old id handed to the reload would already be the new one.
        if (GameManager.gameManager.PlayerDataPool.BianShenId != nBianShenId)
        {
            //被动变身  处理不到related node中去 检测一把
            Obj_MainPlayer player = Singleton<ObjManager>.Instance.MainPlayer;
            if (player != null)
            {
                // The previous id is kept here because PlayerDataPool still holds it at this
                // point; it is passed on to ReloadModel.
                int iOldBasicId = GameManager.gameManager.PlayerDataPool.BianShenId;
                // The player's id is written first, and ShowModelID is read only after it.
                player.BianShenId = tempMsg.IdBianShen;

                FB_CharModel charModel = FB_CharModelProvider.Instance.GetDataById(player.ShowModelID);
                if (charModel != null)
                {
                    var resPath = charModel.ResPath;
                    // In scene 1350 the resource path comes from the default model, while
                    // charModel.Id is still the id passed to the reload.
                    if (GameManager.gameManager.RunningScene == 1350)
                    {
                        FB_CharModel defaultModel = FB_CharModelProvider.Instance.GetDataById(player.ShowDefaultModelId);
                        if (defaultModel != null)
                        {
                            resPath = defaultModel.ResPath;
                        }
                    }
                    // If no model entry is found for ShowModelID, no reload happens, yet the new
                    // id is still stored below.
                    ObjManager.ReloadModel(player.gameObject, resPath, iOldBasicId, player, charModel.Id, LoadModelOkForBianShen, null);
                }
            }
        }

        // Stored even when the id did not change.
        GameManager.gameManager.PlayerDataPool.BianShenId = tempMsg.IdBianShen;

        // The list is only rebuilt when the message says so; otherwise the old list stays. An
        // empty OwnSkills leaves it empty.
        if (tempMsg.isUseSkillList)
        {
            GameManager.gameManager.PlayerDataPool.BianShenSkillList.Clear();
            for (int i = 0; i < tempMsg.OwnSkills.Count; i++)
            {
                GameManager.gameManager.PlayerDataPool.BianShenSkillList.Add(tempMsg.OwnSkills[i].ExId);
            }
        }
        // The vehicle table is keyed by the same BianShen id; with no entry, or one that can't
        // battle, the camera is left alone.
        FB_Vehicle vehicledata = FB_VehicleProvider.Instance.GetDataById(tempMsg.IdBianShen);
        if (vehicledata != null && vehicledata.CanBattle)
        {
            // Scene 98 keeps its camera untouched.
            if (GameManager.gameManager.RunningScene != 98)
            {
                //变身变成白猫和白猫组队视角调整
                if (tempMsg.IdBianShen == 101 || tempMsg.IdBianShen == 100)
                {
                    CameraLogic.SetCameraOnPlayerBehindNormal();
                    CameraLogic.Instance.ResetCameraPosition(Singleton<ObjManager>.Instance.MainPlayer.ObjTransform.position, true, 7);
                }
                else
                {
                    // Every other id takes its angles and distance from its vehicle entry.
                    CameraLogic.Instance.SetCameraAutoRoate(vehicledata.CamXAngle, vehicledata.CamYAngel, vehicledata.CamDis);
                }
            }

        }

        //计算主角色的功法数据
        GameManager.gameManager.PlayerDataPool.UpdateMenPaiSkills();

        // Fired after UpdateMenPaiSkills, so the skill data has already been recomputed by then.
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateKuaFuSkill);

    }

    /// <summary>
    /// Callback of ReloadModel, run once the new model is loaded. It reads param2 as the main
    /// player; a null player ends it at once.
    /// </summary>
    private static void LoadModelOkForBianShen(string strName, GameObject instGo, object param1, object param2, object param3)
    {
        int nBianShenId = (int)param1;
        Obj_MainPlayer tempObjPlayer = param2 as Obj_MainPlayer;
        if (tempObjPlayer == null)
        {
            return;
        }

        // The scale is uniform on all three axes and comes from the model entry of the current
        // ShowModelID.
        FB_CharModel tempCharModel = FB_CharModelProvider.Instance.GetDataById(tempObjPlayer.ShowModelID);
        if (null != tempCharModel)
        {
            tempObjPlayer.ObjTransform.localScale = new Vector3(tempCharModel.Scale, tempCharModel.Scale, tempCharModel.Scale);
        }

        // Weapon and wing are only put back when the current id has no vehicle entry. The wing is
        // skipped when WingId is -1.
        if (null == FB_VehicleProvider.Instance.GetDataById(tempObjPlayer.BianShenId))
        {
            tempObjPlayer.ChangePlayerWeaponModel();

            if (tempObjPlayer.BaseAttr.WingId != -1)
            {
                tempObjPlayer.InitWingModel();
            }
        }
        // The head picture and billboard attributes are refreshed only when the head board exists.
        if (tempObjPlayer.HeadInfoBoard != null)
        {
            tempObjPlayer.ChangeHeadPic();

            if (tempObjPlayer.m_playerHeadInfo.m_BillBoard != null)
            {
                GameManager.gameManager.BillSetAttr(tempObjPlayer.m_playerHeadInfo.m_BillBoard);
            }
        }
        // Visibility is reset last, after the model, weapon and head parts are in place.
        tempObjPlayer.ResetVisibal();
    }
}
