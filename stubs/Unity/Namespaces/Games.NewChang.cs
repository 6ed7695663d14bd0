// Stand-in for the namespace Games.NewChang, which files import and never use.
namespace Games.NewChang
{
	public static class NewChangNamespace
	{
	}
}
