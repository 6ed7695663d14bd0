// Stand-in for the namespace UnityEngine.Serialization, which files import and never use.
namespace UnityEngine.Serialization
{
	public static class SerializationNamespace
	{
	}
}
