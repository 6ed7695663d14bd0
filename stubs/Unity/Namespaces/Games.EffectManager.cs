// Stand-in for the namespace Games.EffectManager, which files import and never use.
namespace Games.EffectManager
{
	public static class EffectManagerNamespace
	{
	}
}
