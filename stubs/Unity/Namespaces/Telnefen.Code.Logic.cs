// Stand-in for the namespace Telnefen.Code.Logic, which files import and never use.
namespace Telnefen.Code.Logic
{
	public static class LogicNamespace
	{
	}
}
