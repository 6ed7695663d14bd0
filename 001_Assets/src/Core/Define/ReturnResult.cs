// ReturnResult: the feedback codes of a point-shop purchase answer (compared with the message's result as int).
// No value is fixed by the code: the members are only ordered (as their names suggest); 0 stays "success".
public enum ReturnResult
{
	feedback_Monetary_not_enough = 1,
	feedback_num_not_enough = 2,
	feedback_bag_cell_not_enough = 3,
	feedback_VipLv_Lack = 4,
}
