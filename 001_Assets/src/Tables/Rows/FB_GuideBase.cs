/*
 * Holds one row's ids for the next step, sound and text, flags and floats for the arrow, dialog
 * and mask, timing values, a UI name and type, and a string parameter list read by index.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the GuideBase table (002_Lib/Resources/Tables/FB_GuideBase.txt), filled by column name.</summary>
	public class FB_GuideBase
	{
		public int Id;
		public int NextID;
		public int SoundID;
		public int TextID;
		public bool ArrowMirror;
		public float ArrowPosX;
		public float ArrowPosY;
		public float ArrowRotate;
		public float BgAlpha;
		public bool CanSkip;
		public bool DialogMirror;
		/// <summary>
		/// DialogPosX is declared int and DialogPosY float, so code combining them works in float
		/// arithmetic.
		/// </summary>
		public int DialogPosX;
		public float DialogPosY;
		public bool FinishGuide;
		public bool FinishOnSkip;
		public bool IsInfoGuide;
		public int IsShowArrow;
		public bool IsShowDialog;
		public int LiveTime;
		public float MaskChangeTime;
		public float MaskMaxScale;
		public int MaskOffHeight;
		public int MaskOffWidth;
		public float MaskOffX;
		public float MaskOffY;
		public bool MaskPlayTween;
		public bool NeedRetry;
		public bool ShowMask;
		public string UIName;
		public int UIType;
		public List<string> ParamList = new List<string>();

		/// <summary>
		/// Returns the stored string; an index at or past ParamListLength throws.
		/// </summary>
		public string GetParamList(int index)
		{
			return ParamList[index];
		}

		public int ParamListLength
		{
			get { return ParamList.Count; }
		}
	}
}
