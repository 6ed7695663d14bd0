// Stand-in for the namespace Games.ObjEffect, which files import and never use.
namespace Games.ObjEffect
{
	public static class ObjEffectNamespace
	{
	}
}
