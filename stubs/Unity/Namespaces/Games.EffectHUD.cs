// Stand-in for the namespace Games.EffectHUD, which files import and never use.
namespace Games.EffectHUD
{
	public static class EffectHUDNamespace
	{
	}
}
