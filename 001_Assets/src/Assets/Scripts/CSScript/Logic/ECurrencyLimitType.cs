// ECurrencyLimitType: enum of the currency limit periods that IntegralItem switches on (IntegralUILogic keeps a private enum of the
// same name with other members). No value is fixed by the code: the members are only ordered (daily before weekly).

namespace Shark
{
	public enum ECurrencyLimitType
	{
		Type_Daily = 0,
		Type_Weekly = 1,
	}
}
