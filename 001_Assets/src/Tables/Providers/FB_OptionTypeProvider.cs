/*
 * An empty subclass naming FBProvider for FB_OptionType, with itself as the first type argument.
 */
namespace Shark
{
	public class FB_OptionTypeProvider : FBProvider<FB_OptionTypeProvider, FB_OptionType>
	{
	}
}
