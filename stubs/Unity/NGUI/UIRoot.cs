// Stand-in for NGUI's UIRoot: the UI's scaling root (manual/fit height and width).
using System.Collections.Generic;
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	public enum Scaling
	{
		Flexible,
		Constrained,
		ConstrainedOnMobiles
	}

	public static List<UIRoot> list = new List<UIRoot>();

	public Scaling scalingStyle = Scaling.Flexible;
	public int manualWidth = 1280;
	public int manualHeight = 720;
	public int minimumHeight = 320;
	public int maximumHeight = 1536;
	public bool fitWidth;
	public bool fitHeight = true;
	public bool adjustByDPI;
	public bool shrinkPortraitUI;

	void OnEnable() { if (!list.Contains(this)) list.Add(this); }
	void OnDisable() { list.Remove(this); }

	public int activeHeight
	{
		get
		{
			if (scalingStyle == Scaling.Flexible)
				return Mathf.Clamp(Screen.height, minimumHeight, maximumHeight);
			float screenAspect = (float)Screen.width / Mathf.Max(1, Screen.height);
			float aspect = (float)manualWidth / Mathf.Max(1, manualHeight);
			if (fitWidth && (!fitHeight || screenAspect < aspect))
				return Mathf.RoundToInt(manualWidth / screenAspect);
			return manualHeight;
		}
	}

	public float pixelSizeAdjustment { get { return GetPixelSizeAdjustment(Screen.height); } }

	public float GetPixelSizeAdjustment(int height) { return (float)activeHeight / Mathf.Max(1, height); }

	public static float GetPixelSizeAdjustment(GameObject go)
	{
		UIRoot r = NGUITools.FindInParents<UIRoot>(go);
		return r != null ? r.pixelSizeAdjustment : 1f;
	}

	public static void Broadcast(string funcName)
	{
		foreach (UIRoot r in list.ToArray())
			if (r != null) r.BroadcastMessage(funcName, SendMessageOptions.DontRequireReceiver);
	}

	public static void Broadcast(string funcName, object param)
	{
		foreach (UIRoot r in list.ToArray())
			if (r != null) r.BroadcastMessage(funcName, param, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Empty here, so the root's scale is never set from activeHeight; NGUI scales the root
	/// transform by 2 / activeHeight.
	/// </summary>
	public void UpdateScale() { }
	public void UpdateScale(bool updateAnchors) { }
}
