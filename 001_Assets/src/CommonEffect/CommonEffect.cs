/*
 * Moves an effect object each frame along a closed polygon, or around a centre point, for as long
 * as it is switched on. Awake caches the "Dots" and "EffectRoot" children and starts a per-frame
 * timer that drives Update. An EffectActive overload builds the path, places the effect and sets
 * m_bIsActive, after which Update advances it. EffectInactive hides the effect and stops the
 * motion. Every public entry calls InitAttr first, so each one works even before Awake has run.
 */
using System;
using System.Collections.Generic;
using Shark;

public class CommonEffect : ComponentBase
{
    #region 
    /// <summary>
    /// X and Y coordinates of the path vertices, matched index for index; InitPolygonEffect refuses
    /// lists of different lengths.
    /// </summary>
    private List<float> m_XList = new List<float>() ;
    private List<float> m_YList = new List<float>() ;
    /// <summary>
    /// One flag per vertex; the single true entry marks the edge that starts at that vertex and is
    /// being travelled now.
    /// </summary>
    private List<bool>  m_bList = new List<bool>() ;
    private List<UnityEngine.Vector3>  m_PosList = new List<UnityEngine.Vector3>() ;
    /// <summary>
    /// Scales travel speed: on every edge the effect covers m_fStandard * m_fPolygonSpeed local
    /// units per second.
    /// </summary>
    private float m_fPolygonSpeed;

    #endregion

    private float m_fCircleSpeed;
    private bool m_bIsCircle;
    private float m_fRadius;                            //要损失的半径大小

    private UnityEngine.GameObject m_Dots;               //规定圆心的空物体
    private UnityEngine.GameObject m_Effect;             //绕圆移动的特效
    private UnityEngine.Transform  m_EffectTr;
    private bool m_bIsActive;

    /// <summary>
    /// Length of the first edge, used as the yardstick that gives all edges the same linear speed.
    /// </summary>
    private float m_fStandard;
    private float m_fCurDistance;
    /// <summary>
    /// Progress along the current edge, from 0 at its start vertex to 1 at its end vertex.
    /// </summary>
    private float m_fPerent;
    private AttributeList m_AttriList;

    public override void Awake()
    {
        InitAttr();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void Update()
    {
        if (m_bIsActive)
        {
            if (m_bIsCircle)
                DoCircleEffect();
            else
                DoPolygonEffect();
        }
    }

    private void InitAttr()
    {
        // The setup runs only while m_AttriList is null, so once GetAttrList returns a list, later
        // calls keep the current lists and active state.
        if (null == m_AttriList)
        {
            m_XList.Clear();
            m_YList.Clear();
            m_bList.Clear();
            m_PosList.Clear();
            m_AttriList = GetAttrList();
            m_fPolygonSpeed = 0.7f;
            // 前提是绕圆心是 1秒绕一周
            m_fCircleSpeed = 100;
            // 半径
            m_fRadius = 100;

            UnityEngine.Transform trTemp = transform.Find("Dots");
            if (null != trTemp) m_Dots = trTemp.gameObject;

            trTemp = transform.Find("EffectRoot");
            if (null != trTemp) { m_Effect = trTemp.gameObject; m_EffectTr = m_Effect.transform; }

            // Default five-point path, used when the parameterless EffectActive runs in polygon
            // mode.
            m_XList.Clear();
            m_XList.Add(4); m_XList.Add(-95); m_XList.Add(95);m_XList.Add(95); m_XList.Add(-95);
            m_YList.Clear();
            m_YList.Add(4); m_YList.Add(20); m_YList.Add(20);m_YList.Add(-20); m_YList.Add(-20);

            m_bIsActive = false;
        }
    }
    
    //多边形 ：用于新手引导特效
    public void EffectActive(int nWidth, int nHeight)
    {
        InitAttr();
        // A running effect is left as it is; call EffectInactive first to change its size.
        if (m_bIsActive) return;

        if (null != m_XList)
        {
            // Builds a rectangle centred on the origin, in the order top-left, top-right,
            // bottom-right, bottom-left. Dividing by 2f keeps odd sizes exact, so 200×101 gives x
            // -100/100 and y 50.5/-50.5.
            m_XList.Clear();
            m_XList.Add(-nWidth / 2f);
            m_XList.Add(nWidth / 2f);
            m_XList.Add(nWidth / 2f);
            m_XList.Add(-nWidth / 2f);
        }
        if (null != m_YList)
        {
            m_YList.Clear();
            m_YList.Add(nHeight / 2f);
            m_YList.Add(nHeight / 2f);
            m_YList.Add(-nHeight / 2f);
            m_YList.Add(-nHeight / 2f);
        }

        // This always sets up the polygon path, but Update still chooses circle motion whenever
        // m_bIsCircle is set.
        InitPolygonEffect();
        m_bIsActive = true;
    }

    public void EffectActive()
    {
        InitAttr();
        if (m_bIsActive) return;
        if (m_bIsCircle)
            InitCircleEffect();
        else
            InitPolygonEffect();

        m_bIsActive = true;
    }

    public void EffectInactive()
    {
        InitAttr();
        if (!m_bIsActive) return;
        UIChecker.SetActive(m_Effect.gameObject, false);
        m_bIsActive = false;
    }

    private void InitPolygonEffect()
    {
        if (null == m_XList || null == m_YList)
        {
            LogModule.ErrorLog("m_XList or m_YList is Null!");
            return;
        }
        if (m_XList.Count!= m_YList.Count)
        {
            LogModule.ErrorLog("m_XList.Count != m_YList.Count");
            return;
        }
        // Two points pass this check, and the path then runs out and back along a single segment.
        if (m_XList.Count < 2)
        {
            LogModule.ErrorLog("請至少創建3個點!");
            return;
        }

        m_bList.Clear(); m_PosList.Clear();

        for (int i = 0; i < m_XList.Count; i++)
        {
            if (0 == i) m_bList.Add(true);
            else m_bList.Add(false);
            UnityEngine.Vector3 pos = new UnityEngine.Vector3(m_XList[i], m_YList[i], 0);
            m_PosList.Add(pos);
        }

        // For a 200×100 rectangle the first edge runs from (-100,50) to (100,50), so m_fStandard
        // is 200.
        m_fStandard = UnityEngine.Vector3.Distance(m_PosList[0], m_PosList[1]);
        UIChecker.SetActive(m_Effect, true);
    }

    /// <summary>
    /// 当前移动的距离 / 基础距离 = 移动速度 1比1
    /// 当前移动的距离 / 移动速度 = 基础距离
    /// 剩余距离 / 移动速度 = 剩余时间 + 当前已移动的时间(0开始) 
    /// </summary>
    private void DoPolygonEffect()
    {
        for (int i = 0; i < m_PosList.Count; i++)
        {
            if (m_bList[i])
            {
                // The last vertex closes the loop back to vertex 0.
                if (i == m_PosList.Count - 1)
                {
                    m_fCurDistance = UnityEngine.Vector3.Distance(m_PosList[i], m_PosList[0]);
                    // A zero-length edge divides by zero and gives infinity, so the effect passes
                    // that edge in one frame.
                    m_fPerent += m_fStandard / m_fCurDistance * m_fPolygonSpeed * UnityEngine.Time.deltaTime;
                    m_EffectTr.localPosition = UnityEngine.Vector3.Lerp(m_PosList[i], m_PosList[0], m_fPerent);
                    if (m_fPerent >= 1)
                    {
                        m_fPerent = 0;
                        m_bList[i] = false;
                        m_bList[0] = true;
                    }
                }
                else
                {
                    m_fCurDistance = UnityEngine.Vector3.Distance(m_PosList[i], m_PosList[i + 1]);
                    // Worked example for 200×100 with speed 0.7: edge 0→1 (length 200) gains
                    // 200/200*0.7 = 0.7 per second and takes about 1.43 s. Edge 1→2 (length 100)
                    // gains 1.4 per second and takes about 0.71 s. Both move at 140 units per
                    // second.
                    m_fPerent += m_fStandard / m_fCurDistance * m_fPolygonSpeed * UnityEngine.Time.deltaTime;
                    m_EffectTr.localPosition = UnityEngine.Vector3.Lerp(m_PosList[i], m_PosList[i + 1], m_fPerent);
                    // Any overshoot past 1 is dropped, and Lerp clamps t at 1, so the effect lands
                    // exactly on the vertex.
                    if (m_fPerent >= 1)
                    {
                        m_fPerent = 0;
                        m_bList[i] = false;
                        // The flag moves to i+1 before the loop reaches that index, so the next
                        // edge also takes its first step in this same frame.
                        m_bList[i + 1] = true;
                    }
                }
            }
        }
    }

    //所有播放所有特效之前 打开此点
    //m_fRadius 这就是选择的半径大小
    private void InitCircleEffect()
    {
        // With a zero or negative radius the method logs and leaves the effect hidden and
        // unplaced, yet EffectActive still sets m_bIsActive afterwards.
        if (m_fRadius <= 0)
        {
            LogModule.ErrorLog("Plese Input > 0 Number!");
            return;
        }
        // Starts the effect straight above the local origin, one radius away.
        m_EffectTr.localPosition = new UnityEngine.Vector3(0, m_fRadius, 0);
        UIChecker.SetActive(m_Effect, true);
    }

    private void DoCircleEffect()
    {
        if (null == m_Dots) return;
        // RotateAround takes degrees, so a speed of 100 turns the effect 100 degrees per second,
        // one full turn in 3.6 s, around the world position of Dots. It also turns the effect's
        // own orientation.
        m_EffectTr.RotateAround(m_Dots.transform.position, UnityEngine.Vector3.back,m_fCircleSpeed * UnityEngine.Time.deltaTime);
    }

}
