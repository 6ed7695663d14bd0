// Stand-in for the namespace Games.HuoDong, which files import and never use.
namespace Games.HuoDong
{
	public static class HuoDongNamespace
	{
	}
}
