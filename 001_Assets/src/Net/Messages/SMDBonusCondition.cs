/*
 * Two named codes, 1 and 2; the default value 0 names neither.
 */
namespace Shark
{
	// 全民宝藏奖励的达成条件 (LogicType)
	public enum SMDBonusCondition
	{
		LOGIN = 1,
		EXCHANGE_ORX = 2,
	}
}
