// Stand-in for the namespace Games.Effect, which files import and never use.
namespace Games.Effect
{
	public static class EffectNamespace
	{
	}
}
