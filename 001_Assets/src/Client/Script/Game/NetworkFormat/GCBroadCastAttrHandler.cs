/*
 * Applies a server broadcast of attribute changes to one scene object, looked up by ObjId. A
 * group-point model change is handled on its own. If the character is not in the scene yet, a
 * handful of fields are written into its pending init data instead. For a live character, a long
 * if/else-if chain applies only the first specified field in its order, so the server must send
 * unrelated changes in separate messages. The blood-awaken death flag, the submit type, the model,
 * weapon, hair and color fields, the guild fields and the war-pet fields are the groups that get
 * applied together. Transform model reloads finish asynchronously in LoadModelOkForBianShen.
 */
using System;
using Client;
using Common;
using Framework.Managers;
using Games.GlobeDefine;
using Games.LogicObj;
using ManagerSpace;
using MuGame;
using OfflineLoginData;
using ProtoBuf;
using Shark;
using UnityEngine;

public class GCBroadCastAttrHandler
{
	/// <summary>
	/// The message arrives as object; anything that is not a GC_BroadCastAttr is ignored without
	/// error.
	/// </summary>
	public static void Execute(object msg)
	{
		Shark.GC_BroadCastAttr gC_BroadCastAttr = msg as Shark.GC_BroadCastAttr;
		if (gC_BroadCastAttr == null)
		{
			return;
		}
		// A group-point model change ends processing here, even if the message carries other
		// fields as well.
		if (gC_BroadCastAttr.GroupPointModelIdSpecified)
		{
			Obj_GroupPoint obj_GroupPoint = Singleton<ObjManager>.Instance.FindObjInScene(gC_BroadCastAttr.ObjId) as Obj_GroupPoint;
			if (obj_GroupPoint != null)
			{
				obj_GroupPoint.ReloadModel(gC_BroadCastAttr.GroupPointModelId);
			}
			return;
		}
		Obj_Character obj_Character = Singleton<ObjManager>.GetInstance().FindObjCharacterInScene(gC_BroadCastAttr.ObjId);
		if (obj_Character == null)
		{
			// The object has no live character yet, but it may still have init data queued for
			// display. Patching that data means the object is created with the latest values. Only
			// these five fields are carried over; every other field in the message is dropped for
			// such objects.
			Obj_Init_Data initDataFromShowingNpc = Singleton<ObjManager>.GetInstance().GetInitDataFromShowingNpc(gC_BroadCastAttr.ObjId);
			if (initDataFromShowingNpc != null)
			{
				if (gC_BroadCastAttr.IsDieSpecified)
				{
					// The moving flag is cleared together with the death flag, so the pending
					// object is not created in a moving state.
					initDataFromShowingNpc.m_IsDie = true;
					initDataFromShowingNpc.m_bIsMoving = false;
				}
				if (gC_BroadCastAttr.CampIdSpecified)
				{
					initDataFromShowingNpc.m_Force = gC_BroadCastAttr.CampId;
				}
				if (gC_BroadCastAttr.PkValueSpecified)
				{
					initDataFromShowingNpc.m_nPkValue = gC_BroadCastAttr.PkValue;
				}
				if (gC_BroadCastAttr.ModleIdSpecified)
				{
					initDataFromShowingNpc.m_CharModelID = gC_BroadCastAttr.ModleId;
				}
				if (gC_BroadCastAttr.WorldBossAwardObjIdSpecified)
				{
					initDataFromShowingNpc.m_nWorldBossAwardObjId = gC_BroadCastAttr.WorldBossAwardObjId;
				}
			}
			return;
		}
		// The type tests further down (obj_OtherPlayer is Obj_MainPlayer) show that the main
		// player is also an Obj_OtherPlayer, so this reference covers both kinds of player. For
		// NPCs and other types the reference is null.
		Obj_OtherPlayer obj_OtherPlayer = obj_Character as Obj_OtherPlayer;
		if (obj_Character.ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER || obj_Character.ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_OTHER_PLAYER)
		{
			// On every broadcast to a player, the flag is overwritten, and it becomes false
			// whenever the field is absent. It therefore stays true only while the server keeps
			// sending it.
			if (gC_BroadCastAttr.IsDieAndBloodSpecified)
			{
				obj_OtherPlayer.IsOnBloodAwakenDie = gC_BroadCastAttr.IsDieAndBlood;
			}
			else
			{
				obj_OtherPlayer.IsOnBloodAwakenDie = false;
			}
		}
		// The submit type is applied before the exclusive chain below, so it coexists with any one
		// branch of that chain. The lookup repeats the same ObjId and returns the same character.
		if (gC_BroadCastAttr.SubmitTypeSpecified)
		{
			Obj_Character obj_Character2 = Singleton<ObjManager>.Instance.FindObjCharacterInScene(gC_BroadCastAttr.ObjId);
			if (obj_Character2 != null)
			{
				(obj_Character2 as Obj_OtherPlayer).QXSubmitType = gC_BroadCastAttr.SubmitType;
				(obj_Character2 as Obj_OtherPlayer).UpdateQXCollectState();
			}
		}
		// From here on, each else-if takes precedence over the ones after it. For example, a
		// message that sets both IsDie and PkValue applies only the death.
		if (gC_BroadCastAttr.CombatStateSpecified)
		{
			obj_Character.CombatState = (ECombatState)gC_BroadCastAttr.CombatState;
			// Only idle and walk are reset to STATE_INVAILD. Attack, death and other states are
			// left running.
			if (obj_Character.CurObjAnimState == GameDefine_Globe.OBJ_ANIMSTATE.STATE_IDLE || obj_Character.CurObjAnimState == GameDefine_Globe.OBJ_ANIMSTATE.STATE_WALK)
			{
				obj_Character.ResetObjAnimState(GameDefine_Globe.OBJ_ANIMSTATE.STATE_INVAILD, -1);
			}
			// Any non-zero combat state closes the photo UI. Leaving combat (0) does not close it.
			if (gC_BroadCastAttr.CombatState != 0)
			{
				CEventManager.Instance.FireEvent(EEventType.Event_CloseTakePhotoUI, null);
			}
		}
		else if (gC_BroadCastAttr.IsDieSpecified)
		{
			// These defaults mean a plain death with no knock-back: no fly, range 0 and time 0.
			bool bFly = false;
			float flyRange = 0f;
			int attackflySkillEx = 0;
			if (obj_Character.ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_NPC)
			{
				Obj_NPC obj_NPC = obj_Character as Obj_NPC;
				// A knock-back death is only considered for NPCs whose base data allows it and
				// whose killer id was sent.
				if (obj_NPC != null && obj_NPC.RoleBaseData != null && obj_NPC.RoleBaseData.CanAttackFly && gC_BroadCastAttr.KillerObjIdSpecified)
				{
					Obj_Character killer = Singleton<ObjManager>.Instance.FindObjCharacterInScene(gC_BroadCastAttr.KillerObjId);
					FB_SkillEx dataById = FB_SkillExProvider.Instance.GetDataById(gC_BroadCastAttr.SkillExId);
					if (killer != null && dataById != null)
					{
						// AttackFlyRate is compared with a draw from Range(0, 10000), so it acts
						// as a rate per 10000. With a rate of 2500, the NPC flies whenever the
						// draw is below 2500.
						bFly = (RandomHelper.Instance.Range(0, 10000) < dataById.AttackFlyRate);
						if (bFly)
						{
							attackflySkillEx = dataById.AttackFlyTime;
							// The table stores the range in thousandths: an AttackFlyRange of 1500
							// becomes 1.5f.
							flyRange = (float)dataById.AttackFlyRange / 1000f;
							// The victim turns toward the killer before OnDie starts the fly.
							obj_Character.FaceTo(killer.ObjTransform.position);
						}
					}
				}
			}
			// For the main player in auto combat, m_AutoCombatRelive is set false in scene 55 and
			// true in every other scene. This is done before OnDie runs.
			if (obj_Character.ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER && GameManager.Instance.IsAutoCombat)
			{
				if (GameManager.gameManager.RunningScene == 55)
				{
					Singleton<ObjManager>.Instance.MainPlayer.m_AutoCombatRelive = false;
				}
				else
				{
					Singleton<ObjManager>.Instance.MainPlayer.m_AutoCombatRelive = true;
				}
			}
			obj_Character.OnDie(bFly, true, flyRange, attackflySkillEx);
		}
		else if (gC_BroadCastAttr.MenpaiSpecified)
		{
			// Sex and face data are only applied when they arrive together with a menpai change;
			// they are not read anywhere else in this method.
			obj_OtherPlayer.MenPai = gC_BroadCastAttr.Menpai;
			if (gC_BroadCastAttr.SexSpecified)
			{
				obj_OtherPlayer.Sex = gC_BroadCastAttr.Sex;
			}
			if (gC_BroadCastAttr.KneadFaceFinalDataSpecified)
			{
				obj_OtherPlayer.m_KneadFaceData = gC_BroadCastAttr.KneadFaceFinalData;
			}
		}
		else if (gC_BroadCastAttr.PkValueSpecified)
		{
			// The PK value is stored for any character type. Only players get their name board
			// recolored.
			obj_Character.BaseAttr.PkValue = gC_BroadCastAttr.PkValue;
			if (obj_OtherPlayer != null)
			{
				if (gC_BroadCastAttr.PkValue > 0)
				{
					obj_OtherPlayer.SetNameBoardColor();
				}
				else
				{
					obj_OtherPlayer.SetNameBoardColor();
				}
			}
		}
		else
		{
			// These flags record whether the weapon or hair has already been rebuilt by a
			// ChangeModel call. They stop later steps from rebuilding again, and they skip the
			// color-only pass when a rebuild already happened.
			bool weaponChanged = false;
			bool hairChanged = false;
			if (gC_BroadCastAttr.ModleIdSpecified)
			{
				// The color infos are stored before any rebuild, so ChangeModel and the color pass
				// below both use the new colors.
				if (gC_BroadCastAttr.AvatarColorChange && obj_OtherPlayer != null)
				{
					obj_OtherPlayer.AvatarColorInfos = gC_BroadCastAttr.AvatarColorInfo;
				}
				// A real model change, ignoring negative ids, removes the mount and rebuilds the
				// whole model. Because that rebuild covers the weapon and hair, both flags are
				// set.
				if (obj_Character.ModelID != gC_BroadCastAttr.ModleId && gC_BroadCastAttr.ModleId >= 0 && obj_OtherPlayer != null)
				{
					obj_OtherPlayer.ModelID = gC_BroadCastAttr.ModleId;
					if (gC_BroadCastAttr.HairIdSpecified)
					{
						obj_OtherPlayer.ShowHairId = gC_BroadCastAttr.HairId;
					}
					if (obj_OtherPlayer.MountObj != null)
					{
						ComponentFactory.Inst.RemoveComponent(obj_OtherPlayer.MountObj);
						obj_OtherPlayer.MountObj = null;
					}
					// The weapon id is passed only when the message specifies one; otherwise -1 is
					// passed.
					obj_OtherPlayer.ChangeModel((!gC_BroadCastAttr.WeaponIdSpecified) ? -1 : gC_BroadCastAttr.WeaponId, -1);
					weaponChanged = true;
					hairChanged = true;
				}
				// This is a weapon-only change, used when the model was not rebuilt. The weapon is
				// swapped only if it differs from the current one.
				if (!weaponChanged && gC_BroadCastAttr.WeaponIdSpecified && gC_BroadCastAttr.WeaponId >= 0)
				{
					if (obj_OtherPlayer != null && obj_OtherPlayer.CurWeaponModelID != gC_BroadCastAttr.WeaponId)
					{
						obj_OtherPlayer.CurWeaponModelID = gC_BroadCastAttr.WeaponId;
						obj_OtherPlayer.ChangePlayerWeaponModel();
						weaponChanged = true;
					}
					// The main player's team info is refreshed whenever a non-negative weapon id
					// is sent, even if the weapon is unchanged.
					if (obj_Character.ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER)
					{
						Singleton<ObjManager>.Instance.MainPlayer.UpdatePlayerTeamInfo(true);
					}
				}
				// A hair change alone still needs a full ChangeModel, with the mount removed
				// first, just like a model change.
				if (!hairChanged && gC_BroadCastAttr.HairIdSpecified && obj_OtherPlayer != null && obj_OtherPlayer.ShowHairId != gC_BroadCastAttr.HairId)
				{
					obj_OtherPlayer.ShowHairId = gC_BroadCastAttr.HairId;
					if (obj_OtherPlayer.MountObj != null)
					{
						ComponentFactory.Inst.RemoveComponent(obj_OtherPlayer.MountObj);
						obj_OtherPlayer.MountObj = null;
					}
					obj_OtherPlayer.ChangeModel((!gC_BroadCastAttr.WeaponIdSpecified) ? -1 : gC_BroadCastAttr.WeaponId, -1);
					hairChanged = true;
				}
				// This pass runs only when nothing was rebuilt. It recolors the body, weapon and
				// hair in place using the stored AvatarColorInfos.
				if (!weaponChanged && gC_BroadCastAttr.AvatarColorChange && !hairChanged && obj_OtherPlayer != null)
				{
					FittingTool.ChangePlayerColor(obj_OtherPlayer, obj_OtherPlayer.ModelID, obj_OtherPlayer.AvatarColorInfos);
					FittingTool.ChangePlayerWeaponColor(obj_OtherPlayer, obj_OtherPlayer.ShowWeaponModelId, obj_OtherPlayer.AvatarColorInfos);
					FittingTool.ChangePlayerHairColor(obj_OtherPlayer, obj_OtherPlayer.ShowHairId, obj_OtherPlayer.AvatarColorInfos);
				}
			}
			else if (gC_BroadCastAttr.CampIdSpecified)
			{
				// After a camp change, the name board is recolored from the new Force value.
				obj_Character.BaseAttr.Force = gC_BroadCastAttr.CampId;
				obj_Character.SetNameBoardColor();
				Obj_MainPlayer obj_MainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
				if (obj_MainPlayer != null && obj_MainPlayer.SelectTarget == obj_Character)
				{
					obj_MainPlayer.SelectTarget = obj_Character;
				}
			}
			else if (gC_BroadCastAttr.IsReLiveSpecified)
			{
				obj_Character.OnRelife();
			}
			else if (gC_BroadCastAttr.RealmBigLevelSpecified)
			{
				// RealmSmallLevel is read without checking its Specified flag; it always travels
				// with the big level.
				obj_Character.BaseAttr.BigLevel = (eBigLevel)gC_BroadCastAttr.RealmBigLevel;
				obj_Character.BaseAttr.SmallLevel = (eSmallLevel)gC_BroadCastAttr.RealmSmallLevel;
				// The head board text comes from the advanced table row for the new big level. If
				// that row is missing, the board is not updated.
				FB_AdvancedBase advancedDataByLevel = RealmData.GetAdvancedDataByLevel(obj_Character.BaseAttr.BigLevel);
				if (advancedDataByLevel != null && obj_OtherPlayer != null && obj_OtherPlayer.m_playerHeadInfo != null)
				{
					obj_OtherPlayer.m_playerHeadInfo.UpdateJingJie(advancedDataByLevel.Name, obj_OtherPlayer.BaseAttr.BigLevel);
				}
			}
			else if (gC_BroadCastAttr.IsChiJiRuMoSpecified)
			{
				obj_Character.m_IsChiJiRuMo = gC_BroadCastAttr.IsChiJiRuMo;
				if (obj_OtherPlayer != null && obj_OtherPlayer.m_playerHeadInfo != null)
				{
					obj_OtherPlayer.m_playerHeadInfo.ShowChiJiIcon(gC_BroadCastAttr.IsChiJiRuMo);
					// Every list entry whose PlayerGuid matches is marked IsRuMo, and
					// Event_InitKuaFuChiJi fires once for each match.
					for (int i = 0; i < GameManager.gameManager.PlayerDataPool.ChiJiPlayerList.Count; i++)
					{
						if (GameManager.gameManager.PlayerDataPool.ChiJiPlayerList[i].PlayerGuid == obj_OtherPlayer.GUID)
						{
							GameManager.gameManager.PlayerDataPool.ChiJiPlayerList[i].IsRuMo = true;
							CEventManager.Instance.FireEvent(EEventType.Event_InitKuaFuChiJi, null);
						}
					}
				}
			}
			else if (gC_BroadCastAttr.ChiJiRankIdSpecified)
			{
				obj_Character.m_ChiJiRankId = gC_BroadCastAttr.ChiJiRankId;
				if (obj_OtherPlayer != null && obj_OtherPlayer.m_playerHeadInfo != null)
				{
					obj_OtherPlayer.m_playerHeadInfo.UpdateChiJiRankId(gC_BroadCastAttr.ChiJiRankId);
				}
			}
			else if (gC_BroadCastAttr.WingIdSpecified)
			{
				// The wing id is stored for every character type. Only players rebuild their wing
				// model and effect.
				obj_Character.BaseAttr.WingId = gC_BroadCastAttr.WingId;
				if (obj_OtherPlayer != null)
				{
					obj_OtherPlayer.InitWingModel();
					obj_OtherPlayer.ChangeWingEffect(obj_Character.BaseAttr.WingId);
				}
			}
			else
			{
				// The main player's guild data lives in PlayerDataPool, while other players keep
				// it on their object. The three guild fields are applied independently, and then
				// the title chain below still runs.
				if (gC_BroadCastAttr.GuildGuidSpecified)
				{
					if (obj_Character.ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER)
					{
						GameManager.gameManager.PlayerDataPool.GuildId = gC_BroadCastAttr.GuildGuid;
						CEventManager.Instance.FireEvent(EEventType.Event_ChatJoinGuild, null);
					}
					else if (obj_OtherPlayer != null)
					{
						obj_OtherPlayer.GuildGuid = gC_BroadCastAttr.GuildGuid;
					}
				}
				if (gC_BroadCastAttr.GuildNameSpecified)
				{
					if (obj_Character.ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER)
					{
						GameManager.gameManager.PlayerDataPool.GuildName = gC_BroadCastAttr.GuildName;
					}
					else if (obj_OtherPlayer != null)
					{
						obj_OtherPlayer.GuildName = gC_BroadCastAttr.GuildName;
					}
				}
				if (gC_BroadCastAttr.GuildPositionSpecified)
				{
					if (obj_Character.ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER)
					{
						GameManager.gameManager.PlayerDataPool.GuildPosition = gC_BroadCastAttr.GuildPosition;
					}
					else if (obj_OtherPlayer != null)
					{
						obj_OtherPlayer.GuildPosition = gC_BroadCastAttr.GuildPosition;
					}
				}
				// A title change rebuilds the whole head board: title, guild line and partner
				// line. The defaults (empty name, quality 1, no table row) are what UpdateTitle
				// receives for TitleId 0, which clears the title.
				if (gC_BroadCastAttr.TitleIdSpecified)
				{
					obj_Character.BaseAttr.TitleId = gC_BroadCastAttr.TitleId;
					if (obj_OtherPlayer != null && obj_OtherPlayer.m_playerHeadInfo != null)
					{
						string titleName = "";
						int titleQua = 1;
						FB_TitleBase titleBase = null;
						int guildPosi = -1;
						string guildName = string.Empty;
						// The guild name and position shown on the board come from PlayerDataPool
						// for the main player and from the object for everyone else.
						if (obj_OtherPlayer.ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER)
						{
							if (GameManager.gameManager.PlayerDataPool != null)
							{
								guildPosi = GameManager.gameManager.PlayerDataPool.GuildPosition;
								guildName = GameManager.gameManager.PlayerDataPool.GuildName;
							}
						}
						else
						{
							guildPosi = obj_OtherPlayer.GuildPosition;
							guildName = obj_OtherPlayer.GuildName;
						}
						if (gC_BroadCastAttr.TitleId != 0)
						{
							// Title 130000001 shows a name built from the guild name and position,
							// with its quality taken from that title row. When the guild name is
							// empty, the title name stays empty.
							if (130000001 == gC_BroadCastAttr.TitleId)
							{
								titleBase = FB_TitleBaseProvider.Instance.GetDataById(130000001);
								if (titleBase != null)
								{
									titleQua = titleBase.Quality;
								}
								if (!string.IsNullOrEmpty(guildName))
								{
									titleName = GameManager.gameManager.PlayerDataPool.HonorData.MakeGuildTitleName(guildName, guildPosi);
								}
							}
							else if (gC_BroadCastAttr.TitleId == -100)
							{
								titleBase = FB_TitleBaseProvider.Instance.GetDataById(130000001);
								if (titleBase != null)
								{
									titleQua = titleBase.Quality;
								}
								if (obj_OtherPlayer.ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER)
								{
									if (GameManager.gameManager.PlayerDataPool != null)
									{
										if (FB_RoleBaseAttrProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.RoleBaseID) == null)
										{
											// This return skips UpdateTitle and all later head
											// board updates, so the board keeps its previous
											// title.
											return;
										}
										if (GameManager.gameManager.PlayerDataPool.AttrData.Sex == 1)
										{
											titleName = GameManager.gameManager.PlayerDataPool.PartnerName + StrDictionary.GetClientDictionaryString(2003239, new object[0]);
										}
										else
										{
											titleName = GameManager.gameManager.PlayerDataPool.PartnerName + StrDictionary.GetClientDictionaryString(2003240, new object[0]);
										}
									}
								}
								else if (obj_OtherPlayer.Sex == 1)
								{
									titleName = obj_OtherPlayer.PartnerName + StrDictionary.GetClientDictionaryString(2003239, new object[0]);
								}
								else
								{
									titleName = obj_OtherPlayer.PartnerName + StrDictionary.GetClientDictionaryString(2003240, new object[0]);
								}
							}
							else
							{
								// For any other id, the name and quality come from that title row.
								// A missing row keeps the defaults.
								titleBase = FB_TitleBaseProvider.Instance.GetDataById(gC_BroadCastAttr.TitleId);
								if (titleBase != null)
								{
									titleName = titleBase.Name;
									titleQua = titleBase.Quality;
								}
							}
						}
						obj_OtherPlayer.m_playerHeadInfo.UpdateTitle(titleBase, titleName, titleQua);
						bool cross = false;
						// UpdateGuildName returns a flag that is passed on to UpdatePartner.
						cross = obj_OtherPlayer.m_playerHeadInfo.UpdateGuildName(guildName, guildPosi, obj_OtherPlayer.BaseAttr.ServerName, obj_OtherPlayer.BaseAttr.IsInOtherWorld);
						string content = "";
						// The partner line is shown only when PartnerGuid > 0 and the role base
						// row exists. Otherwise it is cleared, and a missing role base row also
						// returns before any later step.
						if (obj_OtherPlayer.ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER)
						{
							if (GameManager.gameManager.PlayerDataPool != null && GameManager.gameManager.PlayerDataPool.PartnerGuid > 0L)
							{
								if (FB_RoleBaseAttrProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.RoleBaseID) == null)
								{
									obj_OtherPlayer.m_playerHeadInfo.ClearPartner();
									return;
								}
								if (GameManager.gameManager.PlayerDataPool.AttrData.Sex == 1)
								{
									content = GameManager.gameManager.PlayerDataPool.PartnerName + StrDictionary.GetClientDictionaryString(2003239, new object[0]);
								}
								else
								{
									content = GameManager.gameManager.PlayerDataPool.PartnerName + StrDictionary.GetClientDictionaryString(2003240, new object[0]);
								}
								obj_OtherPlayer.m_playerHeadInfo.UpdatePartner(content, cross);
							}
							else
							{
								obj_OtherPlayer.m_playerHeadInfo.ClearPartner();
							}
						}
						else if (obj_OtherPlayer.PartnerGuid > 0L)
						{
							if (FB_RoleBaseAttrProvider.Instance.GetDataById(obj_OtherPlayer.BaseAttr.RoleBaseID) == null)
							{
								obj_OtherPlayer.m_playerHeadInfo.ClearPartner();
								return;
							}
							if (obj_OtherPlayer.Sex == 1)
							{
								content = obj_OtherPlayer.PartnerName + StrDictionary.GetClientDictionaryString(2003239, new object[0]);
							}
							else
							{
								content = obj_OtherPlayer.PartnerName + StrDictionary.GetClientDictionaryString(2003240, new object[0]);
							}
							obj_OtherPlayer.m_playerHeadInfo.UpdatePartner(content, cross);
						}
						else
						{
							obj_OtherPlayer.m_playerHeadInfo.ClearPartner();
						}
					}
				}
				else if (gC_BroadCastAttr.PoseIdSpecified)
				{
					// A pose is played only by players, and only when the pose id has a table row.
					if (obj_Character.ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER || obj_Character.ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_OTHER_PLAYER)
					{
						FB_PoseBase poseData;
						if (obj_OtherPlayer != null && (poseData = FB_PoseBaseProvider.Instance.GetDataById(gC_BroadCastAttr.PoseId)) != null)
						{
							obj_OtherPlayer.PlayPose(poseData);
						}
					}
				}
				else if (gC_BroadCastAttr.BindTypeSpecified)
				{
					// obj_OtherPlayer is the same object as obj_Character, so the BindType test
					// further down reads the value just set here.
					obj_Character.BindType = (EObjBindType)gC_BroadCastAttr.BindType;
					if (gC_BroadCastAttr.BindParentSpecified)
					{
						obj_Character.BindParent = gC_BroadCastAttr.BindParent;
						if (obj_OtherPlayer != null)
						{
							// A negative parent means unbound: the flag is cleared and the speed
							// of every companion object is reset.
							if (gC_BroadCastAttr.BindParent < 0)
							{
								obj_OtherPlayer.m_bInTeamShipNotCanAttacked = false;
								if (obj_OtherPlayer.StarSoulObj != null)
								{
									obj_OtherPlayer.StarSoulObj.ResetMoveSpeed();
								}
								if (obj_OtherPlayer.WarPetObj != null)
								{
									obj_OtherPlayer.WarPetObj.ResetMoveSpeed();
								}
								if (obj_OtherPlayer.XingHunObj != null)
								{
									obj_OtherPlayer.XingHunObj.ResetMoveSpeed();
								}
								if (obj_OtherPlayer.MaiDianStarSoulObj != null)
								{
									obj_OtherPlayer.MaiDianStarSoulObj.ResetMoveSpeed();
								}
								if (obj_OtherPlayer.MaiDianStarSoulObj2 != null)
								{
									obj_OtherPlayer.MaiDianStarSoulObj2.ResetMoveSpeed();
								}
							}
							else if (obj_OtherPlayer.BindType == EObjBindType.Cape)
							{
								obj_OtherPlayer.m_bInTeamShipNotCanAttacked = true;
								if (obj_OtherPlayer.StarSoulObj != null)
								{
									obj_OtherPlayer.StarSoulObj.ResetMoveSpeed();
								}
								if (obj_OtherPlayer.WarPetObj != null)
								{
									obj_OtherPlayer.WarPetObj.ResetMoveSpeed();
								}
								if (obj_OtherPlayer.XingHunObj != null)
								{
									obj_OtherPlayer.XingHunObj.ResetMoveSpeed();
								}
								if (obj_OtherPlayer.MaiDianStarSoulObj != null)
								{
									obj_OtherPlayer.MaiDianStarSoulObj.ResetMoveSpeed();
								}
								if (obj_OtherPlayer.MaiDianStarSoulObj2 != null)
								{
									obj_OtherPlayer.MaiDianStarSoulObj2.ResetMoveSpeed();
								}
							}
						}
					}
				}
				else if (gC_BroadCastAttr.DeleteBindChildrean.Count > 0 || gC_BroadCastAttr.AddBindChildren.Count > 0)
				{
					// Deletions are applied before additions, so a child listed in both ends up
					// added.
					if (gC_BroadCastAttr.DeleteBindChildrean.Count > 0)
					{
						obj_Character.OnDeleteBindChild(gC_BroadCastAttr.DeleteBindChildrean);
					}
					if (gC_BroadCastAttr.AddBindChildren.Count > 0)
					{
						obj_Character.OnAddBindChildren(gC_BroadCastAttr.AddBindChildren);
					}
				}
				else if (gC_BroadCastAttr.BianShenIdSpecified)
				{
					if (obj_OtherPlayer != null && obj_OtherPlayer.BianShenId != gC_BroadCastAttr.BianShenId)
					{
						// The previous BianShenId is saved and passed to ReloadModel, which hands
						// it to LoadModelOkForBianShen as param1. ShowModelID is read after the
						// new id has been stored.
						int bianShenId = obj_OtherPlayer.BianShenId;
						obj_OtherPlayer.BianShenId = gC_BroadCastAttr.BianShenId;
						FB_CharModel bianShenModel = FB_CharModelProvider.Instance.GetDataById(obj_OtherPlayer.ShowModelID);
						if (bianShenModel != null)
						{
							// In scene 1350, the default model's resource path is loaded when that
							// row exists, while the transform model's id is still passed. In every
							// other scene, the transform model's own path is used.
							if (GameManager.gameManager.RunningScene == 1350)
							{
								FB_CharModel defaultModel = FB_CharModelProvider.Instance.GetDataById(obj_OtherPlayer.ShowDefaultModelId);
								if (defaultModel != null)
								{
									ObjManager.ReloadModel(obj_OtherPlayer.gameObject, defaultModel.ResPath, bianShenId, obj_OtherPlayer, bianShenModel.Id, LoadModelOkForBianShen, null);
								}
								else
								{
									ObjManager.ReloadModel(obj_OtherPlayer.gameObject, bianShenModel.ResPath, bianShenId, obj_OtherPlayer, bianShenModel.Id, LoadModelOkForBianShen, null);
								}
							}
							else
							{
								ObjManager.ReloadModel(obj_OtherPlayer.gameObject, bianShenModel.ResPath, bianShenId, obj_OtherPlayer, bianShenModel.Id, LoadModelOkForBianShen, null);
							}
						}
					}
				}
				else if (gC_BroadCastAttr.TeamIdSpecified)
				{
					// Team id changes are applied only to other players; the main player's team is
					// not touched here.
					if (obj_Character.ObjType != GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER && obj_OtherPlayer != null)
					{
						obj_OtherPlayer.TeamId = gC_BroadCastAttr.TeamId;
						obj_OtherPlayer.OnTeamIdChange();
					}
				}
				else if (gC_BroadCastAttr.PvpCampSpecified)
				{
					if (obj_Character.ObjType != GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER)
					{
						if (obj_OtherPlayer != null)
						{
							obj_OtherPlayer.PvpCamp = gC_BroadCastAttr.PvpCamp;
							obj_OtherPlayer.SetNameBoardColor();
						}
					}
					else
					{
						GameManager.gameManager.PlayerDataPool.PvpCamp = gC_BroadCastAttr.PvpCamp;
					}
				}
				else if (gC_BroadCastAttr.BoardTeamShipIdSpecified)
				{
					// The start effect of the new ship plays when boarding (new id > 0). The end
					// effect of the old ship plays when leaving (new id <= 0, old id > 0). For
					// example, 0→3 plays ship 3 start, 3→0 plays ship 3 end, and 3→5 plays only
					// ship 5 start.
					if (obj_OtherPlayer != null)
					{
						int teamShipId = obj_OtherPlayer.TeamShipId;
						obj_OtherPlayer.TeamShipId = gC_BroadCastAttr.BoardTeamShipId;
						if (gC_BroadCastAttr.BoardTeamShipId > 0)
						{
							FB_TeamShip newShip = FB_TeamShipProvider.Instance.GetDataById(gC_BroadCastAttr.BoardTeamShipId);
							if (newShip != null)
							{
								obj_OtherPlayer.PlayEffect(newShip.StartEffectId, null, null, null);
							}
						}
						else if (teamShipId > 0)
						{
							FB_TeamShip oldShip = FB_TeamShipProvider.Instance.GetDataById(teamShipId);
							if (oldShip != null)
							{
								obj_OtherPlayer.PlayEffect(oldShip.EndEffectId, null, null, null);
							}
						}
					}
				}
				else if (gC_BroadCastAttr.ActiveBloodAwakenIdSpecified)
				{
					if (obj_OtherPlayer != null)
					{
						obj_OtherPlayer.OnBloodAwaken(gC_BroadCastAttr.ActiveBloodAwakenId);
					}
				}
				else if (gC_BroadCastAttr.WorldBossAwardObjIdSpecified)
				{
					Obj_NPC obj_NPC2 = obj_Character as Obj_NPC;
					if (obj_NPC2 != null)
					{
						obj_NPC2.WorldBossRewardObjId = gC_BroadCastAttr.WorldBossAwardObjId;
					}
					// A negative award id resets the drop NPC id to -1. Otherwise the NPC's server
					// id is recorded; for a non-NPC, the pool value is left as it was.
					if (gC_BroadCastAttr.WorldBossAwardObjId < 0)
					{
						GameManager.gameManager.PlayerDataPool.WorldBossDropNPCId = -1;
					}
					else if (obj_NPC2 != null)
					{
						GameManager.gameManager.PlayerDataPool.WorldBossDropNPCId = obj_NPC2.ServerID;
					}
					if (obj_NPC2 != null)
					{
						obj_NPC2.ChangeDropObj();
					}
				}
				else if (gC_BroadCastAttr.ChangeJobLevelSpecified)
				{
					if (obj_OtherPlayer != null)
					{
						obj_OtherPlayer.BaseAttr.ChangeJobLevel = gC_BroadCastAttr.ChangeJobLevel;
						// Only the main player refreshes its menpai skills and fires the skill and
						// job-name events.
						if (obj_OtherPlayer is Obj_MainPlayer)
						{
							GameManager.gameManager.PlayerDataPool.UpdateMenPaiSkills();
							CEventManager.Instance.FireEvent<bool>(EEventType.Event_UpdateSkillInfo, false, null);
							CEventManager.Instance.FireEvent(EEventType.Event_UpdateMainPlayerChangeJobName, null);
						}
					}
				}
				else if (gC_BroadCastAttr.ShowStarSoulIdSpecified)
				{
					obj_Character.InitStarSoulModel(gC_BroadCastAttr.ShowStarSoulId);
					if (obj_Character.ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER)
					{
						CEventManager.Instance.FireEvent(EEventType.Event_ShowStarSoul, null);
					}
				}
				else if (gC_BroadCastAttr.LingJiang != null)
				{
					obj_Character.InitMaiDianStarSoulModel(gC_BroadCastAttr.LingJiang);
					if (obj_Character.ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER)
					{
						CEventManager.Instance.FireEvent(EEventType.Event_ShowMaiDianStarSoul, null);
					}
				}
				else if (gC_BroadCastAttr.ShowCharSouIdSpecified)
				{
					// An id of -1 hides the mission model and drops the reference. Any other id
					// builds the model.
					if (gC_BroadCastAttr.ShowCharSouId == -1)
					{
						obj_Character.NpcMissionObj.SetModelActive(false);
						obj_Character.NpcMissionObj = null;
					}
					else
					{
						obj_Character.InitNpcMissionModel(gC_BroadCastAttr.ShowCharSouId);
					}
				}
				else if (gC_BroadCastAttr.StarCountSpecified)
				{
					Obj_OtherPlayer obj_OtherPlayer2 = obj_Character as Obj_OtherPlayer;
					if (obj_OtherPlayer2 != null && !(obj_OtherPlayer2 is Obj_MainPlayer))
					{
						int starCount = obj_OtherPlayer2.StarCount;
						// The change callback receives both the old and the new star count, so the
						// new value is stored only after it runs. The main player is excluded.
						Utils.OnEquipStarCountChange(obj_OtherPlayer2, starCount, gC_BroadCastAttr.StarCount, obj_OtherPlayer2.MenPai);
						obj_OtherPlayer2.StarCount = gC_BroadCastAttr.StarCount;
					}
				}
				else if (gC_BroadCastAttr.IsStunSpecified)
				{
					obj_Character.IsStun = gC_BroadCastAttr.IsStun;
					// Stun stops movement only when it is being applied. The stun or normal
					// animation is skipped while a player is dead, a corpse, or in an attack-fly
					// state, so those animations are not overridden.
					if (obj_Character.IsMoving && gC_BroadCastAttr.IsStun)
					{
						obj_Character.StopMove(true);
					}
					if (obj_Character.ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_OTHER_PLAYER || obj_Character.ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER)
					{
						if (obj_Character.CurObjAnimState != GameDefine_Globe.OBJ_ANIMSTATE.STATE_DEATH && obj_Character.CurObjAnimState != GameDefine_Globe.OBJ_ANIMSTATE.STATE_CORPSE && obj_Character.CurObjAnimState != GameDefine_Globe.OBJ_ANIMSTATE.STATE_ATTACKFLY && obj_Character.CurObjAnimState != GameDefine_Globe.OBJ_ANIMSTATE.STATE_ATTACKFLY_DEAD)
						{
							if (gC_BroadCastAttr.IsStun)
							{
								obj_Character.SetObjAnimState(GameDefine_Globe.OBJ_ANIMSTATE.STATE_STUN, -1, true);
							}
							else
							{
								obj_Character.SetObjAnimState(GameDefine_Globe.OBJ_ANIMSTATE.STATE_NORMOR, -1, true);
							}
						}
					}
				}
				else if (gC_BroadCastAttr.IsFrozenSpecified)
				{
					// Frozen, like confinement below, stops movement when set. The animation is
					// forced to STATE_NORMOR whether the flag is set or cleared.
					obj_Character.IsFrozen = gC_BroadCastAttr.IsFrozen;
					if (obj_Character.IsMoving && gC_BroadCastAttr.IsFrozen)
					{
						obj_Character.StopMove(true);
					}
					obj_Character.SetObjAnimState(GameDefine_Globe.OBJ_ANIMSTATE.STATE_NORMOR, -1, true);
				}
				else if (gC_BroadCastAttr.ConfinementSpecified)
				{
					obj_Character.IsImprisoned = gC_BroadCastAttr.Confinement;
					if (obj_Character.IsMoving && gC_BroadCastAttr.Confinement)
					{
						obj_Character.StopMove(true);
					}
					obj_Character.SetObjAnimState(GameDefine_Globe.OBJ_ANIMSTATE.STATE_NORMOR, -1, true);
				}
				else if (gC_BroadCastAttr.IsJumpSpecified)
				{
					// A false IsJump does nothing.
					if (gC_BroadCastAttr.IsJump)
					{
						obj_Character.PlayJumpAnim();
					}
				}
				else if (gC_BroadCastAttr.XingHunSelectIdSpecified)
				{
					// The XingHun object is rebuilt only when the selected id differs from the
					// current one.
					if (obj_OtherPlayer != null && obj_OtherPlayer.XingHunSelectId != gC_BroadCastAttr.XingHunSelectId)
					{
						obj_OtherPlayer.InitXingHunObj(gC_BroadCastAttr.XingHunSelectId);
					}
				}
				else if (gC_BroadCastAttr.PassiveSkillSpecified)
				{
					if (obj_OtherPlayer != null && obj_OtherPlayer.XingHunObj != null)
					{
						obj_OtherPlayer.XingHunObj.PlayAttack(1);
					}
				}
				else
				{
					// In this last group, the LingGang step level is applied first. Then either
					// the CD state or the war-pet fields are handled: war-pet fields are read only
					// when IsLingGangCD is absent.
					if (gC_BroadCastAttr.LingGangStepLevelSpecified && obj_OtherPlayer != null)
					{
						obj_OtherPlayer.ChangeLingGangStepLevel(gC_BroadCastAttr.LingGangStepLevel);
					}
					if (gC_BroadCastAttr.IsLingGangCDSpecified)
					{
						if (obj_OtherPlayer != null)
						{
							obj_OtherPlayer.ChangeLingGangValueCDState(gC_BroadCastAttr.IsLingGangCD);
						}
					}
					else
					{
						// A war pet can be set by guid, by table id, or both. The main player
						// fires the red-point event once for each field present, and
						// Event_ShowWarPet fires once.
						if (gC_BroadCastAttr.ShowWarPetGuidSpecified)
						{
							obj_Character.InitWarPetModel(gC_BroadCastAttr._ShowWarPetGuid);
							if (obj_Character.ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER)
							{
								CEventManager.Instance.FireEvent(EEventType.Event_RedPoint_SkillLevelUp, null);
							}
						}
						if (gC_BroadCastAttr.ShowWarPetIdSpecified)
						{
							obj_Character.InitWarPetModelByTableId(gC_BroadCastAttr.ShowWarPetId);
							if (obj_Character.ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER)
							{
								CEventManager.Instance.FireEvent(EEventType.Event_RedPoint_SkillLevelUp, null);
							}
						}
						if (gC_BroadCastAttr.ShowWarPetGuidSpecified || gC_BroadCastAttr.ShowWarPetIdSpecified)
						{
							if (obj_Character.ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER)
							{
								CEventManager.Instance.FireEvent(EEventType.Event_ShowWarPet, null);
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// This callback runs when a transform model load finishes. param1 carries the previous
	/// BianShenId, and param2 the player; if param2 is not an Obj_OtherPlayer, nothing is done.
	/// </summary>
	private static void LoadModelOkForBianShen(string strName, GameObject instGo, object param1, object param2, object param3)
	{
		int num = (int)param1;
		Obj_OtherPlayer obj_OtherPlayer = param2 as Obj_OtherPlayer;
		if (obj_OtherPlayer == null)
		{
			return;
		}
		FB_CharModel dataById = FB_CharModelProvider.Instance.GetDataById(obj_OtherPlayer.ShowModelID);
		if (dataById != null)
		{
			// The object is scaled uniformly by the model row's Scale.
			obj_OtherPlayer.ObjTransform.localScale = new Vector3(dataById.Scale, dataById.Scale, dataById.Scale);
		}
		// If the transform id has no vehicle row, the weapon is rebuilt, and wings are rebuilt
		// when WingId is not -1. A vehicle transform skips both.
		if (FB_VehicleProvider.Instance.GetDataById(obj_OtherPlayer.BianShenId) == null)
		{
			obj_OtherPlayer.ChangePlayerWeaponModel();
			if (obj_OtherPlayer.BaseAttr.WingId != -1)
			{
				obj_OtherPlayer.InitWingModel();
			}
		}
		if (obj_OtherPlayer.HeadInfoBoard != null)
		{
			obj_OtherPlayer.ChangeHeadPic();
			if (obj_OtherPlayer.m_playerHeadInfo.m_BillBoard != null)
			{
				GameManager.gameManager.BillSetAttr(obj_OtherPlayer.m_playerHeadInfo.m_BillBoard);
			}
		}
		// Visibility is reset last, after the model, weapon, wing and head board have all been
		// updated.
		obj_OtherPlayer.ResetVisibal();
	}
}
