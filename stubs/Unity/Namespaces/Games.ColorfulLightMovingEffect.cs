// Stand-in for the namespace Games.ColorfulLightMovingEffect, which files import and never use.
namespace Games.ColorfulLightMovingEffect
{
	public static class ColorfulLightMovingEffectNamespace
	{
	}
}
