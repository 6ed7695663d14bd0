/*
 * Holds one showcase object's camera data for ShenWangDianManager's camera methods. InitData
 * records the table id, the display type, the orbit center, the FixedPos camera pose and an
 * optional ShowPos front pose. It also records the default field of view, the camera state and,
 * for OneObject items only, the skinned mesh renderers under the model.
 */
using System.Collections.Generic;
using UnityEngine;

public enum ShenWangDianCameraShowItemType
{
    None = 0,
    //组类
    SubObject = 1,
    // 子项
    OneObject = 2,
    // 主项 (added: ShenWangItemSecondLogic names it)
    MainObject = 3,
}

public class ShenWangDianObjectItem : ComponentBase
{
    //模型
    private Transform model;

    public Vector3 rotateCenter = Vector3.zero;
    public Vector3 fixedPos = Vector3.zero;
    public Quaternion fixedRot;

    public Vector3 showPos = Vector3.zero;
    public Quaternion showRot;

    private List<SkinnedMeshRenderer> m_SmrList = new List<SkinnedMeshRenderer>();

    public ShenWangDianCamera.SWDCameraState m_CameraState;
    public int fieldOfView;

    public ShenWangDianCameraShowItemType m_ModelType;

    public int Id { get; set; }

    public bool canShow;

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

    public void InitData(Shark.FB_HuanJingObjParams data, ShenWangDianCameraShowItemType type, Transform model)
    {
        this.model = model;
        m_ModelType = type;
        if (type == ShenWangDianCameraShowItemType.OneObject && model != null)
        {
            ShenWangDianManager.CheckShinMeshRenderer(model, ref m_SmrList);
        }
        Id = data.Id;
        // Positions are read from this component's own transform, not from the model argument, and
        // the object must have a FixedPos child.
        rotateCenter = this.transform.position;
        Transform eye = this.transform.Find("FixedPos");
        fixedPos = eye.position;
        fixedRot = eye.rotation;
        // With a ShowPos child, canShow is set and the orbit center stays at the object's
        // position. Without one, a RotateCenter child, if present, replaces the center.
        Transform show = this.transform.Find("ShowPos");
        if (show != null)
        {
            //标记到时候要不要更新
            canShow = true;
            showPos = show.position;
            showRot = show.rotation;
        }
        else
        {
            Transform RotateCenter = this.transform.Find("RotateCenter");
            
            if(RotateCenter!=null)
            {
                rotateCenter = RotateCenter.position;
            }
            
        }
        fieldOfView = data.DefaultFOV;
        // FreeOrFixed is cast directly to the camera state enum.
        m_CameraState = (ShenWangDianCamera.SWDCameraState)data.FreeOrFixed;
    }

    public Transform GetModel()
    {
        return model;
    }
}
