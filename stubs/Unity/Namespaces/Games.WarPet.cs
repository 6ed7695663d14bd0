// Stand-in for the namespace Games.WarPet, which files import and never use.
namespace Games.WarPet
{
	public static class WarPetNamespace
	{
	}
}
