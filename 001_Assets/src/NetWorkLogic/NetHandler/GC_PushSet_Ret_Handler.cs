using Shark;

// The player's push-notification settings (quiet hours, chosen tags): the settings keep them and hand the tags to the push service.
public class GC_PushSet_Ret_Handler
{
	public static void Execute(object msg)
	{
		GC_PushSet_Ret vMsg = msg as GC_PushSet_Ret;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.GameSettingManager.InitPushSetData(vMsg);
	}
}
