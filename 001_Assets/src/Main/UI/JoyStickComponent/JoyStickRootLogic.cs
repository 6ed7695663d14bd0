/*
 * Forces the assigned first child active as soon as this component wakes.
 */
using UnityEngine;
using Games.UI;

public class JoyStickRootLogic : ComponentBase
{
    public GameObject m_FirstChild;

    public override void Awake()
    {
        m_FirstChild.SetActive(true);
    }
}
