/*
 * Makes sure this object has a UIViewport, points its top-left and bottom-right at the two
 * assigned transforms and, when UICamera.mainCamera exists, uses that camera as the viewport's
 * source.
 */
using UnityEngine;
public class CameraFakeObjct : ComponentBase
{
	public GameObject m_TopLeft;

	public GameObject m_BottomRight;

	public override void Awake()
	{
		// Runs the setup from Awake; Init is skipped unless both corners are assigned.
		this.Start();
	}

	private void Start()
	{
		if (this.m_TopLeft != null && this.m_BottomRight != null)
		{
			this.Init();
		}
	}

	public void Init()
	{
		if (null == base.gameObject.GetComponent<UIViewport>())
		{
			base.gameObject.AddComponent<UIViewport>();
		}
		UIViewport component = base.gameObject.GetComponent<UIViewport>();
		if (component && this.m_TopLeft && this.m_BottomRight)
		{
			component.topLeft = this.m_TopLeft.transform;
			component.bottomRight = this.m_BottomRight.transform;
			if (UICamera.mainCamera)
			{
				component.sourceCamera = UICamera.mainCamera;
			}
		}
	}
}
