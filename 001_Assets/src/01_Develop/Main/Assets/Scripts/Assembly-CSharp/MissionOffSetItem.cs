/*
 * Keeps this object below a widget: on a frame where the widget's height has changed, it sets this
 * y to the widget's y minus height plus m_Offset, e.g. 0 - (120 + 10) = -130.
 */
using UnityEngine;
using Shark;

public class MissionOffSetItem : ComponentBase
{
    public UIWidget m_Widget;
    public int m_Offset;
    int m_CachedHeight;


    public override void Awake()
    {
        if (!m_Widget)
            m_Widget = this.gameObject.GetComponent<UIWidget>();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void Update()
    {
        if (m_Widget && m_CachedHeight != m_Widget.height)
        {
            float pos = m_Widget.transform.localPosition.y - (m_Widget.height + m_Offset);
            transform.localPosition = new Vector3(transform.localPosition.x, pos, transform.localPosition.z);
            m_CachedHeight = m_Widget.height;
        }
    }
}
