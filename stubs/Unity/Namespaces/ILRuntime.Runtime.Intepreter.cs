// Stand-in for the namespace ILRuntime.Runtime.Intepreter, which files import and never use.
namespace ILRuntime.Runtime.Intepreter
{
	public static class IntepreterNamespace
	{
	}
}
