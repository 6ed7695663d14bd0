// Stand-in for NGUI's UIScrollView: scrolling moves the panel's transform and shifts its clip offset the other way,
// so the content stays put in world space while the visible window slides over it. Content bounds come from
// the widgets below the panel.
using System.Collections.Generic;
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public enum Movement
	{
		Horizontal,
		Vertical,
		Unrestricted,
		Custom
	}

	public enum DragEffect
	{
		None,
		Momentum,
		MomentumAndSpring
	}

	public enum ShowCondition
	{
		Always,
		OnlyIfNeeded,
		WhenDragging
	}

	public delegate void OnDragNotification();

	public static List<UIScrollView> list = new List<UIScrollView>();

	public Movement movement = Movement.Horizontal;
	public DragEffect dragEffect = DragEffect.MomentumAndSpring;
	public bool restrictWithinPanel = true;
	public bool disableDragIfFits;
	public bool smoothDragStart = true;
	public bool iOSDragEmulation = true;
	public float scrollWheelFactor = 0.25f;
	public float momentumAmount = 35f;
	public float dampenStrength = 9f;
	public UIProgressBar horizontalScrollBar;
	public UIProgressBar verticalScrollBar;
	public ShowCondition showScrollBars = ShowCondition.OnlyIfNeeded;
	public Vector2 customMovement = new Vector2(1f, 0f);
	public UIWidget.Pivot contentPivot = UIWidget.Pivot.TopLeft;
	public OnDragNotification onDragStarted;
	public OnDragNotification onDragFinished;
	public OnDragNotification onMomentumMove;
	public OnDragNotification onStoppedMoving;

	[System.NonSerialized] protected bool mPressed;
	/// <summary>
	/// Drag and scroll add nothing to this vector and no per-frame step spends it, so
	/// DragEffect.Momentum has no effect here; NGUI's LateUpdate moves the panel by it and damps it
	/// with dampenStrength.
	/// </summary>
	[System.NonSerialized] protected Vector3 mMomentum = Vector3.zero;

	void OnEnable() { if (!list.Contains(this)) list.Add(this); }
	void OnDisable() { list.Remove(this); }

	public UIPanel panel { get { return GetComponent<UIPanel>(); } }

	public bool isDragging { get { return mPressed; } }
	public bool isPressed { get { return mPressed; } }

	public Vector3 currentMomentum
	{
		get { return mMomentum; }
		set { mMomentum = value; }
	}

	public virtual Bounds bounds { get { return NGUIMath.CalculateRelativeWidgetBounds(transform, transform); } }

	public bool canMoveHorizontally
	{
		get { return movement == Movement.Horizontal || movement == Movement.Unrestricted || (movement == Movement.Custom && customMovement.x != 0f); }
	}

	public bool canMoveVertically
	{
		get { return movement == Movement.Vertical || movement == Movement.Unrestricted || (movement == Movement.Custom && customMovement.y != 0f); }
	}

	public virtual bool shouldMoveHorizontally
	{
		get
		{
			UIPanel p = panel;
			if (p == null) return false;
			float size = bounds.size.x;
			if (p.clipping == UIDrawCall.Clipping.SoftClip) size += p.clipSoftness.x * 2f;
			return Mathf.RoundToInt(size - p.width) > 0;
		}
	}

	public virtual bool shouldMoveVertically
	{
		get
		{
			UIPanel p = panel;
			if (p == null) return false;
			float size = bounds.size.y;
			if (p.clipping == UIDrawCall.Clipping.SoftClip) size += p.clipSoftness.y * 2f;
			return Mathf.RoundToInt(size - p.height) > 0;
		}
	}

	public void InvalidateBounds() { }

	public bool RestrictWithinBounds(bool instant) { return RestrictWithinBounds(instant, true, true); }

	public bool RestrictWithinBounds(bool instant, bool horizontal, bool vertical)
	{
		UIPanel p = panel;
		if (p == null) return false;
		Bounds b = bounds;
		Vector3 constraint = p.CalculateConstrainOffset(b.min, b.max);
		if (!horizontal) constraint.x = 0f;
		if (!vertical) constraint.y = 0f;
		if (constraint.sqrMagnitude <= 0.1f) return false;
		if (!instant && dragEffect == DragEffect.MomentumAndSpring)
		{
			SpringPanel.Begin(p.gameObject, transform.localPosition + constraint, 13f);
		}
		else
		{
			MoveRelative(constraint);
			mMomentum = Vector3.zero;
		}
		return true;
	}

	public void DisableSpring()
	{
		SpringPanel sp = GetComponent<SpringPanel>();
		if (sp != null) sp.enabled = false;
	}

	public void StopScroll()
	{
		mMomentum = Vector3.zero;
		mPressed = false;
		DisableSpring();
	}

	// scrolls so that the content's (x, y) fraction is in view: 0,0 the top-left end, 1,1 the bottom-right end
	public virtual void SetDragAmount(float x, float y, bool updateScrollbars)
	{
		UIPanel p = panel;
		if (p == null) return;
		DisableSpring();
		Bounds b = bounds;
		if (b.min.x == b.max.x || b.min.y == b.max.y) return;
		Vector4 clip = p.finalClipRegion;
		float hx = clip.z * 0.5f, hy = clip.w * 0.5f;
		float left = b.min.x + hx, right = b.max.x - hx, bottom = b.min.y + hy, top = b.max.y - hy;
		if (p.clipping == UIDrawCall.Clipping.SoftClip)
		{
			left -= p.clipSoftness.x;
			right += p.clipSoftness.x;
			bottom -= p.clipSoftness.y;
			top += p.clipSoftness.y;
		}
		float cx = Mathf.Lerp(left, right, x), cy = Mathf.Lerp(top, bottom, y);
		Vector3 move = Vector3.zero;
		if (canMoveHorizontally) move.x = clip.x - cx;
		if (canMoveVertically) move.y = clip.y - cy;
		MoveRelative(move);
		if (updateScrollbars) UpdateScrollbars(false);
	}

	[ContextMenu("Reset Clipping Position")]
	public void ResetPosition()
	{
		Vector2 pv = NGUIMath.GetPivotOffset(contentPivot);
		SetDragAmount(pv.x, 1f - pv.y, false);
		SetDragAmount(pv.x, 1f - pv.y, true);
	}

	public void UpdatePosition()
	{
		if (!shouldMoveHorizontally && !shouldMoveVertically) return;
		RestrictWithinBounds(true);
	}

	public void UpdateScrollbars() { UpdateScrollbars(true); }

	/// <summary>
	/// recalculateBounds is ignored because bounds are measured on every read, and the bars only
	/// get a value; NGUI also sets barSize on UIScrollBar bars.
	/// </summary>
	public virtual void UpdateScrollbars(bool recalculateBounds)
	{
		UIPanel p = panel;
		if (p == null) return;
		Bounds b = bounds;
		Vector4 clip = p.finalClipRegion;
		if (horizontalScrollBar != null && b.size.x > clip.z)
		{
			float viewMin = clip.x - clip.z * 0.5f;
			horizontalScrollBar.Set(Mathf.Clamp01((viewMin - b.min.x) / (b.size.x - clip.z)), false);
		}
		if (verticalScrollBar != null && b.size.y > clip.w)
		{
			float viewMax = clip.y + clip.w * 0.5f;
			verticalScrollBar.Set(Mathf.Clamp01((b.max.y - viewMax) / (b.size.y - clip.w)), false);
		}
	}

	public virtual void MoveRelative(Vector3 relative)
	{
		transform.localPosition += relative;
		UIPanel p = panel;
		if (p != null)
		{
			Vector2 co = p.clipOffset;
			co.x -= relative.x;
			co.y -= relative.y;
			p.clipOffset = co;
		}
		UpdateScrollbars(false);
	}

	public void MoveAbsolute(Vector3 absolute)
	{
		Vector3 a = transform.InverseTransformPoint(absolute);
		Vector3 b = transform.InverseTransformPoint(Vector3.zero);
		MoveRelative(a - b);
	}

	public void Press(bool pressed)
	{
		if (pressed == mPressed) return;
		mPressed = pressed;
		if (pressed)
		{
			mMomentum = Vector3.zero;
			DisableSpring();
			if (onDragStarted != null) onDragStarted();
		}
		else
		{
			if (restrictWithinPanel) RestrictWithinBounds(dragEffect == DragEffect.None);
			if (onDragFinished != null) onDragFinished();
			// Raised on release because nothing here models coasting; NGUI raises it once momentum
			// has died down.
			if (onStoppedMoving != null) onStoppedMoving();
		}
	}

	/// <summary>
	/// Applies the touch's screen delta at once; NGUI projects the drag onto the panel's plane and
	/// builds momentum from it.
	/// </summary>
	public void Drag()
	{
		Vector2 delta = UICamera.currentTouch != null ? UICamera.currentTouch.delta : Vector2.zero;
		Vector3 offset = new Vector3(canMoveHorizontally ? delta.x : 0f, canMoveVertically ? delta.y : 0f, 0f);
		if (movement == Movement.Custom) offset = new Vector3(delta.x * customMovement.x, delta.y * customMovement.y, 0f);
		MoveRelative(offset);
		if (onMomentumMove != null) onMomentumMove();
	}

	/// <summary>
	/// Moves at once; NGUI only adds the wheel delta to a pending amount that its LateUpdate turns
	/// into momentum.
	/// </summary>
	public void Scroll(float delta)
	{
		if (!enabled || !gameObject.activeInHierarchy || scrollWheelFactor == 0f) return;
		DisableSpring();
		Vector3 move = new Vector3(canMoveHorizontally ? -delta * scrollWheelFactor * 100f : 0f, canMoveVertically ? delta * scrollWheelFactor * 100f : 0f, 0f);
		MoveRelative(move);
		if (restrictWithinPanel) RestrictWithinBounds(true);
	}
}
