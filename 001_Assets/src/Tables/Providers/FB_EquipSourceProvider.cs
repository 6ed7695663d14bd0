/*
 * FB_EquipSource rows kept in an id map and ordered list.
 */
namespace Shark
{
	public class FB_EquipSourceProvider : FBProvider<FB_EquipSourceProvider, FB_EquipSource>
	{
	}
}
