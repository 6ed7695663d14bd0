/*
 * Turns a GC_CREATE_NPC server message into an Obj_Init_Data record and asks ObjManager to create
 * an NPC object from it. A message with a negative server id is dropped before anything is built,
 * and so is one whose id ObjManager already reports as existing. Optional protobuf fields are
 * copied only when their Specified flag is set, so unset fields keep the record's defaults. When
 * the role data is a world boss, its damage list goes into the shared player data pool before the
 * object is created.
 */
using System;
using System.Collections.Generic;
using Google.ProtocolBuffers;
using Shark;
using UnityEngine;
using Games.LogicObj;
using Games.GlobeDefine;
using Games.Scene;

public class GCCreateMonster
{
    public static void Execute(object msg)
    {
        GC_CREATE_NPC vMsg = msg as GC_CREATE_NPC;
        // The cast yields null when the dispatcher passes another message type, so the handler
        // returns without effect.
        if (null == vMsg)
            return;

        if (vMsg.serverId < 0)
            return;
        // Guards against a second create for the same server id; the existing object is left as it
        // is.
        if (ObjManager.GetInstance().IsObjExist(vMsg.serverId))
            return;

        Obj_Init_Data vInit = new Obj_Init_Data();
        vInit.m_ServerID = vMsg.serverId;
        vInit.m_fX = vMsg.posX;
        vInit.m_fY = vMsg.posY;
        vInit.m_fZ = vMsg.posZ;
        vInit.m_RoleBaseID = vMsg.dataId;
        vInit.m_nLevel = vMsg.Level;
        if (vMsg.BornEndTimeSpecified)
        {
            vInit.m_fBornEndTime = vMsg.BornEndTime;
        }
        vInit.m_Force = vMsg.curforce;
        vInit.m_StrName = vMsg.name;
        vInit.m_IsDie = vMsg.isDie;
        vInit.m_MoveSpeed = vMsg.movespeed;
        vInit.m_fDir = vMsg.facedir;
        vInit.m_StealthLev = vMsg.stealthLeve;
        vInit.m_ModelVisualID = vMsg.ModelVisualID;
        // The visual model id and the character model id both take the same message field,
        // ModelVisualID.
        vInit.m_CharModelID = vMsg.ModelVisualID;
        vInit.m_WeaponModelID = vMsg.WeaponModelID;
        vInit.m_BindType = (EObjBindType)vMsg.bindType;
        vInit.m_BindParent = vMsg.bindparent;
        vInit.m_BindChildren.Clear();
        vInit.QQData = null;
        vInit.m_nHpMax = vMsg.HpMax;
        vInit.m_nCurHp = vMsg.CurHp;
        vInit.m_nWorldBossAwardObjId = vMsg.WorldBossAwardObjId;
        vInit.CopySceneNPCInSceneID = vMsg.CopySceneNPCInSceneID;
        vInit.m_RobotId = vMsg.RobotId;

        if (vMsg.SkillExIdSpecified)
        {
            vInit.SkillExId = vMsg.SkillExId;
            // The skill target is read only inside the skill branch, so a target id that arrives
            // without a skill id is ignored.
            if (vMsg.SkillTargetIdSpecified)
            {
                vInit.SkillTargetId = vMsg.SkillTargetId;
            }
        }
        if (vMsg.ImpactId.Count > 0)
        {
            vInit.ImpactList.AddRange(vMsg.ImpactId);
        }
        // Owner data is applied only when a name is present and the id is neither INVALID_ID nor
        // 0. The raw name is wrapped in a client dictionary format string before it is stored.
        if (vMsg.OwnerName != null && vMsg.OwnerId != Constants.INVALID_ID && vMsg.OwnerId != 0)
        {
            vInit.OwnerName = StrDictionary.GetClientDictionaryString(2003278, new object[] { vMsg.OwnerName });
            vInit.OwnerId = vMsg.OwnerId;
            vInit.OwnerTeamId = vMsg.OwnerTeamId;
        }
        if (vMsg.MoveTargetPosXSpecified && vMsg.MoveTargetPosZSpecified)
        {
            vInit.m_bIsMoving = true;
            // Only the X/Z plane of the move target comes from the message; Y is set to 0.
            vInit.m_TargetMovePos = new Vector3(vMsg.MoveTargetPosX, 0, vMsg.MoveTargetPosZ);
        }
        // Pads the bind child list to exactly four slots. With two children [7, 9] the list
        // becomes [7, 9, -1, -1]. Any children past the fourth are dropped.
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
        if (vMsg.CombatStateSpecified)
        {
            vInit.CombatState = (ECombatState)vMsg.CombatState;
        }
        if (vMsg.StartAnimaIdSpecified)
        {
            vInit.StartAnimaId = vMsg.StartAnimaId;
        }
        if(vMsg.LifeEndTimeSpecified)
        {
            vInit.LifeTime = vMsg.LifeEndTime;
        }
        if(vMsg.ParentRolebaseIdSpecified)
        {
            vInit.m_nSubParentRolebaseId = vMsg.ParentRolebaseId;
        }
        if (vMsg.KingData != null)
        {
            vInit.m_KingData = vMsg.KingData;
        }
        var vData = FB_RoleBaseAttrProvider.Instance.GetDataById(vMsg.dataId);
        // The damage list is initialised only when role data exists, its type is WorldBoss and its
        // WorldBossType is positive.
        if (vData != null && vData.NpcType == Shark.ENpcType.WorldBoss && vData.WorldBossType > 0)
        {
            GameManager.gameManager.PlayerDataPool.WorldBossData.InitCreateNpcDamageList(vData.WorldBossType, vMsg.DamageList);
        }

        ObjManager.GetInstance().NewCharacterObj(GameDefine_Globe.OBJ_TYPE.OBJ_NPC, vInit);
    }
}
