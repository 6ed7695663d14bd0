// Stand-in for the namespace MobaGame.JsonReader, which files import and never use.
namespace MobaGame.JsonReader
{
	public static class JsonReaderNamespace
	{
	}
}
