// ErrorCode: the result codes a shop purchase answer carries (compared with the message's result as int).
// No value is fixed by the code: the members are only ordered (as their names suggest); 0 stays "no error".
public enum ErrorCode
{
	error_money_not_enough = 1,
	error_shop_buyumbltimeout = 2,
	error_sex = 3,
}
