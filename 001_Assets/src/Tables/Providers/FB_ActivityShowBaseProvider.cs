/*
 * Stores FB_ActivityShowBase rows; GetData hands out the live id dictionary.
 */
namespace Shark
{
	public class FB_ActivityShowBaseProvider : FBProvider<FB_ActivityShowBaseProvider, FB_ActivityShowBase>
	{
	}
}
