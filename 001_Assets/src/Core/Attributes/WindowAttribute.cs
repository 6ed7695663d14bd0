using System;
using Shark;

/// <summary>
/// Marks a window's logic class with how the UI system opens it: where its resource comes from, its UI id, the layer
/// it shows on, the prefab path and its offset, and the optional open behaviour (full screen, kept when closed,
/// dark mask behind it, the UI to return to, the sound it opens with, kept on top).
/// </summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
public class WindowAttribute : Attribute
{
	public UIResType ResType { get; private set; }
	public int UIId { get; private set; }
	public UILayer Layer { get; private set; }
	public string PrefabPath { get; private set; }
	public float OffsetX { get; private set; }
	public float OffsetY { get; private set; }
	public bool IsFullScreen { get; private set; }
	public bool IsCache { get; private set; }
	public bool IsMask { get; private set; }
	public string BackUI { get; private set; }
	public int OpenSoundId { get; private set; }
	public bool IsAlwaysTop { get; private set; }

	public WindowAttribute(UIResType resType, int nUIId, UILayer layer, string strPrefabPath, float fOffsetX, float fOffsetY,
		bool bFullScreen = false, bool bCache = false, bool bMask = false, string strBackUI = null, int nOpenSoundId = 0,
		bool bAlwaysTop = false)
	{
		ResType = resType;
		UIId = nUIId;
		Layer = layer;
		PrefabPath = strPrefabPath;
		OffsetX = fOffsetX;
		OffsetY = fOffsetY;
		IsFullScreen = bFullScreen;
		IsCache = bCache;
		IsMask = bMask;
		BackUI = strBackUI;
		OpenSoundId = nOpenSoundId;
		IsAlwaysTop = bAlwaysTop;
	}
}
