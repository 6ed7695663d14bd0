// Stand-in for the namespace Games.Pets, which files import and never use.
namespace Games.Pets
{
	public static class PetsNamespace
	{
	}
}
