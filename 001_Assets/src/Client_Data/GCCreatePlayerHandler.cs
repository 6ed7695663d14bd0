/*
 * Handles GC_CREATE_PLAYER in one of two ways, depending on whether the message matches the
 * pending enter-scene cache. If both the server id and the scene class match, the message
 * describes the main player. Its fields are then written into the shared PlayerDataPool and its
 * EnterSceneCache, and the main player object is created only if the running scene agrees with the
 * cache. Otherwise the message describes another player: after checks for scene, duplicate id and
 * role data, an Obj_Init_Data is filled and passed to ObjManager. Both paths resolve the role base
 * id from the occupation table and fall back to 1.
 */
using System;
using System.Collections.Generic;
using Google.ProtocolBuffers;
using Shark;
using UnityEngine;
using Games.LogicObj;
using Games.GlobeDefine;
using Games.Scene;
using ILRuntime.CLR.Method;

public class GCCreatePlayerHandler
{
    public static void Execute(object msg)
    {
        GC_CREATE_PLAYER vMsg = msg as GC_CREATE_PLAYER;
        if (null == vMsg)
            return;
        // posServer is used only in the debug log lines of both branches.
        Vector3 posServer = new Vector3(vMsg.posX, vMsg.posY, vMsg.posZ);
        var dataPool = GameManager.gameManager.PlayerDataPool;

        // Matching both EnterSceneServerID and EnterSceneSceneID is what marks this message as the
        // local player's own create message rather than another player's.
        if (dataPool.EnterSceneCache.EnterSceneServerID == vMsg.serverId && dataPool.EnterSceneCache.EnterSceneSceneID == vMsg.sceneClass)
        {
            // Role base id 1 is the fallback when no occupation record exists for nMenPai. If the
            // resolved id has no role data, the whole message is ignored and nothing in the pool
            // is written.
            int roleBaseId = 1;
            FB_OccupationBase vOccupation = FB_OccupationBaseProvider.Instance.GetDataById(vMsg.nMenPai);
            if (null != vOccupation)
            {
                roleBaseId = vOccupation.RoleBaseId;
            }
            FB_RoleBaseAttr vRoleData = FB_RoleBaseAttrProvider.Instance.GetDataById(roleBaseId);
            if (null == vRoleData)
            {
                return;
            }
            PlayerPreferenceData.RoleName = vMsg.name;
            dataPool.MainPlayerBaseAttr.RoleBaseID = roleBaseId;
            dataPool.MainPlayerBaseAttr.RoleName = vMsg.name;
            dataPool.EnterSceneCache.Die = vMsg.isDie;
            dataPool.EnterSceneCache.EnterSceneRoleBaseID = roleBaseId;
            dataPool.EnterSceneCache.Guid = vMsg.guid;
            dataPool.AttrData.MenPai = vMsg.nMenPai;
            dataPool.AttrData.Sex = vMsg.Sex;
            dataPool.KneadFaceData.CreateMainPlayer(vMsg.KneadFaceFinalData);
            dataPool.EnterSceneCache.ShowStarSoul = vMsg.ShowStarSoulModelIndex;
            dataPool.EnterSceneCache.MaiDianShowStarSoul = vMsg.LingJiang;
            dataPool.EnterSceneCache.ShowWarPet = vMsg.ShowWarPetGuid;
            dataPool.EnterSceneCache.XingHunId = vMsg.XingHunSelectId;
            dataPool.EnterSceneCache.ShouHuId = vMsg.ShouHuId;
            dataPool.m_nPkModle = vMsg.PKModle;
            // The mount id is always overwritten, with INVALID_ID when the field is unset, so no
            // earlier mount value survives this message.
            if (vMsg.MountIDSpecified)
            {
                dataPool.m_MountId = vMsg.MountID;
            }
            else
            {
                dataPool.m_MountId = Constants.INVALID_ID;
            }
            // Unlike the mount, these two cache fields change only when specified; an unset field
            // leaves the previously cached value in place.
            if (vMsg.LingGangStepLevelSpecified)
                dataPool.EnterSceneCache.LingGangStepLevel = vMsg.LingGangStepLevel;
            if (vMsg.IsLingGangValueCDSpecified)
                dataPool.EnterSceneCache.IsLingGangValueCD = vMsg.IsLingGangValueCD;
            dataPool.MainPlayerBaseAttr.MoveSpeed = vMsg.MoveSpeed;
            dataPool.MainPlayerBaseAttr.Force = vMsg.nCamp;
            dataPool.AttrData.Level = vMsg.nLevel;
            PlayerPreferenceData.LastLevel = vMsg.nLevel;
            dataPool.EnterSceneCache.EnterSceneCharModelID = vMsg.ClothModelID;
            dataPool.EnterSceneCache.WeaponModelID = vMsg.WeaponModelID;
            dataPool.EnterSceneCache.HairModelID = vMsg.HairModelID;
            dataPool.EnterSceneCache.AvatarColorList = vMsg.AvatarColorInfo;
            dataPool.VipCost = vMsg.VipCost;
            dataPool.EnterSceneCache.Level = vMsg.nLevel;
            dataPool.EnterSceneCache.FaceDir = vMsg.facedir;
            dataPool.RealmData.BigLevel = (eBigLevel)vMsg.realmBigLevel;
            dataPool.RealmData.SmallLevel = (eSmallLevel)vMsg.realmSmallLevel;
            dataPool.WingData.WingId = vMsg.WingId;
            dataPool.HonorData.CurrentTitleId = vMsg.TitleId;
            dataPool.FlyData.Init(vMsg);
            dataPool.GuildName = vMsg.GuildName;
            dataPool.GuildPosition = vMsg.GuildPosition;
            dataPool.PvpCamp = vMsg.PvpCamp;
            dataPool.EnterSceneCache.MainBindType = (EObjBindType)vMsg.bindType;
            dataPool.EnterSceneCache.MainBindParent = vMsg.bindparent;
            // MainBindChildren is cleared and then refilled with at most four entries. Unlike the
            // other-player branch it is not padded with -1, so one child gives a one-entry list.
            dataPool.EnterSceneCache.MainBindChildren.Clear();
            dataPool.EnterSceneCache.ActiveBloodAwakeId = vMsg.ActiveBloodAwakenId;
            dataPool.PartnerGuid = vMsg.PartnerGuid;
            dataPool.PartnerName = vMsg.PartnerName;
            dataPool.PartnerDate = vMsg.PartnerDate;
            dataPool.PartnerMenPai = vMsg.PartnerMenpai;
            dataPool.EnterSceneCache.ChangeJobLevel = vMsg.ChangeJobLevel;
            // ChangeJobId is the plain sum of the occupation id and the change-job level; for
            // example nMenPai 3 with ChangeJobLevel 2 gives 5.
            dataPool.ChangeJobId = vMsg.nMenPai + vMsg.ChangeJobLevel;
            dataPool.EnterSceneCache.ExtraTitleID = vMsg.FreeVipLevel;
            for (int i = 0; i < 4; ++i)
            {
                if (i < vMsg.bindchildren.Count)
                {
                    dataPool.EnterSceneCache.MainBindChildren.Add(vMsg.bindchildren[i]);
                }
            }
            dataPool.BianShenId = vMsg.BianShenId;
            // The transform skill list is rebuilt only when isUseSkillList is true, holding the
            // ExId of each OwnSkills entry in order. Otherwise the previous list is kept.
            if (vMsg.isUseSkillList == true)
            {
                GameManager.gameManager.PlayerDataPool.BianShenSkillList.Clear();
                for(int i = 0; i < vMsg.OwnSkills.Count; ++i)
                {
                    GameManager.gameManager.PlayerDataPool.BianShenSkillList.Add(vMsg.OwnSkills[i].ExId);
                }
            }
            dataPool.MainPlayerBaseAttr.ServerName = vMsg.ServerName;
            dataPool.MainPlayerBaseAttr.IsInOtherWorld = vMsg.IsInOtherWorld;
            dataPool.BattleCamp = vMsg.BattleCamp;
            dataPool.QXSubmitType = vMsg.SubmitType;
            // Position logging runs only in development builds or in the editor.
            if (EnvUtils.IsDEVELOPMENT_BUILD() || EnvUtils.IsUnity_Editor())
            {
                LogModule.DebugLog("Create MainPlayer Position : " + posServer);
            }
            // The main player object is built only when four conditions hold: the running scene
            // equals the cached scene id, the cached server id and role base id are both valid,
            // and the running scene is nonzero. Otherwise the pool is updated but no object is
            // created here.
            if(GameManager.gameManager.RunningScene == GameManager.gameManager.PlayerDataPool.EnterSceneCache.EnterSceneSceneID && GameManager.gameManager.PlayerDataPool.EnterSceneCache.EnterSceneServerID != Constants.INVALID_ID && GameManager.gameManager.PlayerDataPool.EnterSceneCache.EnterSceneRoleBaseID != Constants.INVALID_ID && GameManager.gameManager.RunningScene != 0)
            {
                ObjManager.GetInstance().CreateMainPlayer();
                // Both times are multiplied by TicksPerMillisecond to build DateTime values. When
                // they differ in year, month or day, LoginTime is moved to the current server
                // time; on the same calendar day it is left alone.
                var lastDate = new DateTime(GameManager.gameManager.PlayerDataPool.LoginTime * TimeSpan.TicksPerMillisecond);
                var serverDate = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
                if (lastDate.Year != serverDate.Year || lastDate.Month != serverDate.Month || lastDate.Day != serverDate.Day)
                {
                    GameManager.gameManager.PlayerDataPool.LoginTime = ServerTimeHelper.CurServerTime;
                }
                var vLoginData = GameManager.gameManager.m_LoginData;
                // The saved-account flag is only ever set to true here, never cleared.
                if (!vLoginData.AccData.m_bIsSavedAccount)
                {
                    vLoginData.AccData.m_bIsSavedAccount = true;
                }
            }
            // While the loading window is up, network message processing is switched off once the
            // main player data has arrived. Nothing in this handler switches it back on.
            if (LoadingWindow.IsLoading == true)
            {
                NetworkSystem.Instance.CanProcessMsg = false;
            }
            // The red point check runs after every main-player create message, whether or not the
            // object was created above.
            GameManager.gameManager.UpAndRedPointManager.CheckUpAndRedPointData();
        }
        else
        {
            // Other-player branch: messages for a scene other than the running one, or for an id
            // that already exists, are dropped.
            if (GameManager.gameManager.RunningScene != vMsg.sceneClass)
                return;
            if (ObjManager.GetInstance().IsObjExist(vMsg.serverId))
                return;

            Obj_Init_Data vInit = new Obj_Init_Data();

            // Same occupation-to-role lookup and fallback to 1 as in the main-player branch;
            // missing role data drops the message.
            int roleBaseId = 1;
            FB_OccupationBase vOccupation = FB_OccupationBaseProvider.Instance.GetDataById(vMsg.nMenPai);
            if (null != vOccupation)
            {
                roleBaseId = vOccupation.RoleBaseId;
            }
            FB_RoleBaseAttr vRoleData = FB_RoleBaseAttrProvider.Instance.GetDataById(roleBaseId);
            if (null == vRoleData)
            {
                return;
            }
            vInit.m_ServerID = vMsg.serverId;
            vInit.m_Guid = vMsg.guid;
            vInit.m_fX = vMsg.posX;
            // Only X and Z of the position are copied into the init data in this branch.
            vInit.m_fZ = vMsg.posZ;
            vInit.m_RoleBaseID = roleBaseId;
            vInit.m_FlyData.Init(vMsg);
            vInit.m_nShowStarSoul = vMsg.ShowStarSoulModelIndex;
            vInit.m_nShowWarPet = vMsg.ShowWarPetId;
            vInit.m_nXingHunId = vMsg.XingHunSelectId;
            vInit.m_KneadfaceData = vMsg.KneadFaceFinalData;
            vInit.m_StrName = vMsg.name;
            vInit.m_nMenPai = vMsg.nMenPai;
            vInit.m_Sex = vMsg.Sex;
            vInit.m_nLevel = vMsg.nLevel;
            vInit.m_CurTitleID = vMsg.CurTitleID;
            vInit.m_IsDie = vMsg.isDie;
            if (vMsg.MountIDSpecified)
            {
                vInit.m_MountID = vMsg.MountID;
            }
            else
            {
                vInit.m_MountID = Constants.INVALID_ID;
            }
            if (vMsg.IsLingGangValueCDSpecified)
                vInit.m_bIsLingGangValueCD = vMsg.IsLingGangValueCD;
            if (vMsg.LingGangStepLevelSpecified)
                vInit.m_nLingGangStepLevel = vMsg.LingGangStepLevel;
            vInit.m_PkModel = vMsg.PKModle;
            vInit.m_MoveSpeed = vMsg.MoveSpeed;
            vInit.m_fDir = vMsg.facedir;
            vInit.m_bIsWildEnemyForMainPlayer = vMsg.isEnemy2Self;
            vInit.m_nOtherVipCost = vMsg.VipCost;
            vInit.m_BindType = (EObjBindType)vMsg.bindType;
            vInit.m_BindParent = vMsg.bindparent;
            vInit.m_Force = vMsg.nCamp;
            vInit.m_BindChildren.Clear();
            vInit.m_bigLevel = (eBigLevel)vMsg.realmBigLevel;
            vInit.m_smallLevel = (eSmallLevel)vMsg.realmSmallLevel;
            vInit.m_wingId = vMsg.WingId;
            // This overwrites the m_CurTitleID value set from CurTitleID above, so TitleId is the
            // value that remains.
            vInit.m_CurTitleID = vMsg.TitleId;
            vInit.m_CharModelID = vMsg.ClothModelID;
            vInit.m_WeaponModelID = vMsg.WeaponModelID;
            vInit.m_HairModelID = vMsg.HairModelID;
            vInit.m_AvatarColorList = vMsg.AvatarColorInfo;
            vInit.ActiveBloodAwakenId = vMsg.ActiveBloodAwakenId;
            vInit.QQData = vMsg.QQData;
            vInit.m_BianShenId = vMsg.BianShenId;
            // A move target is set only when both coordinates are specified and they are not both
            // zero. For example (0, 0) counts as no target, while (0, 5) starts a move. Y is set
            // to 0.
            if (vMsg.MoveTargetPosXSpecified && vMsg.MoveTargetPosZSpecified && (vMsg.MoveTargetPosX != 0f || vMsg.MoveTargetPosZ != 0f))
            {
                vInit.m_bIsMoving = true;
                vInit.m_TargetMovePos = new Vector3(vMsg.MoveTargetPosX, 0, vMsg.MoveTargetPosZ);
            }

            // Always pads to exactly four bind slots with -1, as the NPC handler does; children
            // beyond the fourth are dropped.
            for (int i = 0; i < 4; ++i)
            {
                if (i < vMsg.bindchildren.Count)
                {
                    vInit.m_BindChildren.Add(vMsg.bindchildren[i]);
                }
                else
                {
                    vInit.m_BindChildren.Add(-1);
                }
            }

            // Team, PK, guild, combat and camp fields below are optional and are copied only when
            // specified, leaving init-data defaults otherwise.
            if (vMsg.TeamIdSpecified)
            {
                vInit.m_nTeamId = vMsg.TeamId;
            }
            if (vMsg.InTeamShipNotCanAttackedSpecified)
            {
                vInit.m_bInTeamShipNotCanAttaked = vMsg.InTeamShipNotCanAttacked;
            }
            if (vMsg.TeamShipIdSpecified)
            {
                vInit.m_nTeamShipId = vMsg.TeamShipId;
            }
            if (vMsg.SkillExIdSpecified)
            {
                vInit.SkillExId = vMsg.SkillExId;
                if(vMsg.SkillTargetIdSpecified)
                {
                    vInit.SkillTargetId = vMsg.SkillTargetId;
                }
            }
            // Impact ids are appended to the init data's list in message order.
            if (vMsg.ImpactId.Count > 0)
            {
                vInit.ImpactList.AddRange(vMsg.ImpactId);
            }
            if (vMsg.PkValueSpecified)
            {
                vInit.m_nPkValue = vMsg.PkValue;
            }
            if (vMsg.GuildGuidSpecified)
            {
                vInit.m_GuildGuid = vMsg.GuildGuid;
            }
            if (vMsg.GuildNameSpecified)
            {
                vInit.m_GuildName = vMsg.GuildName;
            }
            if (vMsg.GuildPositionSpecified)
            {
                vInit.m_GuildPosition = vMsg.GuildPosition;
            }
            if (vMsg.CombatStateSpecified)
            {
                vInit.CombatState = (ECombatState)vMsg.CombatState;
            }
            if (vMsg.PvpCampSpecified)
            {
                vInit.m_PvpCamp = vMsg.PvpCamp;
            }
            vInit.m_PartnerName = vMsg.PartnerName;
            vInit.m_PartnerGuid = vMsg.PartnerGuid;
            vInit.m_ChangeJobLevel = vMsg.ChangeJobLevel;
            vInit.m_nShouHuId = vMsg.ShouHuId;
            vInit.m_nStarCount = vMsg.StarCount;
            vInit.m_ServerName = vMsg.ServerName;
            vInit.IsInOtherWorld = vMsg.IsInOtherWorld;
            vInit.m_BattleCamp = vMsg.BattleCamp;
            vInit.m_QXSubmitType = vMsg.SubmitType;
            // Avatar and aura effect ids are likewise copied only when their fields are present.
            if (vMsg.ActivityAvatarIdSpecified)
            {
                vInit.m_nActivityAvatarId = vMsg.ActivityAvatarId;
            }
            if (vMsg.RuleAuraSpecified)
            {
                vInit.m_GZLYEffectId = vMsg.RuleAura;
            }
            if (vMsg.LongHunSpecified)
            {
                vInit.m_LongHunEffectId = vMsg.LongHun;
            }
            vInit.m_ExtraTitleID = vMsg.FreeVipLevel;
            if (EnvUtils.IsDEVELOPMENT_BUILD() || EnvUtils.IsUnity_Editor())
            {
                LogModule.DebugLog("Create OtherPlayer Position : " + posServer);
            }

            // Creation is delegated to ObjManager as an OBJ_OTHER_PLAYER, using the filled init
            // data.
            ObjManager.GetInstance().NewCharacterObj(GameDefine_Globe.OBJ_TYPE.OBJ_OTHER_PLAYER, vInit);
        }
    }
}
