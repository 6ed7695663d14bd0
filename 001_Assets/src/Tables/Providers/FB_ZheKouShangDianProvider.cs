/*
 * Subclasses FBProvider with itself and FB_ZheKouShangDian as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_ZheKouShangDianProvider : FBProvider<FB_ZheKouShangDianProvider, FB_ZheKouShangDian>
	{
	}
}
