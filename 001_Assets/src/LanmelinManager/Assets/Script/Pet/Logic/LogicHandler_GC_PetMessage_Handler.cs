/*
 * Holds the handlers for the pet, mount, soul stone and ShengLing server messages. Each Execute
 * casts the message and returns when the type doesn't match. It then writes the result into
 * PlayerDataPool (PetData, PetSoulStoneData or AvatarData) and fires CEventManager events so
 * panels and red points refresh. The ride and get-off handlers instead act on another player's
 * object found in the scene. Some handlers also show tips or report an SDK event.
 */
using Games.Global;
using Games.LogicObj;
using Games.Pet;
using Shark;
using System;

/// <summary>
/// 宠物吞噬回包处理
/// </summary>
class GC_PetAddExp_RetHandler
{
    /// <summary>
    /// Applies a pet exp reply. When PetData is missing, it logs an error and changes nothing.
    /// </summary>
    public static void Execute(object msg)
    {
        GC_PetAddExp_Ret petMsg = msg as GC_PetAddExp_Ret;
        if (petMsg == null)
        {
            return;
        }
        Games.Pet.PetData petData = GameManager.gameManager.PlayerDataPool.PetData;
        if (petData == null)
        {
            LogModule.ErrorLog("PetData is null !");
            return;
        }
        // Fired before the new exp and level are written, while Event_UpdatePetAttr below comes
        // after them.
        CEventManager.Instance.FireEvent(EEventType.Event_UpdatePetData);
        petData.SetCurExp(petMsg.CurExp);
        petData.SetLevel(petMsg.Level);
        // Passes the critical count, then a quick flag that is true only when IsQuick is both
        // specified and set, then the money cost, which is 0 when not specified.
        CEventManager.Instance.FireEvent(EEventType.Event_UpdatePetAttr, petMsg.CriticalCount, petMsg.IsQuickSpecified && petMsg.IsQuick,petMsg.MoneyCostSpecified ? petMsg.MoneyCost : 0);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdatePetRedPoint);
    }
}

/// <summary>
/// 设置宠物骑乘回包处理
/// </summary>
class GC_PetSetSelMountIdx_RetHandler
{
    /// <summary>
    /// Stores the mount index chosen by the server and tells listeners the selection changed.
    /// </summary>
    public static void Execute(object msg)
    {
        GC_PetSetSelMountIdx_Ret petMsg = msg as GC_PetSetSelMountIdx_Ret;
        if (petMsg == null)
        {
            return;
        }
        Games.Pet.PetData petData = GameManager.gameManager.PlayerDataPool.PetData;
        if (petData == null)
        {
            LogModule.ErrorLog("PetData is null !");
            return;
        }
        petData.SetSelMountIndex(petMsg.Index);
        CEventManager.Instance.FireEvent(EEventType.Event_PetChangeSelMoutIdx);
    }
}

/// <summary>
/// 获得新的宠物回包
/// </summary>
class GC_PetGetMountHandler
{
    /// <summary>
    /// Records a newly gained mount and its expire time, then announces it. When PetData is
    /// missing, it logs an error and stops.
    /// </summary>
    public static void Execute(object msg)
    {
        GC_PetGetMount vMsg = msg as GC_PetGetMount;
        if (vMsg == null)
        {
            return;
        }
        Games.Pet.PetData petData = GameManager.gameManager.PlayerDataPool.PetData;
        if (petData == null)
        {
            LogModule.ErrorLog("PetData is null !");
            return;
        }
        //更新列表
        petData.SetPetMount(vMsg.Id);
        petData.UdpateExpireData(vMsg.Id, vMsg.ExpireTime);
        CEventManager.Instance.FireEvent(EEventType.Event_PetGetNewMount, vMsg.Id);
        var pMountData = FB_PetMountProvider.Instance.GetDataById(vMsg.Id);
        // Only mounts whose UnLockType is 2 open the new-fashion window, show tip 8833 with the
        // mount's name and mark the id as a new avatar for the red point. Other mounts skip all
        // three.
        if (pMountData != null && pMountData.UnLockType == 2)
        {
            UIManager.ShowUI(UIInfo.WinShowNewFashion, (bool bSucc, object[] param) =>
            {
                // Fired from inside the ShowUI callback, so it comes after the window has opened;
                // its completion callback does nothing.
                CEventManager.Instance.FireEvent(EEventType.Event_ShowGetNewModelUI, vMsg.Id, Games.GlobeDefine.GetNewModelType.NewModel_Mount, new GetNewModelUILogic.VoidDel(() =>
                {
                    //显示完成
                }));
            });

            MessageTipManager.ShowTips(8833, pMountData.Name);
            //服饰红点
            GameManager.gameManager.PlayerDataPool.AvatarData.AddGetNewAvatar(vMsg.Id);
        }
        // Runs for every new mount, whatever its unlock type.
        GameManager.gameManager.UpAndRedPointManager.CheckUpAndRedPointData();
    }
}

/// <summary>
/// 宠物骑乘  回包处理
/// </summary>
class GC_PetRideMount_RetHandler
{
    /// <summary>
    /// Makes another player in the scene ride the mount with CharMountId. If no object has that
    /// ObjId, or it isn't an Obj_OtherPlayer, nothing happens.
    /// </summary>
    public static void Execute(object msg)
    {
        GC_PetRideMount_Ret vMsg = msg as GC_PetRideMount_Ret;
        if (vMsg == null)
        {
            return;
        }
        Obj_OtherPlayer obj = Singleton<ObjManager>.Instance.FindObjCharacterInScene(vMsg.ObjId) as Obj_OtherPlayer;
        if (obj == null)
        {
            return;
        }
        obj.RideOrUnMount(vMsg.CharMountId);
       
        // Speed is only changed when the message carries one.
        if (vMsg.MoveSpeedSpecified)
        {
            obj.OnMoveSpeedChange(vMsg.MoveSpeed);
        }
    }
}

/// <summary>
/// 宠物卸载  回包处理
/// </summary>
class GC_PetGetOffMount_RetHandler
{
    /// <summary>
    /// Dismounts another player in the scene; the same RideOrUnMount call as riding is used, with
    /// -1 as the mount id.
    /// </summary>
    public static void Execute(object msg)
    {
        GC_PetGetOffMount_Ret vMsg = msg as GC_PetGetOffMount_Ret;
        if (vMsg == null)
        {
            return;
        }
        Obj_OtherPlayer obj = Singleton<ObjManager>.Instance.FindObjCharacterInScene(vMsg.ObjId) as Obj_OtherPlayer;
        if (obj == null)
        {
            return;
        }
        obj.RideOrUnMount(-1);
    }
}

/// <summary>
/// 宠物系统开启  回包处理
/// </summary>
class GC_OpenPetSystemHandler
{
    /// <summary>
    /// Calls PetData.Init when the pet system opens; no event is fired.
    /// </summary>
    public static void Execute(object msg)
    {
        GC_OpenPetSystem vMsg = msg as GC_OpenPetSystem;
        if (vMsg == null)
        {
            return;
        }
        GameManager.gameManager.PlayerDataPool.PetData.Init();
    }
}

/// <summary>
/// 更新宠物战骑技能  回包处理
/// </summary>
public class GC_LearnPetMountSkill_RetHandler
{
    /// <summary>
    /// Raises a mount skill to the level in the reply, refreshes events and red points, and reports
    /// the skill level to the SDK.
    /// </summary>
    public static void Execute(object msg)
    {
        GC_LearnPetMountSkill_Ret vMsg = msg as GC_LearnPetMountSkill_Ret;
        if (vMsg == null)
        {
            return;
        }
        GameManager.gameManager.PlayerDataPool.PetData.PetSkillLevelUp(vMsg.SkillId, vMsg.Level);
        CEventManager.Instance.FireEvent(EEventType.Event_PetSkillLevelUp, vMsg.SkillId);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdatePetRedPoint);
        GameManager.gameManager.UpAndRedPointManager.CheckUpAndRedPointData();
        // The SDK data gets event_type, a SkillID prefixed with "zuoqi_", and the level as a
        // string. For example, SkillId 12 at level 3 gives SkillID "zuoqi_12" and SkillLevel "3".
        LitJson.JsonData kvdata = ChanConnector.GetJsonData();//"动作类型_技能ID|宠物类型"
        kvdata["event_type"] = "EventSkillUp";
        kvdata["SkillID"] = "zuoqi_" + vMsg.SkillId;
        kvdata["SkillLevel"] = vMsg.Level + "";
        SdkEvent.Dot(kvdata);
    }
}

/// <summary>
/// 增加宠物英魂石  回包处理
/// </summary>
public class GC_AddPetSoulStone_RetHandler
{
    /// <summary>
    /// Adds a soul stone unit with its level, fires four refresh events, rechecks red points and
    /// shows tip 2550.
    /// </summary>
    public static void Execute(object msg)
    {
        GC_AddPetSoulStone_Ret vMsg = msg as GC_AddPetSoulStone_Ret;
        if (vMsg == null)
        {
            return;
        }
        GameManager.gameManager.PlayerDataPool.PetSoulStoneData.AddPetSoulStoneUnit(vMsg.Id, vMsg.Level);
        CEventManager.Instance.FireEvent(EEventType.Event_AddPetSoulStone);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdatePetRedPoint);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateStarSoulTabRedPoint);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateLingGangZhiYuanRedPoint);
		GameManager.gameManager.UpAndRedPointManager.CheckUpAndRedPointData();
        MessageTipManager.ShowTips(2550);
    }
}

/// <summary>
///   骑乘学习技能  回包处理
/// </summary>
public class GC_GetNewPetMoutSkillHandler
{
    /// <summary>
    /// Adds the skills in the message to PetData; no event is fired.
    /// </summary>
    public static void Execute(object msg)
    {
        GC_GetNewPetMoutSkill vMsg = msg as GC_GetNewPetMoutSkill;
        if (vMsg == null)
        {
            return;
        }
        GameManager.gameManager.PlayerDataPool.PetData.AddNewPetSkill(vMsg.SkillList);
    }
}

/// <summary>
/// 删除过期坐骑 回包处理
/// </summary>
public class GC_DelPetMount_RetHandler
{
    /// <summary>
    /// Removes the mount with this id, along with the skill id in the message.
    /// </summary>
    public static void Execute(object msg)
    {
        GC_DelPetMount vMsg = msg as GC_DelPetMount;
        if (vMsg == null)
        {
            return;
        }
        GameManager.gameManager.PlayerDataPool.PetData.DelPetMount(vMsg.Id, vMsg.SkillId);
    }
}

#region 圣灵相关
/// <summary>
/// 圣灵解锁 回包处理
/// </summary>
public class GC_ShengLingUnLock_Handler
{
    /// <summary>
    /// Adds the unlocked ShengLing unit, announces it with the unit, then refreshes the ShengLing
    /// and bottom menu red points.
    /// </summary>
    public static void Execute(object msg)
    {
        GC_ShengLingUnLock vMsg = msg as GC_ShengLingUnLock;
        if (vMsg == null)
        {
            return;
        }
        GameManager.gameManager.PlayerDataPool.PetData.AddShengLing(vMsg.Unit);
        CEventManager.Instance.FireEvent(EEventType.Event_OnShengLingUnLock, vMsg.Unit);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateShengLingRedPoint);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateBottomMenuRedPoint);
    }
}
/// <summary>
/// 圣灵升级或进阶升级后刷新数据
/// </summary>
public class GC_ShengLingLevelUp_Ret_Handler
{
    /// <summary>
    /// Stores the updated unit before any event fires. Type 1 fires the level-up event and type 2
    /// the JieLvl event. Any other type fires neither, but the red point events still fire.
    /// </summary>
    public static void Execute(object msg)
    {
        GC_ShengLingLevelUp_Ret vMsg = msg as GC_ShengLingLevelUp_Ret;
        if(vMsg == null)
        {
            return;
        }
        GameManager.gameManager.PlayerDataPool.PetData.UpdateShengLing(vMsg.Unit);
        switch(vMsg.Type)
        {
            case 1:
                CEventManager.Instance.FireEvent(EEventType.Event_OnShengLingLevelUp, vMsg.Unit);
                break;
            case 2:
                CEventManager.Instance.FireEvent(EEventType.Event_OnShengLingJieLvlUp, vMsg.Unit);
                break;
        }
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateShengLingRedPoint);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateBottomMenuRedPoint);
    }
}
/// <summary>
/// 同步圣灵服务端所有存储的数据
/// </summary>
public class GC_SyncShengLingData_Handler
{
    /// <summary>
    /// Fills PetData with the full ShengLing list from the server; no event is fired.
    /// </summary>
    public static void Execute(object msg)
    {
        GC_SyncShengLingData vMsg = msg as GC_SyncShengLingData;
        if (vMsg == null)
        {
            return;
        }
        GameManager.gameManager.PlayerDataPool.PetData.FillShengLingData(vMsg.ShengLingDataList);
    }
}
#endregion
