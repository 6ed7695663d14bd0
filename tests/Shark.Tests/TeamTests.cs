/*
 * Checks team data from the server. It round-trips a GC_TeamInvite through ProtoNetSerialize and
 * confirms which optional fields come back flagged as set. It also fills a TeamMemberUnit from a
 * TeamMemberInfo and then empties it with CleanUp.
 */
using Shark;
using Xunit;

public class TeamTests
{
	[Fact]
	public void InviteFromATeamComesBackWithoutSenderSoTheAnswerGoesToTheTeam()
	{
		ProtoNetSerialize serialize = new ProtoNetSerialize();
		serialize.Init();
		GC_TeamInvite msg = new GC_TeamInvite();
		msg.TeamId = 12;
		msg.UserGuid = 40000000001L;
		msg.UserName = "Ann";
		msg.TeamTargetId = 3;
		msg.MinLimit = 20;
		// SenderGuid is never set, so after the round trip its Specified flag is false, while
		// TeamTargetId's is true.
		msg.MaxLimit = 60;

		ushort id;
		byte[] body = serialize.Serialize(msg, out id);
		GC_TeamInvite back = (GC_TeamInvite)serialize.Deserialize(id, body, 0, body.Length);

		Assert.Equal((ushort)2230, id);
		Assert.False(back.SenderGuidSpecified);
		Assert.True(back.TeamTargetIdSpecified);
		Assert.Equal(12, back.TeamId);
		Assert.Equal(40000000001L, back.UserGuid);
		Assert.Equal("Ann", back.UserName);
		Assert.Equal(20, back.MinLimit);
		Assert.Equal(60, back.MaxLimit);
	}

	[Fact]
	public void MemberInfoFromTheServerFillsASeatAndCleanUpEmptiesIt()
	{
		TeamMemberInfo info = new TeamMemberInfo();
		info.UserGuid = 40000000002L;
		info.UserName = "Bo";
		info.Level = 88;
		info.OnLine = true;
		info.CombatPower = 123456L;
		info.SceneClassId = 7;

		TeamMemberUnit unit = new TeamMemberUnit();
		// A new unit holds -1 as CharGuid, the same value CleanUp restores.
		Assert.Equal(-1L, unit.CharGuid);
		// InitInfo maps fields across different names: UserGuid to CharGuid, UserName to Name,
		// OnLine to Online and CombatPower to Combat.
		unit.InitInfo(info);
		Assert.Equal(40000000002L, unit.CharGuid);
		Assert.Equal("Bo", unit.Name);
		Assert.Equal(88, unit.Level);
		Assert.True(unit.Online);
		Assert.Equal(123456L, unit.Combat);
		Assert.Equal(7, unit.SceneClassId);

		unit.CleanUp();
		Assert.Equal(-1L, unit.CharGuid);
		Assert.False(unit.Online);
	}
}
