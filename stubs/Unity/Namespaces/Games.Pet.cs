// Stand-in for the namespace Games.Pet, which files import and never use.
namespace Games.Pet
{
	public static class PetNamespace
	{
	}
}
