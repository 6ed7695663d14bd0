/*
 * Plain data holder used to initialize a group object: server, mission, group point and scene
 * group ids, position, facing, model and owners. The constructor sets ids and the life end time to
 * -1, coordinates to 0 and IsClient to false.
 */
using Games.ActiveData;
using Games.GlobeDefine;
using Games.Mission;
using Games.Scene;
using ILRuntime.CLR.TypeSystem;
using ILRuntime.CLR.Utils;
using System.Collections.Generic;
using UnityEngine;

namespace Games.LogicObj
{
    //初始化数据
    public class Obj_Group_InitData
    {
        public int m_nServerId;
        public int m_nMissionId;

        public int m_nGroupPointId;
        public int m_nSceneGroupId;
        public bool IsClient;

        public float m_fPosX;
        public float m_fPosZ;
        public float m_fFaceDir;

        public int m_nModelId;

        public List<int> m_lstOwner;
        public long m_lLifeEndTime;//掉落物怪死后消失时间


        public Obj_Group_InitData()
        {
            m_nServerId = -1;
            m_nMissionId = -1;

            m_nGroupPointId = -1;
            m_nSceneGroupId = -1;
            IsClient = false;

            m_fPosX = 0;
            m_fPosZ = 0;
            m_fFaceDir = 0;

            m_nModelId = -1;

            // Starts as an empty list, not null, so callers can add to it at once.
            m_lstOwner = new List<int>();
            m_lLifeEndTime = -1;
        }
    }
}
