/*
 * Holds the scene state of a character without any mesh. Init copies the server ID, model, name,
 * position and death flag from the spawn data. Each frame, Update then advances target movement,
 * knock-back flight, delayed effects and animation, in that order. Movement goes through a
 * NavMeshAgent when one is enabled, and otherwise snaps to the target in one frame. Death and
 * restraint flags gate movement and animation changes, and the show flags feed the name board and
 * followers through the CanActive checks.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using Shark;
using Games.GlobeDefine;
using Games.Animation_Modle;

namespace Games.LogicObj
{
	/// <summary>
	/// 角色类场景对象（主角、其他玩家、NPC）的基类：基础属性、生死、动画状态、移动/停止、绑定（乘骑、队伍船）、
	/// 头顶名字板和受限状态（眩晕、冰冻、禁锢）。这里没有模型：只保留数据和状态，只管绘制的部分什么也不做。
	/// </summary>
	public partial class Obj_Character : Obj
	{
		#region 基础属性
		public BaseAttr m_BaseAttr = new BaseAttr();
		public virtual BaseAttr BaseAttr
		{
			get { return m_BaseAttr; }
			set { m_BaseAttr = value; }
		}

		// 显示用的模型（变身、血脉觉醒的子类各自换算）
		public virtual int ShowModelID
		{
			get { return ModelID; }
		}

		// 动画所用的角色模型
		public int AnimationCharModelId = -1;

		public virtual int StealthLev { get; set; }
		public virtual int ShowStarSoulId { get; set; }
		public virtual List<int> ShowMaiDianStarSoulId { get; set; } = new List<int>();
		public virtual long ShowWarPetId { get; set; }

		public ECombatState CombatState { get; set; }
		public SMDQQGameData QQData { get; set; }

		// 小地图上的点：0 普通，1 特殊
		public int MiniMapPointType { get; set; }

		// 到主角的距离（排序、选目标用）
		public float DisToPlayer { get; set; }

		public bool HasSelected { get; set; }

		// 名字板离地的高度（取自模型表）
		public float DeltaHeight { get; set; }

		public int ExtraWingEffecId = -1;
		#endregion

		#region 生死、出生
		private bool m_bIsDie;
		public bool IsDie()
		{
			return m_bIsDie;
		}

		public virtual void SetDie(bool bDie)
		{
			m_bIsDie = bDie;
		}

		// 出生表现期间不能被选中、攻击
		protected float m_BornEndTime;
		public bool IsBorning()
		{
			// Returns true only until Time.time reaches m_BornEndTime; while it is left at 0, this
			// is always false.
			return Time.time < m_BornEndTime;
		}

		public virtual bool OnDie(bool bAttackFly, bool bCanPlayDeathAnim = true, float attackFlyRange = 0f, int attackFlyTime = 0)
		{
			// The death state is forced, because SetObjAnimState otherwise refuses changes once
			// the character is dead.
			SetDie(true);
			StopMove();
			SetObjAnimState(bAttackFly ? GameDefine_Globe.OBJ_ANIMSTATE.STATE_ATTACKFLY_DEAD : GameDefine_Globe.OBJ_ANIMSTATE.STATE_DEATH, -1, true);
			return true;
		}

		public virtual bool OnCorpse()
		{
			SetDie(true);
			SetObjAnimState(GameDefine_Globe.OBJ_ANIMSTATE.STATE_CORPSE, -1, true);
			return true;
		}

		public virtual bool OnRelife()
		{
			// The flag is cleared and the normal state is forced, so revival works whatever state
			// death left behind.
			SetDie(false);
			SetObjAnimState(GameDefine_Globe.OBJ_ANIMSTATE.STATE_NORMOR, -1, true);
			return true;
		}
		#endregion

		#region 初始化
		public virtual bool Init(Obj_Init_Data initData)
		{
			if (initData == null)
			{
				// Null data returns false and leaves every field as it was.
				return false;
			}
			// The transform is cached here, so FaceTo does nothing before Init has run.
			m_ObjTransform = gameObject.transform;
			ServerID = initData.m_ServerID;
			ModelID = initData.m_CharModelID;
			m_BaseAttr.RoleName = initData.m_StrName;
			Position = new Vector3(initData.m_fX, initData.m_fY, initData.m_fZ);
			SetDie(initData.m_IsDie);
			return true;
		}

		public Vector3 DefaultPosition()
		{
			return Vector3.zero;
		}

		public virtual void InitModelColor(int nModelId)
		{
		}

		public virtual void OnReloadModelOver(GameObject objModel, int nCharModelId)
		{
			// Stores the loaded model node and the model ID the animation should use.
			ModelNode = objModel;
			AnimationCharModelId = nCharModelId;
		}

		public virtual void OnReloadModleOver()
		{
			ResetVisibal();
		}
		#endregion

		#region 动画状态
		public AnimationLogic m_AnimLogic;
		public AnimationLogic AnimLogic
		{
			get { return m_AnimLogic; }
			set { m_AnimLogic = value; }
		}

		private GameDefine_Globe.OBJ_ANIMSTATE m_CurObjAnimState = GameDefine_Globe.OBJ_ANIMSTATE.STATE_NORMOR;
		public GameDefine_Globe.OBJ_ANIMSTATE CurObjAnimState
		{
			get { return m_CurObjAnimState; }
		}

		// nAnimId >= 0 时同时播放该动画；bForce 为假时死亡状态不被改写
		public void SetObjAnimState(GameDefine_Globe.OBJ_ANIMSTATE state, int nAnimId = -1, bool bForce = false)
		{
			// While the character is dead, only STATE_CORPSE or a forced call can change the
			// state; for example, a non-forced STATE_NORMOR after death is ignored.
			if (!bForce && IsDie() && state != GameDefine_Globe.OBJ_ANIMSTATE.STATE_CORPSE)
			{
				return;
			}
			m_CurObjAnimState = state;
			// The state is stored even without an AnimationLogic; only playback is skipped.
			if (nAnimId >= 0 && m_AnimLogic != null)
			{
				m_AnimLogic.Play(nAnimId);
			}
		}

		// 状态回到普通；state 非无效值时只在当前正处于该状态时才回
		public void ResetObjAnimState(GameDefine_Globe.OBJ_ANIMSTATE state, int nAnimId)
		{
			// With STATE_INVAILD, any current state is reset. With another state, such as
			// STATE_BLOODAWAKE, the reset happens only while that state is still current, so a
			// newer state is not overwritten.
			if (state != GameDefine_Globe.OBJ_ANIMSTATE.STATE_INVAILD && state != m_CurObjAnimState)
			{
				return;
			}
			SetObjAnimState(GameDefine_Globe.OBJ_ANIMSTATE.STATE_NORMOR, nAnimId, true);
		}

		public virtual void PlayJumpAnim()
		{
			if (OnPlayJumpAnima())
			{
				SetObjAnimState(GameDefine_Globe.OBJ_ANIMSTATE.State_Jump, -1, true);
			}
		}

		// 能否起跳
		protected virtual bool OnPlayJumpAnima()
		{
			// Dead or bound characters cannot jump.
			return !IsDie() && !m_bIsInBind;
		}

		public virtual void OnAnimationFinish(int animationID)
		{
		}

		public virtual void OnAnimationStop(int animationID)
		{
		}

		// 血脉觉醒的动作播完后回到普通状态
		protected void UpdateBloodAwakeState()
		{
			if (m_CurObjAnimState != GameDefine_Globe.OBJ_ANIMSTATE.STATE_BLOODAWAKE || m_AnimLogic == null)
			{
				return;
			}
			// Waits while animations are still loading, none is set, or one is still playing; only
			// after that does the state return to normal.
			if (m_AnimLogic.LoadingCount > 0 || m_AnimLogic.Animation == null || m_AnimLogic.Animation.isPlaying)
			{
				return;
			}
			ResetObjAnimState(GameDefine_Globe.OBJ_ANIMSTATE.STATE_BLOODAWAKE, -1);
		}

		protected void UpdateAnimation()
		{
			if (m_AnimLogic != null)
			{
				m_AnimLogic.AnimationUpdate();
			}
		}
		#endregion

		#region 移动
		public NavMeshAgent NavAgent;

		public void InitNavAgent()
		{
			NavAgent = gameObject.GetComponent<NavMeshAgent>();
			if (NavAgent == null)
			{
				NavAgent = gameObject.AddComponent<NavMeshAgent>();
			}
			// The speed stored by OnMoveSpeedChange is applied when the agent is created, so the
			// speed may be set before or after InitNavAgent.
			NavAgent.speed = m_fMoveSpeed;
		}

		private float m_fMoveSpeed;
		public virtual void OnMoveSpeedChange(float nMoveSpeed)
		{
			m_fMoveSpeed = nMoveSpeed;
			if (NavAgent != null)
			{
				NavAgent.speed = nMoveSpeed;
			}
		}

		public bool IsMoving { get; set; }
		// 移动时不转向目标点
		public bool IsMoveToNoFaceTo { get; set; }

		public Vector3 VecTargetPos { get; set; }
		public float StopRange { get; set; }

		// 跟随移动的目标（目标动了就重新走过去）
		public Transform m_moveTargetTrans;
		public GameObject MoveTarget
		{
			get { return m_moveTargetTrans != null ? m_moveTargetTrans.gameObject : null; }
			// Stores the transform; null clears the follow target.
			set { m_moveTargetTrans = value != null ? value.transform : null; }
		}

		public void MoveTo(Vector3 targetPos, GameObject target = null, float stopRange = 0f)
		{
			// Dead, stunned, frozen or imprisoned characters ignore move requests, and the
			// previous target and moving flag are kept.
			if (IsDie() || IsStun || IsFrozen || IsImprisoned)
			{
				return;
			}
			VecTargetPos = targetPos;
			StopRange = stopRange;
			MoveTarget = target;
			IsMoving = true;
			if (!IsMoveToNoFaceTo)
			{
				FaceTo(targetPos);
			}
			if (NavAgent != null && NavAgent.enabled)
			{
				// Without an enabled agent, the move is resolved in UpdateTargetMove.
				NavAgent.destination = targetPos;
			}
		}

		public void StopMove(bool bNotifyServer = false)
		{
			// OnMoveOver fires only when a move was actually running, so repeated StopMove calls
			// notify once.
			bool wasMoving = IsMoving;
			IsMoving = false;
			MoveTarget = null;
			if (NavAgent != null && NavAgent.enabled)
			{
				NavAgent.ResetPath();
			}
			if (wasMoving)
			{
				OnMoveOver();
			}
		}

		protected virtual void OnMoveOver()
		{
		}

		// 没有寻路时一帧走到：到了停止范围内就停
		protected virtual void UpdateTargetMove()
		{
			if (!IsMoving)
			{
				return;
			}
			if (m_moveTargetTrans != null)
			{
				// A followed target is read again every frame, so the destination tracks it as it
				// moves.
				VecTargetPos = m_moveTargetTrans.position;
				if (NavAgent != null && NavAgent.enabled)
				{
					NavAgent.destination = VecTargetPos;
				}
			}
			// With StopRange 2 and a distance of 1.5, the character stops where it is; with
			// StopRange 0, it must reach the exact point.
			if (Vector3.Distance(Position, VecTargetPos) <= StopRange)
			{
				StopMove();
				return;
			}
			if (NavAgent == null || !NavAgent.enabled)
			{
				// Without an enabled agent, the character jumps to the target in a single frame.
				Position = VecTargetPos;
				StopMove();
			}
		}

		public void FaceTo(Vector3 facePos)
		{
			if (m_ObjTransform == null)
			{
				return;
			}
			Vector3 dir = facePos - m_ObjTransform.position;
			// Height is ignored so that turning stays level; the zero check skips LookRotation
			// when the point is at or directly above the character.
			dir.y = 0f;
			if (dir.sqrMagnitude > 0f)
			{
				m_ObjTransform.rotation = Quaternion.LookRotation(dir);
			}
		}

		// 光遁：直接到目标点
		public bool IsLightState { get; set; }
		public void BeginTeleMoveInLight(Vector3 tarPos)
		{
			// IsLightState is set and cleared within this call, so it reads true only during
			// StopMove and the position change.
			IsLightState = true;
			StopMove();
			Position = tarPos;
			IsLightState = false;
		}

		// 击飞：从 curPos 飞到 tarPos，delay 秒后开始，time 秒落地
		public bool IsJiFei { get; set; }
		private Vector3 m_JiFeiFrom;
		private Vector3 m_JiFeiTo;
		private float m_JiFeiStart;
		private float m_JiFeiTime;
		public void PlayJiFeiImpact(Vector3 curPos, Vector3 tarPos, float speed, float time, float delay)
		{
			m_JiFeiFrom = curPos;
			m_JiFeiTo = tarPos;
			// The start time is absolute: the delay is added to the current time, and UpdateJiFei
			// waits until it is reached.
			m_JiFeiStart = Time.time + delay;
			m_JiFeiTime = time;
			IsJiFei = true;
			StopMove();
		}

		protected void UpdateJiFei()
		{
			if (!IsJiFei || Time.time < m_JiFeiStart)
			{
				return;
			}
			// t is the elapsed time over m_JiFeiTime: 0.3 s into a 0.6 s flight, the character is
			// halfway. A time of 0 or less ends the flight on its first frame.
			float t = m_JiFeiTime > 0f ? (Time.time - m_JiFeiStart) / m_JiFeiTime : 1f;
			if (t >= 1f)
			{
				EndJiFei();
				return;
			}
			Position = Vector3.Lerp(m_JiFeiFrom, m_JiFeiTo, t);
		}

		public void EndJiFei()
		{
			if (IsJiFei)
			{
				// Snaps to the landing point only if a flight was running.
				Position = m_JiFeiTo;
			}
			IsJiFei = false;
		}

		// 冲刺技能：delay 秒后 duration 秒冲到 (targetX, targetZ)
		public void PlayDashSkill(int nDashType, float duration, float delay, float targetX, float targetZ)
		{
			Vector3 cur = Position;
			// Reuses the knock-back path at the current height; for example, from (0,2,0) with a
			// target of (5,5), the character flies to (5,2,5).
			PlayJiFeiImpact(cur, new Vector3(targetX, cur.y, targetZ), 0f, duration, delay);
		}
		#endregion

		#region 受限状态
		public bool m_IsStun;
		public bool IsStun
		{
			get { return m_IsStun; }
			set { m_IsStun = value; }
		}

		public bool m_IsFrozen;
		public bool IsFrozen
		{
			get { return m_IsFrozen; }
			set { m_IsFrozen = value; }
		}

		public bool IsImprisoned { get; set; }
		public bool IsCombatLimit { get; set; }
		#endregion

		#region 技能
		public int CurUseSkillId { get; set; } = -1;

		public virtual void OnEnterCombat(Obj_Character Target)
		{
		}
		#endregion

		#region 绑定（乘骑、队伍船）
		// 绑定的父对象 ServerID，没有为 -1
		public int BindParent { get; set; } = -1;
		// 绑在父对象上的方式（披风、队伍船）
		public EObjBindType BindType { get; set; }
		// 绑在自己身上的子对象 ServerID，空位为 -1
		public List<int> BindChildren = new List<int>();
		// 经 BindObj 绑上的子对象本身（跟着自己走）
		private List<Obj_Character> m_BindChildObjs = new List<Obj_Character>();

		public bool m_bIsInBind;
		public bool IsInBind
		{
			get { return m_bIsInBind; }
		}

		public virtual void BindObj(Obj_Character obj, string strBindPath, int nAnimaId)
		{
			if (obj == null)
			{
				return;
			}
			// The child records this parent's ServerID and is marked as bound; the ID list and the
			// object list each skip duplicates.
			obj.BindParent = ServerID;
			obj.m_bIsInBind = true;
			if (GetBindChildIndex(obj.ServerID) < 0)
			{
				BindChildren.Add(obj.ServerID);
			}
			if (!m_BindChildObjs.Contains(obj))
			{
				m_BindChildObjs.Add(obj);
			}
			// OnBind also stops the child's movement, so it does not keep walking while attached.
			obj.OnBind();
		}

		public virtual void OnBind()
		{
			m_bIsInBind = true;
			StopMove();
		}

		public virtual void OnBindOpt(Obj_Character obj, EObjBindType type)
		{
			BindObj(obj, null, -1);
		}

		// 解除绑定，落在父对象的位置
		public virtual void OnUnBindOpt(Vector3 parentPos)
		{
			BindParent = -1;
			m_bIsInBind = false;
			Position = parentPos;
		}

		public void OnAddBindChildren(List<int> children)
		{
			// Adds only IDs that are not already listed.
			for (int i = 0; i < children.Count; i++)
			{
				if (GetBindChildIndex(children[i]) < 0)
				{
					BindChildren.Add(children[i]);
				}
			}
		}

		public void OnDeleteBindChild(List<int> children)
		{
			for (int i = 0; i < children.Count; i++)
			{
				int index = GetBindChildIndex(children[i]);
				if (index >= 0)
				{
					// A removed child leaves -1 in its slot instead of shrinking the list, so the
					// remaining children keep their index, which GetBindIndex treats as the bind
					// point.
					BindChildren[index] = -1;
				}
				// Object entries with this ID, and any that have been destroyed to null, are
				// dropped.
				m_BindChildObjs.RemoveAll(child => child == null || child.ServerID == children[i]);
			}
		}

		public int GetBindChildIndex(int nServerId)
		{
			return BindChildren.IndexOf(nServerId);
		}

		// 坐骑表的绑定点 ID 即子对象位置序号
		public int GetBindIndex(int nBindId)
		{
			return nBindId;
		}

		public void ClearBind()
		{
			BindChildren.Clear();
			m_BindChildObjs.Clear();
			BindParent = -1;
			m_bIsInBind = false;
		}

		// 子对象跟着自己走
		public void UpdateAllBind()
		{
			for (int i = 0; i < m_BindChildObjs.Count; i++)
			{
				Obj_Character child = m_BindChildObjs[i];
				// Only children whose ID is still listed are moved, and they are placed exactly on
				// this character's position.
				if (child != null && GetBindChildIndex(child.ServerID) >= 0)
				{
					child.Position = Position;
				}
			}
		}

		public bool IsHaveBindPoint(string strPoint)
		{
			// Returns false when there is no effect logic.
			return ObjEffectLogic != null && ObjEffectLogic.IsHaveBindPoint(strPoint);
		}
		#endregion

		#region 显示
		public bool bShowModel = true;
		public bool bShowEffect = true;
		public bool m_bVisibleModel = true;
		public bool ModelInViewPort { get; set; } = true;

		public virtual void SetVisible(bool bShowModel, bool bShowEffect)
		{
			this.bShowModel = bShowModel;
			this.bShowEffect = bShowEffect;
			ApplyVisible();
		}

		// a player class's ResetVisibal works out the flags from the settings and calls SetVisible with them: SetVisible
		// only applies them (not through the virtual ResetVisibal, which would come back here)
		public override void ResetVisibal()
		{
			ApplyVisible();
		}

		void ApplyVisible()
		{
			// The model flag follows CanActiveModel; effects show only when both the model flag
			// and the effect flag are on.
			m_bVisibleModel = CanActiveModel();
			SetEffectActive(CanActiveEffect());
		}

		public bool IsVisibleChar()
		{
			// A character counts as visible only when its model flag is on and it is in the
			// viewport.
			return m_bVisibleModel && ModelInViewPort;
		}

		public virtual bool CanActiveModel()
		{
			return bShowModel;
		}

		public virtual bool CanActiveEffect()
		{
			// For example, bShowEffect true with bShowModel false still hides the effects.
			return bShowEffect && bShowModel;
		}

		public virtual bool CanActiveStarSoul()
		{
			return CanActiveModel();
		}

		public virtual bool CanActiveWarPet()
		{
			return CanActiveModel();
		}

		public bool CanActiveXingHun()
		{
			return CanActiveModel();
		}

		// 跟在身后的任务 NPC（角色之魂）
		public Obj_NpcMission NpcMissionObj;
		private int m_nNpcMissionSoulId = -1;

		// nCharSoulId 不大于 0 时收起
		public void InitNpcMissionModel(int nCharSoulId)
		{
			// The ID is stored even when the object is removed; ResetNpcMissionActive ignores the
			// object while the ID is 0 or less.
			m_nNpcMissionSoulId = nCharSoulId;
			FB_CharSoul charSoul = nCharSoulId > 0 ? FB_CharSoulProvider.Instance.GetDataById(nCharSoulId) : null;
			if (charSoul == null)
			{
				if (NpcMissionObj != null)
				{
					// The whole object is destroyed here, rather than removed through a follower's
					// own remove method.
					Object.Destroy(NpcMissionObj.gameObject);
					NpcMissionObj = null;
				}
				return;
			}
			if (NpcMissionObj == null)
			{
				GameObject go = new GameObject("NpcMission");
				NpcMissionObj = CheckAndAddComp<Obj_NpcMission>(go);
			}
			// This character is passed to Init along with the table row and the negated visibility
			// check.
			NpcMissionObj.Init(NpcMissionObj.gameObject, this, charSoul, !CanActiveModel());
		}

		public void SetNpcMissionActiveFalse()
		{
			if (NpcMissionObj != null)
			{
				NpcMissionObj.SetModelActive(false);
			}
		}

		public void ResetNpcMissionActive()
		{
			if (NpcMissionObj != null && m_nNpcMissionSoulId > 0)
			{
				NpcMissionObj.SetModelActive(CanActiveModel());
			}
		}

		public virtual void SetXingHunActiveFalse()
		{
		}

		public virtual void ResetXingHunActive()
		{
		}

		public bool CanPlayDropEffect()
		{
			return IsVisibleChar();
		}

		public void SetEffectActive(bool bActive)
		{
			if (ObjEffectLogic != null)
			{
				ObjEffectLogic.IsShowEffect = bActive;
			}
		}

		public void SetEffectOffset(Vector3 offset)
		{
			if (ObjEffectLogic != null)
			{
				ObjEffectLogic.SetOffset(offset);
			}
		}

		// 影子、闪光、遮挡特效只管绘制
		public virtual void PlayShadowEffect()
		{
		}

		public virtual void StopShadowEffect()
		{
		}

		public virtual void UpdateShoadowEffect()
		{
		}

		public void PlayFlashLightEffect(float fDuration, float fDelay, float fInterval)
		{
		}

		public void RefreshSenceOcclusionEffect()
		{
		}

		// 延时特效：到时间才播放
		private List<KeyValuePair<int, float>> m_DelayEffects = new List<KeyValuePair<int, float>>();
		public void PlayEffectDelay(int effectId, float delayValue)
		{
			// Kept with its due time: a 2 s delay at Time.time 10 plays on the first update at or
			// after 12.
			m_DelayEffects.Add(new KeyValuePair<int, float>(effectId, Time.time + delayValue));
		}

		public void UpdateEffectDelay()
		{
			// Walks backwards so that RemoveAt does not skip the next entry; each entry is removed
			// before PlayEffect, so it plays once.
			for (int i = m_DelayEffects.Count - 1; i >= 0; i--)
			{
				if (m_DelayEffects[i].Value <= Time.time)
				{
					int effectId = m_DelayEffects[i].Key;
					m_DelayEffects.RemoveAt(i);
					PlayEffect(effectId);
				}
			}
		}
		#endregion

		#region 名字板
		public GameObject m_HeadInfoBoard;
		public GameObject HeadInfoBoard
		{
			get { return m_HeadInfoBoard; }
		}

		public UILabel m_NameBoard;
		public UILabel m_ChameName;
		public UILabel m_OwerName;
		public int m_ChiJiRankId;
		public bool m_IsChiJiRuMo;

		public virtual bool IsShowNameBoard()
		{
			return m_HeadInfoBoard != null && m_HeadInfoBoard.activeSelf;
		}

		public virtual void ShowNameBoard()
		{
			if (m_HeadInfoBoard != null)
			{
				// The board is shown or hidden according to CanShowNameBoard, but the text and
				// color are refreshed either way.
				m_HeadInfoBoard.SetActive(CanShowNameBoard());
			}
			UpdateNameBoardInfo();
		}

		public virtual void CloseNameBoard(bool isPhoto = false)
		{
			if (m_HeadInfoBoard != null)
			{
				m_HeadInfoBoard.SetActive(false);
			}
		}

		public void ResetNameBoard()
		{
			if (CanShowNameBoard())
			{
				ShowNameBoard();
			}
			else
			{
				CloseNameBoard();
			}
		}

		public virtual void ResetNameBoardOnReloadModelOver()
		{
			ResetNameBoard();
		}

		protected virtual bool CanShowNameBoard()
		{
			// Dead or invisible characters show no board.
			return !IsDie() && IsVisibleChar();
		}

		protected virtual bool CanShowTitle()
		{
			return CanShowNameBoard();
		}

		protected virtual void UpdateNameBoardInfo()
		{
			if (m_NameBoard != null)
			{
				// The name is read through the virtual BaseAttr, so a subclass or a replaced
				// BaseAttr supplies it.
				m_NameBoard.text = BaseAttr.RoleName;
			}
			SetNameBoardColor();
		}

		protected virtual void UpdateChiJiRankId()
		{
		}

		public void SetNameBoardColor()
		{
			if (m_NameBoard != null)
			{
				// The text color is set first, then the outline.
				m_NameBoard.color = GetNameBoardColor();
			}
			UpdateNameBoardOutLineColor();
		}

		public virtual Color GetNameBoardColor()
		{
			return Color.white;
		}

		public virtual void UpdateNameBoardOutLineColor()
		{
		}
		#endregion

		#region 属性变化
		public virtual void OptNameChange()
		{
			UpdateNameBoardInfo();
		}

		public virtual void OptForceChange()
		{
			SetNameBoardColor();
		}

		public virtual void OptHPChange()
		{
		}

		public virtual void OptMPChange()
		{
		}

		public virtual void OptXPChange()
		{
		}

		public virtual void OptLevelChange()
		{
		}

		public virtual void OptHeadPicChange()
		{
		}

		public virtual void OnExpChange()
		{
		}

		public void OptStealthLevChange()
		{
			// A stealth level change re-runs the visibility flags.
			ResetVisibal();
		}
		#endregion

		#region 飘字、泡泡
		public void ShowDamageBoard(GameDefine_Globe.DAMAGEBOARD_TYPE eType, long nValue, string strSkillName, int nCritical, int nSkillId, int nImpactId)
		{
		}

		public void ShowDamageBoard_SkillName(GameDefine_Globe.DAMAGEBOARD_TYPE eType, string strSkillName, bool bIsSender)
		{
		}

		// 头顶技能名只管绘制
		protected void UpdateSkillName()
		{
		}

		public void ShowPaoPao(int nStrId, float fLifeTime = 1.5f, bool bIsShowInChat = true)
		{
		}
		#endregion

		#region 帧更新
		// 重连时间（随机 10~20 秒内不再重复发请求）
		public float m_RecStartTime;
		public float m_RecDuration;

		protected override void Update()
		{
			// Knock-back runs after movement, so during a flight it sets the final position for
			// the frame; delayed effects and animation follow.
			base.Update();
			UpdateTargetMove();
			UpdateJiFei();
			UpdateEffectDelay();
			UpdateAnimation();
		}
		#endregion
	}
}
