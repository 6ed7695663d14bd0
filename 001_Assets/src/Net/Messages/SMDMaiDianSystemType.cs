/*
 * Defines one system code, Exchange, with the value 1.
 */
namespace Shark
{
	// 埋点/套装所属系统
	public enum SMDMaiDianSystemType
	{
		Exchange = 1,
	}
}
