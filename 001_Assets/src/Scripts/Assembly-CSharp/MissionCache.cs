/*
 * Builds an index of mission configuration once, at construction, so that acceptance checks loop
 * over prepared lists instead of reading every table each time. The constructor walks the mission
 * dictionary table and joins each id to its base row and its limit row. It fills three structures:
 * a per-id record of minimum level, loop flag and type; a per-type list of ids; and a sorted list
 * of the branch, hero and main types. SyncServerMissionCommit and RemoveCommitMission prune
 * finished non-loop ids from the per-type lists. The GetMissionCanAccept methods then filter what
 * remains against the main player and the mission manager.
 */
using Games.GlobeDefine;
using System.Collections.Generic;

namespace Shark
{
    /// <summary>
    /// 任务缓存类
    /// 
    /// 在初始化时缓存所有任务相关配置，使任务接取判断只需一次循环遍历
    /// 相比之前需要在接取任务时遍历加载所有任务表配置来说有效减少了耗时
    /// </summary>
    public class MissionCache
    {
        /// <summary>
        /// 每帧限制检查数量，避免升级时检查任务一次性读太多表耗时过高
        /// </summary>
        const int MAX_CHECK_COUNT = 10;

        /// <summary>
        /// 任务限制列表
        /// 以任务id为key缓存接取等级限制及IsLoop标志
        /// </summary>
        private Dictionary<int, MissionCacheLimit> m_IdDict = new Dictionary<int, MissionCacheLimit>();

        /// <summary>
        /// 任务类型列表
        /// 以任务类型为key缓存此类任务中的所有任务id列表
        /// </summary>
        private Dictionary<int, List<int>> m_TypeDict = new Dictionary<int, List<int>>();

        /// <summary>
        /// 所有任务类型列表
        /// </summary>
        private List<int> m_MissionTypeList = new List<int>();

        /// <summary>
        /// 初始化缓存
        /// </summary>
        public MissionCache()
        {
            // A mission without a base row or a limit row is skipped, so it appears in neither
            // dictionary; every id placed in m_TypeDict is first added to m_IdDict, which is why
            // the later m_IdDict[id] lookup in GetMissionCanAccept finds an entry.
            var missions = FB_MissionDictionaryProvider.Instance.ListData;
            for (int i = 0; i < missions.Count; ++i)
            {
                var missionId = missions[i].Id;  
              
                var baseData = FB_MissionBaseProvider.Instance.GetDataById(missionId);
                if (baseData == null)
                {
                    continue;
                }

                var limitData = FB_MissionLimitProvider.Instance.GetDataById(baseData.LimitID);
                if (limitData == null)
                {
                    continue;
                }

                //缓存任务等级限制及IsLoop标志
                MissionCacheLimit cacheLimit;
                cacheLimit.level = limitData.LowLevel;
                cacheLimit.isLoop = limitData.IsLoop;
                cacheLimit.missionType = baseData.MissionType;
                // Dictionary.Add throws ArgumentException if the same mission id appears twice in
                // the mission dictionary table.
                m_IdDict.Add(missionId, cacheLimit);

                // Only these three types enter m_MissionTypeList, so GetMissionCanAcceptSum and
                // GetMissionCanAcceptEvery never visit other types, even though m_TypeDict holds
                // lists for them; GetMissionCanAccept can still be called directly with any type.
                if (baseData.MissionType == (int)EMISSION_TYPE.E_MISSION_BRANCH 
                    || baseData.MissionType == (int)EMISSION_TYPE.E_MISSION_HERO
                    || baseData.MissionType == (int)EMISSION_TYPE.E_MISSION_MAIN)
                {
                    if (!m_MissionTypeList.Contains(baseData.MissionType))
                    {
                        m_MissionTypeList.Add(baseData.MissionType);
                    }
                }
                // Keeping the list in ascending numeric order decides which type fills the quota
                // first in GetMissionCanAcceptSum.
                m_MissionTypeList.Sort();

                //缓存任务类型map，将同类任务缓存到一个列表中便于任务判断
                List<int> typeMissionList;
                if (m_TypeDict.ContainsKey(baseData.MissionType))
                {
                    typeMissionList = m_TypeDict[baseData.MissionType];
                    typeMissionList.Add(missionId);
                }
                else
                {
                    // Per-type lists come from MyListPool and go back to it in RemoveCommitMission
                    // once they become empty.
                    typeMissionList = MyListPool<int>.Get();
                    typeMissionList.Add(missionId);
                    m_TypeDict.Add(baseData.MissionType, typeMissionList);
                }   
            }
        }

        /// <summary>
        /// 同步缓存的任务提交状态
        /// </summary>
        public void SyncServerMissionCommit()
        {
            // Only the per-type lists shrink here; ids stay in m_IdDict, so their level, loop flag
            // and type can still be read later.
            var removeList = MyListPool<int>.Get();
            foreach (var id in m_IdDict.Keys)
            {
                // Loop missions stay in the cache even when done, so they can be offered again.
                if (GameManager.gameManager.MissionManager.IsMissionHaveDone(id))
                {
                    var loopDict = m_IdDict[id];

                    if (!loopDict.isLoop)
                    {
                        removeList.Add(id);
                    }
                }
            }

            for (int i = 0; i < removeList.Count; ++i)
            {
                var missionId = removeList[i];
                RemoveCommitMission(missionId);
            }

            MyListPool<int>.Recycle(removeList);
        }

        /// <summary>
        /// 将完成的任务从缓存中移除
        /// </summary>
        /// <param name="nMissionId"></param>
        public void RemoveCommitMission(int nMissionId)
        {
            MissionCacheLimit missionLimit;
            // Ids that were never cached, for example because of a missing base or limit row, are
            // ignored.
            if (!m_IdDict.TryGetValue(nMissionId, out missionLimit))
            {
                return;
            }
            // Loop missions are never removed from their type list.
            if (!missionLimit.isLoop)
            {
                // 如果类型表中包含该任务id，则将其移除
                if (m_TypeDict.ContainsKey(missionLimit.missionType)
                    && m_TypeDict[missionLimit.missionType].Contains(nMissionId))
                {
                    var missionList = m_TypeDict[missionLimit.missionType];
                    missionList.Remove(nMissionId);
                    // 若一个类型所有id均以移除，则移除类型key
                    if (missionList.Count == 0)
                    {
                        MyListPool<int>.Recycle(missionList);
                        m_TypeDict.Remove(missionLimit.missionType);
                    }
                }
            }
        }

        /// <summary>
        /// 根据类型获取指定数量的任务缓存，达到数量即停止
        /// 若缓存的数量小于指定数量，只停留在类型遍历结束
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        public List<int> GetMissionCanAcceptSum(int count)
        {
            var missionList = new List<int>();
            var oldCount = 0;
            // Each type is asked only for the shortfall; with count 5, if the first type yields 3,
            // the next is asked for 2. If every type runs out first, fewer than count ids are
            // returned.
            for (int i = 0; i < m_MissionTypeList.Count; ++i)
            {
                var type = m_MissionTypeList[i];
                missionList.AddRange(GetMissionCanAccept(type, count - oldCount));

                oldCount = missionList.Count;
                if (oldCount >= count)
                {
                    break;
                }           
            }
            return missionList;
        }

        /// <summary>
        /// 根据类型获取所有任务缓存，每种类型达到数量即停止
        /// 若同种类型缓存的数量小于指定数量，遍历完继续下一类型
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        public List<int> GetMissionCanAcceptEvery(int count)
        {
            var missionList = new List<int>();
            for (int i = 0; i < m_MissionTypeList.Count; ++i)
            {
                var type = m_MissionTypeList[i];
                // Each type is capped separately, so count 3 over three types can return up to 9
                // ids; count -1 removes the cap.
                missionList.AddRange(GetMissionCanAccept(type, count));
            }
            return missionList;
        }

        //检查任务过滤条件
        public int GetRiChangCanAccept()
        {
            // Returns -1 unless a specific mission is done, the round mission lookup is empty and
            // the daily mission flag is unset; only then is the fixed mission id returned.
            var crtMissionManager = GameManager.gameManager.MissionManager;
            if (!crtMissionManager.IsMissionHaveDone(175))
            {
                return -1;
            }

            var roundMission = crtMissionManager.GetRoundMission(19);
            if (roundMission != null)
            {
                return -1;
            }

            bool ifShow = crtMissionManager.Missions.GetMissionFlagById(EMissionFlagId.MFI_Mission_Daily);
            if (ifShow)
            {
                return -1;
            }
            return 11901;
        }


        //检查特殊类型任务
        public List<int> GetMissionCanAccept(int missionType, int count = -1)
        {
            // The result list is taken from MyListPool and handed to the caller on every return
            // path.
            var killSign = MyListPool<int>.Get();

            // With no main player or no cached list for the type, an empty list is returned.
            if (ObjManager.GetInstance().m_MainPlayer != null && m_TypeDict.ContainsKey(missionType))
            {
                var crtMissionManager = GameManager.gameManager.MissionManager;
                var level = ObjManager.GetInstance().m_MainPlayer.BaseAttr.Level;
                var sceneType = ObjManager.GetInstance().m_MainPlayer.GetCurrentSceneType();
                var typeMissionList = m_TypeDict[missionType];

                for (int i = 0; i < typeMissionList.Count; ++i)
                {
                    var id = typeMissionList[i];

                    // Main missions skip the level check; for any other type, a level-20 player
                    // skips an id whose cached minimum level is 25.
                    if (missionType != (int)EMISSION_TYPE.E_MISSION_MAIN && level < m_IdDict[id].level)
                    {
                        continue;
                    }

                    var needFilter = MissionManager.IsMissionNeedFilter(id, sceneType);
                    //过滤不允许的战系
                    if (needFilter)
                    {
                        continue;
                    }

                    if (!crtMissionManager.CanAcceptMission(id))
                    {
                        continue;
                    }

                    if (crtMissionManager.IsHaveMission(id))
                    {
                        continue;
                    }

                    // These hard-coded ids are never offered, regardless of the checks above.
                    if ((id >= 40001 && id <= 40020) || id == 3056)
                    {
                        continue;
                    }
                    killSign.Add(id);
                    
                    //指定数量，只返回数量的结果
                    if (count != -1 && killSign.Count >= count)
                    {
                        return killSign;
                    }
                }
            }
            return killSign;
        }

        /// <summary>
        /// This is a value type, so the dictionary holds its own copy; changing a cached entry
        /// means assigning a new struct for that id.
        /// </summary>
        public struct MissionCacheLimit
        {
            public int level;
            public bool isLoop;
            public int missionType;
        }
    }

}
