// Stand-in for the namespace Games.EffectBullet, which files import and never use.
namespace Games.EffectBullet
{
	public static class EffectBulletNamespace
	{
	}
}
