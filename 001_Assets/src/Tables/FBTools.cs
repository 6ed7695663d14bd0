using System.Collections.Generic;

namespace hotfix.FB
{
	/// <summary>
	/// Copies a list column of an FB_* row (its GetXxxList(index) accessor and XxxListLength) into a List.
	/// </summary>
	public static class FBTools
	{
		public delegate int DelegateGetListValue(int index);

		public delegate string DelegateGetListStr(int index);

		public static List<int> GetListInt(DelegateGetListValue getValue, int length)
		{
			List<int> list = new List<int>(length);
			for (int i = 0; i < length; i++)
			{
				list.Add(getValue(i));
			}
			return list;
		}

		public static List<string> GetListStr(DelegateGetListStr getValue, int length)
		{
			List<string> list = new List<string>(length);
			for (int i = 0; i < length; i++)
			{
				list.Add(getValue(i));
			}
			return list;
		}
	}
}
