/*
 * Closes FBProvider over this class and FB_SYHJuBaoPen; it adds no members of its own.
 */
namespace Shark
{
	public class FB_SYHJuBaoPenProvider : FBProvider<FB_SYHJuBaoPenProvider, FB_SYHJuBaoPen>
	{
	}
}
