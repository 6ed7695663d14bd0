/*
 * Plain field holder for one row with no methods: ids, a delay time, icon, name, path and sprite
 * strings, show flags, and an unlock type with its parameter.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the FunctionBase table (002_Lib/Resources/Tables/FB_FunctionBase.txt), filled by column name.</summary>
	public class FB_FunctionBase
	{
		public int ID;
		public int FuncDescId;
		public int LockedTipsID;
		public int MFId;
		public int StrId;
		public int UIId;
		public int UIModelID;
		public int DelayTime;
		public string FuncIcon;
		public string FunctionName;
		public bool IsActivity;
		public bool IsShowNewIcon;
		public bool IsShowTips;
		public bool IsShowUI;
		public bool IsSunFunc;
		public string MovePath;
		public string SpriteName;
		public string UIName;
		public int UnlockParam;
		public int UnlockType;
	}
}
