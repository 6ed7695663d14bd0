// Stand-in for the namespace DG.Tweening, which files import and never use.
namespace DG.Tweening
{
	public static class TweeningNamespace
	{
	}
}
