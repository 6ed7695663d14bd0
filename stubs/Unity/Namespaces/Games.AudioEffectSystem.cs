// Stand-in for the namespace Games.AudioEffectSystem, which files import and never use.
namespace Games.AudioEffectSystem
{
	public static class AudioEffectSystemNamespace
	{
	}
}
