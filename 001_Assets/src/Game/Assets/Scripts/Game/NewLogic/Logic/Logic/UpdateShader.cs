/*
 * Sets each child particle renderer's material render queue from m_RenderQueue, matching entries
 * to children by index in Awake.
 */
using UnityEngine;
using System.Collections.Generic;

public class UpdateShader : ComponentBase
{
    public List<int> m_RenderQueue;

    public override void Awake()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().material.renderQueue = m_RenderQueue[i];
        }
    }
}
