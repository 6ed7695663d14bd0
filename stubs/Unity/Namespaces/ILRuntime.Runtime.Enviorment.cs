// Stand-in for the namespace ILRuntime.Runtime.Enviorment, which files import and never use.
namespace ILRuntime.Runtime.Enviorment
{
	public static class EnviormentNamespace
	{
	}
}
