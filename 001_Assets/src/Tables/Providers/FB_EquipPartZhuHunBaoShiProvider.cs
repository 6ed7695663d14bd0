/*
 * FB_EquipPartZhuHunBaoShi rows; the long overload narrows to int.
 */
namespace Shark
{
	public class FB_EquipPartZhuHunBaoShiProvider : FBProvider<FB_EquipPartZhuHunBaoShiProvider, FB_EquipPartZhuHunBaoShi>
	{
	}
}
