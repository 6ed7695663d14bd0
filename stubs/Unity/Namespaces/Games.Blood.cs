// Stand-in for the namespace Games.Blood, which files import and never use.
namespace Games.Blood
{
	public static class BloodNamespace
	{
	}
}
