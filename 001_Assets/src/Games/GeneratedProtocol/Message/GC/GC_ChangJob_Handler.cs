/// <summary>
/// On a GC_ChangeMenPai_Ret, opens UI 349 through ChangeMenPaiEndUILogic.OnShowUI, passing the
/// reply's MenPai and Sex.
/// </summary>
public class GC_ChangeMenPai_RetHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_ChangeMenPai_Ret gC_ChangeMenPai_Ret = msg as Shark.GC_ChangeMenPai_Ret;
		if (gC_ChangeMenPai_Ret == null)
		{
			return;
		}
		UIManager.ShowUI(349, new UILoadTask.OnOpenUIDelegate(ChangeMenPaiEndUILogic.OnShowUI), new object[]
		{
			gC_ChangeMenPai_Ret.MenPai,
			gC_ChangeMenPai_Ret.Sex
		});
	}
}
