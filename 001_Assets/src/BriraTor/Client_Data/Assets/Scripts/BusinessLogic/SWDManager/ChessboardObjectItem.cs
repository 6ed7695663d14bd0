/*
 * Records a board cell's id and model, the point the camera orbits and, if the model has a
 * FixedPos child, a camera pose read from it, plus the model's skinned mesh renderers.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChessboardObjectItem : ComponentBase
{
    public Vector3 rotateCenter = Vector3.zero;
    public Vector3 fixedPos = Vector3.zero;
    public Quaternion fixedRot;

    private List<SkinnedMeshRenderer> m_SmrList = new List<SkinnedMeshRenderer>();

    public int Id { get; set; }

    public Transform Model { get; set; }

    public List<SkinnedMeshRenderer> SmrList
    {
        get
        {
            return m_SmrList;
        }
        set
        {
            m_SmrList = value;
        }
    }

    public void Init(int id, Transform model)
    {
        Id = id;
        Model = model;
        rotateCenter = model.position;
        Transform pos = model.Find("FixedPos");
        if (pos != null)
        {
            // Adds the child's local offset to the model's world position, so the model's rotation
            // and scale are not applied to it.
            fixedPos = model.position + pos.localPosition;
            fixedRot = pos.rotation;
        }
        ShenWangDianManager.CheckShinMeshRenderer(model, ref m_SmrList);
    }
}
