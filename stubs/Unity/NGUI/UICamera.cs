// Stand-in for NGUI's UICamera: the UI event camera's static state (current touch, last hit, control scheme).
// There is no touch input here: the Player delivers clicks by sending "OnClick" to a GameObject (as Notify does);
// currentTouch is then the one pointer, and current/currentCamera the first enabled UI camera.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public enum ControlScheme
	{
		Mouse,
		Touch,
		Controller
	}

	public enum EventType
	{
		World_3D,
		UI_3D,
		World_2D,
		UI_2D
	}

	public enum ClickNotification
	{
		None,
		Always,
		BasedOnDelta
	}

	public class MouseOrTouch
	{
		public KeyCode key = KeyCode.None;
		public Vector2 pos;
		public Vector2 lastPos;
		public Vector2 delta;
		public Vector2 totalDelta;
		public Camera pressedCam;
		public GameObject last;
		public GameObject current;
		public GameObject pressed;
		public GameObject dragged;
		public float pressTime;
		public float clickTime;
		public ClickNotification clickNotification = ClickNotification.Always;
		public bool touchBegan = true;
		public bool pressStarted;
		public bool dragStarted;
		public int ignoreDelta;

		public float deltaTime { get { return Time.unscaledTime - pressTime; } }
		public bool isOverUI { get { return current != null; } }
	}

	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);
	public delegate void OnScreenResize();
	public delegate void OnCustomInput();

	public static List<UICamera> list = new List<UICamera>();
	// the console player's one pointer: UI events here all come from it
	public static MouseOrTouch currentTouch = new MouseOrTouch();
	public static int currentTouchID = -100;
	public static Vector3 lastWorldPosition = Vector3.zero;
	public static Vector2 lastEventPosition = Vector2.zero;
	public static Vector2 lastTouchPosition = Vector2.zero;
	public static RaycastHit lastHit;
	public static Camera currentCamera;
	public static UICamera current;
	public static ControlScheme currentScheme = ControlScheme.Mouse;
	public static KeyCode currentKey = KeyCode.None;
	public static bool isDragging;
	public static GameObject hoveredObject;
	public static GameObject fallThrough;
	public static GameObject genericEventHandler;
	public static VoidDelegate onClick;
	public static VoidDelegate onClickAfter;
	public static BoolDelegate onPress;
	public static OnScreenResize onScreenResize;
	public static bool inputHasFocus;

	static GameObject s_Selected;

	public EventType eventType = EventType.UI_3D;
	public LayerMask eventReceiverMask = -1;
	public bool useMouse = true;
	public bool useTouch = true;
	public bool allowMultiTouch = true;
	public bool useKeyboard = true;
	public bool useController = true;
	public float tooltipDelay = 1f;
	public float mouseDragThreshold = 4f;
	public float mouseClickThreshold = 10f;
	public float touchDragThreshold = 40f;
	public float touchClickThreshold = 40f;
	public float rangeDistance = -1f;

	void OnEnable()
	{
		if (!list.Contains(this)) list.Add(this);
		if (current == null) current = this;
		if (currentCamera == null) currentCamera = cachedCamera;
	}
	void OnDisable()
	{
		list.Remove(this);
		if (current == this) current = null;
	}

	public Camera cachedCamera { get { return GetComponent<Camera>(); } }

	public static Camera mainCamera
	{
		get
		{
			UICamera c = eventHandler;
			return c != null ? c.cachedCamera : null;
		}
	}

	public static UICamera eventHandler
	{
		get
		{
			foreach (UICamera c in list)
				if (c != null && c.enabled && c.gameObject.activeInHierarchy) return c;
			return null;
		}
	}

	public static GameObject selectedObject
	{
		get { return s_Selected; }
		set
		{
			if (s_Selected == value) return;
			GameObject before = s_Selected;
			s_Selected = value;
			if (before != null) Notify(before, "OnSelect", false);
			if (value != null) Notify(value, "OnSelect", true);
		}
	}

	public static int touchCount { get { return currentTouch != null && currentTouch.pressed != null ? 1 : 0; } }
	public static int dragCount { get { return isDragging ? 1 : 0; } }

	public static bool IsHighlighted(GameObject go) { return hoveredObject == go && go != null; }

	public static bool IsPressed(GameObject go) { return currentTouch != null && currentTouch.pressed == go && go != null; }

	public static void Notify(GameObject go, string funcName, object obj)
	{
		if (go == null || !go.activeInHierarchy) return;
		go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
		if (genericEventHandler != null && genericEventHandler != go)
			genericEventHandler.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
	}

	// a click as NGUI's ProcessRelease delivers it: OnClick to the object, then the onClickAfter hook (the guide's input)
	public static void Click(GameObject go)
	{
		// the listener of the click's moment: one that the click itself puts up (a window it opens) does not get it
		VoidDelegate after = onClickAfter;
		// the touch is over the clicked object while its OnClick runs (NGUI's currentTouch.current)
		currentTouch.current = go;
		go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		if (after != null) after(go);
	}

	// a double click as NGUI's ProcessRelease delivers it: two clicks, and on the second (within 0.35 s of the first)
	// OnDoubleClick after its OnClick
	public static void DoubleClick(GameObject go)
	{
		Click(go);
		Click(go);
		Notify(go, "OnDoubleClick", null);
	}

	// a click on shown text (a link in a chat line): on the first active label under root that shows it, at its place
	public static bool ClickText(GameObject root, string shown)
	{
		foreach (UILabel label in root.GetComponentsInChildren<UILabel>())
		{
			Vector3 pos;
			if (!label.gameObject.activeInHierarchy || !label.GetWorldPositionOfText(shown, out pos)) continue;
			lastWorldPosition = pos;
			Click(label.gameObject);
			return true;
		}
		return false;
	}

	public static UICamera FindCameraForLayer(int layer)
	{
		foreach (UICamera c in list)
		{
			Camera cam = c.cachedCamera;
			if (cam != null && (cam.cullingMask & (1 << layer)) != 0) return c;
		}
		return null;
	}
}
