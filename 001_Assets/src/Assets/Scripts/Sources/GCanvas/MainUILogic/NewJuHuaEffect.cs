/*
 * Loading spinner that spins an icon every frame and steps four arrow groups together. Every
 * m_DeltaTime seconds, each group lights the child at the shared index and turns the others off.
 * The index cycles through 0 to 7. OnEnable resets the index, timer and arrows and starts the
 * animation, and OnDisable stops it.
 */
using UnityEngine;
using Shark;

public class NewJuHuaEffect : ComponentBase
{
    private GameObject m_ZhuanIcon;
    private Transform m_ZhuanIconTr;
    private GameObject m_Arrow0;
    private GameObject m_Arrow1;
    private GameObject m_Arrow2;
    private GameObject m_Arrow3;

    private Transform m_Arrow0Tr;
    private Transform m_Arrow1Tr;
    private Transform m_Arrow2Tr;
    private Transform m_Arrow3Tr;

    /// <summary>
    /// Seconds between arrow steps; public, but Awake resets it to 0.2.
    /// </summary>
    public float m_DeltaTime = 0.2f;

    private bool m_bIsRun;
    private float m_TotalTime;
    private int m_Index;
    /// <summary>
    /// Rotation speed in degrees per second; Awake resets it to 200.
    /// </summary>
    public float m_Speed = 200f;

    public override void Awake()
    {
        m_ZhuanIcon = transform.Find("Icon").gameObject;
        m_ZhuanIconTr = m_ZhuanIcon.transform;
        m_Arrow0 = transform.Find("Arrow_0").gameObject;
        m_Arrow1 = transform.Find("Arrow_1").gameObject;
        m_Arrow2 = transform.Find("Arrow_2").gameObject;
        m_Arrow3 = transform.Find("Arrow_3").gameObject;
        m_Arrow0Tr = m_Arrow0.transform;
        m_Arrow1Tr = m_Arrow1.transform;
        m_Arrow2Tr = m_Arrow2.transform;
        m_Arrow3Tr = m_Arrow3.transform;
        m_DeltaTime = 0.2f;
        m_Speed = 200f;
        // Called here so the arrows are reset and running before the first frame.
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void Update()
    {
        if (m_bIsRun)
        {
            m_TotalTime += Time.deltaTime;
            // At 60 frames per second the total first exceeds 0.2 on the 13th frame (about 0.217),
            // so each step lasts slightly longer than m_DeltaTime.
            if (m_TotalTime > m_DeltaTime)
            {
                PlayEffect(m_Index);
                m_Index++;
                // Wraps at 8, so a group with fewer than 8 children shows no arrow at the higher
                // indices, and children beyond index 7 never light.
                if (m_Index == 8)
                {
                    m_Index = 0;
                }

                // Reset to zero rather than reduced, so any overshoot is dropped each step.
                m_TotalTime = 0;
            }

            // The negative angle turns the icon the opposite way to a positive rotation about
            // Vector3.forward, at m_Speed degrees per second.
            m_ZhuanIconTr.Rotate(Vector3.forward, Time.deltaTime * -1 * m_Speed);
        }
    }


    public override void OnEnable()
    {
        m_TotalTime = 0;
        m_Index = 0;
        ResetEffect();
        m_bIsRun = true;
    }

    public override void OnDisable()
    {
        m_bIsRun = false;
    }

    public override void OnDestroy()
    {
        OnDisable();
        m_ZhuanIcon = null;
        m_Arrow0 = null;
        m_Arrow1 = null;
        m_Arrow2 = null;
        m_Arrow3 = null;
    }

    /// <summary>
    /// In each group, activates only the child at nIndex; the activeSelf checks skip SetActive
    /// calls that would not change anything.
    /// </summary>
    private void PlayEffect(int nIndex)
    {
        for (int i = 0; i < m_Arrow0Tr.childCount; i++)
        {
            GameObject arrowObj = m_Arrow0Tr.GetChild(i).gameObject;
            if (i == nIndex)
            {
                if (!arrowObj.activeSelf)
                {
                    arrowObj.SetActive(true);
                }
            }
            else
            {
                if (arrowObj.activeSelf)
                {
                    arrowObj.SetActive(false);
                }
            }
        }

        for (int i = 0; i < m_Arrow1Tr.childCount; i++)
        {
            GameObject arrowObj = m_Arrow1Tr.GetChild(i).gameObject;
            if (i == nIndex)
            {
                if (!arrowObj.activeSelf)
                {
                    arrowObj.SetActive(true);
                }
            }
            else
            {
                if (arrowObj.activeSelf)
                {
                    arrowObj.SetActive(false);
                }
            }
        }

        for (int i = 0; i < m_Arrow2Tr.childCount; i++)
        {
            GameObject arrowObj = m_Arrow2Tr.GetChild(i).gameObject;
            if (i == nIndex)
            {
                if (!arrowObj.activeSelf)
                {
                    arrowObj.SetActive(true);
                }
            }
            else
            {
                if (arrowObj.activeSelf)
                {
                    arrowObj.SetActive(false);
                }
            }
        }

        for (int i = 0; i < m_Arrow3Tr.childCount; i++)
        {
            GameObject arrowObj = m_Arrow3Tr.GetChild(i).gameObject;
            if (i == nIndex)
            {
                if (!arrowObj.activeSelf)
                {
                    arrowObj.SetActive(true);
                }
            }
            else
            {
                if (arrowObj.activeSelf)
                {
                    arrowObj.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Leaves child 0 of each group lit. The first step calls PlayEffect(0), so child 0 stays lit
    /// for about two steps after a reset.
    /// </summary>
    private void ResetEffect()
    {
        for (int i = 0; i < m_Arrow0Tr.childCount; i++)
        {
            GameObject arrowObj = m_Arrow0Tr.GetChild(i).gameObject;
            if (0 == i)
            {
                arrowObj.SetActive(true);
                continue;
            }
            if (arrowObj.activeSelf)
            {
                arrowObj.SetActive(false);
            }
        }

        for (int i = 0; i < m_Arrow1Tr.childCount; i++)
        {
            GameObject arrowObj = m_Arrow1Tr.GetChild(i).gameObject;
            if (0 == i)
            {
                arrowObj.SetActive(true);
                continue;
            }
            if (arrowObj.activeSelf)
            {
                arrowObj.SetActive(false);
            }
        }

        for (int i = 0; i < m_Arrow2Tr.childCount; i++)
        {
            GameObject arrowObj = m_Arrow2Tr.GetChild(i).gameObject;
            if (0 == i)
            {
                arrowObj.SetActive(true);
                continue;
            }
            if (arrowObj.activeSelf)
            {
                arrowObj.SetActive(false);
            }
        }

        for (int i = 0; i < m_Arrow3Tr.childCount; i++)
        {
            GameObject arrowObj = m_Arrow3Tr.GetChild(i).gameObject;
            if (0 == i)
            {
                arrowObj.SetActive(true);
                continue;
            }
            if (arrowObj.activeSelf)
            {
                arrowObj.SetActive(false);
            }
        }
    }
}
