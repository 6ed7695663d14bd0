// Stand-in for the namespace Games.QTE, which files import and never use.
namespace Games.QTE
{
	public static class QTENamespace
	{
	}
}
