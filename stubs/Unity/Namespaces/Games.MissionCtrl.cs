// Stand-in for the namespace Games.MissionCtrl, which files import and never use.
namespace Games.MissionCtrl
{
	public static class MissionCtrlNamespace
	{
	}
}
