// Stand-in for NGUI's UIRect: the base of widgets and panels: cached transform, alpha and the four anchors.
using System;
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	[Serializable]
	public class AnchorPoint
	{
		public Transform target;
		public float relative;
		public int absolute;
		[NonSerialized] public UIRect rect;

		public AnchorPoint() { }
		public AnchorPoint(float relative) { this.relative = relative; }

		public void Set(float relative, float absolute)
		{
			this.relative = relative;
			this.absolute = Mathf.FloorToInt(absolute + 0.5f);
		}

		public void Set(Transform target, float relative, float absolute)
		{
			this.target = target;
			this.relative = relative;
			this.absolute = Mathf.FloorToInt(absolute + 0.5f);
		}

		public void SetToNearest(float abs0, float abs1, float abs2) { }
	}

	public AnchorPoint leftAnchor = new AnchorPoint();
	public AnchorPoint rightAnchor = new AnchorPoint(1f);
	public AnchorPoint bottomAnchor = new AnchorPoint();
	public AnchorPoint topAnchor = new AnchorPoint(1f);

	public Transform cachedTransform { get { return transform; } }
	public GameObject cachedGameObject { get { return gameObject; } }

	public abstract float alpha { get; set; }

	public virtual float finalAlpha
	{
		get
		{
			UIRect p = parent;
			return p != null ? p.finalAlpha * alpha : alpha;
		}
	}

	public UIRect parent
	{
		get
		{
			Transform t = transform.parent;
			return t != null ? NGUITools.FindInParents<UIRect>(t.gameObject) : null;
		}
	}

	public UIRoot root { get { return NGUITools.FindInParents<UIRoot>(gameObject); } }

	public bool isAnchored
	{
		get { return leftAnchor.target || rightAnchor.target || topAnchor.target || bottomAnchor.target; }
	}

	public virtual bool canBeAnchored { get { return true; } }

	/// <summary>
	/// Four zero points unless overridden, so worldCorners gives the transform's position four
	/// times; NGUI declares this property abstract.
	/// </summary>
	public virtual Vector3[] localCorners { get { return new Vector3[4]; } }
	public virtual Vector3[] worldCorners
	{
		get
		{
			Vector3[] c = localCorners;
			for (int i = 0; i < 4; i++) c[i] = transform.TransformPoint(c[i]);
			return c;
		}
	}

	public void SetAnchor(Transform t)
	{
		leftAnchor.target = t;
		rightAnchor.target = t;
		topAnchor.target = t;
		bottomAnchor.target = t;
	}

	public void SetAnchor(GameObject go) { SetAnchor(go != null ? go.transform : null); }

	/// <summary>
	/// These anchor methods are empty here, so anchors never move or size the rect; NGUI recomputes
	/// position and size from the anchor targets.
	/// </summary>
	public void ResetAnchors() { }
	public void ResetAndUpdateAnchors() { UpdateAnchors(); }
	public void UpdateAnchors() { }

	public virtual void Invalidate(bool includeChildren) { }
	public virtual void SetRect(float x, float y, float width, float height) { }
}
