/*
 * Defines one component type code, the chip, with value 1.
 */
namespace Shark
{
	// 结缘部件类型
	public enum SMDJieYuanaBaseType
	{
		EJieYuanComponent_Type_Chip = 1,
	}
}
