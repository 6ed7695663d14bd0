/*
 * Scales a button when it is pressed, hovered or selected, and moves the button's own local
 * position down while it is pressed. Start records the resting scale once and the resting position
 * on every call. OnPress, OnHover and OnSelect then tween toward that resting scale multiplied by
 * the hover or pressed factors. Awake runs Start and then OnEnable, so the button matches its
 * current highlight state as soon as it exists.
 */
using System;
using UnityEngine;

/// <summary>
/// 副本界面按钮伸缩(武道杀阵)
/// </summary>
public class MissionButtonScale : ComponentBase
{

    public Transform tweenTarget;
    public float duration;
    /// <summary>
    /// Hover and pressed are multiplied per axis into the resting scale by Vector3.Scale, so
    /// pressed at 0.9 shows the button at 90% of its resting size.
    /// </summary>
    public Vector3 hover = new Vector3(1f, 1f, 1f);
    public Vector3 pressed = new Vector3(0.9f, 0.9f, 0.9f);
    /// <summary>
    /// The resting position is captured in Start, and the press offset is measured from its y.
    /// </summary>
    public Vector3 localPos;

    /// <summary>
    /// The resting scale of tweenTarget is captured only on the first Start, because of the
    /// mStarted guard.
    /// </summary>
    [NonSerialized] private Vector3 mScale;
    [NonSerialized] private bool mStarted;

    public override void Awake()
    {
        Start();
        OnEnable();
    }

    void Start()
    {
        // These two lines run before the guard, so every Start call captures the position again
        // and forces duration to 0, which makes every tween finish at once whatever the inspector
        // holds.
        localPos = transform.localPosition;
        duration = 0;
        if (mStarted) return;
        mStarted = true;
        if (tweenTarget == null) tweenTarget = transform;
        mScale = tweenTarget.localScale;
    }

    public override void OnEnable()
    {
        if (mStarted)
        {
            OnHover(UICamera.IsHighlighted(gameObject));
        }
    }

    public override void OnDisable()
    {
        if (mStarted && tweenTarget != null)
        {
            var tv = tweenTarget.GetComponent<TweenScale>();
            if (tv != null)
            {
                // Snapping the tween back to the resting scale and disabling it stops a disabled
                // button from coming back at its pressed or hover size.
                tv.value = mScale;
                tv.enabled = false;
            }
        }
    }

    void OnPress(bool isPressed)
    {
        if (gameObject.activeSelf)
        {
            if (!mStarted) Start();
            // The tween target is the resting scale times pressed while held, times hover when
            // released while still highlighted, and the plain resting scale otherwise.
            TweenScale.Begin(tweenTarget.gameObject, duration, isPressed
                ? Vector3.Scale(mScale, pressed)
                : UICamera.IsHighlighted(gameObject) ? Vector3.Scale(mScale, hover) : mScale).method = UITweener.Method.EaseInOut;

            if (isPressed)
            {
                // This drops the button by half the height lost to pressing. With hover.y 1,
                // pressed.y 0.9 and a widget height of 80, y becomes localPos.y minus 4. A
                // UIWidget is required on the same object.
                var tempPosY = localPos.y - (hover.y - pressed.y) * gameObject.GetComponent<UIWidget>().height / 2;
                transform.localPosition = new Vector3(transform.localPosition.x, tempPosY, transform.localPosition.z);
            }
            else
            {
                // Release restores the captured y and z but sets x to 0, not to the captured x.
                transform.localPosition = new Vector3(0, localPos.y, localPos.z);
            }
        }
    }

    void OnHover(bool isOver)
    {
        if (gameObject.activeSelf)
        {
            if (!mStarted) Start();
            TweenScale.Begin(tweenTarget.gameObject, duration, isOver ? Vector3.Scale(mScale, hover) : mScale).method = UITweener.Method.EaseInOut;
            if (isOver)
            {
                transform.localPosition = new Vector3(0, localPos.y, localPos.z);
            }
            else
            {
                // On leaving a button whose own scale is not exactly one, the press offset is
                // applied again; at scale one the position is left as it is.
                if (transform.localScale != Vector3.one)
                {
                    var tempPosY = localPos.y - (hover.y - pressed.y) * gameObject.GetComponent<UIWidget>().height / 2;
                    transform.localPosition = new Vector3(transform.localPosition.x, tempPosY, transform.localPosition.z);
                }
            }
        }
    }

    /// <summary>
    /// Selection.
    /// </summary>
    void OnSelect(bool isSelected)
    {
        if (gameObject.activeSelf)
        {
            // Deselection always removes the hover scale, but selection applies it only under the
            // controller scheme.
            if (!isSelected || UICamera.currentScheme == UICamera.ControlScheme.Controller) OnHover(isSelected);
        }
    }
}
