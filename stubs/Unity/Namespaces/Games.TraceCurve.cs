// Stand-in for the namespace Games.TraceCurve, which files import and never use.
namespace Games.TraceCurve
{
	public static class TraceCurveNamespace
	{
	}
}
