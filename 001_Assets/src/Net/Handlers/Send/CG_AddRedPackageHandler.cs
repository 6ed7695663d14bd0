using Shark;

// 红包活动: 请求发放第 nTimeIndex 个时段的红包 (AcRedBagData 到点时调用)
public class CG_AddRedPackageHandler
{
	public static void Execute(int nTimeIndex)
	{
		CG_AddRedPackage msg = new CG_AddRedPackage();
		msg.RedPackageTimeIndex = nTimeIndex;
		NetworkSystem.Instance.SendMessage(msg);
	}
}
