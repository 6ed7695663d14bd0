/*
 * Stores FB_CharMount rows; AddRow casts its object to FB_CharMount.
 */
namespace Shark
{
	public class FB_CharMountProvider : FBProvider<FB_CharMountProvider, FB_CharMount>
	{
	}
}
