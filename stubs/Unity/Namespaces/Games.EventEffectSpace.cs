// Stand-in for the namespace Games.EventEffectSpace, which files import and never use.
namespace Games.EventEffectSpace
{
	public static class EventEffectSpaceNamespace
	{
	}
}
