/*
 * Reuses the team model row for the offline competition screen by passing each call straight to
 * TeamFakeObject; the bShow flag also applies to models that finish loading later.
 */
using UnityEngine;

/// <summary>
/// 离线竞技界面上并排显示的对手假模型：位置与模型的管理同队伍假模型（TeamFakeObject），
/// 挂在 ActiveScene.OfflineCompetitionFakeObjTrans 下；bShow 决定初始化后是否显示。
/// </summary>
public class OfflineCompetitionFakeObject : TeamFakeObject
{
	public void InitOfflineCompetitionFakeObject(Transform root, bool bShow)
	{
		InitTeamFakeObject(root);
		SetAllModel(bShow);
	}

	public void InitOfflineCompetitionModel(int nPos, TeamMemberUnit unit)
	{
		InitTeamMemberModel(nPos, unit);
	}

	public void DeleteOfflineCompetitionMemberModel(int nPos)
	{
		DeleteTeamMemberModel(nPos);
	}
}
