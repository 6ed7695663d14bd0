// Stand-in for the namespace Net.GateService, which files import and never use.
namespace Net.GateService
{
	public static class GateServiceNamespace
	{
	}
}
