// Stand-in for the namespace Ball, which files import and never use.
namespace Ball
{
	public static class BallNamespace
	{
	}
}
