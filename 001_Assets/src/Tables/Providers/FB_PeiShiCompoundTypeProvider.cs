/*
 * Closes FBProvider over this class and FB_PeiShiCompoundType; its body is empty.
 */
namespace Shark
{
	public class FB_PeiShiCompoundTypeProvider : FBProvider<FB_PeiShiCompoundTypeProvider, FB_PeiShiCompoundType>
	{
	}
}
