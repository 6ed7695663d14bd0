// Stand-in for the namespace ExitGames.Client.Photon.LoadBalancing, which files import and never use.
namespace ExitGames.Client.Photon.LoadBalancing
{
	public static class LoadBalancingNamespace
	{
	}
}
