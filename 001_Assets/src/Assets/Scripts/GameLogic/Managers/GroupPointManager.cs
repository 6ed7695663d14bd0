/*
 * Manages collectible group points in the current scene and runs the player's walk-to-and-collect
 * flow for them. InitGroupPoint and the scene/mission loaders create client-side point objects and
 * file them in m_GroupDict by their table id. A click (PickUpGroupPoint) or a batch request
 * (AutoSearchByCollectItemId) records the target in m_CurrentGroupPoint/m_CurrentGroupPointId and
 * asks AutoSearch to build a path. On arrival, either an icon bubble is shown or ExecGroupPoint
 * starts a life-skill progress bar. That bar's start, break and finish callbacks read the recorded
 * current point to play and stop effects, and OnFinish pops the next target from
 * m_cacheFindObjList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ArtifactOprations;
using Shark.Asset;
using Games.GlobeDefine;
using Games.LogicObj;
using UnityEngine;
using Games.AutoFight;

namespace Shark
{
    /// <summary>
    /// Every dictionary and list is created when the instance is constructed. ClearSceneGroupPoint
    /// empties only m_GroupDict and m_RandomGroupDict; it leaves m_SceneGroupDict and the search
    /// queue as they are.
    /// </summary>
    public class GroupPointManager
    {
        //组点池 组点表Id ---- gameObj队列
        private Dictionary<int, List<GameObject>> m_GroupDict = new Dictionary<int, List<GameObject>>();
        //寻路缓存刷新队列
        private List<GameObject> m_cacheFindObjList = new List<GameObject>();
        //任务临时组点池 任务Id ---- gameObj
        private Dictionary<int, Obj_GroupPoint> m_RandomGroupDict = new Dictionary<int, Obj_GroupPoint>();
        //激活任务点  任务ID ---- 场景组点Id
        private Dictionary<int, int> m_SceneGroupDict = new Dictionary<int, int>();
        ///当前正在被采集点
        public Obj_GroupPoint m_CurrentGroupPoint;
        ///当前正在被采集点的GroupPointId
        public int m_CurrentGroupPointId;

        /// <summary>
        /// Holds the effect id that StartEffect played on the main player, or -1 when it played
        /// none. StopEffect stops exactly this id and then resets it to -1.
        /// </summary>
        private int PlayerPlayEffectId = -1;

        /// <summary>
        /// Written by the static ShowCollectProgressBar when a collect skill starts. StopEffect
        /// looks this skill up to stop the animation effect of its start motion.
        /// </summary>
        private int m_SkillId;

        /// 采集组点
        public void PickUpGroupPoint(GameObject go)
        {
            // Clicks are ignored while a skill progress bar is running, so an active collection
            // cannot be restarted or replaced mid-way.
            if (ObjManager.Instance.MainPlayer.IsSkillProgressing)
                return;

            // Resolves the Obj_GroupPoint logic object for the clicked game object through
            // ObjFactory; a null result ends the click with no effect.
            Obj_GroupPoint vObjGroupPoint =
                ObjFactory.Inst.CheckAndCreateObj<Obj_GroupPoint>(go);

            if (vObjGroupPoint != null)
            {
                // Hidden points cannot be collected and leave the current target unchanged.
                if (vObjGroupPoint.IsHide)
                    return;

                // Only the model ids and group point ids listed here get effect 304 on selection.
                // Effect 304 is first stopped on the previously current point, so at most one such
                // highlight is kept on when switching between targets.
                if (vObjGroupPoint.ModelID == 980000 || vObjGroupPoint.ModelID == 980001 || vObjGroupPoint.ModelID == 999898 ||
                    vObjGroupPoint.ModelID == 999899 || vObjGroupPoint.GroupPointId == 6008 ||
                    vObjGroupPoint.GroupPointId == 6009 || vObjGroupPoint.GroupPointId == 6010 ||
                    vObjGroupPoint.ModelID == 89003 || vObjGroupPoint.ModelID == 89004 ||
                    vObjGroupPoint.ModelID == 89005)
                {
                    if (m_CurrentGroupPoint != null)
                    {
                        m_CurrentGroupPoint.StopEffect(304, true);
                    }
                    vObjGroupPoint.PlayEffect(304, null, null, 1f);
                }

                // The current target is recorded before the type dispatch. It therefore changes
                // even when the dispatch below does nothing, for example an Artifact point outside
                // stage 3 or a type not listed.
                m_CurrentGroupPoint = vObjGroupPoint;
                m_CurrentGroupPointId = vObjGroupPoint.GroupPointId;
                FB_GroupPoint vGroupPoint =
                    FB_GroupPointProvider.Instance.GetDataById(
                        vObjGroupPoint.GroupPointId);

                if (vGroupPoint != null)
                {
                    // Only the x and z of the object's position are used, so the path target is a
                    // ground point in the running scene.
                    AutoSearchPoint endPoint = new AutoSearchPoint(
                        GameManager.gameManager.RunningScene,
                        go.transform.position.x,
                        go.transform.position.z);

                    // The table's Type column picks the approach. Plain gathering types always
                    // path with mount and fly enabled, and types not listed here do nothing after
                    // the target is recorded.
                    switch ((ELifeSkillType) vGroupPoint.Type)
                    {
                        case ELifeSkillType.Gather:
                        case ELifeSkillType.Catch:
                        case ELifeSkillType.Choping:
                        case ELifeSkillType.Lumbers:
                        case ELifeSkillType.Ore:
                        case ELifeSkillType.Herb:
                        case ELifeSkillType.Fish:
                            GotoPickupGroupPoint(
                                endPoint, true, true, vObjGroupPoint, null);
                            break;

                        // In a destiny copy scene an Artifact point can be approached only when
                        // CopySceneStage is 3; outside such scenes it always proceeds.
                        case ELifeSkillType.Artifact:
                            //改变玩法， 罗盘地点需要先做任务解锁，再前往浮出的宝藏点采集
                            if (GameManager.gameManager.TheDestinyManager.IsDestinyCopyScene(
                                    GameManager.gameManager.RunningScene) &&
                                GameManager.gameManager.PlayerDataPool.CopySceneStage != 3)
                            {
                                break;
                            }

                            GotoPickUpMissionPoint(endPoint, vObjGroupPoint);
                            break;

                        // Rune points take their mount and fly flags from the mission row attached
                        // to the point.
                        case ELifeSkillType.Rune:
                            GotoPickUpMissionPoint(endPoint, vObjGroupPoint);
                            break;
                        case ELifeSkillType.PickMedicine:
                            GotoPickUpTuTeng(endPoint, vObjGroupPoint);
                            break;
                        case ELifeSkillType.GuildBattle:
                            GotoPickUpGuildBattleFlag(endPoint, vObjGroupPoint, go);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Turns a life-skill type into the skill id and the target id that the skill expects, then
        /// opens the progress bar. The target id is MissionId for Rune, SceneGroupPointId for
        /// Artifact and ServerID for every other handled type. Lumbers and Ore share one skill id,
        /// and unhandled types return without any bar.
        /// </summary>
        private void ExecGroupPoint(ELifeSkillType eLifeSkillType, Obj_GroupPoint vObjGroupPoint,
            ProgressBarLogic.ProgressDelegate breakDelegate, ProgressBarLogic.ProgressDelegate finishDelegate)
        {
            int id = 0;
            ELifeSkillId skillId = 0;

            switch (eLifeSkillType)
            {
                case ELifeSkillType.PickMedicine:
                    id = vObjGroupPoint.ServerID;
                    skillId = ELifeSkillId.ELSI_PICKMEDICINE;
                    break;
                case ELifeSkillType.Artifact:
                    id = vObjGroupPoint.SceneGroupPointId;
                    skillId = ELifeSkillId.ELSI_ARTIFACT;
                    break;
                case ELifeSkillType.Rune:
                    id = vObjGroupPoint.MissionId;
                    skillId = ELifeSkillId.ELSI_RUNE;
                    break;
                case ELifeSkillType.GuildBattle:
                    id = vObjGroupPoint.ServerID;
                    skillId = ELifeSkillId.ELSI_GUILD_BATTLE;
                    break;
                case ELifeSkillType.Gather:
                    id = vObjGroupPoint.ServerID;
                    skillId = ELifeSkillId.ELSI_GROUP_POINT_GATHER;
                    break;

                case ELifeSkillType.Catch:
                    id = vObjGroupPoint.ServerID;
                    skillId = ELifeSkillId.ELSI_GROUP_POINT_CATCH;
                    break;

                case ELifeSkillType.Choping:
                    id = vObjGroupPoint.ServerID;
                    skillId = ELifeSkillId.ELSI_GROUP_POINT_CHOPING;
                    break;

                case ELifeSkillType.Lumbers:
                case ELifeSkillType.Ore:
                    id = vObjGroupPoint.ServerID;
                    skillId = ELifeSkillId.ELSI_GROUP_POINT_LOGLUMBERS;
                    break;
                case ELifeSkillType.Herb:
                    id = vObjGroupPoint.ServerID;
                    skillId = ELifeSkillId.ELSI_GROUP_POINT_GUILD_HERB;
                    break;
                case ELifeSkillType.Fish:
                    id = vObjGroupPoint.ServerID;
                    skillId = ELifeSkillId.ELSI_GROUP_POINT_GUILD_FISH;
                    break;
                default:
                    return;
            }

            // OnProgressStart is passed as the init delegate, so player and point effects begin
            // when the bar actually starts rather than when the path ends.
            ShowCollectProgressBar(skillId, id, breakDelegate, finishDelegate, OnProgressStart);
        }

        /// 采集宝物点
        private void GotoPickUpMissionPoint(
            AutoSearchPoint endPoint, Obj_GroupPoint vObjGroupPoint)
        {
            // A MissionId of -1 means no mission is bound to the point; the click then produces no
            // path. The same is true when the mission row is missing.
            int nMissionId = vObjGroupPoint.MissionId;

            if (nMissionId != -1)
            {
                FB_MissionBase vMissionBase =
                    FB_MissionBaseProvider.Instance.GetDataById(nMissionId);

                if (vMissionBase != null)
                {
                    GotoPickupGroupPoint
                    (
                        endPoint,
                        vMissionBase.IsUseMount,
                        vMissionBase.IsUseFlyPath,
                        vObjGroupPoint,
                        null
                    );
                }
            }
        }

        //采集行会战国旗
        private void GotoPickUpGuildBattleFlag(AutoSearchPoint endPoint, Obj_GroupPoint vObjGroupPoint,
            GameObject go = null)
        {
            // The point object itself decides whether a guild battle flag can be taken. If it
            // cannot, nothing happens and no tip is shown here.
            if (!vObjGroupPoint.CanPickUpGuildBattleFlag())
            {
                return;
            }

            // This is the only route that passes the game object, which makes GotoPickupGroupPoint
            // spawn the spreading circle effect on the point.
            GotoPickupGroupPoint(endPoint, true, true, vObjGroupPoint, go);
        }

        //采集土藤
        private void GotoPickUpTuTeng(AutoSearchPoint endPoint, Obj_GroupPoint vObjGroupPoint)
        {
            // The point object decides whether the PickMedicine point is available. When it is
            // not, the click is dropped silently.
            if (!vObjGroupPoint.CanPickUpTuTeng())
            {
                return;
            }

            GotoPickupGroupPoint(endPoint, true, true, vObjGroupPoint);
        }

        /// <summary>
        /// Shared path builder for every click route. It checks team-ship state and, for ids
        /// 6008–6010, the guild refine caps, then starts AutoSearch. The arrival callback is chosen
        /// by whether the table row has an icon.
        /// </summary>
        private void GotoPickupGroupPoint(
            AutoSearchPoint endPoint,
            bool bIsUseFly,
            bool bIsUseMount,
            Obj_GroupPoint vGroupPoint,
            GameObject go = null)
        {
            // While the main player is in a team ship, no pathing starts and no tip is shown.
            if (ObjManager.Instance.MainPlayer.IsInTeamShip())
                return;

            FB_GroupPoint vGroupPointBase =
                FB_GroupPointProvider.Instance.GetDataById(vGroupPoint.GroupPointId);

            if (vGroupPointBase != null && vGroupPoint != null)
            {
                //公会炼化檀香木检查
                if (vGroupPoint.GroupPointId == 6008 || vGroupPoint.GroupPointId == 6009 || vGroupPoint.GroupPointId == 6010)
                {
                    // For the guild refine points, a MissionEventId anywhere in 200–300 inclusive
                    // blocks collection silently.
                    if (GameManager.gameManager.PlayerDataPool.MissionEventId >= 200 &&
                        GameManager.gameManager.PlayerDataPool.MissionEventId <= 300)
                    {
                        return;
                    }

                    // Base caps for the three refine tiers. Each cap is raised by the VIP bonus
                    // read from VIPLimit rows 25, 26 and 27 at the player's VIP level, but only
                    // when that row exists and the level is within its list.
                    int vip0Num = 7;
                    int vip5Num = 5;
                    int vip10Num = 2;
                    int vipLimit = 0;

                    FB_VIPLimit denfaultCount = FB_VIPLimitProvider.Instance.GetDataById(25);
                    FB_VIPLimit vip5Count = FB_VIPLimitProvider.Instance.GetDataById(26);
                    FB_VIPLimit vip10Count = FB_VIPLimitProvider.Instance.GetDataById(27);

                    if (denfaultCount != null)
                    {
                        int vipLvl = GameManager.gameManager.PlayerDataPool.VipLvl;
                        if (vipLvl >= 0 && vipLvl < denfaultCount.VIPListLength)
                        {
                            vipLimit = denfaultCount.GetVIPList(vipLvl);
                        }
                    }

                    vip0Num += vipLimit;

                    if (vip5Count != null)
                    {
                        int vipLvl = GameManager.gameManager.PlayerDataPool.VipLvl;
                        if (vipLvl >= 0 && vipLvl < vip5Count.VIPListLength)
                        {
                            vipLimit = vip5Count.GetVIPList(vipLvl);
                        }
                    }

                    vip5Num += vipLimit;

                    if (vip10Count != null)
                    {
                        int vipLvl = GameManager.gameManager.PlayerDataPool.VipLvl;
                        if (vipLvl >= 0 && vipLvl < vip10Count.VIPListLength)
                        {
                            vipLimit = vip10Count.GetVIPList(vipLvl);
                        }
                    }

                    vip10Num += vipLimit;

                    //上限
                    var allNum = vip0Num + vip5Num + vip10Num;
                    //总数
                    var totalNum = GameManager.gameManager.GuildManager.GuildRefineForce.HighNum +
                                   GameManager.gameManager.GuildManager.GuildRefineForce.MidNum +
                                   GameManager.gameManager.GuildManager.GuildRefineForce.LowNum;

                    // When the clicked tier has reached its cap, the path is refused. Tip 10321 is
                    // shown if the three tiers together reached allNum, otherwise 10320. Example:
                    // HighNum 3, MidNum 2, LowNum 4 on 6008 with caps 8/6/3 is blocked, and the
                    // total 9 < 17 shows 10320.
                    if ((vGroupPoint.GroupPointId == 6008 && GameManager.gameManager.GuildManager.GuildRefineForce.HighNum >= vip10Num) ||
                        (vGroupPoint.GroupPointId == 6009 && GameManager.gameManager.GuildManager.GuildRefineForce.MidNum >= vip5Num) ||
                        (vGroupPoint.GroupPointId == 6010 && GameManager.gameManager.GuildManager.GuildRefineForce.LowNum >= vip0Num))
                    {
                        if (totalNum >= allNum)
                        {
                            MessageTipManager.ShowTips(10321);
                        }
                        else
                        {
                            MessageTipManager.ShowTips(10320);
                        }

                        return;
                    }
                }

                // The circle effect is parented to the child named "EffectPoint" under the clicked
                // object.
                if (go != null)
                {
                    var resPath = "WSPlayer/WSPublic/7_public_points_02"; //圆形扩散效果
                    EffectManager.Instance.CreateEffect(resPath, go.transform.Find("EffectPoint").gameObject, 0);
                }

                // An IconPath of "Nil" means the point has no collect bubble. Arrival then starts
                // collection directly instead of showing an icon first.
                if (!"Nil".Equals(vGroupPointBase.IconPath))
                {
                    // The point is passed as the single callback argument, and ShowCollectItemIcon
                    // reads it back from objects[0]. StopRange from the table sets how close the
                    // path stops.
                    GameManager.gameManager.AutoSearch.BuildPath(
                        endPoint,
                        bIsUseMount,
                        bIsUseFly,
                        vGroupPointBase.StopRange,
                        ShowCollectItemIcon,
                        vGroupPoint);
                }
                else
                {
                    // The four trailing arguments reach the callback as objects[0..3]. They are
                    // the point, its id, and the break and finish delegates. OnSingleFinish is
                    // used rather than OnFinish, so a clicked point never chains to the batch
                    // queue.
                    GameManager.gameManager.AutoSearch.BuildPath(
                        endPoint,
                        bIsUseMount,
                        bIsUseFly,
                        vGroupPointBase.StopRange,
                        OnAutoSearchFinish_CollectItem_Single,
                        vGroupPoint,
                        vGroupPoint.GroupPointId,
                        new ProgressBarLogic.ProgressDelegate(OnBreak),
                        new ProgressBarLogic.ProgressDelegate(OnSingleFinish));
                }
            }
            else
            {
                // Shown when the table row for the point is missing.
                MessageTipManager.ShowTips(11408);
            }
        }

        /// <summary>
        /// Starts a batch of count collections of one group point id. GenerateOrderObj fills the
        /// queue nearest-first, and FindNextGroupPoint starts the first path; each later one is
        /// started by OnFinish. A count of zero or less leaves the existing queue untouched.
        /// </summary>
        public void AutoSearchByCollectItemId(bool isUseFlyPath, bool isUseMount, int nGroupPointId, int count)
        {
            if (count <= 0)
            {
                return;
            }

            GenerateOrderObj(nGroupPointId, count);
            FindNextGroupPoint(isUseFlyPath, isUseMount);
        }

        //收集物品寻路完成回调(单)
        private void OnAutoSearchFinish_CollectItem_Single(params object[] objects)
        {
            var vObjGroupPoint = objects[0] as Obj_GroupPoint;
            ProgressBarLogic.ProgressDelegate finishDelegate = null;
            ProgressBarLogic.ProgressDelegate breakDelegate = null;
            // Convert.ToInt32 accepts the boxed id; it throws if objects[1] is not convertible.
            int groupPointId = Convert.ToInt32(objects[1]);

            // The delegates are read only when more than three arguments were passed; otherwise
            // the progress bar gets null break and finish callbacks.
            if (objects.Length > 3)
            {
                if (objects[2] != null)
                    breakDelegate = objects[2] as ProgressBarLogic.ProgressDelegate;

                if (objects[3] != null)
                    finishDelegate = objects[3] as ProgressBarLogic.ProgressDelegate;
            }

            if (vObjGroupPoint != null)
            {
                // The point's game object has been destroyed between path start and arrival, so
                // the target is reported as gone.
                if (vObjGroupPoint.gameObject == null)
                {
                    MessageTipManager.ShowTips(11408);
                    return;
                }

                // In destiny copy scenes collection needs an empty temporary backpack and at least
                // 5 free slots in the main backpack. Example: 4 free slots shows tip 160063 and no
                // bar opens.
                if (GameManager.gameManager.TheDestinyManager.IsDestinyCopyScene(GameManager.gameManager.RunningScene))
                {
                    if (GameManager.gameManager.PlayerDataPool.TmpBackPack.ItemList.Count > 0)
                    {
                        MessageTipManager.ShowTips(11633);
                        return;
                    }

                    if (GameManager.gameManager.PlayerDataPool.BackPack.GetCanContainerSize() < 5)
                    {
                        MessageTipManager.ShowTips(160063);
                        return;
                    }
                }

                Obj_MainPlayer vObjMainPlayer = ObjManager.Instance.MainPlayer;

                if (vObjMainPlayer != null)
                {
                    // The player turns to the point before the skill starts, so the collect
                    // animation faces the target.
                    vObjMainPlayer.FaceTo(vObjGroupPoint.Position);
                    var vGroupPoint = FB_GroupPointProvider.Instance.GetDataById(vObjGroupPoint.GroupPointId);

                    if (vGroupPoint != null)
                        ExecGroupPoint((ELifeSkillType)vGroupPoint.Type, vObjGroupPoint, breakDelegate, finishDelegate);
                }
            }
            else
            {
                // With no point object, the table's DelDict text is shown when set (not -1),
                // otherwise tip 11408. A progress-bar notify event with null is then fired. When
                // the id is -1 nothing at all is shown.
                if (groupPointId != -1)
                {
                    FB_GroupPoint vGroupPoint =
                        FB_GroupPointProvider.Instance.GetDataById(groupPointId);

                    if (vGroupPoint != null && vGroupPoint.DelDict != -1)
                    {
                        MessageTipManager.ShowTips(vGroupPoint.DelDict);
                    }
                    else
                    {
                        MessageTipManager.ShowTips(11408);
                    }

                    CEventManager.Instance.FireEvent(
                        EEventType.Event_ProgressBarOpenNotify, null);
                }
            }
        }

        /// <summary>
        /// 根据组点类型和数量生成有序的组点，只生成最近的N个
        /// </summary>
        private void GenerateOrderObj(int nGroupPointId, int nCount)
        {
            // The queue is replaced on every call before the id is checked, so an unknown id also
            // cancels any batch still pending.
            m_cacheFindObjList = new List<GameObject>();
            List<GameObject> tmpList;

            if (!m_GroupDict.TryGetValue(nGroupPointId, out tmpList))
            {
                return;
            }

            if (tmpList.Count > 0)
            {
                m_cacheFindObjList.AddRange(tmpList);
                Vector3 vPos = ObjManager.Instance.MainPlayer.Position;
                //列表第一位永远是离主角最近的一个obj
                m_cacheFindObjList.Sort((g1, g2) =>
                {
                    var d = MyUtility.GetDistance2D(vPos, g1.transform.position) -
                            MyUtility.GetDistance2D(vPos, g2.transform.position);
                    return (int)d;
                });

                // Missing entries are filled by repeating the farthest (last) object. Example: two
                // objects and nCount 5 give [near, far, far, far, far].
                if (nCount > m_cacheFindObjList.Count)//需要寻路几次
                {
                    for (int i = m_cacheFindObjList.Count; i < nCount; ++i)
                    {
                        m_cacheFindObjList.Add(m_cacheFindObjList[m_cacheFindObjList.Count - 1]);
                    }
                }
                else if (nCount < m_cacheFindObjList.Count)
                {
                    // Extra entries are cut from the far end. Example: five objects and nCount 2
                    // keep only the two nearest.
                    m_cacheFindObjList.RemoveRange(nCount, m_cacheFindObjList.Count - nCount);
                }
            }
        }

        //单个组点寻路完成后，寻路下一个组点列表中的组点
        private void FindNextGroupPoint(bool isUseMount, bool isUseFlyPath)
        {
            // Each call starts at most one path and consumes the queue head. With an empty queue
            // it does nothing, which ends the batch.
            if (m_cacheFindObjList.Count > 0)
            {
                var gameObj = m_cacheFindObjList[0];

                // Unity's bool conversion is false for destroyed objects. Such an entry is
                // skipped, still removed below, and no path starts on this call.
                if (gameObj)
                {
                    Obj_GroupPoint vObjGroupPoint = ObjFactory.Inst.CheckAndCreateObj<Obj_GroupPoint>(gameObj);
                    if (vObjGroupPoint != null)
                    {
                        if (vObjGroupPoint.gameObject == null)
                        {
                            return;
                        }

                        // Recorded before pathing so that the effect callbacks and OnFinish act on
                        // this point.
                        m_CurrentGroupPoint = vObjGroupPoint;
                        m_CurrentGroupPointId = vObjGroupPoint.GroupPointId;

                        FB_GroupPoint vGroupPoint = FB_GroupPointProvider.Instance.GetDataById(vObjGroupPoint.GroupPointId);

                        if (vGroupPoint != null)
                        {
                            var isUseCollectUI = !"Nil".Equals(vGroupPoint.IconPath);
                            AutoSearchPoint endPoint = new AutoSearchPoint(GameManager.gameManager.RunningScene, gameObj.transform.position.x, gameObj.transform.position.z);
                            if (isUseCollectUI)
                            {
                                // Within 3.5 units the bubble is shown at once without pathing;
                                // otherwise the path stops at a fixed range of 2 rather than the
                                // table's StopRange.
                                if (MyUtility.GetDistance2D(ObjManager.Instance.MainPlayer.Position, endPoint.Position) > 3.5)
                                {
                                    GameManager.gameManager.AutoSearch.BuildPath(endPoint, isUseMount, isUseFlyPath, 2, ShowCollectItemIcon, vObjGroupPoint);
                                }
                                else
                                {
                                    ShowCollectItemIcon(vObjGroupPoint);
                                }
                            }
                            else
                            {
                                // Unlike the click route, this passes OnFinish, so a completed
                                // collection schedules the next queued point.
                                GameManager.gameManager.AutoSearch.BuildPath(
                                    endPoint,
                                    isUseMount,
                                    isUseFlyPath,
                                    2,
                                    OnAutoSearchFinish_CollectItem_Single,
                                    vObjGroupPoint,
                                    vObjGroupPoint.GroupPointId,
                                    new ProgressBarLogic.ProgressDelegate(OnBreak),
                                    new ProgressBarLogic.ProgressDelegate(OnFinish));
                            }
                        }
                    }
                }

                // The head is removed once a path or bubble has been started for it, or when its
                // object is already destroyed.
                m_cacheFindObjList.RemoveAt(0);
            }
        }

        /// <summary>
        /// Shared by AutoSearch arrival and direct calls. In both cases the point arrives as
        /// objects[0]; the params array wraps a single argument.
        /// </summary>
        private void ShowCollectItemIcon(params object[] objects)
        {
            var vObjGroupPoint = objects[0] as Obj_GroupPoint;
            if (vObjGroupPoint != null)
                ShowIconUI(vObjGroupPoint, false);
        }

        /// <summary>
        /// 显示金色宝箱
        /// </summary>
        public void ShowGoldServerBox(params object[] objects)
        {
            // objects[0] must be a boxed int server id. A scene object that is not a group point
            // is ignored; a group point goes through the same flow as a player click.
            int serverId = (int)objects[0];
            var targetGameObj = ObjManager.Instance.FindObjInScene(serverId);
            if (targetGameObj != null)
            {
                var groupPoint = targetGameObj as Obj_GroupPoint;
                if (groupPoint != null)
                    PickUpGroupPoint(groupPoint.gameObject);
            }
        }

        /// <summary>
        /// Fires the collect-bubble event with the icon and an argument array laid out for
        /// OnAutoSearchFinish_CollectItem_Single. Clicking the bubble runs that handler with
        /// OnFinish as finish delegate, so bubble-started collections chain to the batch queue.
        /// </summary>
        private void ShowIconUI(Obj_GroupPoint vObjGroupPoint, bool m_bDisableByClick)
        {
            if (vObjGroupPoint != null)
            {
                object[] objs = new object[]
                {
                    vObjGroupPoint,
                    vObjGroupPoint.GroupPointId,
                    new ProgressBarLogic.ProgressDelegate(OnBreak),
                    new ProgressBarLogic.ProgressDelegate(OnFinish)
                };

                var vGroupPoint = FB_GroupPointProvider.Instance.GetDataById(vObjGroupPoint.GroupPointId);
                var iconPath = string.Empty;

                //这里拿策划配置统一处理(背包满了，从服务器拿不到任何消息)
                if (vObjGroupPoint.GroupPointId == 503 &&
                    GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_DIGGING_GOLD_MINE) % 1000 <= 0)
                {
                    MessageTipManager.ShowTips(3607);
                    return;
                }

                // The bubble icon comes from the progress-base row named by the group point. The
                // icon stays an empty string when that row is missing.
                var base1 = FB_ProgressBaseProvider.Instance.GetDataById(vGroupPoint.ProgressBase);

                if (base1 != null)
                {
                    iconPath = base1.Icon;
                }

                // 点击气泡， 自动采集
                CEventManager.Instance.FireEvent(
                    EEventType.Event_ShowCollectIcon, m_bDisableByClick, iconPath,
                    new GroupPointCollectLogic.CollectItemClickDelegate(OnAutoSearchFinish_CollectItem_Single), objs);
            }
            else
            {
                // 没开始收集， 进度条关闭
                CEventManager.Instance.FireEvent(
                    EEventType.Event_ProgressBarOpenNotify, null);
            }
        }

        /// <summary>
        /// 进度条开始
        /// </summary>
        public void OnProgressStart()
        {
            StartEffect();

            var currScene = FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.RunningScene);
            if (currScene == null)
            {
                return;
            }

            if (currScene.IsArtifact)
            {
                if (m_CurrentGroupPoint != null)
                {
                    var groupRoot = m_CurrentGroupPoint.ModelNode.transform.childCount > 0 ? m_CurrentGroupPoint.ModelNode.transform.GetChild(0) : null;
                    if (groupRoot == null)
                    {
                        groupRoot = m_CurrentGroupPoint.ModelNode.transform; //没有node节点特殊处理
                    }

                    ObjManager.Instance.MainPlayer.FaceTo(groupRoot.position);
                }
            }
        }

        /// <summary>
        /// 进度条打断
        /// </summary>
        public void OnBreak()
        {
            StopEffect();
        }

        /// <summary>
        /// 进度条完成
        /// </summary>
        public void OnFinish()
        {
            OnSingleFinish();

            //寻路下一个物品点
            FB_GroupPoint vGroupPoint =
                FB_GroupPointProvider.Instance.GetDataById(m_CurrentGroupPointId);

            if (vGroupPoint != null && m_CurrentGroupPoint != null && vGroupPoint.FinishedEffectID != -1)
            {
                m_CurrentGroupPoint.PlayEffect(vGroupPoint.FinishedEffectID);
            }

            //销毁宝箱的还在历史采集表中
            StartCoroutineManager.inst.StartCoroutine(FindOnNextFrame());
        }

        /// <summary>
        /// Waits for the end of the frame before the next search starts. The next path always uses
        /// no mount and no fly path, whatever flags the batch began with.
        /// </summary>
        private IEnumerator FindOnNextFrame()
        {
            yield return new WaitForEndOfFrame();
            if (m_cacheFindObjList.Count > 0)
                FindNextGroupPoint(false, false);
        }
        /// <summary>
        /// Returns true when the current point has a finished effect configured (FinishedEffectID
        /// not -1), and in that case stops effect 304 on it first. Returns false when either the
        /// row or the current point is missing.
        /// </summary>
        public bool CheckIfNeedDelayDelete()
        {
            var vGroupPoint = FB_GroupPointProvider.Instance.GetDataById(m_CurrentGroupPointId);

            if (vGroupPoint != null && m_CurrentGroupPoint != null && vGroupPoint.FinishedEffectID != -1)
            {
                m_CurrentGroupPoint.StopEffect(304, true);
                return true;
            }

            return false;
        }

        /// <summary>
        /// 采集 不指单个点或搜索最近点
        /// </summary>
        public void OnSingleFinish()
        {
            StopEffect();

            FB_GroupPoint vGroupPoint =
                FB_GroupPointProvider.Instance.GetDataById(m_CurrentGroupPointId);

            //播放表现
            if (vGroupPoint != null && m_CurrentGroupPoint != null)
            {
                if (vGroupPoint.FinishAnimId != -1)
                    m_CurrentGroupPoint.Play(vGroupPoint.FinishAnimId);

                // Effects are cleared only on points that stay in the scene (IsDelete false) and
                // whose AchieveEffect flag is set.
                if (!vGroupPoint.IsDelete && vGroupPoint.AchieveEffect)
                {
                    m_CurrentGroupPoint.ClearEffect();
                }

                if (vGroupPoint.PStrId != -1)
                    m_CurrentGroupPoint.ShowPaoPao(vGroupPoint.PStrId, vGroupPoint.PLifeTime,
                        vGroupPoint.PShowInChat);

                //检测秘藏副本，当点被销毁的时候
                CheckArtifactCopy(vGroupPoint);
            }
        }

        /// <summary>
        ///  检测秘藏副本，当点被销毁的时候
        /// </summary>
        private void CheckArtifactCopy(FB_GroupPoint vGroupPoint)
        {
            // Only Artifact points with IsDelete set are hidden, and every registered object of
            // that id is hidden, not only the collected one. The id must be in m_GroupDict; the
            // indexer throws KeyNotFoundException when it is not.
            if (vGroupPoint.IsDelete && vGroupPoint.Type == (int)ELifeSkillType.Artifact)
            {
                var vGroupObjList = m_GroupDict[vGroupPoint.Id];

                if (vGroupObjList != null && vGroupObjList.Count > 0)
                {
                    for (int i = 0; i < vGroupObjList.Count; i++)
                    {
                        if (vGroupObjList[i].activeSelf)
                        {
                            vGroupObjList[i].SetActive(false);
                        }
                    }
                }
            }
        }

        //播放自身特效，播放玩家头顶特效
        private void StartEffect()
        {
            // The player effect id is reset before selection, so StopEffect later stops only an
            // effect started by this call.
            PlayerPlayEffectId = -1;
            Obj_MainPlayer vObjPlayer = ObjManager.Instance.MainPlayer;

            if (vObjPlayer == null)
            {
                return;
            }

            FB_GroupPoint vGroupPoint =
                FB_GroupPointProvider.Instance.GetDataById(m_CurrentGroupPointId);

            if (vGroupPoint != null)
            {
                // The blood-awake effect takes precedence over the MenPai-based effects; when its
                // column is -1, no player effect is played.
                if (ObjManager.Instance.MainPlayer.IsBloodAwake)
                {
                    if (vGroupPoint.PlayerInBloodEffect != -1)
                    {
                        vObjPlayer.PlayEffect(vGroupPoint.PlayerInBloodEffect);
                        PlayerPlayEffectId = vGroupPoint.PlayerInBloodEffect;
                    }
                }
                else
                {
                    // MenPai values 10, 20, 30 and 40 each select their own effect column. Any
                    // other value, or a column of -1, plays no player effect.
                    switch (vObjPlayer.MenPai)
                    {
                        case 10:
                            if (vGroupPoint.PlayerKZEffectId == -1)
                                break;

                            vObjPlayer.PlayEffect(vGroupPoint.PlayerKZEffectId);
                            PlayerPlayEffectId = vGroupPoint.PlayerKZEffectId;
                            break;

                        case 20:
                            if (vGroupPoint.PlayerHLEffectId == -1)
                                break;
                            vObjPlayer.PlayEffect(vGroupPoint.PlayerHLEffectId);
                            PlayerPlayEffectId = vGroupPoint.PlayerHLEffectId;
                            break;

                        case 30:
                            if (vGroupPoint.PlayerCKEffectId == -1)
                                break;
                            vObjPlayer.PlayEffect(vGroupPoint.PlayerCKEffectId);
                            PlayerPlayEffectId = vGroupPoint.PlayerCKEffectId;
                            break;

                        case 40:
                            if (vGroupPoint.PlayerYJEffectId == -1)
                                break;
                            vObjPlayer.PlayEffect(vGroupPoint.PlayerYJEffectId);
                            PlayerPlayEffectId = vGroupPoint.PlayerYJEffectId;
                            break;

                        default:
                            break;
                    }
                }

                if (m_CurrentGroupPoint != null)
                {
                    // The point's own effect is played independently of the player effect.
                    if (vGroupPoint.SelfEffectId != -1)
                        m_CurrentGroupPoint.PlayEffect(vGroupPoint.SelfEffectId);
                }
            }
        }

        private void StopEffect()
        {
            Obj_MainPlayer vObjPlayer = ObjManager.Instance.MainPlayer;

            if (vObjPlayer == null)
            {
                return;
            }

            // Uses the skill id recorded by ShowCollectProgressBar to find the start-motion
            // animation and stop its effect.
            FB_SkillEx vSkillEx =
                FB_SkillExProvider.Instance.GetDataById(m_SkillId);

            if (vSkillEx != null)
            {
                FB_Animation vAnimation =
                    FB_AnimationProvider.Instance.GetDataById(vSkillEx.SatrtMotionId);

                if (vAnimation != null)
                {
                    vObjPlayer.AnimLogic.StopAnimEffect(vAnimation);
                }
            }

            // Walking and dead players keep their state. Otherwise the player returns to idle,
            // which in a destiny copy scene is animation 47 and elsewhere the normal state.
            if (vObjPlayer.CurObjAnimState != GameDefine_Globe.OBJ_ANIMSTATE.STATE_WALK &&
                vObjPlayer.CurObjAnimState != GameDefine_Globe.OBJ_ANIMSTATE.STATE_DEATH)
            {
                if (GameManager.gameManager.TheDestinyManager.IsDestinyCopySecneId(
                        GameManager.gameManager.PlayerDataPool.CopySceneId))
                {
                    vObjPlayer.AnimLogic.Play(47);
                }
                else
                {
                    vObjPlayer.SetObjAnimState(GameDefine_Globe.OBJ_ANIMSTATE.STATE_NORMOR, -1, true);
                }
            }

            // The stopped point effect is read from the current point's row at stop time, so it
            // matches StartEffect only while the current point is unchanged.
            FB_GroupPoint vGroupPoint =
                FB_GroupPointProvider.Instance.GetDataById(m_CurrentGroupPointId);

            if (vGroupPoint != null)
            {
                if (PlayerPlayEffectId != -1)
                {
                    vObjPlayer.StopEffect(PlayerPlayEffectId, true);
                    PlayerPlayEffectId = -1;
                }

                if (m_CurrentGroupPoint != null)
                {
                    if (vGroupPoint.SelfEffectId != -1)
                        m_CurrentGroupPoint.StopEffect(vGroupPoint.SelfEffectId, true);
                }
            }
        }

        //通用进度条方法
        public static void ShowCollectProgressBar(ELifeSkillId skillId, int targetId,
            ProgressBarLogic.ProgressDelegate breakDelegate = null,
            ProgressBarLogic.ProgressDelegate finishDelegate = null,
            ProgressBarLogic.ProgressDelegate initDelegate = null)
        {
            Obj_MainPlayer vObjMainPlayer = ObjManager.Instance.MainPlayer;
            if (vObjMainPlayer != null)
            {
                vObjMainPlayer.ActiveSkill((int) skillId, targetId);
                //发送技能开始
                GameManager.gameManager.GroupPointsManager.m_SkillId = (int)skillId;
                CEventManager.Instance.FireEvent(EEventType.Event_SetProgressBarDelegate, initDelegate,
                    breakDelegate,
                    finishDelegate);
            }
        }

        /// 初始化角色场景组点的点
        public void InitSceneGroupPoints()
        {
            // Builds client points for every scene-group-point row of the running scene, then adds
            // the mission-driven points. Existing lists are appended to, so calling this twice
            // without ClearSceneGroupPoint adds another entry per row.
            int nSceneId = GameManager.gameManager.RunningScene;
            var sClass = FB_SceneClassProvider.Instance.GetDataById(nSceneId);

            if (sClass == null)
            {
                return;
            }

            //如果是秘藏副本，由服务器告知
            if (sClass.IsArtifact)
            {
                return;
            }

            List<FB_SceneGroupPoint> vListGroupPoint =
                FB_SceneGroupPointProvider.Instance.ListData;

            for (int i = 0; i < vListGroupPoint.Count; i++)
            {
                FB_SceneGroupPoint vGroupPoint = vListGroupPoint[i];

                if (vGroupPoint != null && vGroupPoint.SceneID == nSceneId)
                {
                    InitGroupPoint(
                        vGroupPoint.GroupPointID, vGroupPoint.Id, 0, 0, -1, true);
                }
            }

            //添加随机特殊组点
            AddRandomGroupPoint();
        }

        /// 初始化秘藏副本组点
        private void InitArtifactSceneGroupPoints()
        {
            var showArtifactId = GameManager.gameManager.PlayerDataPool.ArtifactData.ShowArtifactId;

            var baseRow = FB_ArtifactBaseProvider.Instance.GetDataById(showArtifactId);
            if (baseRow != null)
            {
                FB_SceneGroupPoint vGroupPoint = FB_SceneGroupPointProvider.Instance.GetDataById(baseRow.SceneGroupPointId);
                if (vGroupPoint != null)
                {
                    InitGroupPoint(
                        vGroupPoint.GroupPointID, vGroupPoint.Id, 0f, 0f, -1, false);
                }
            }
        }

        ///创建组点对象
        public GameObject InitGroupPoint(
            int nGroupPointId,
            int nSceneGroupPointId,
            float fPosX = 0,
            float fPosZ = 0,
            int nMissionId = -1,
            bool nChangeScene = false)
        {
            // Creates one client-side point and registers it under the table's Id. Rows not
            // flagged IsOnlyClient create nothing and return null, as does an unknown id.
            FB_GroupPoint vGroupPoint =
                FB_GroupPointProvider.Instance.GetDataById(nGroupPointId);

            if (vGroupPoint == null)
            {
                return null;
            }

            if (vGroupPoint.IsOnlyClient)
            {
                Obj_Group_InitData vGroupData = new Obj_Group_InitData();
                vGroupData.IsClient = true;
                vGroupData.m_nGroupPointId = nGroupPointId;
                vGroupData.m_nSceneGroupId = nSceneGroupPointId;
                vGroupData.m_nMissionId = nMissionId;
                // A server id of -1 marks the object as client-created.
                vGroupData.m_nServerId = -1;
                vGroupData.m_nModelId = vGroupPoint.CharModelID;

                // A scene group id of -1 means the caller's x/z are used with default facing.
                // Otherwise the scene row supplies position and facing, and a missing scene row
                // leaves the defaults.
                if (nSceneGroupPointId == -1)
                {
                    vGroupData.m_fPosX = fPosX;
                    vGroupData.m_fPosZ = fPosZ;
                }
                else
                {
                    FB_SceneGroupPoint vSceneGroupPoint =
                        FB_SceneGroupPointProvider.Instance.GetDataById(nSceneGroupPointId);

                    if (vSceneGroupPoint != null)
                    {
                        vGroupData.m_fPosX = vSceneGroupPoint.PosX;
                        vGroupData.m_fPosZ = vSceneGroupPoint.PosZ;
                        vGroupData.m_fFaceDir = vSceneGroupPoint.FaceDirection;
                    }
                }

                GameObject vGroup =
                    ObjManager.Instance.CreateGroupPointObj(vGroupData);

                //储存
                List<GameObject> vListGameObj;

                // The list for a table id is created on first use; later points with the same id
                // are appended to it.
                if (!m_GroupDict.TryGetValue(vGroupPoint.Id, out vListGameObj))
                {
                    vListGameObj = new List<GameObject>();
                    m_GroupDict.Add(vGroupPoint.Id, vListGameObj);
                }

                vListGameObj.Add(vGroup);

                return vGroup;
            }

            return null;
        }

        /// 已缓存任务队列为基础创建随机任务组
        public void AddRandomGroupPoint(MissionUnit vMissionUnit)
        {
            // At most one random point per mission: a mission already in m_RandomGroupDict is
            // skipped.
            if (!m_RandomGroupDict.ContainsKey(vMissionUnit.MissionId))
            {
                FB_MissionBase vMissionBase =
                    FB_MissionBaseProvider.Instance.GetDataById(vMissionUnit.MissionId);

                if (vMissionBase == null)
                {
                    return;
                }

                //查找搜宝或者 事件任务
                if (vMissionBase.LogicType != 3)
                {
                    //从事件类型找跑环任务做特殊判断
                    if (vMissionBase.LogicType != 14 || vMissionUnit.Param[11] != 109)
                    {
                        return;
                    }
                }

                int vGroupId = GameManager.gameManager.MissionManager.GetGroupPointId(vMissionUnit.MissionId);

                if (vMissionUnit.Param[4] > 0)
                {
                    // Param[4] packs scene, x and z as scene*1000000 + x*1000 + z. Example:
                    // 12034056 gives scene 12, x 34 and z 56. The integer division happens before
                    // conversion to float, so x and z are whole numbers. A value of 0 or less
                    // creates nothing.
                    int nSceneId = vMissionUnit.Param[4] / 1000000;
                    float fX = (vMissionUnit.Param[4] % 1000000) / 1000;
                    float fZ = vMissionUnit.Param[4] % 1000;

                    if (nSceneId != GameManager.gameManager.RunningScene)
                    {
                        return;
                    }

                    GameObject vGroupObj = InitGroupPoint(
                        vGroupId, -1, fX, fZ, vMissionUnit.MissionId);

                    // The mission is recorded only when an object was created, so a failed
                    // creation is tried again on the next call.
                    if (vGroupObj)
                        m_RandomGroupDict.Add(
                            vMissionUnit.MissionId,
                            ObjFactory.Inst.CheckAndCreateObj<Obj_GroupPoint>(vGroupObj));
                }
            }
        }

        /// 初始化有服务器下发需求创建的组点表
        public void AddRandomGroupPoint()
        {
            var missionDict = GameManager.gameManager.MissionManager.Missions.MissionDict;
            var it = missionDict.Values.GetEnumerator();
            while (it.MoveNext())
            {
                var mission = it.Current;
                
                // Only accepted missions create points; other states are skipped.
                if (mission.State == EMission_State.EMS_ACCEPTED)
                {
                    AddRandomGroupPoint(mission);
                }
            }
        }

        /// 摧毁特殊组点
        public void DestoryRandomGroupPoint(int nMissionId)
        {
            Obj_GroupPoint vGroupObj;

            // Removes the mission's point from both dictionaries. The object is destroyed only
            // when its group list exists in m_GroupDict.
            if (m_RandomGroupDict.TryGetValue(nMissionId, out vGroupObj)
                && vGroupObj != null)
            {
                m_RandomGroupDict.Remove(nMissionId);

                //groupDict也删除
                List<GameObject> vGameObjList;

                if (m_GroupDict.TryGetValue(vGroupObj.GroupPointId, out vGameObjList))
                {
                    // The backward loop removes every list entry equal to the point's game object
                    // without skipping items.
                    for (int i = vGameObjList.Count - 1; i >= 0; --i)
                    {
                        if (vGameObjList[i].Equals(vGroupObj.gameObject))
                        {
                            vGameObjList.Remove(vGameObjList[i]);
                        }
                    }

                    UnityEngine.Object.Destroy(vGroupObj.gameObject);
                }
            }
        }

        /// 激活任务组点
        public void ActiveMissionGroupPoint(int nMissionId)
        {
            // Every registered object of the mission's group point id is activated for that
            // mission, not just one.
            var nGroupPointId = GameManager.gameManager.MissionManager.GetGroupPointId(nMissionId);
            List<GameObject> vGameObjList;

            if (m_GroupDict.TryGetValue(nGroupPointId, out vGameObjList))
            {
                for (int i = 0; i < vGameObjList.Count; ++i)
                {
                    Obj_GroupPoint vObjGroupPoint =
                        ObjFactory.Inst.CheckAndCreateObj<Obj_GroupPoint>(vGameObjList[i]);

                    if (vObjGroupPoint != null)
                    {
                        vObjGroupPoint.ActiveMissionGroupPoint(nMissionId);
                    }
                }
            }
        }

        public void AddActiveMissionGroupPointDict(int nMissionId, int nGroupPointId)
        {
            // The first group point id recorded for a mission is kept; later calls for the same
            // mission are ignored.
            if (!m_SceneGroupDict.ContainsKey(nMissionId))
            {
                m_SceneGroupDict.Add(nMissionId, nGroupPointId);
            }
        }

        public void DeAvctiveMissionGroupPoint(int nMissionId)
        {
            int groupPointId;

            // The mission's mapping is removed before its objects are deactivated, so a second
            // call for the same mission does nothing.
            if (m_SceneGroupDict.TryGetValue(nMissionId, out groupPointId))
            {
                //直接删除
                m_SceneGroupDict.Remove(nMissionId);
                List<GameObject> vGameObjList;

                if (m_GroupDict.TryGetValue(groupPointId, out vGameObjList))
                {
                    for (int i = 0; i < vGameObjList.Count; ++i)
                    {
                        Obj_GroupPoint vObjGroupPoint =
                            ObjFactory.Inst.CheckAndCreateObj<Obj_GroupPoint>(vGameObjList[i]);

                        if (vObjGroupPoint != null)
                        {
                            vObjGroupPoint.DeActiveMissionGroupPoint();
                        }
                    }
                }
            }
        }

        /// 清理场景组点
        public void ClearSceneGroupPoint()
        {
            // Removes the factory component and destroys each point object immediately, then
            // empties both point dictionaries. Entries whose component lookup fails are skipped
            // but still dropped by Clear.
            var it = m_GroupDict.GetEnumerator();

            while (it.MoveNext())
            {
                int i = 0;
                Obj_GroupPoint vObjGroupPoint;

                while (i < it.Current.Value.Count)
                {
                    vObjGroupPoint = ObjFactory.Inst.GetComponent<Obj_GroupPoint>(it.Current.Value[i]);

                    if (vObjGroupPoint != null && vObjGroupPoint.gameObject != null)
                    {
                        ObjFactory.Inst.RemoveComponent(vObjGroupPoint);
                        UnityEngine.Object.DestroyImmediate(vObjGroupPoint.gameObject);
                    }

                    ++i;
                }
            }

            it.Dispose();

            m_GroupDict.Clear();
            m_RandomGroupDict.Clear();
        }
    }
}
