/*
 * Stores FB_CurrencyBase rows; Clear resets id map and ListData.
 */
namespace Shark
{
	public class FB_CurrencyBaseProvider : FBProvider<FB_CurrencyBaseProvider, FB_CurrencyBase>
	{
	}
}
