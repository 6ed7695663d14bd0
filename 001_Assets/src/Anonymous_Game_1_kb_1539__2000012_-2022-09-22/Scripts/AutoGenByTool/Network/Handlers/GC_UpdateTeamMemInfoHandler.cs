/*
 * Applies a partial update to one team member. Each field is copied onto that member's
 * TeamMemberUnit only when marked as specified, and an update for a guid not in the team is
 * dropped. bShowFullModel becomes true when avatar colour, model, weapon, star count, wing or
 * MenPai is present, and it is sent with the guid in Event_UpdateTeamMemberInfo. An InTeamShip
 * update is announced by tip and chat line unless the message is flagged as sent on join.
 */
using Shark;

internal class GC_UpdateTeamMemInfoHandler
{
	public static void Execute(object msg)
	{
		GC_UpdateTeamMemInfo gc_UpdateTeamMemInfo = msg as GC_UpdateTeamMemInfo;
		if (gc_UpdateTeamMemInfo == null)
		{
			return;
		}
		TeamManager teamManager = GameManager.gameManager.TeamManager;
		if (teamManager == null)
		{
			return;
		}
		TeamMemberUnit memberByGuid = teamManager.GetMemberByGuid(gc_UpdateTeamMemInfo.UserGuid);
		if (memberByGuid == null)
		{
			return;
		}
		// Level, realm, HP, online state, scene ids, ship state, face data, hair, sex and QQ data
		// leave this false, so an update carrying only those reports false.
		bool bShowFullModel = false;
		if (gc_UpdateTeamMemInfo.LevelSpecified)
		{
			memberByGuid.Level = gc_UpdateTeamMemInfo.Level;
		}
		if (gc_UpdateTeamMemInfo.RealmSpecified)
		{
			memberByGuid.Realm = gc_UpdateTeamMemInfo.Realm;
		}
		if (gc_UpdateTeamMemInfo.AvatarColorChangeSpecified)
		{
			memberByGuid.AvatarColorInfo = gc_UpdateTeamMemInfo.AvatarColorInfo;
			bShowFullModel = true;
		}
		if (gc_UpdateTeamMemInfo.ModelIdSpecified)
		{
			memberByGuid.ModelId = gc_UpdateTeamMemInfo.ModelId;
			bShowFullModel = true;
		}
		if (gc_UpdateTeamMemInfo.WeaponIdSpecified)
		{
			memberByGuid.WeaponId = gc_UpdateTeamMemInfo.WeaponId;
			bShowFullModel = true;
		}
		if (gc_UpdateTeamMemInfo.CurHpSpecified)
		{
			memberByGuid.CurHp = gc_UpdateTeamMemInfo.CurHp;
		}
		if (gc_UpdateTeamMemInfo.MaxHpSpecified)
		{
			memberByGuid.MaxHp = gc_UpdateTeamMemInfo.MaxHp;
		}
		if (gc_UpdateTeamMemInfo.OnLineSpecified)
		{
			memberByGuid.Online = gc_UpdateTeamMemInfo.OnLine;
		}
		if (gc_UpdateTeamMemInfo.SceneClassIdSpecified)
		{
			memberByGuid.SceneClassId = gc_UpdateTeamMemInfo.SceneClassId;
		}
		if (gc_UpdateTeamMemInfo.SceneInstIdSpecified)
		{
			memberByGuid.SceneInstId = gc_UpdateTeamMemInfo.SceneInstId;
		}
		if (gc_UpdateTeamMemInfo.InTeamShipSpecified)
		{
			memberByGuid.InTeamShip = gc_UpdateTeamMemInfo.InTeamShip;
			// The condition reduces to OnJoinSend being absent or false. The announcement follows
			// the field's presence, not a change in value, so resending the same state announces
			// it again.
			if (!gc_UpdateTeamMemInfo.OnJoinSendSpecified || (gc_UpdateTeamMemInfo.OnJoinSendSpecified && !gc_UpdateTeamMemInfo.OnJoinSend))
			{
				if (memberByGuid.InTeamShip)
				{
					MessageTipManager.ShowTips(1040, new object[]
					{
						memberByGuid.Name
					});
					ChatTool.AddTeamInfoChat(1040, new object[]
					{
						memberByGuid.Name,
						memberByGuid.CharGuid
					});
				}
				else
				{
					MessageTipManager.ShowTips(1041, new object[]
					{
						memberByGuid.Name
					});
					ChatTool.AddTeamInfoChat(1041, new object[]
					{
						memberByGuid.Name,
						memberByGuid.CharGuid
					});
				}
			}
		}
		if (gc_UpdateTeamMemInfo.StarCountSpecified)
		{
			memberByGuid.StarCount = gc_UpdateTeamMemInfo.StarCount;
			bShowFullModel = true;
		}
		if (gc_UpdateTeamMemInfo.WingIdSpecified)
		{
			memberByGuid.WingId = gc_UpdateTeamMemInfo.WingId;
			bShowFullModel = true;
		}
		// Face data has no Specified flag and is tested against null instead, so a null value
		// keeps the existing data.
		if (gc_UpdateTeamMemInfo.KneadFaceFinalData != null)
		{
			memberByGuid.KneadfaceFinalData = gc_UpdateTeamMemInfo.KneadFaceFinalData;
		}
		if (gc_UpdateTeamMemInfo.HairIdSpecified)
		{
			memberByGuid.HairId = gc_UpdateTeamMemInfo.HairId;
		}
		if (gc_UpdateTeamMemInfo.MenPaiSpecified)
		{
			bShowFullModel = true;
			memberByGuid.MenPai = gc_UpdateTeamMemInfo.MenPai;
		}
		if (gc_UpdateTeamMemInfo.SexSpecified)
		{
			memberByGuid.Sex = gc_UpdateTeamMemInfo.Sex;
		}
		if (gc_UpdateTeamMemInfo.QQDataSpecified)
		{
			memberByGuid.QQDaWanKaInfo = gc_UpdateTeamMemInfo.QQData;
		}
		CEventManager.Instance.FireEvent<long, bool>(EEventType.Event_UpdateTeamMemberInfo, gc_UpdateTeamMemInfo.UserGuid, bShowFullModel, null);
	}
}
