/*
 * FB_FakeObject rows; long ids are cast to int before lookup.
 */
namespace Shark
{
	public class FB_FakeObjectProvider : FBProvider<FB_FakeObjectProvider, FB_FakeObject>
	{
	}
}
