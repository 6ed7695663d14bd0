/*
 * Holds the client-side minimap and auto-move state for the main player. OnStartAutoSearch fills a
 * queue of path points from the auto-search corners, and Update drops the head point once the
 * player comes within reach of it. StartShiLiMoveTo first asks AutoSearch for a direct path. When
 * that fails, it sorts the player and the target into red camp, blue camp or center zone and
 * queues a list of legs through config-loaded transfer points; ContinueShiLiPregmentMove walks
 * that list one leg per call. The class also decides whether a scene change is allowed and picks
 * the offline idle-reward row and its minimap for the player.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Shark;
using UnityEngine.AI;
using Games.LogicObj;

public class MiniMapData
{
    /// <summary>
    /// Seven color tag strings that callers look up by index; no method in this class reads them.
    /// </summary>
    public static string[] arrColor = new string[] { "[FBFFFFff]", "[5FFFB9ff]", "[53c7ffff]", "[fc70ffff]", "[fab76aff]", "[ff5356ff]", "[ecd77bff]" };
    /// <summary>
    /// Kind of target for the current auto-move. It decides which end-of-move handler acts and, for
    /// ZTT_NPC, the arrival radius of the last path point.
    /// </summary>
    public enum eZoneTargetType
    {
        ZIT_NONE = -1,
        ZTT_NPC,
        ZTT_MONSTER,
        ZTT_TRANSFER,
        ZTT_NONE = ZIT_NONE, // added: the name ShiLiZhanMapPanel gives it
    }

    /// <summary>
    /// Remaining path points of the current auto-search, head first. Update removes the head as the
    /// player reaches it, so Count is the number of points still left.
    /// </summary>
    public List<Vector3> m_currentPathVectorPoint;
    /// <summary>
    /// Counts the points consumed since OnStartAutoSearch; compared with m_intPathCount it gives
    /// progress along the path.
    /// </summary>
    public int m_intCurrentTargetPointIdx;
    /// <summary>
    /// Index of the next faction-war leg that ContinueShiLiPregmentMove will start.
    /// </summary>
    public int m_nShiLiZhanTargetPointIdx = 0;
    public Vector3 m_vectTargetPoint;
    public bool m_bAutoPathing;
    public Vector3 m_vectLastPathPoint;
    public int m_intPathCount;
    /// <summary>
    /// AutoSelectNpcOnEnd and AutoSelectMonsterOnEnd act only when this matches their own kind.
    /// </summary>
    public eZoneTargetType m_targetType = eZoneTargetType.ZIT_NONE;
    /// <summary>
    /// Arrival radius for the last point when the target is an NPC; StartShiLiMoveTo also passes it
    /// to BuildPath.
    /// </summary>
    public float m_distOffset = 0;
    /// <summary>
    /// Scene NPC table id to select on arrival. AutoSelectMonsterOnEnd treats -2 as entering auto
    /// combat with no specific target.
    /// </summary>
    public int m_selectedNpcId = -1;
    private float LastRequestWorldTransTime = 0f;
    /// <summary>
    /// Setting true stamps Time.time, and reading returns true while less than 3 seconds have
    /// passed since that stamp; setting false moves the stamp to 0. CheckChangeSceneCondition
    /// refuses scene changes while it reads true.
    /// </summary>
    public bool m_isRequestWorldTrans { get { return Time.time - LastRequestWorldTransTime < 3f; } set { if (value) LastRequestWorldTransTime = Time.time; else LastRequestWorldTransTime = 0f; } }

    // 势力战的移动路径
    public List<Vector2> m_shiLiZhanPathList = new List<Vector2>();

    /// <summary>
    /// Reset to -1 by CleanUp.
    /// </summary>
    public int SceneId;

    // 传送点位置
    public Vector2 m_redTransPos_1;
    public Vector2 m_redTransPos_2;
    public Vector2 m_blueTransPos_1;
    public Vector2 m_blueTransPos_2;

    // 水晶位置
    public Vector2 m_redShuiJingPos;
    public Vector2 m_blueShuiJingPos;

    public MiniMapData()
    {
        CleanUp();
    }

    /// <summary>
    /// Replaces both path lists with new empty lists and resets both indexes and SceneId. Transfer
    /// and crystal positions, target type and flags keep their values.
    /// </summary>
    public void CleanUp()
    {
        m_currentPathVectorPoint = new List<Vector3>();
        m_intCurrentTargetPointIdx = 0;
        SceneId = -1;
        m_shiLiZhanPathList = new List<Vector2>();
        m_nShiLiZhanTargetPointIdx = 0;
    }

    /// <summary>
    /// FindPossiblePath reads the transfer positions loaded here; until this runs they stay at
    /// zero.
    /// </summary>
    public void InitShiLiMapData()
    {
        InitTransferPoints();
        InitShiLiPoints();
    }

    private void InitTransferPoints()
    {
        // Each point uses two consecutive ClientConfig rows, X then Y. i=0 reads 2001/2002 into
        // m_redTransPos_1, i=1 reads 2003/2004, i=2 reads 2005/2006, and i=3 reads 2007/2008 into
        // m_blueTransPos_2.
        int vTableCount = 4; // 传送点数量4
        int vTableStartIndex = 2001; // 配置起始id为2001
        FB_ClientConfig vConfigX = null;
        FB_ClientConfig vConfigY = null;
        for (int i = 0; i < vTableCount; i++)
        {
            vConfigX = FB_ClientConfigProvider.Instance.GetDataById(vTableStartIndex + i * 2);
            if (vConfigX == null)
            {
                LogModule.ErrorLog("表ClientConfig ID 為" + (vTableStartIndex + i * 2) + "數據不存在");
                // A missing row logs an error and ends the loop, so the points after it keep their
                // previous values.
                return;
            }

            vConfigY = FB_ClientConfigProvider.Instance.GetDataById(vTableStartIndex + i * 2 + 1);
            if (vConfigY == null)
            {
                LogModule.ErrorLog("表ClientConfig ID 為" + (vTableStartIndex + i * 2 + 1) + "數據不存在");
                return;
            }

            switch (i)
            {
                case 0:
                    // The second row's Param becomes the Vector2 y, which the rest of the class
                    // uses as world z.
                    m_redTransPos_1 = new Vector2(vConfigX.Param, vConfigY.Param);
                    break;
                
                case 1:
                    m_redTransPos_2 = new Vector2(vConfigX.Param, vConfigY.Param);
                    break;
                
                case 2:
                    m_blueTransPos_1 = new Vector2(vConfigX.Param, vConfigY.Param);
                    break;
                
                case 3:
                    m_blueTransPos_2 = new Vector2(vConfigX.Param, vConfigY.Param);
                    break;
            }
        }
    }

    private void InitShiLiPoints()
    {
        // Crystal positions use the same X/Y pairing: rows 2019/2020 give the red crystal and rows
        // 2021/2022 the blue crystal.
        int vTableStartIndex = 2019;
        FB_ClientConfig vConfigX = null;
        FB_ClientConfig vConfigY = null;
        for (int i = 0; i < 2; i++)
        {
            vConfigX = FB_ClientConfigProvider.Instance.GetDataById(vTableStartIndex + i * 2);
            if (vConfigX == null)
            {
                LogModule.ErrorLog("表ClientConfig ID 為" + (vTableStartIndex + i * 2) + "數據不存在");
                return;
            }

            vConfigY = FB_ClientConfigProvider.Instance.GetDataById(vTableStartIndex + i * 2 + 1);
            if (vConfigY == null)
            {
                LogModule.ErrorLog("表ClientConfig ID 為" + (vTableStartIndex + i * 2 + 1) + "數據不存在");
                return;
            }

            if (i == 0)
            {
                m_redShuiJingPos.x = vConfigX.Param;
                m_redShuiJingPos.y = vConfigY.Param;
            }
            else
            {
                m_blueShuiJingPos.x = vConfigX.Param;
                m_blueShuiJingPos.y = vConfigY.Param;
            }
        }
    }
    
    /// <summary>
    /// Consumes at most one point per call, and only while AutoSearch is active and points remain.
    /// </summary>
    public void Update()
    {
        if (GameManager.gameManager.AutoSearch.IsAutoSearching && m_currentPathVectorPoint.Count > 0)
        {
            // Default arrival radius is 0.4 units. When only the last point remains and the target
            // is an NPC, m_distOffset replaces it; with m_distOffset 2, that point is dropped once
            // the player is within 2 units.
            float fOffset = 0.4f;
            if (m_currentPathVectorPoint.Count == 1 && m_targetType == eZoneTargetType.ZTT_NPC)
            {
                fOffset = m_distOffset;
            }
            if (MainPlayer != null)
            {
                // Vector3.Distance is three-dimensional, so a height gap between the point and the
                // player counts toward the radius.
                if (Vector3.Distance(m_currentPathVectorPoint[0], MainPlayer.ObjTransform.position) < fOffset)
                {
                    m_currentPathVectorPoint.RemoveAt(0);
                    m_intCurrentTargetPointIdx ++;
                }
            }
        }
    }

    /// <summary>
    /// Clears the queue, copies the corners, resets the index, then records the total.
    /// m_intPathCount is read from the MiniMapData held in PlayerDataPool.
    /// </summary>
    public void OnStartAutoSearch(List<AutoSearchPoint> corner)
    {
        m_currentPathVectorPoint.Clear();
        CopyPathPoints(corner);
        m_intCurrentTargetPointIdx = 0;
        m_intPathCount = GameManager.gameManager.PlayerDataPool.MiniMapData.m_currentPathVectorPoint.Count;
    }

    private void CopyPathPoints(List<AutoSearchPoint> corner)
    {
        // A null or empty corner list leaves the queue empty, so Update does nothing.
        if (corner == null || corner.Count == 0) { return; }

        for (int i = 0; i < corner.Count; i++)
        {
            m_currentPathVectorPoint.Add(corner[i].Position);
        }
    }
    
    /// <summary>
    /// Shaped as an end-of-move callback whose arguments are ignored. It selects the NPC only when
    /// the target type is ZTT_NPC and m_selectedNpcId has a scene NPC row.
    /// </summary>
    public void AutoSelectNpcOnEnd(params object[] objects)
    {
        if (m_targetType == eZoneTargetType.ZTT_NPC)
        {
            Shark.FB_SceneNpc npcData = Shark.FB_SceneNpcProvider.Instance.GetDataById(m_selectedNpcId);
            if (npcData != null)
            {
                if(MainPlayer != null)
                    MainPlayer.SelectNcp(npcData.DataID);
            }
        }
    }

    /// <summary>
    /// Same as the NPC handler for monsters, but it also enters auto combat. With no row and an id
    /// of -2, it enters auto combat without selecting anything.
    /// </summary>
    public void AutoSelectMonsterOnEnd(params object[] objects)
    {
        if (m_targetType == eZoneTargetType.ZTT_MONSTER)
        {
            Shark.FB_SceneNpc npcData = Shark.FB_SceneNpcProvider.Instance.GetDataById(m_selectedNpcId);
            if (npcData != null)
            {
                if (MainPlayer != null)
                {
                    MainPlayer.SelectNcp(npcData.DataID);
                    MainPlayer.EnterAutoCombat();
                }
            }
            else if (m_selectedNpcId == -2)
            {
                MainPlayer.EnterAutoCombat();
            }
        }
    }

    /// <summary>
    /// Passed as the end callback to every faction-war BuildPath call; its body is empty, so
    /// finishing a leg starts nothing from here.
    /// </summary>
    public void ShiLiZhanAutoMoveOnEnd(params object[] objects)
    {

    }

    // 移动
    public bool StartShiLiMoveTo(float targetX, float targetZ)
    {
        // The destination has height 0, and targetZ is world z.
        AutoSearchPoint destination = new AutoSearchPoint(GameManager.gameManager.RunningScene, new Vector3(targetX, 0, targetZ), -1);
        // BuildPath receives m_distOffset as the arrival distance; its result decides between the
        // direct path and the transfer route.
        bool vIsBuild = GameManager.gameManager.AutoSearch.BuildPath(destination, true, true, m_distOffset, ShiLiZhanAutoMoveOnEnd, new object[2]);
        if (vIsBuild)
        {
            //如果可以直接寻路，清除势力战寻路
            ClearShiLiMove();
            return true;
        }
        else
        {
           
            // With no direct path, the pending path points are cleared through an event and a
            // transfer route is tried. The method returns false even when that route starts.
            CEventManager.Instance.FireEvent(EEventType.Event_ClearPathPoints);
            FindPossiblePath(targetX, targetZ);
            return false;
        }
    }

    private Obj_MainPlayer MainPlayer
    {
        // Looked up on every use and can be null when no main player exists.
        get { return Singleton<ObjManager>.GetInstance().MainPlayer; }
    }

    // 当无法直接寻路时，可以通过两个传送点传送到可以到达的区域
    private void FindPossiblePath(float x, float y)
    {
        // The x and y parameters are world x and z.
        EPosIndex vDstPosIndex = CheckPosIndex(x, y);
        EPosIndex vSelfPosIndex = CheckPosIndex(MainPlayer.ObjTransform.position.x, MainPlayer.ObjTransform.position.z);
        bool vIsFindPossiblePath = false;
        // The leg list is rebuilt on each call; if no route matches, it stays empty and no move
        // starts.
        m_shiLiZhanPathList.Clear();

        // Routes exist for red→center, red→blue, blue→red, blue→center, center→red and
        // center→blue; same-zone pairs add nothing. Each route checks on the NavMesh that the
        // target can be reached from one transfer point, then queues one or two transfer points
        // followed by the target.
        switch (vSelfPosIndex)
        {
            case EPosIndex.InRedCamp:
                {
                    switch (vDstPosIndex)
                    {
                        case EPosIndex.InRedCamp:
                            break;
                        case EPosIndex.InCenterZone:
                            // Example: a player in the red camp heading to (150, 150) in the
                            // center. The check runs from m_redTransPos_2, and the list becomes
                            // [m_redTransPos_1, (150, 150)].
                            if (IsCanPathTo(GetVect3(m_redTransPos_2), GetVect3(x, y)))
                            {
                                m_shiLiZhanPathList.Add(m_redTransPos_1);
                                m_shiLiZhanPathList.Add(new Vector2(x, y));
                                vIsFindPossiblePath = true;
                            }
                            break;
                        case EPosIndex.InBlueCamp:
                            if (IsCanPathTo(GetVect3(m_blueTransPos_1), GetVect3(x, y)))
                            {
                                m_shiLiZhanPathList.Add(m_redTransPos_1);
                                m_shiLiZhanPathList.Add(m_blueTransPos_2);
                                m_shiLiZhanPathList.Add(new Vector2(x, y));
                                vIsFindPossiblePath = true;
                            }
                            break;
                    }
                }
                break;
            
            case EPosIndex.InBlueCamp:
                {
                    switch (vDstPosIndex)
                    {
                        case EPosIndex.InRedCamp:
                            if (IsCanPathTo(GetVect3(m_redTransPos_1), GetVect3(x, y)))
                            {
                                m_shiLiZhanPathList.Add(m_blueTransPos_1);
                                m_shiLiZhanPathList.Add(m_redTransPos_2);
                                m_shiLiZhanPathList.Add(new Vector2(x, y));
                                vIsFindPossiblePath = true;
                            }
                            break;
                        case EPosIndex.InCenterZone:
                            if (IsCanPathTo(GetVect3(m_blueTransPos_2), GetVect3(x, y)))
                            {
                                m_shiLiZhanPathList.Add(m_blueTransPos_1);
                                m_shiLiZhanPathList.Add(new Vector2(x, y));
                                vIsFindPossiblePath = true;
                            }
                            
                            break; 
                    }
                }
                break;
            
            case EPosIndex.InCenterZone:
                {
                    switch (vDstPosIndex)
                    {
                        case EPosIndex.InCenterZone:
                            break;
                        
                        case EPosIndex.InRedCamp:
                            if (IsCanPathTo(GetVect3(m_redTransPos_1), GetVect3(x, y)))
                            {
                                m_shiLiZhanPathList.Add(m_redTransPos_2);
                                m_shiLiZhanPathList.Add(new Vector2(x, y));
                                vIsFindPossiblePath = true;
                            }
                            break;
                        
                        case EPosIndex.InBlueCamp:
                            if (IsCanPathTo(GetVect3(m_blueTransPos_1), GetVect3(x, y)))
                            {
                                m_shiLiZhanPathList.Add(m_blueTransPos_2);
                                m_shiLiZhanPathList.Add(new Vector2(x, y));
                                vIsFindPossiblePath = true;
                            }
                            break;
                    }
                }
                break;
        }

        // Only a found route starts the first leg.
        if (vIsFindPossiblePath)
        {
            StartShiLiPregmentMove();
        }
    }

    // 获取vector3
    private Vector3 GetVect3(Vector2 vecPos)
    {
        // The terrain height at (x, z) places the 2D point on the ground so that
        // NavMesh.CalculatePath gets a surface point.
        float vHeight = GameManager.gameManager.ActiveScene.GetTerrainHeight(new Vector3(vecPos.x, 0, vecPos.y));
        return new Vector3(vecPos.x, vHeight, vecPos.y);
    }
    
    // 获取vector3
    private Vector3 GetVect3(float x, float z)
    {
        float vHeight = GameManager.gameManager.ActiveScene.GetTerrainHeight(new Vector3(x, 0, z));
        return new Vector3(x, vHeight, z);
    }
    
    // 判断两点是否可以直接寻路
    private bool IsCanPathTo(Vector3 from, Vector3 to)
    {
        UnityEngine.AI.NavMeshPath navMeshPath = new NavMeshPath();
        NavMesh.CalculatePath(from, to, NavMesh.AllAreas, navMeshPath);
        // Only a complete path with at least one corner counts; partial or invalid results return
        // false.
        if (navMeshPath.status == NavMeshPathStatus.PathComplete && navMeshPath.corners.Length > 0)
        {
            return true;
        }
        return false;
    }
    
    // 检测位置区域
    private EPosIndex CheckPosIndex(float x, float y)
    {
        // Zones are inclusive rectangles in world x/z: red is x 26–111 with z 187–274, and blue is
        // x 187–274 with z 26–111. Any other point counts as center, so (50, 200) is red, (200,
        // 50) is blue and (150, 150) is center.
        EPosIndex vEPosIndex = EPosIndex.InCenterZone;
        if (x >= 26 && y <= 274 && x <=111 && y >= 187)
        {
            vEPosIndex = EPosIndex.InRedCamp;
        }
        else if (x >= 187 && y <= 111 && x <= 274 && y >= 26)
        {
            vEPosIndex = EPosIndex.InBlueCamp;
        }
        return vEPosIndex;
    }
    
    /// <summary>
    /// Restarts at the first leg of the list that FindPossiblePath just filled.
    /// </summary>
    private void StartShiLiPregmentMove()
    {
        m_nShiLiZhanTargetPointIdx = 0;
        ContinueShiLiPregmentMove();
    }

    /// <summary>
    /// Used when a direct path works, to drop any leftover route.
    /// </summary>
    public void ClearShiLiMove()
    {
        m_nShiLiZhanTargetPointIdx = 0;
        m_shiLiZhanPathList.Clear();
    }

    /// <summary>
    /// Each call starts the leg at the current index with arrival distance 0 and then advances the
    /// index. Once every leg has been used, it returns without moving.
    /// </summary>
    public void ContinueShiLiPregmentMove()
    {
        if (m_nShiLiZhanTargetPointIdx >= m_shiLiZhanPathList.Count)
        {
            return;
        }

        Vector2 vPosition = m_shiLiZhanPathList[m_nShiLiZhanTargetPointIdx];
        AutoSearchPoint destination = new AutoSearchPoint(GameManager.gameManager.RunningScene, new Vector3(vPosition.x, 0, vPosition.y), -1);
        GameManager.gameManager.AutoSearch.BuildPath(destination, true, true, 0, ShiLiZhanAutoMoveOnEnd, new object[2]);
        m_nShiLiZhanTargetPointIdx++;
    }

    /// <summary>
    /// Checks run in a fixed order and stop at the first failure: dead player, null scene, same
    /// scene and instance, level, YuanShen level with power, pending world transfer, then the
    /// player's own transmit check. Tips appear only when bNeedTips is set, and the null-scene
    /// check and the last two never show one.
    /// </summary>
    public bool CheckChangeSceneCondition(FB_SceneClass vSceneClass, bool bNeedTips, int nSceneInstId = -1)
    {
        if (MainPlayer != null && MainPlayer.IsDie())
        {
            if (bNeedTips)
            {
                MessageTipManager.ShowTips(11004); // 死亡状态不能传送
            }
            return false;
        }
        
        if (vSceneClass == null)
        {
            return false;
        }

        if (GameManager.gameManager.RunningScene == vSceneClass.SceneID)
        {
            // A negative nSceneInstId refuses the current scene outright. With an id, only the
            // instance the player is already in is refused, so another instance of the same scene
            // passes.
            if (nSceneInstId < 0 || GameManager.gameManager.PlayerDataPool.CurSceneInstId == nSceneInstId)
            {
                if (bNeedTips)
                {
                    MessageTipManager.ShowTips(11000); // 不能切换到自己所在的场景
                }
                return false;
            }
        }

        if (GameManager.gameManager.PlayerDataPool.AttrData.Level < vSceneClass.LevelLimit)
        {
            if (bNeedTips)
            {
                MessageTipManager.ShowTips(11002, Utils.GetLvlString(vSceneClass.LevelLimit, true)); // 等级不够，不能切换到该场景
            }
            return false;
        }
        
        // Fails only when both the YuanShen level and the combat value are below their limits;
        // meeting either one passes.
        if (GameManager.gameManager.PlayerDataPool.YuanShenData.YuanShenLevel < vSceneClass.YuanShenLevelLimit && 
            GameManager.gameManager.PlayerDataPool.AttrData.CombatValue < vSceneClass.PowerLimit)
        {
            if (bNeedTips)
            {
                MessageTipManager.ShowTips(650001, vSceneClass.YuanShenLevelLimit, vSceneClass.PowerLimitShow); // 不能切换到该场景
            }
            return false;
        }
        
        if (GameManager.gameManager.PlayerDataPool.MiniMapData.m_isRequestWorldTrans)
        {
            return false;
        }

        if (!Singleton<ObjManager>.Instance.MainPlayer.IsCanTransmit(vSceneClass.SceneID))
        {
            return false;
        }

        return true;
    }
    
    // 获取当前地图地图离线挂机奖励完美ID（礼包展示用）
    public static int GetPerfectGuaJiOffLineId() 
    {
        // Only SceneType 0 rows are considered. Scanning from the end, it returns the first row
        // whose RecMinLv and RecMinDef the player meets. Example: rows A (lv 10) and B (lv 50)
        // with player level 30: B fails, A passes, so A's id is returned.
        List<FB_OfflineReward> vOfflineRewardList = FB_OfflineRewardProvider.Instance.ListData;
        int vMiniMapCount = vOfflineRewardList.Count;
        for (int i = vMiniMapCount - 1; i >= 0; i--)
        {
            FB_OfflineReward vOfflineDataTemp = vOfflineRewardList[i];
            if (vOfflineDataTemp.SceneType != 0)
            {
                continue;
            }
            // The level comes from MainPlayerBaseAttr, while the defence comes from AttrData.
            if (GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level >= vOfflineDataTemp.RecMinLv
                && GameManager.gameManager.PlayerDataPool.AttrData.PMDefence >= vOfflineDataTemp.RecMinDef)
            {
                return vOfflineDataTemp.Id;
            }
        }

        int vDefaultOfflineId = -1;
        // Fallback when no row fits: each match overwrites the value, so the last SceneType 0 row
        // in list order wins, or -1 if there is none.
        for (int i = 0; i < vOfflineRewardList.Count; i++)
        {
            var vTempData = vOfflineRewardList[i];
            if (vTempData.SceneType == 0)
            {
                vDefaultOfflineId = vTempData.Id;
            }
        }
        return vDefaultOfflineId;
    }
    
    // 通过离线奖励ID获取场景ID
    public static int GetPerfectGuaJiSceneId()
    {
        // Returns -1 when no offline id exists or no minimap row links to it.
        var vMinimapData = GetPerfectGuaJiMiniMapData();
        if (vMinimapData != null)
        {
            return vMinimapData.Scene;
        }
        return -1;
    }

    public static FB_MiniMap GetPerfectGuaJiMiniMapData()
    {
        // Returns the first minimap row whose OfflineRewardID equals the chosen id, or null.
        int vOfflineId = GetPerfectGuaJiOffLineId();
        if (vOfflineId == -1)
        {
            return null;
        }
        var vMiniMapList = FB_MiniMapProvider.Instance.ListData;
        for (int i = 0; i < vMiniMapList.Count; i++)
        {
            if (vMiniMapList[i].OfflineRewardID == vOfflineId)
            {
                return vMiniMapList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Zone of a faction-war position as classified by CheckPosIndex.
    /// </summary>
    enum EPosIndex
    {
        InRedCamp,
        InBlueCamp,
        InCenterZone
    }
}
