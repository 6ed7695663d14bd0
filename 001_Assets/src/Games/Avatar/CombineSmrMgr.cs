/*
 * Gathers the body, face and hair IDs and the dye colors for a character model from one of two
 * sources: the m_Other fields filled in from outside, or the main player's live data. InitFace
 * settles FaceId first. Init then fills BodyId, HairId and the colors and sets IsCombined. Init
 * keeps a face that is already set, so the expected order is InitFace, then Init.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;
using Games.GlobeDefine;

/// <summary>
/// 角色模型的换装组合（挂在模型上）：身体、脸、头发三部分的模型 ID、捏脸数据和染色。
/// 界面模型（试衣、婚礼好友）把别人的外观填进 m_Other...，InitFace 先定脸，Init 再把三部分组合起来。
/// 这里不画网格，只记下组合出来的部件。
/// </summary>
public class CombineSmrMgr : ComponentBase
{
	public GameDefine_Globe.OBJ_TYPE ObjType = GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER;

	// 别人的外观（ObjType 为 OBJ_OTHER_PLAYER 时用）
	public List<AvatarColorInfo> m_OtherAvatarColorInfos = new List<AvatarColorInfo>();
	public SMDKneadFaceFinalData m_OtherPlayerKneadFaceData;
	public int m_OtherBody = -1;
	public int m_OtherFaceId = -1;
	public int m_OtherHairId = -1;

	// 组合出来的部件
	public int BodyId { get; private set; } = -1;
	public int FaceId { get; private set; } = -1;
	public int HairId { get; private set; } = -1;
	public List<AvatarColorInfo> AvatarColorInfos { get; private set; } = new List<AvatarColorInfo>();
	public bool IsCombined { get; private set; }

	// 脸：别人的按捏脸数据里的脸型，主角按自己的捏脸数据
	public void InitFace()
	{
		if (ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_OTHER_PLAYER)
		{
			// Knead data, when present, takes precedence over m_OtherFaceId.
			FaceId = m_OtherPlayerKneadFaceData != null ? m_OtherPlayerKneadFaceData.FacePrefabId : m_OtherFaceId;
			return;
		}
		FaceId = GameManager.gameManager.PlayerDataPool.KneadFaceData.GetPrefabTabId();
	}

	// 把身体、脸、头发组合起来，套上染色：外观来源按 ObjType
	public void Init()
	{
		Init(ObjType != GameDefine_Globe.OBJ_TYPE.OBJ_OTHER_PLAYER);
	}

	// bMainPlayerLook 为 false 时用 m_Other... 里填好的外观（界面预览），为 true 时用主角自己的身体和染色
	public void Init(bool bMainPlayerLook)
	{
		// Cleared first so that a repeated Init never stacks the old colors on top of the new
		// ones; the list is this component's own, so clearing it leaves the source lists alone.
		AvatarColorInfos.Clear();
		if (!bMainPlayerLook)
		{
			BodyId = m_OtherBody;
			HairId = m_OtherHairId;
			// Only an unset face (-1) falls back to m_OtherFaceId, so a face already chosen by
			// InitFace survives.
			if (FaceId == -1)
			{
				FaceId = m_OtherFaceId;
			}
			if (m_OtherAvatarColorInfos != null)
			{
				AvatarColorInfos.AddRange(m_OtherAvatarColorInfos);
			}
		}
		else
		{
			Games.LogicObj.Obj_MainPlayer mainPlayer = ObjManager.Instance.MainPlayer;
			// With no main player, body and hair keep their previous values and the color list
			// stays empty, yet IsCombined is still set.
			if (mainPlayer != null)
			{
				BodyId = mainPlayer.ShowModelID;
				HairId = mainPlayer.CurHairModelID;
				AvatarColorInfos.AddRange(mainPlayer.RealAvatarColorInfos);
			}
		}
		IsCombined = true;
	}
}
