/*
 * Flies an effect from a start point to an end point along an upward arc, then destroys itself.
 * Awake reads the effect root and both effect prefabs from the AttributeList, and InitEffect must
 * run next to pick a prefab, place the object and start the PlayEffect coroutine. On destruction,
 * OnDestroy fires Gfx_MobaiItemDestroy with the stored object id and type.
 */
using UnityEngine;
using System.Collections;
using Shark;

public class MoBaiEffectItem : ComponentBase
{
    public GameObject m_EffectRoot;
    public float m_Speed = 10;
    public GameObject m_FlowerEffect;
    public GameObject m_BombEffect;
    private float m_DistanceToTarget;
    private Vector3 vTargetPos;
    private bool m_bIsMove = true;
    private int m_KingOjbId;
    private int m_eType;
    public override void Awake()
    {
        AttributeList vAttr = transform.GetComponent<AttributeList>();
        // Slots 0, 1 and 2 of the attribute list must hold the root, the flower prefab and the
        // bomb prefab, in that order.
        m_EffectRoot = vAttr.m_lstGameObj[0];
        m_FlowerEffect = vAttr.m_lstGameObj[1];
        m_BombEffect = vAttr.m_lstGameObj[2];
    }

    public override void OnDestroy()
    {
        GfxLogicBrige.GfxEventManager.FireEvent(GfxEventType.Gfx_MobaiItemDestroy, m_KingOjbId, m_eType);
    }

    public void InitEffect(Vector3 vStartPos,Vector3 vEndPos,int nKingObjId,int eType)
    {
        // Type 0 spawns the flower effect and type 1 the bomb; any other type spawns nothing but
        // still flies.
        if (0 == eType)
            NGUITools.AddChild(m_EffectRoot, m_FlowerEffect);
        else if (1 == eType)
            NGUITools.AddChild(m_EffectRoot, m_BombEffect);

        m_eType = eType;
        m_KingOjbId = nKingObjId;
        transform.position = vStartPos; 
        vTargetPos = vEndPos;  
        
        //距离目标
        m_DistanceToTarget = Vector3.Distance(vStartPos, vEndPos);

        AddAndProcessCoroutine(PlayEffect());
    }

    IEnumerator PlayEffect()
    {
        Transform tran = transform;
        while (m_bIsMove)
        {
            tran.LookAt(vTargetPos);

            //开始抛物线交互
            float angle = Mathf.Min(1, Vector3.Distance(tran.position, vTargetPos) / m_DistanceToTarget) * 45;
            // The upward tilt shrinks with the remaining distance: 45 degrees at the start, 22.5
            // halfway, near 0 at the target, which bends the path into an arc.
            tran.rotation = tran.rotation * Quaternion.Euler(Mathf.Clamp(-angle, -60, 60), 0, 0);

            //离目标的距离
            float distanceOnesFrame = Vector3.Distance(tran.position, vTargetPos);
            if (distanceOnesFrame < 0.1f)
            {
                m_bIsMove = false;
                Destroy(gameObject);
            }

            // The step is capped at the remaining distance so the object cannot pass the target;
            // once within 0.1 it is destroyed and the loop ends.
            tran.Translate(Vector3.forward * Mathf.Min(m_Speed * Time.deltaTime, distanceOnesFrame));
            yield return null;
        }
    }    
}
