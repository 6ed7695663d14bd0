// Stand-in for the namespace MobaProtocol.Data, which files import and never use.
namespace MobaProtocol.Data
{
	public static class DataNamespace
	{
	}
}
