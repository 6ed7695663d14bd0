/*
 * Star soul, war pet and the two extra star souls all follow one pattern. A table row is looked up
 * by ID, a child object is created on first use and reused afterwards, and the object is removed
 * when the row is missing. Whether each follower may show comes from the CanActive checks, so the
 * Reset methods restore it from the current settings. The skill state object is created lazily on
 * first access.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;

namespace Games.LogicObj
{
	/// <summary>
	/// 角色身边跟随的东西：星魂、战宠、两只灵幅星魂、翅膀，以及角色的技能状态（SkillCore）。
	/// 星魂/战宠/灵幅由服务器广播的展示 ID 决定（GC_BroadCastAttr、进入场景数据），ID 不大于 0 时收起；
	/// 角色隐藏、飞行时先全部设为不显示（Set...ActiveFalse），恢复时按能否显示重新打开（Reset...Active）。
	/// </summary>
	public partial class Obj_Character
	{
		#region 技能
		// 技能状态：正在放的技能、下一招、普攻连招（第一次用到时建好）
		private global::SkillCore m_SkillCoreInst;
		protected global::SkillCore m_SkillCore
		{
			get
			{
				// Created on first read, so every access through SkillCore or m_SkillCore sees the
				// same single instance for this character.
				if (m_SkillCoreInst == null)
				{
					m_SkillCoreInst = new global::SkillCore(this);
				}
				return m_SkillCoreInst;
			}
		}

		public global::SkillCore SkillCore
		{
			get { return m_SkillCore; }
		}
		#endregion

		#region 星魂
		protected Obj_StarSoul m_StarSoulObj;
		public Obj_StarSoul StarSoulObj
		{
			get { return m_StarSoulObj; }
		}

		// nStarSoulId 不大于 0 时收起
		public void InitStarSoulModel(int nStarSoulId)
		{
			// The ID is stored even when the model is removed, and ResetStarSoulActive reads it,
			// so the object shows only while the ID is positive.
			ShowStarSoulId = nStarSoulId;
			FB_CharSoul charSoul = nStarSoulId > 0 ? FB_CharSoulProvider.Instance.GetDataById(nStarSoulId) : null;
			if (charSoul == null)
			{
				if (m_StarSoulObj != null)
				{
					m_StarSoulObj.OnRemoveStarSoul();
					m_StarSoulObj = null;
				}
				return;
			}
			if (m_StarSoulObj == null)
			{
				// The object is built once and reused; later calls only re-run Init with the new
				// table row.
				GameObject go = new GameObject("StarSoul");
				m_StarSoulObj = CheckAndAddComp<Obj_StarSoul>(go);
				m_StarSoulObj.SetParent(this);
			}
			m_StarSoulObj.Init(m_StarSoulObj.gameObject, charSoul, !CanActiveStarSoul());
			// Applies the current visibility after Init, so the follower matches the character's
			// show flags right away.
			ResetStarSoulActive();
		}

		public void SetStarSoulActiveFalse()
		{
			if (m_StarSoulObj != null)
			{
				m_StarSoulObj.SetActive(false);
			}
		}

		public void ResetStarSoulActive()
		{
			if (m_StarSoulObj != null)
			{
				m_StarSoulObj.SetActive(ShowStarSoulId > 0 && CanActiveStarSoul());
			}
		}
		#endregion

		#region 战宠
		protected Obj_WarPet m_WarPetObj;
		public Obj_WarPet WarPetObj
		{
			get { return m_WarPetObj; }
		}

		// 按战宠 GUID 显示：主角从自己的战宠列表里查表 ID，别人的由 ShowWarPetId 广播之后再按表 ID 显示
		public void InitWarPetModel(long warPetGuid)
		{
			ShowWarPetId = warPetGuid;
			if (warPetGuid <= 0)
			{
				RemoveWarPetModel();
				return;
			}
			// Only the main player resolves a model here; for any other character with a positive
			// GUID, this method leaves the existing pet object untouched.
			if (ObjType == Games.GlobeDefine.GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER)
			{
				InitWarPetModelByTableId(GameManager.gameManager.PlayerDataPool.WarPetData.GetWarPetTabIdByGuid(warPetGuid));
			}
		}

		// 战宠表 ID（FB_WarPetBase）-> 模型（FB_WarPetModel）；没有就收起
		public void InitWarPetModelByTableId(int nWarPetId)
		{
			FB_WarPetBase warPetBase = nWarPetId > 0 ? FB_WarPetBaseProvider.Instance.GetDataById(nWarPetId) : null;
			// Two lookups are made: the base row's CharSoulId is the key into FB_WarPetModel, and
			// a miss at either step removes the pet.
			FB_WarPetModel warPetModel = warPetBase != null ? FB_WarPetModelProvider.Instance.GetDataById(warPetBase.CharSoulId) : null;
			if (warPetModel == null)
			{
				RemoveWarPetModel();
				return;
			}
			if (m_WarPetObj == null)
			{
				GameObject go = new GameObject("WarPet");
				m_WarPetObj = CheckAndAddComp<Obj_WarPet>(go);
				m_WarPetObj.SetParent(this);
			}
			m_WarPetObj.Init(m_WarPetObj.gameObject, warPetModel, !CanActiveWarPet());
			ResetWarPetActive();
		}

		private void RemoveWarPetModel()
		{
			if (m_WarPetObj != null)
			{
				m_WarPetObj.OnRemoveWarPet();
				// The reference is dropped after OnRemoveWarPet, so the next valid ID builds a
				// fresh object.
				m_WarPetObj = null;
			}
		}

		public void SetWarPetActiveFalse()
		{
			if (m_WarPetObj != null)
			{
				m_WarPetObj.SetActive(false);
			}
		}

		public void ResetWarPetActive()
		{
			if (m_WarPetObj != null)
			{
				m_WarPetObj.SetActive(CanActiveWarPet());
			}
		}
		#endregion

		#region 灵幅星魂（两只）
		protected Obj_MaiDianStarSoul m_MaiDianStarSoulObj;
		public Obj_MaiDianStarSoul MaiDianStarSoulObj
		{
			get { return m_MaiDianStarSoulObj; }
		}

		protected Obj_MaiDianStarSoul m_MaiDianStarSoulObj2;
		public Obj_MaiDianStarSoul MaiDianStarSoulObj2
		{
			get { return m_MaiDianStarSoulObj2; }
		}

		/// <summary>
		/// Returns the same field as MaiDianStarSoulObj2, under a second name.
		/// </summary>
		public Obj_MaiDianStarSoul MaiDianStarSoul2
		{
			get { return m_MaiDianStarSoulObj2; }
		}

		// 每一项是一只灵幅星魂的模型 ID（FB_MaiDianStarSoulModel），不大于 0 的那一只收起
		public void InitMaiDianStarSoulModel(List<int> lstModelId)
		{
			// A copy is kept, so later changes to the caller's list do not alter
			// ShowMaiDianStarSoulId.
			ShowMaiDianStarSoulId = lstModelId != null ? new List<int>(lstModelId) : new List<int>();
			int nFirst = ShowMaiDianStarSoulId.Count > 0 ? ShowMaiDianStarSoulId[0] : -1;
			// Only the first two entries are used: for example, [12] gives 12 and -1, so the
			// second follower is removed.
			int nSecond = ShowMaiDianStarSoulId.Count > 1 ? ShowMaiDianStarSoulId[1] : -1;
			// The helper returns null after a removal, and that null is stored back into the
			// field.
			m_MaiDianStarSoulObj = InitOneMaiDianStarSoul(m_MaiDianStarSoulObj, nFirst, "MaiDianStarSoul");
			m_MaiDianStarSoulObj2 = InitOneMaiDianStarSoul(m_MaiDianStarSoulObj2, nSecond, "MaiDianStarSoul2");
			ResetMaiDianStarSoulActive();
			ResetMaiDianStarSoul2Active();
		}

		/// <summary>
		/// Shared by both followers: it builds or reuses the object, or removes it and returns null
		/// when the model row is missing.
		/// </summary>
		private Obj_MaiDianStarSoul InitOneMaiDianStarSoul(Obj_MaiDianStarSoul obj, int nModelId, string strName)
		{
			FB_MaiDianStarSoulModel model = nModelId > 0 ? FB_MaiDianStarSoulModelProvider.Instance.GetDataById(nModelId) : null;
			if (model == null)
			{
				if (obj != null)
				{
					obj.OnRemoveMaiDianStarSoul();
				}
				return null;
			}
			if (obj == null)
			{
				GameObject go = new GameObject(strName);
				obj = CheckAndAddComp<Obj_MaiDianStarSoul>(go);
				obj.SetParent(this);
			}
			// Both followers use the star soul visibility check rather than a check of their own.
			obj.Init(obj.gameObject, model, !CanActiveStarSoul());
			return obj;
		}

		public void SetMaiDianStarSoulActiveFalse()
		{
			if (m_MaiDianStarSoulObj != null)
			{
				m_MaiDianStarSoulObj.SetActive(false);
			}
		}

		public void SetMaiDianStarSoul2ActiveFalse()
		{
			if (m_MaiDianStarSoulObj2 != null)
			{
				m_MaiDianStarSoulObj2.SetActive(false);
			}
		}

		public void ResetMaiDianStarSoulActive()
		{
			if (m_MaiDianStarSoulObj != null)
			{
				m_MaiDianStarSoulObj.SetActive(CanActiveStarSoul());
			}
		}

		public void ResetMaiDianStarSoul2Active()
		{
			if (m_MaiDianStarSoulObj2 != null)
			{
				m_MaiDianStarSoulObj2.SetActive(CanActiveStarSoul());
			}
		}
		#endregion

		#region 翅膀
		// 挂在翅膀模型上的逻辑，没穿翅膀时为空
		public Obj_Wing Wing;
		#endregion
	}
}
