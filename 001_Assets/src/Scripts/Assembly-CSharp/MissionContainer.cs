/*
 * Holds the client's copy of a player's mission state as received from the server in an SMDMission
 * message. It keeps a dictionary of active mission units keyed by id, plus packed byte arrays for
 * commit bits, 32-bit mission data slots, mission flag bits and achievement flags. Callers read
 * and change units through id-keyed helpers, most of which mark the unit dirty on change. The byte
 * arrays are decoded on demand: data slots as big-endian integers, and flags and commit bits
 * through BitOperator. Commit state is also cached per id in a dictionary, and SetMissionCommit
 * writes to that cache rather than to the bit array.
 */
using System.Collections.Generic;
using Games.GlobeDefine;

namespace Shark
{
    public class MissionContainer
    {
        public Dictionary<int, MissionUnit> MissionDict = new Dictionary<int, MissionUnit>();

        byte[] m_MissionCommitFlag; // 任务完成标记数据
        byte[] m_MissionData; // 任务相关数据
        byte[] m_MissionFlag; // 任务标记
        /// <summary>
        /// Once an id is present here, IsMissionCommit answers from this entry and no longer reads
        /// m_MissionCommitFlag for it.
        /// </summary>
        private Dictionary<int, bool> MissionCommitFlag = new Dictionary<int, bool>();	// 任务完成标志
        byte[] m_AchievementFlag; // 成就标记


        /// <summary>
        /// This constructor leaves every byte array null, so GetMissionDataById returns -1 and
        /// SetMissionDataById does nothing.
        /// </summary>
        public MissionContainer()
        {
        }

        /// <summary>
        /// 初始化任务数据,s2c消息不强制储存
        /// </summary>
        /// <param name="smdMission"></param>
        public MissionContainer(SMDMission smdMission)
        {
            // The arrays are stored as received, and SetMissionDataById and SetMissionFlagById
            // write into them in place.
            m_MissionCommitFlag = smdMission.MissionCommitFlag;
            m_MissionData = smdMission.MissionData;
            m_MissionFlag = smdMission.MissionFlag;

            m_AchievementFlag = smdMission.AchievementFlag;

            InitMissionDict(smdMission.MissionUnits);
        }
        private void InitMissionDict(List<SMDMissionUnit> missionUnits)
        {
            for (int i = 0; i < missionUnits.Count; i++)
            {
                SMDMissionUnit vSMDMission = missionUnits[i];
                // Entries with id -1 are skipped, and a repeated id overwrites the earlier unit.
                if (vSMDMission.MissionId != -1)
                {
                    MissionDict[vSMDMission.MissionId] = new MissionUnit(vSMDMission);
                }
            }
        }

        public void ClearSelect()
        {
            foreach (var item in MissionDict)
            {
                MissionUnit vMissionUnit = item.Value;
                if (vMissionUnit != null)
                {
                    vMissionUnit.Select = false;
                }
            }
        }

        public MissionUnit GetSelectUnit()
        {
            MissionUnit vMissionUnit = null;
            // Returns the first selected unit in dictionary enumeration order, or null when none
            // is selected.
            foreach (var item in MissionDict)
            {
                MissionUnit unit = item.Value;
                if (unit != null && unit.Select)
                {
                    vMissionUnit = item.Value;
                    break;
                }
            }
            return vMissionUnit;
        }

        public void AddMissionUnit(int missionId)
        {
            // Replaces any existing unit with a fresh one; unlike the SMDMissionUnit overload, it
            // does not call SetDirty.
            MissionDict[missionId] = new MissionUnit(missionId);
        }

        public void AddMissionUnit(SMDMissionUnit vMissionUnit)
        {
            if (!MissionDict.ContainsKey(vMissionUnit.MissionId))
            {
                MissionDict.Add(vMissionUnit.MissionId, new MissionUnit(vMissionUnit));
            }
            else
            {
                MissionDict[vMissionUnit.MissionId] = new MissionUnit(vMissionUnit);
            }

            MissionUnit missionUnit = null;
            // This lookup always succeeds after the assignment above, so SetDirty runs on the
            // newly created unit.
            if (MissionDict.TryGetValue(vMissionUnit.MissionId, out missionUnit))
            {
                missionUnit.SetDirty();
            }
        }

        public void DelMissionUnit(int missionId)
        {
            MissionDict.Remove(missionId);
        }

        /// <summary>
        /// 设置任务参数
        /// </summary>
        /// <param name="nMissionId"></param>
        /// <param name="nParamIndex"></param>
        /// <param name="nParamValue"></param>
        public void SetMissionParam(int nMissionId, int nParamIndex, int nParamValue)
        {
            MissionUnit missionUnit = null;
            if (MissionDict.TryGetValue(nMissionId, out missionUnit))
            {
                if (missionUnit != null)
                {
                    // An index outside the unit's Param list is ignored silently, and the unit is
                    // not marked dirty in that case.
                    if (nParamIndex >= 0 && nParamIndex < missionUnit.Param.Count)
                    {
                        missionUnit.SetDirty();
                        missionUnit.Param[nParamIndex] = nParamValue;
                    }
                }
            }
        }

        /// <summary>
        /// 获取任务参数
        /// </summary>
        /// <param name="nMissionId"></param>
        /// <param name="nParamIdx"></param>
        /// <returns></returns>
        public int GetMissionParam(int nMissionId, int nParamIdx)
        {
            MissionUnit missionUnit;
            if (nParamIdx >= 0 && MissionDict.TryGetValue(nMissionId, out missionUnit))
            {
                if (missionUnit.Param != null && nParamIdx < missionUnit.Param.Count)
                {
                    return missionUnit.Param[nParamIdx];
                }
            }
            // A missing mission or out-of-range index yields 0, which cannot be told apart from a
            // stored 0.
            return 0;
        }

        /// <summary>
        /// 设置任务状态
        /// </summary>
        /// <param name="missionId"></param>
        /// <param name="state"></param>
        public void SetMissionState(int missionId, int state)
        {
            MissionUnit missionUnit = null;
            if (MissionDict.TryGetValue(missionId, out missionUnit))
            {
                // The int is cast to EMission_State without any range check.
                missionUnit.State = (EMission_State)state;
                missionUnit.SetDirty();
            }
        }

        /// <summary>
        /// 获取任务状态
        /// </summary>
        /// <param name="missionId"></param>
        /// <returns></returns>
        public EMission_State GetMissionState(int missionId)
        {
            MissionUnit missionUnit = null;
            MissionDict.TryGetValue(missionId, out missionUnit);
            if (missionUnit != null)
            {
                return missionUnit.State;
            }
            // Unknown ids report E_MISSION_DEFAULT.
            return EMission_State.E_MISSION_DEFAULT;
        }

        // 按数据编号（表里填的整数）取
        public int GetMissionDataById(int nMDId)
        {
            // The table integer is cast to the enum, so the same range check below applies to it.
            return GetMissionDataById((EMissionDataId)nMDId);
        }

        /// <summary>
        /// 通过任务数据ID获取任务数据
        /// </summary>
        /// <param name="eMDId"></param>
        /// <returns></returns>
        public int GetMissionDataById(EMissionDataId eMDId)
        {
            int nMissionData = -1;
            // Each id owns four bytes starting at id*4, high byte first; for id 2, bytes 8 to 11
            // holding 00 00 01 2C give 300. The method returns -1 when the array is null or the id
            // falls outside 0 to MDI_Number-1.
            if (m_MissionData != null && (int)eMDId > -1 && (int)eMDId < (int)EMissionDataId.MDI_Number)
            {
                nMissionData = 0;
                nMissionData += ((int)(m_MissionData[(int)eMDId * 4]) << 24);
                nMissionData += ((int)(m_MissionData[(int)eMDId * 4 + 1]) << 16);
                nMissionData += ((int)(m_MissionData[(int)eMDId * 4 + 2]) << 8);
                nMissionData += ((int)(m_MissionData[(int)eMDId * 4 + 3]));
            }
            return nMissionData;
        }

        /// <summary>
        /// 设置任务数据
        /// </summary>
        /// <param name="eMDId"></param>
        /// <param name="nData"></param>
        public void SetMissionDataById(EMissionDataId eMDId, int nData)
        {
            if (m_MissionData != null)
            {
                if ((int)eMDId > -1 && (int)eMDId < (int)EMissionDataId.MDI_Number)
                {
                    // This is the inverse of the read, so 300 is stored as 00 00 01 2C.
                    m_MissionData[(int)eMDId * 4] = (byte)((nData >> 24) & 0xFF);
                    m_MissionData[(int)eMDId * 4 + 1] = (byte)((nData >> 16) & 0xFF);
                    m_MissionData[(int)eMDId * 4 + 2] = (byte)((nData >> 8) & 0xFF);
                    m_MissionData[(int)eMDId * 4 + 3] = (byte)(nData & 0xFF);
                }

                // The event fires whenever the array exists, even if the id was out of range and
                // nothing was written.
                CEventManager.Instance.FireEvent(EEventType.Event_MissionChange);
            }
        }

        public bool GetMissionFlagById(int nMFId)
        {
            return GetMissionFlagById((EMissionFlagId)nMFId);
        }

        /// <summary>
        /// 通过任务标记ID获取任务标记
        /// </summary>
        /// <param name="eMFId"></param>
        /// <returns></returns>
        public bool GetMissionFlagById(EMissionFlagId eMFId)
        {
            bool nMissionFlag = false;
            // An out-of-range id returns false without touching m_MissionFlag.
            if ((int)eMFId > -1 && (int)eMFId < (int)EMissionFlagId.MFI_Number)
            {
                nMissionFlag = BitOperator.GetBitFlag(m_MissionFlag, (int)eMFId);
            }
            return nMissionFlag;
        }

        /// <summary>
        /// 设置任务标记
        /// </summary>
        /// <param name="eMFId"></param>
        /// <param name="bFlag"></param>
        public void SetMissionFlagById(EMissionFlagId eMFId, bool bFlag)
        {
            if ((int)eMFId > -1 && (int)eMFId < (int)EMissionFlagId.MFI_Number)
            {
                BitOperator.SetBitFlag(m_MissionFlag, (int)eMFId, bFlag);
            }
        }

        /// <summary>
        /// 是否提交了任务
        /// </summary>
        /// <param name="nMissionId"></param>
        /// <returns></returns>
        public bool IsMissionCommit(int nMissionId)
        {
            bool bCommit = false;
            // The first query for an id from 0 to 4095 reads its bit and caches the result; ids
            // outside that range that are not already cached return false and are never cached.
            if (MissionCommitFlag.ContainsKey(nMissionId))
            {
                bCommit = MissionCommitFlag[nMissionId];
            }
            else if (nMissionId > -1 && nMissionId < 4096)
            {
                bCommit = BitOperator.GetBitFlag(m_MissionCommitFlag, nMissionId);
                MissionCommitFlag.Add(nMissionId, bCommit);
            }
            return bCommit;
        }

        /// <summary>
        /// 设置提交任务状态
        /// </summary>
        /// <param name="nMissionId"></param>
        /// <param name="commited"></param>
        public void SetMissionCommit(int nMissionId, bool commited)
        {
            // Only the cache is updated, which later IsMissionCommit calls read before
            // m_MissionCommitFlag.
            if (MissionCommitFlag.ContainsKey(nMissionId))
            {
                MissionCommitFlag[nMissionId] = commited;
            }
            else
            {
                MissionCommitFlag.Add(nMissionId, commited);
            }
        }

        public bool IsMissionFull()
        {
        	// Returns true once the dictionary holds 40 or more units, whatever their state.
        	return MissionDict.Count >= 40;
        }
    }
}
