using System;

/// <summary>
/// 界面文字按字典号取字：字典在热更层，由 HotFixStart 登记取字函数
/// </summary>
public static class UILabelStrDicDataProvider
{
	public static Func<int, string> GetStrDictionFromHotFix;
}
