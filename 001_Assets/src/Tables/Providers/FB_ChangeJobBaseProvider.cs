/*
 * Stores FB_ChangeJobBase rows; GetData gives the live dictionary, not a copy.
 */
namespace Shark
{
	public class FB_ChangeJobBaseProvider : FBProvider<FB_ChangeJobBaseProvider, FB_ChangeJobBase>
	{
	}
}
