/*
 * Shows a click effect at the UI element that a click or touch lands on. Each update polls the
 * mouse (editor and standalone) or the first touch that began this frame, then casts a ray from
 * the NGUI camera. Every visible UI-layer box-collider hit is ranked by its top-level group under
 * "UI Root" (Tip above Pop above Base) and by panel depth. Hits named "mask" act as blockers: they
 * filter out lower hits and can cancel the effect. When a target wins, the effect root is moved to
 * the hit point and re-activated.
 */
using System.Text;
using Shark;
using UnityEngine;

public class UIClickEffectLogic : ComponentBase
{
    /// <summary>
    /// Parent of the spawned effect; it is toggled to replay the effect, and its local position is
    /// set from each accepted hit.
    /// </summary>
    private GameObject m_effectRoot;
    private Transform m_effectRootTr;
    /// <summary>
    /// Space that the world-space hit point is converted into before it is assigned to the effect
    /// root's local position.
    /// </summary>
    private Transform m_uiRoot;
    private GameObject m_effectPrefab;
    /// <summary>
    /// Reads the attribute list in a fixed order: index 0 is the effect root, 1 the effect prefab
    /// and 2 the UI root; a list with fewer than three entries throws.
    /// </summary>
    private void GetAttr()
    {
        AttributeList attrList = GetAttrList();
        m_effectRoot = attrList.m_lstGameObj[0];
        m_effectRootTr = m_effectRoot.transform;
        m_effectPrefab = attrList.m_lstGameObj[1];
        m_uiRoot = attrList.m_lstGameObj[2].transform;
    }

    public override void Awake()
    {
        GetAttr();
        // The prefab is instantiated once as a child of the effect root, so later clicks only move
        // and re-activate the root instead of spawning copies.
        NGUITools.AddChild(m_effectRoot, m_effectPrefab);
        // Starts hidden so nothing shows until the first accepted click.
        m_effectRoot.SetActive(false);
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void Update()
    {
        TestMouseDown();
    }

    private void TestMouseDown()//偵測滑鼠點擊
    {
        if (EnvUtils.IsUnity_Editor() || EnvUtils.IsUNITY_STANDALONE())
        {
            if (Input.GetMouseButtonDown(0))
            {
                CommonMouseDown(Input.mousePosition);
            }
        }
        else
        {
            // On touch devices only the first touch in the Began phase this frame is used; the
            // return stops later touches from placing the effect again in the same frame.
            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch touch = Input.GetTouch(i);

                if (touch.phase == TouchPhase.Began)
                {
                    CommonMouseDown(touch.position);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Picks the winning hit in one pass over the raycast results. The "out" fields hold the
    /// strongest mask seen so far (the blocker), the "in" fields hold the strongest accepted click
    /// target, and bNeedSetPos records whether a target currently wins.
    /// </summary>
    private void CommonMouseDown(Vector3 position)
    {
        RaycastHit[] m_Hits;
        Ray ray = UICamera.mainCamera.ScreenPointToRay(position);
        m_Hits = Physics.RaycastAll(ray);

        // Depths of -1 and empty group names mean nothing has been recorded yet, so the first mask
        // or target is taken unconditionally.
        int outPanelDep = -1;
        int inPanelDep = -1;
        bool bNeedSetPos = false;
        Vector3 hitPoint = Vector3.zero;
        string outPanelName = "";
        string outPatentName = "";
        string inPatentName = "";
        for (int i = 0; i < m_Hits.Length; i++)
        {
            GameObject hitPos = m_Hits[i].collider.gameObject;
            // Only hits on layer 5 (Unity's UI layer) that GfxUtils reports visible at the hit
            // point and that carry a BoxCollider take part; all other hits are ignored.
            if (hitPos.layer == 5 && GfxUtils.IsHitVisibal(m_Hits[i].point, hitPos) && hitPos.GetComponent<BoxCollider>() != null)
            {
                string targetUiName = GetTargetUIName(hitPos.transform, false);
                string targetPatentName = GetTargetUIName(hitPos.transform, true); //大panel
                int hitPanelDep = GetTargetUIPanelDepth(hitPos.transform);

                // Rank rule used below: a Tip-group hit outranks a Pop or Base record, a Pop-group
                // hit outranks a Base record, and within the same group a higher panel depth wins.
                // Because | binds tighter than &&, "tips && pop | base" reads as tips && (pop ||
                // base).
                bool patentTipsNowPanelIsNotNull = targetPatentName.Equals("TipUIRoot");
                bool patentPopNowPanelIsNotNull = targetPatentName.Equals("PopUIRoot");
                bool outPatentPanelIsNull = string.IsNullOrEmpty(outPatentName);
                bool outPatentPanelIsPop = outPatentName.Equals("PopUIRoot");
                bool outPatentPanelIsBase = outPatentName.Equals("BaseUIRoot");
                bool inPatentPanelIsPop = inPatentName.Equals("PopUIRoot");
                bool inPatentPanelIsBase = inPatentName.Equals("BaseUIRoot");

                // A mask replaces the recorded blocker when none exists or when it outranks it. If
                // it also outranks the current click target, bNeedSetPos is cleared, so a mask
                // above a target found earlier in the hit array cancels the effect.
                if (hitPos.name.Equals("mask") || hitPos.name.Equals("Mask"))
                {
                    if (outPatentPanelIsNull)
                    {
                        outPanelName = targetUiName;
                        outPatentName = targetPatentName;
                        outPanelDep = hitPanelDep;
                    }
                    else if ((patentTipsNowPanelIsNotNull && outPatentPanelIsPop | outPatentPanelIsBase) || (patentPopNowPanelIsNotNull && outPatentPanelIsBase) || (targetPatentName.Equals(outPatentName) && hitPanelDep > outPanelDep))
                    {
                        outPanelName = targetUiName;
                        outPatentName = targetPatentName;
                        outPanelDep = hitPanelDep;
                    }

                    if ((patentTipsNowPanelIsNotNull && inPatentPanelIsPop | inPatentPanelIsBase) || (patentPopNowPanelIsNotNull && inPatentPanelIsBase) || (targetPatentName.Equals(inPatentName) && hitPanelDep > inPanelDep))
                    {
                        bNeedSetPos = false;
                        outPanelName = targetUiName;
                        outPatentName = targetPatentName;
                        outPanelDep = hitPanelDep;
                    }
                }
                else
                {
                    // A non-mask hit counts as a target when no blocker is recorded, when it
                    // outranks the blocker, or when it sits in the same panel as the blocker, so a
                    // mask does not block its own panel's children. Example: with a Pop mask at
                    // depth 10 as blocker, a Base button fails and a Pop button in a depth-12
                    // panel passes.
                    if (outPatentPanelIsNull || (patentTipsNowPanelIsNotNull && outPatentPanelIsPop | outPatentPanelIsBase) || (patentPopNowPanelIsNotNull && outPatentPanelIsBase) || (!string.IsNullOrEmpty(outPanelName) && targetUiName.Equals(outPanelName)) || (targetPatentName.Equals(outPatentName) && hitPanelDep > outPanelDep))
                    {
                        // The first accepted target fixes hitPoint; a later, higher-ranked target
                        // updates the in-state but keeps the point recorded here.
                        if (string.IsNullOrEmpty(inPatentName))
                        {
                            bNeedSetPos = true;
                            hitPoint = m_Hits[i].point;
                            inPatentName = targetPatentName;
                            inPanelDep = hitPanelDep;
                            string path = GetTargetUIPath(hitPos.transform);
                        }
                        else if ((patentTipsNowPanelIsNotNull && inPatentPanelIsPop | inPatentPanelIsBase) || (patentPopNowPanelIsNotNull && inPatentPanelIsBase) || (targetPatentName.Equals(inPatentName) && hitPanelDep > inPanelDep))
                        {
                            bNeedSetPos = true;
                            inPatentName = targetPatentName;
                            inPanelDep = hitPanelDep;
                            string path = GetTargetUIPath(hitPos.transform);
                        }
                    }
                }
            }
        }
        if (bNeedSetPos)
        {
            m_effectRootTr.localPosition = m_uiRoot.InverseTransformPoint(hitPoint);
            // Deactivating first makes the following SetActive(true) re-enable the effect even
            // when it is still active from the previous click.
            m_effectRoot.SetActive(false);
            m_effectRoot.SetActive(true);

            if (GameManager.gameManager.PlayerDataPool.CanCheckUIClickInfo)
            {
                int playerLv = GameManager.gameManager.PlayerDataPool.AttrData.Level;
            }
        }
    }

    /// <summary>
    /// Formats the position as "(x,y,z)" with a pooled builder and sends it together with the UI
    /// path in a CG_LogClick_Ask message.
    /// </summary>
    private void SendClickInfoMessage(Vector3 clickPosition, string clickuiPath)//發送協議  
    {
        CG_LogClick_Ask msg = new CG_LogClick_Ask();
        StringBuilder clickPosString = MyStrBuilder.Get().Append("(").Append(clickPosition.x).Append(",").Append(clickPosition.y).Append(",").Append(clickPosition.z).Append(")");
        string screenPos = clickPosString.ToString();
        MyStrBuilder.Recycle(clickPosString);
        msg.ScreenPos = screenPos;
        msg.FullPath = clickuiPath;
        NetworkSystem.Instance.SendMessage(msg);
    }

    /// <summary>
    /// Builds a slash-separated path by prepending each ancestor name until "UI Root" is reached.
    /// For example, a "Btn" under UI Root/PopUIRoot/BagPanel gives "UI
    /// Root/PopUIRoot/BagPanel/Btn". Returns "" when no ancestor is named "UI Root". The pooled
    /// builder is recycled in finally, after the return string has been produced.
    /// </summary>
    private string GetTargetUIPath(Transform transform)//取得UI路徑  
    {
        StringBuilder sb = MyStrBuilder.Get();
        try
        {
            sb.Append(transform.name);
            while (transform.parent != null)
            {
                Transform parent = transform.parent;
                if (parent != null)
                {
                    sb.Insert(0, "/");
                    sb.Insert(0, parent.name);
                    if (parent.name.Equals("UI Root"))
                    {
                        sb.ToString();
                        return sb.ToString();
                    }
                    transform = parent;
                }
            }
        }
        finally
        {
            MyStrBuilder.Recycle(sb);
        }
        return "";
    }

    /// <summary>
    /// Climbs until the current node's grandparent is "UI Root". At that point the parent is the
    /// top-level group, returned when isGetPatentName is true, and the current node is the panel
    /// under it. For UI Root/PopUIRoot/BagPanel/Btn it returns "PopUIRoot" or "BagPanel". Returns
    /// "" when the hit is not below such a group.
    /// </summary>
    private string GetTargetUIName(Transform transform, bool isGetPatentName)//UI名字  
    {
        while (transform.parent != null)
        {
            Transform parent = transform.parent;
            if (parent.parent != null && parent.parent.name.Equals("UI Root"))
            {
                if (isGetPatentName)
                {
                    return parent.name;
                }
                else
                {
                    return transform.name;
                }
            }
            else
            {
                transform = parent;
            }
        }
        return "";
    }

    /// <summary>
    /// Uses the same climb as GetTargetUIName and returns the depth of the UIPanel on the node
    /// under the group. It returns -1 when that node has no UIPanel or no "UI Root" ancestor
    /// exists. A -1 is never greater than any recorded depth, so such a hit never wins on depth
    /// alone.
    /// </summary>
    private int GetTargetUIPanelDepth(Transform transform)
    {
        while (transform.parent != null)
        {
            Transform parent = transform.parent;
            if (parent.parent!=null&&parent.parent.name.Equals("UI Root"))
            {
                if (transform.GetComponent<UIPanel>())
                {
                    return transform.GetComponent<UIPanel>().depth;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                transform = parent;
            }
        }
        return -1;
    }
}
