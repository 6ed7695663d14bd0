/// <summary>
/// 战力数字滚动（主界面头像旁的战力）：同 TweenText，数字按 PlayerInfoBoardLogic.GetCombatString 的写法显示
/// （过亿以亿计三位小数、过十万以万计两位小数；单位是旁边的图片）。
/// </summary>
public class TweenCombatText : TweenText
{
	/// <summary>
	/// Integer division truncates before scaling: 123456789 shows as 1.234 (1234 / 1000), and
	/// 123456 shows as 12.34 (1234 / 100).
	/// </summary>
	protected override string Format(long nValue)
	{
		if (nValue >= 100000000)
		{
			return string.Format("{0:N3}", (nValue / 100000) / 1000f);
		}
		if (nValue >= 100000)
		{
			return string.Format("{0:N2}", ((int)(nValue / 100)) / 100f);
		}
		return nValue.ToString();
	}
}
