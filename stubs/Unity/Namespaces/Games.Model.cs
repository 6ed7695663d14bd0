// Stand-in for the namespace Games.Model, which files import and never use.
namespace Games.Model
{
	public static class ModelNamespace
	{
	}
}
