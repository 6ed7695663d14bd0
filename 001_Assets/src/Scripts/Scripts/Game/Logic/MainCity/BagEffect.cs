/*
 * One pooled bag effect that shows itself for one second, then hides and hands itself back to the
 * BagEffectLogic that started it.
 */
using System.Collections;
using UnityEngine;

public class BagEffect : ComponentBase
{
    private float m_fDurationTime;
    private BagEffectLogic m_Logic;

    public override void Awake()
    {
        m_fDurationTime = 0;
    }
    
    public void InitEffect(BagEffectLogic vLogic)
    {
        m_Logic = vLogic;
        gameObject.SetActive(true);
        AddAndProcessCoroutine(UpdateState());
    }

    public IEnumerator UpdateState()
    {
        yield return new WaitForSeconds(1f);

        // Only hands itself back if it is still active after the wait.
        if (gameObject.activeSelf)
        {
            gameObject.SetActive(false);
            if (m_Logic != null)
            {
                m_Logic.RecycleItemFly(this);
            }
        }
    }
}
