/*
 * Subclasses FBProvider with itself and FB_WarPetModel as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_WarPetModelProvider : FBProvider<FB_WarPetModelProvider, FB_WarPetModel>
	{
	}
}
