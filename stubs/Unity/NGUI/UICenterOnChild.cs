// Stand-in for NGUI's UICenterOnChild: springs the parent scroll view so that a child sits at the view's centre
// (Recenter picks the child closest to it) and reports it through onCenter.
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
	public delegate void OnCenterCallback(GameObject centeredObject);

	public float springStrength = 8f;
	public float nextPageThreshold;
	public SpringPanel.OnFinished onFinished;
	public OnCenterCallback onCenter;

	[System.NonSerialized] GameObject mCenteredObject;

	public GameObject centeredObject { get { return mCenteredObject; } }

	void Start() { Recenter(); }

	UIScrollView FindScrollView() { return NGUITools.FindInParents<UIScrollView>(gameObject); }

	/// <summary>
	/// This only springs to the nearest active child. NGUI's UICenterOnChild also recenters after
	/// each drag through the scroll view's drag-finished hook, and pages with nextPageThreshold,
	/// which this stub never reads.
	/// </summary>
	[ContextMenu("Execute")]
	public void Recenter()
	{
		UIScrollView sv = FindScrollView();
		if (sv == null || sv.panel == null) return;
		UIPanel p = sv.panel;
		Vector3[] corners = p.worldCorners;
		Vector3 center = (corners[2] + corners[0]) * 0.5f;
		Transform closest = null;
		float best = float.MaxValue;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if (!t.gameObject.activeInHierarchy) continue;
			float d = (t.position - center).sqrMagnitude;
			if (d < best) { best = d; closest = t; }
		}
		CenterOn(closest, center);
	}

	public void CenterOn(Transform target)
	{
		UIScrollView sv = FindScrollView();
		if (sv == null || sv.panel == null) return;
		Vector3[] corners = sv.panel.worldCorners;
		CenterOn(target, (corners[2] + corners[0]) * 0.5f);
	}

	void CenterOn(Transform target, Vector3 panelCenter)
	{
		UIScrollView sv = FindScrollView();
		if (target == null || sv == null) return;
		mCenteredObject = target.gameObject;
		Transform panelTrans = sv.transform;
		Vector3 cp = panelTrans.InverseTransformPoint(target.position);
		Vector3 cc = panelTrans.InverseTransformPoint(panelCenter);
		Vector3 offset = cp - cc;
		if (!sv.canMoveHorizontally) offset.x = 0f;
		if (!sv.canMoveVertically) offset.y = 0f;
		offset.z = 0f;
		SpringPanel sp = SpringPanel.Begin(sv.gameObject, panelTrans.localPosition - offset, springStrength);
		sp.onFinished = onFinished;
		if (onCenter != null) onCenter(mCenteredObject);
	}
}
