using System.Collections.Generic;
using Shark;

// One seat of the team (TeamContainer keeps three): the member the server sent in a TeamMemberInfo, kept up to date
// by GC_UpdateTeamMemInfo and by the main player himself. An empty seat has CharGuid -1. A robot member carries its
// robot id as guid (TeamRobotMemberUI), which UserGuidId keeps as an int for TeamContainer.CheckTeamIsContainRobot.
public class TeamMemberUnit
{
	public TeamMemberUnit()
	{
		this.CleanUp();
	}

	public long CharGuid;

	public int UserGuidId;

	public string Name;

	public int Level;

	public int MenPai;

	public int Sex;

	public int Viplvl;

	public int Realm;

	public int SceneClassId;

	public int SceneInstId;

	public bool InTeamShip;

	public bool Online;

	public bool IsRobot;

	public int ModelId;

	public int WeaponId;

	public int WingId;

	public int HairId;

	public int ClothId;

	public int StarCount;

	public long Combat;

	public long CurHp;

	public long MaxHp;

	public bool AcceptGoToCopyScene;

	public List<AvatarColorInfo> AvatarColorInfo = new List<AvatarColorInfo>();

	public SMDKneadFaceFinalData KneadfaceFinalData;

	public SMDQQGameData QQDaWanKaInfo;

	public void InitInfo(TeamMemberInfo vInfo)
	{
		if (vInfo == null)
		{
			this.CleanUp();
			return;
		}
		this.CharGuid = vInfo.UserGuid;
		this.UserGuidId = (int)vInfo.UserGuid;
		this.Name = vInfo.UserName;
		this.Level = vInfo.Level;
		this.MenPai = vInfo.MenPai;
		this.Viplvl = vInfo.VipLvl;
		this.Realm = vInfo.Realm;
		this.SceneClassId = vInfo.SceneClassId;
		this.SceneInstId = vInfo.SceneInstId;
		this.InTeamShip = vInfo.InTeamShip;
		this.Online = vInfo.OnLine;
		this.ModelId = vInfo.ModelId;
		this.WeaponId = vInfo.WeaponId;
		this.Combat = vInfo.CombatPower;
		this.AvatarColorInfo = vInfo.AvatarColorInfo;
		this.StarCount = vInfo.StarCount;
		this.WingId = vInfo.WingId;
		this.KneadfaceFinalData = vInfo.KneadFaceFinalData;
		this.HairId = vInfo.HairId;
		this.Sex = vInfo.Sex;
		this.IsRobot = vInfo.IsRobot;
		this.QQDaWanKaInfo = vInfo.QQData;
		this.AcceptGoToCopyScene = false;
	}

	public void CleanUp()
	{
		this.CharGuid = -1L;
		this.UserGuidId = -1;
		this.Name = string.Empty;
		this.Level = 0;
		this.MenPai = -1;
		this.Sex = 0;
		this.Viplvl = 0;
		this.Realm = 0;
		this.SceneClassId = -1;
		this.SceneInstId = -1;
		this.InTeamShip = false;
		this.Online = false;
		this.IsRobot = false;
		this.ModelId = -1;
		this.WeaponId = -1;
		this.WingId = -1;
		this.HairId = -1;
		this.ClothId = -1;
		this.StarCount = 0;
		this.Combat = 0L;
		this.CurHp = 0L;
		this.MaxHp = 0L;
		this.AcceptGoToCopyScene = false;
		this.AvatarColorInfo = new List<AvatarColorInfo>();
		this.KneadfaceFinalData = null;
		this.QQDaWanKaInfo = null;
	}
}
