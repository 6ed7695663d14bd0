/*
 * Runs a scene object for a group point. Init reads the FB_GroupPoint table row, places the object
 * on the terrain, sets the auto-trigger radius and may start an asynchronous name-board load.
 * InitAnimation and Play start a clip and record any chained follow-up clip, which Update
 * advances. Update also reports the main player entering range for auto-trigger points and clears
 * the trigger flag every 3 seconds so it can fire again. Mission activation switches the collider
 * and default effect, and the CanPickUp methods check the player's camp and the point's owners.
 */
using System.Collections.Generic;
using UnityEngine;
using Games.Scene;
using Games.GlobeDefine;
using Shark;

namespace Games.LogicObj
{
    public class Obj_GroupPoint : Obj
    {

        /// <summary>
        /// Row id in the FB_GroupPoint table; every table lookup in this class uses it.
        /// </summary>
        private int m_GroupPointId;
        private int m_SceneGroupPointId;
        /// <summary>
        /// Set by Init, replaced by ActiveMissionGroupPoint and reset to -1 by
        /// DeActiveMissionGroupPoint.
        /// </summary>
        private int m_nMissionId;
        private Animation_Modle.AnimationLogic m_AnimationLogic = null;
        private Animation m_Objanimation = null;
        private string m_AnimPath;
        /// <summary>
        /// Horizontal trigger radius, half the table Area: an Area of 4 gives 2 units.
        /// </summary>
        private float m_fDistance;
        /// <summary>
        /// Set when the auto-trigger message is sent so it is not sent again every frame; Update
        /// clears it on its 3-second timer.
        /// </summary>
        private bool m_bIsTrigger;
        /// <summary>
        /// Server IDs checked by CanPickUpTuTeng; this class never adds to it, so it is filled
        /// through the Owner property.
        /// </summary>
        private List<int> m_Owner = new List<int>();
        private Shark.ELifeSkillType m_eType;
        private string m_CurAnimName = "";
        /// <summary>
        /// Animation id to play after the clip named m_CurAnimName ends; -1 means nothing is
        /// chained.
        /// </summary>
        private int m_NextAnimId = -1;
        private long m_lLifeEndTime;
        private GameObject m_HeadInfoBoard = null;
        private GroupPointHeadInfo  m_HeadInfo = null;
        /// <summary>
        /// Becomes true once the current clip is seen playing, so the chain does not move on before
        /// the clip has started.
        /// </summary>
        private bool m_PlayCurAnim = false;
        private bool m_IsHide = false;
        /// <summary>
        /// Seconds accumulated toward the 3-second reset of m_bIsTrigger.
        /// </summary>
        private float m_FixedTime = 0;

        public int GroupPointId
        {
            get
            {
                return m_GroupPointId;
            }
        }

        public bool IsHide
        {
            get
            {
                return m_IsHide;
            }
        }

        public int SceneGroupPointId
        {
            get
            {
                return m_SceneGroupPointId;
            }
        }

        public int MissionId
        {
            get
            {
                return m_nMissionId;
            }
        }

        /// <summary>
        /// Returns the list itself rather than a copy, so callers change this object's owners
        /// through it.
        /// </summary>
        public List<int> Owner
        {
            get
            {
                return m_Owner;
            }
        }

        public GameObject HeadInfoBoard
        {
            get
            {
                return m_HeadInfoBoard;
            }
        }

        /// <summary>
        /// Runs three tasks per frame: advancing the animation chain, checking auto-trigger range,
        /// and updating the head info and reset timer.
        /// </summary>
        protected override void Update()
        {
            if (m_AnimationLogic != null && m_NextAnimId >= 0 && m_AnimationLogic.Animation != null)
            {
                // Waiting for the clip to be seen playing first matters: if the clip has not begun
                // yet, IsPlaying is false, and checking only for "not playing" would skip straight
                // to the next clip.
                if (!m_PlayCurAnim)
                {
                    if (m_AnimationLogic.Animation.IsPlaying(m_CurAnimName))
                    {
                        m_PlayCurAnim = true;
                    }
                }
                else
                {
                    if (!m_AnimationLogic.Animation.IsPlaying(m_CurAnimName))
                    {
                        // Play resets m_PlayCurAnim and reads the next link, so the chain
                        // continues until it reaches an animation whose NextAnimId is not
                        // positive.
                        this.Play(m_NextAnimId);
                    }
                }
            }

            // While untriggered, a missing or dead main player returns from Update early, and that
            // also skips the head-info update and the timer for that frame.
            if(m_bIsTrigger == false)
            {
                Obj_MainPlayer player = ObjManager.Instance.MainPlayer;
                if (player == null)
                {
                    return;
                }
                if (player.IsDie())
                {
                    return;
                }
                if (m_eType == Shark.ELifeSkillType.ELST_AutoTrigger)
                {
                    // Compares distance on the XZ plane only, with both heights set to 0; a
                    // distance exactly equal to m_fDistance still triggers.
                    if (MyUtility.GetDistance2D(new Vector3(player.Position.x, 0, player.Position.z), new Vector3(ObjTransform.position.x, 0, ObjTransform.position.z)) <= m_fDistance)
                    {
                        m_bIsTrigger = true;
                        GameManager.Instance.ActiveScene.GroupPointMessage.AddMsg(ServerID, m_GroupPointId);
                    }
                }
            }
            if(m_HeadInfo != null)
            {
                m_HeadInfo.MyUpdate();
            }

            // The timer does not start when a trigger happens, so the flag can clear soon after a
            // trigger; a player who stays in range sends a message roughly every 3 seconds.
            m_FixedTime += Time.deltaTime;
            if (m_FixedTime >= 3)
            {
                //暂时避免进触发区域，传送后却无法正常触发功能采集（特例：三生石等）
                m_FixedTime = 0;
                m_bIsTrigger = false;
            }

            
        }

        /// <summary>
        /// Ignores ids missing from the animation table, and calls made before InitAnimation has
        /// created the animation logic; otherwise the id goes to EnterNextAnima.
        /// </summary>
        public void OnAnimationFinish(int animationID)
        {
            Shark.FB_Animation animation = FB_AnimationProvider.Instance.GetDataById(animationID);
            if(animation == null)
            {
                return;
            }

            if(m_AnimationLogic == null)
            {
                return;
            }
            m_AnimationLogic.EnterNextAnima(animationID);
        }

        #region Obj
        /// <summary>
        /// The billboard update runs after the base late update, once the object's position for the
        /// frame is final.
        /// </summary>
        public override void LateUpdate()
        {
            base.LateUpdate();

            if (m_HeadInfo != null && m_HeadInfo.m_BillBoard != null)
            {
                m_HeadInfo.m_BillBoard.RunUpdate();
            }
        }
        #endregion Obj

        /// <summary>
        /// Returns false and changes nothing on the transform when the group point row is missing.
        /// The name board arrives later through OnLoadNameBoard, so m_HeadInfo may still be null
        /// after this returns true.
        /// </summary>
        public bool Init(Obj_Group_InitData initData)
        {

            if (null == ObjTransform)
            {
                /// control this transform component
                m_ObjTransform = gameObject.transform;
            }

            /// check has data in table
            Shark.FB_GroupPoint tableData = FB_GroupPointProvider.Instance.GetDataById(initData.m_nGroupPointId);
            if (tableData == null)
            {
                return false;
            }

            /// set position
            ObjTransform.position = ActiveScene.GetTerrainPosition(new Vector3(initData.m_fPosX, 0, initData.m_fPosZ));
            /// set direction
            ObjTransform.rotation = Utils.DirServerToClient(initData.m_fFaceDir);
            //设置任务Id
            m_nMissionId = initData.m_nMissionId;
            /// set server id
            ServerID = initData.m_nServerId;
            /// set model id
            ModelID = initData.m_nModelId;
            /// set obj type
            m_ObjType = GameDefine_Globe.OBJ_TYPE.OBJ_GROUPPOINT;
			/// set group point id
			m_GroupPointId = initData.m_nGroupPointId;
            // Stored only to be read through SceneGroupPointId.
            m_SceneGroupPointId = initData.m_nSceneGroupId;
            /// set auto trigger distance
			m_fDistance = tableData.Area / 2f;
            // Only ELST_AutoTrigger uses the range check in Update; GetScenePoint handles
            // ELST_MakeFood.
            m_eType = (Shark.ELifeSkillType)tableData.Type;
            m_bIsTrigger = false;
            m_lLifeEndTime = initData.m_lLifeEndTime;

			// The effect component is added only when absent, and it must exist before InitEffect
			// runs.
			if (null == ObjEffectLogic)
            {
                /// init effect logic
                ObjEffectLogic = CheckAndAddComp<EffectLogic>(this);
            }
            

            /// init effect
            InitEffect();

            if (tableData.IsShowNameBoard)
            {
                //采集道具需要说明
                InitNameBoard();
            }
            m_IsHide = false;

       

            return true;
        }

        /// <summary>
        /// Deactivates the child named "Model" if there is one; m_IsHide is set even when there is
        /// no such child.
        /// </summary>
        public void HideModel()
        {
            Transform modelTransform = null;
            if (ObjTransform.Find("Model") != null)
            {
                modelTransform = ObjTransform.Find("Model");
            }
            if (modelTransform != null)
            {
                modelTransform.gameObject.SetActive(false);
            }

            m_IsHide = true;
        }

        /// <summary>
        /// Needs a child named "Model"; without it no animation logic is created and nothing plays.
        /// InitState runs only if that child has an Animation component.
        /// </summary>
        public void InitAnimation(Shark.FB_CharModel vCharModel)
        {
            Transform modelTransform = null;
            if (gameObject == null)
            { 
                LogModule.DebugLog("GroupPoint is Null:Model id is " + vCharModel.Id);
                return;
            }
            if (ObjTransform.Find("Model") != null)
            {
                modelTransform = ObjTransform.Find("Model");
            }


            if (modelTransform != null)
            {
                m_AnimationLogic = CheckAndAddComp<Animation_Modle.AnimationLogic>(this);
                m_AnimationLogic.CharModelId = vCharModel.Id;
                m_AnimationLogic.AnimResFilePath = vCharModel.AnimPath;
                m_Objanimation = modelTransform.gameObject.GetComponent<Animation>();
                if (m_Objanimation)
                {
                    m_AnimationLogic.InitState(m_Objanimation.gameObject);
                }

                Shark.FB_GroupPoint groupPointTable = FB_GroupPointProvider.Instance.GetDataById(this.GroupPointId);
                if (groupPointTable != null)
                {
                    // A done mission with AchieveAnimId 7 plays 7. An unfinished mission, or an
                    // AchieveAnimId of -1, falls back to InitAnimId, and nothing plays if that is
                    // also -1.
                    if (GameManager.gameManager.MissionManager.IsMissionHaveDone(groupPointTable.MissionId) && groupPointTable.AchieveAnimId != -1)
                    {
                        Play(groupPointTable.AchieveAnimId);
                    }
                    else
                    {
                        if (groupPointTable.InitAnimId != -1)
                        {
                            Play(groupPointTable.InitAnimId);
                        }
                    }           
                }
   
            }
        }

        /// <summary>
        /// m_ModelID is updated before the table check, so an id missing from the table is still
        /// stored while the old model stays. Effects are cleared before the asynchronous reload,
        /// and AsycReloadGroupPointModelOver runs when it ends.
        /// </summary>
        public void ReloadModel(int nModelId)
        {
            m_ModelID = nModelId;
            Shark.FB_CharModel tableData = FB_CharModelProvider.Instance.GetDataById(nModelId);
            if (tableData == null)
            {
                return;
            }
            ClearEffect();

            ObjManager.ReloadModel(gameObject, tableData.ResPath, this, true, tableData.Id, ObjManager.AsycReloadGroupPointModelOver);
        }

        #region 头顶信息板
        /// <summary>
        /// Asynchronous; OnLoadNameBoard receives the created board.
        /// </summary>
        private void InitNameBoard()
        {
            ResourceManager.LoadHeadInfoPrefab(426, gameObject, "GroupPointHeadInfo", OnLoadNameBoard);
        }

        /// <summary>
        /// If a board is already attached, the newly loaded one is unloaded so the object never
        /// holds two boards. A null result is ignored.
        /// </summary>
        private void OnLoadNameBoard(GameObject objNameBoard)
        {
            if (m_HeadInfoBoard)
            {
                ResourceManager.UnLoadHeadInfoPrefab(objNameBoard);
                return;
            }

            if (null != objNameBoard)
            {
                m_HeadInfoBoard = objNameBoard;
                m_HeadInfo = CheckAndAddComp<GroupPointHeadInfo>(this, m_HeadInfoBoard);
                if (m_HeadInfo != null)
                {
                    Shark.FB_GroupPoint initData = FB_GroupPointProvider.Instance.GetDataById(this.GroupPointId);
                    if (initData != null)
                    {
                        m_HeadInfo.SetName(initData.Name);
                    }                  
                    m_HeadInfo.SetLifeEndTime(m_lLifeEndTime);     
                    m_HeadInfo.UpdateScenePoint(GetScenePoint());
                }

                // ShowNameBoard runs before the billboard is assigned, so it skips its own
                // billboard refresh here; the lines below bind the billboard and position it
                // instead.
                ShowNameBoard();
                m_HeadInfo.m_BillBoard = objNameBoard.GetComponent<BillBoard>();           
                m_HeadInfo.m_BillBoard.BindObj = this.gameObject;
                GameManager.gameManager.BillSetAttr(m_HeadInfo.m_BillBoard);
                m_HeadInfo.m_BillBoard.ResetBillBoardPosition();
            }
        }

        /// <summary>
        /// Closes the board when showing is not allowed. Otherwise it activates the board and
        /// refreshes the name, life end time and scene point, which are then current whenever the
        /// board is shown again.
        /// </summary>
        public void ShowNameBoard()
        {
            if (CanShowNameBoard() == false)
            {
                CloseNameBoard();
                return;
            }

            /// 未打开的时候显示（隐藏的物件也刷新）
            if (m_HeadInfoBoard != null && m_HeadInfoBoard.activeSelf == false)
            {
                m_HeadInfoBoard.SetActive(true);
            }

            Shark.FB_GroupPoint initData = FB_GroupPointProvider.Instance.GetDataById(this.GroupPointId);
            if (initData != null)
            {
                m_HeadInfo.SetName(initData.Name);
            }

            m_HeadInfo.SetLifeEndTime(m_lLifeEndTime);          
            m_HeadInfo.UpdateScenePoint(GetScenePoint());

            if (m_HeadInfo.m_BillBoard != null)
            {
                GameManager.gameManager.BillSetAttr(m_HeadInfo.m_BillBoard);
                m_HeadInfo.m_BillBoard.ResetBillBoardPosition();
            }
        }

        /// <summary>
        /// Only ELST_MakeFood points return a value: param 3 when it is positive, e.g. 5 gives 5
        /// and -1 gives 0. Every other type, or a missing row, gives 0.
        /// </summary>
        private int GetScenePoint()
        {
            Shark.FB_GroupPoint initData = FB_GroupPointProvider.Instance.GetDataById(this.m_GroupPointId);
            if (initData == null)
            {
                return 0;
            }

            Shark.ELifeSkillType groupPointType = (Shark.ELifeSkillType)initData.Type;
            switch(groupPointType)
            {
                case Shark.ELifeSkillType.ELST_MakeFood:
                    {
                        if (initData.GetParamList(3) <= 0)
                        {
                            return 0;
                        }
                        return initData.GetParamList(3);
                    }
            }

            return 0;
        }

        /// <summary>
        /// False until the head info has loaded, or while the global NameBoard hide mask is set.
        /// </summary>
        protected bool CanShowNameBoard()
        {
            if (m_HeadInfo == null)
            {
                return false;
            }

            if (ObjManager.Instance.GetHideMask(GameDefine_Globe.HideMask.NameBoard) == true)
            {
                return false;
            }

            return true;
        }

        public void CloseNameBoard()
        {
            if (m_HeadInfoBoard != null && m_HeadInfoBoard.activeSelf == true)
            {
                m_HeadInfoBoard.SetActive(false);
            }
        }
        #endregion

        /// <summary>
        /// 获取组合件的名字板高度
        /// </summary>
        /// <returns></returns>
        public float GetDeltaHeight()
        {
            // Uses the CharModelID from the group point row, not the current ModelID, so a model
            // loaded by ReloadModel does not change the height. A missing row or model gives 0.
            float fHeadInfoHeight = 0;
            Shark.FB_GroupPoint initData = FB_GroupPointProvider.Instance.GetDataById(GroupPointId);
            if(initData != null)
            {
                Shark.FB_CharModel CharModel = FB_CharModelProvider.Instance.GetDataById(initData.CharModelID);
                if(CharModel != null)
                {
                    fHeadInfoHeight = CharModel.HeadInfoHeight;
                }
            }

            return fHeadInfoHeight;
        }

        #region 动画播放
        /// <summary>
        /// Requires m_AnimationLogic to be set, i.e. InitAnimation has found a "Model" child. A
        /// chain is recorded only when NextAnimId is positive; otherwise the chain fields are
        /// cleared, which stops Update from advancing.
        /// </summary>
        public void Play(int animId)
        {         
            m_AnimationLogic.Play(animId);
            this.m_PlayCurAnim = false;
            Shark.FB_Animation animation = FB_AnimationProvider.Instance.GetDataById(animId);
            if (animation != null && animation.NextAnimId > 0)
            {
                m_NextAnimId = animation.NextAnimId;
                this.m_CurAnimName = animation.AinmName;
            }
            else
            {
                this.m_NextAnimId = -1;
                this.m_CurAnimName = "";
            }
        }
        #endregion

        /// <summary>
        /// 检查groupPoint是否激活
        /// </summary>
        /// <returns></returns>
        public int CheckActive()
        {
            // Returns the id of the first in-progress mission whose group point is this one, in
            // dictionary enumeration order, or -1 if there is none.
            var iter = GameManager.gameManager.MissionManager.Missions.MissionDict.GetEnumerator();

            while (iter.MoveNext())
            {
                int nId = iter.Current.Key;
                if (iter.Current.Value.State == Shark.EMission_State.EMS_IS_DOING)
                {
                    if (GameManager.gameManager.MissionManager.GetGroupPointId(nId) == GroupPointId)
                    {
                        return nId;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// 任务点激活
        /// </summary>
        /// <param name="nMissionId"></param>
        public void ActiveMissionGroupPoint(int nMissionId)
        {
            // With no table row nothing changes, not even m_nMissionId. The collider is enabled
            // only for points that need a click.
            Shark.FB_GroupPoint tableData = FB_GroupPointProvider.Instance.GetDataById(GroupPointId);
            if (tableData != null)
            {
                if (tableData.IsNeedClick)
                {
                    SetColliderState(true);                 
                }

               
                if (tableData.DefaultEffectID != -1)
                {
                    /// 播放关联特效
                    PlayEffect(tableData.DefaultEffectID);
                }

                m_nMissionId = nMissionId;
                /// 添加到active物件字典
                GameManager.gameManager.GroupPointsManager.AddActiveMissionGroupPointDict(nMissionId, GroupPointId);
            }
        }

        /// <summary>
        /// 任务点失效
        /// </summary>
        public void DeActiveMissionGroupPoint()
        {
            // m_nMissionId is cleared even when the row is missing; with a row present, the
            // collider is disabled whether or not IsNeedClick was set.
            m_nMissionId = -1;
            Shark.FB_GroupPoint tableData = FB_GroupPointProvider.Instance.GetDataById(GroupPointId);
            if (tableData != null)
            {
                SetColliderState(false);

                if (tableData.DefaultEffectID != -1)
                {
                    /// 结束播放关联特效
                    StopEffect(tableData.DefaultEffectID);
                }
            }

            
        }


        /// <summary>
        /// Affects only a CapsuleCollider on this GameObject; without one, the call does nothing.
        /// </summary>
        public void SetColliderState(bool bEnable)
        {
            CapsuleCollider cc = gameObject.GetComponent<CapsuleCollider>();
            if (cc)
            {
                cc.enabled = bEnable;
            }
        }

        /// <summary>
        /// 显示对话
        /// </summary>
        /// <param name="nStrId">对话</param>
        public void ShowPaoPao(int nStrId, float fLifeTime = 1.5f, bool bIsShowInChat = true)
        {
            // Does nothing without a table row. The bubble event carries the text, lifetime,
            // server id, this object and the table Height; the same text goes to local chat under
            // the table Name unless bIsShowInChat is false.
            Shark.FB_GroupPoint initData = FB_GroupPointProvider.Instance.GetDataById(GroupPointId);
            if (initData == null)
            {
                return;
            }
            string strContent = StrDictionary.GetClientDictionaryString(nStrId);
            //刷新冒泡框     

            //判断是否弹出聊天框
            CEventManager.Instance.FireEvent<string, float, int, GameObject, float>(EEventType.Event_ShowStoryPaoPao, strContent, fLifeTime, ServerID, gameObject, initData.Height);
            if (bIsShowInChat)
            {
                GameManager.gameManager.ChatManager.AddLocalChat(Shark.EChannalType.ECT_Local, strContent, initData.Name);
            }
        }

        /// <summary>
        /// 是否能拾取帮战旗帜
        /// </summary>
        /// <returns></returns>
        public bool CanPickUpGuildBattleFlag()
        {
            // Blocks pickup only when ModelID equals param 1 for the left camp, or param 2 for the
            // right camp; every other combination allows it.
            Obj_MainPlayer player = ObjManager.Instance.MainPlayer;
            if (player == null)
            {
                return false;
            }

            Shark.FB_GroupPoint groupPointTable = FB_GroupPointProvider.Instance.GetDataById(m_GroupPointId);
            if (groupPointTable == null )
            {
                return false;
            }

            Shark.EGuildBattleCamp campId = GameManager.gameManager.GuildManager.GetGuildBattleCamp(player.GuildGuid);

            if (ModelID == groupPointTable.GetParamList(1) && campId == Shark.EGuildBattleCamp.EGC_Left)
            {
                return false;
            }

            if (ModelID == groupPointTable.GetParamList(2) && campId == Shark.EGuildBattleCamp.EGC_Right)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 是否能拾取土灯
        /// </summary>
        /// <returns></returns>
        public bool CanPickUpTuTeng()
        {
            // The owner check comes before the count check, so a player who already owns the point
            // gets the ownership tip. The count check blocks when the owners reach param 1: with
            // param 1 equal to 3 and 3 owners, pickup is refused. The tip ids depend on whether
            // the scene class is ESC_TuTeng.
            Obj_MainPlayer playerObj = ObjManager.Instance.MainPlayer;
            if (playerObj == null)
            {
                return false;
            }

            Shark.FB_GroupPoint groupPointTable = FB_GroupPointProvider.Instance.GetDataById(m_GroupPointId);
            if (groupPointTable == null)
            {
                return false;
            }

            int nClassId = GameManager.gameManager.PlayerDataPool.CurSceneClassId;

            //该土灯属于玩家，则不能拾取
            if (m_Owner.Contains(playerObj.ServerID))
            {
                if (nClassId == Shark.ESceneClass.ESC_TuTeng)
                {
                    //该土灯为自身土灯
                    MessageTipManager.ShowTips(30150032);
                }
                else
                {
                    MessageTipManager.ShowTips(46320);
                }

                return false;
            }

            //拾取土灯数量达到上限，则不能拾取
            if (m_Owner.Count >= groupPointTable.GetParamList(1))
            {
                if (nClassId == Shark.ESceneClass.ESC_TuTeng)
                {
                    //该土灯附近已存在可换取元宵数量的土灯
                    MessageTipManager.ShowTips(30150031);
                }
                else
                {
                    MessageTipManager.ShowTips(46319);
                }

                return false;
            }

            return true;
        }
    }
}
