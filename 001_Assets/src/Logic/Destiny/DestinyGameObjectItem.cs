/*
 * Wraps one scene object of the destiny view. InitData binds an optional model and effect root,
 * and it registers the model's mesh or skinned renderer with the destiny manager's lists. It also
 * reads the id, camera state and field of view from the config record, and a rotation centre and
 * fixed point from this transform and its FixedPos child. Later calls reuse those bindings.
 * SetActive toggles the object, model and effect root together. UnlockBlood and SetProgress drive
 * named children under the effect root through SetGray and property blocks. The first CreateEffect
 * overload caches holder objects so RemoveEffect can hide them and a repeat call can reuse them.
 * The second hands effects to EffectManager by group name.
 */
using UnityEngine;
using System.Collections.Generic;

using Shark;
using static DestinyCamera;

public class DestinyGameObjectItem : ComponentBase
{
    #region 组件引用
    //改为直接赋值接口赋值
    [HideInInspector]
    private Transform model;
    [HideInInspector]
    private Transform effectRoot;
    [HideInInspector]
    private Transform effectActiveRoot;
    [HideInInspector]
    public MeshRenderer meshRenderer;
    [HideInInspector]
    public Material cacheRenderer1;
    [HideInInspector]
    public Material cacheRenderer2;
    [HideInInspector]
    public SkinnedMeshRenderer skinnedMeshRenderer;
    #endregion

    [HideInInspector]
    public int id;
    public Vector3 rotateCenter = Vector3.zero;
    public Vector3 fixedPos = Vector3.zero;
    public CameraState cameraState;
    public float freeDis;
    public float fieldOfView;
    /// <summary>
    /// Holder objects from the first CreateEffect overload, keyed by effect name; entries are
    /// hidden or reactivated but not removed in this class.
    /// </summary>
    private Dictionary<string, GameObject> effectDic = new Dictionary<string, GameObject>();

    /// <summary>
    /// 格式解析
    /// </summary>
    /// <param name="data"></param>
    public void InitData(FB_DestinyObjParams data,Transform model = null,Transform effectRoot = null)
    {
        this.model = model;
        this.effectRoot = effectRoot;
        effectActiveRoot = null;
        if (this.effectRoot != null)
        {
            // Optional child; the typed CreateEffect falls back to effectRoot when it is missing.
            effectActiveRoot = this.effectRoot.Find("xinghun_jihuo_01");
        }
        // Unity's implicit bool check: a null or destroyed model skips renderer setup, leaving
        // meshRenderer and skinnedMeshRenderer with their earlier values.
        if (model)
        {
            meshRenderer = model.GetComponent<MeshRenderer>();
            if (meshRenderer != null)
            {
                // Added on each InitData call, so initializing the same item twice lists the
                // renderer twice.
                GameManager.gameManager.TheDestinyManager.MeshRendererList.Add(meshRenderer);
            }
            skinnedMeshRenderer = model.GetComponent<SkinnedMeshRenderer>();
            if (skinnedMeshRenderer != null)
            {
                GameManager.gameManager.TheDestinyManager.skinnedMeshRendererList.Add(skinnedMeshRenderer);
            }
            else
            {
                // Falls back to a child named like the model, for a skinned mesh that sits one
                // level down.
                Transform trans = model.Find(model.name);
                if (trans != null)
                {
                    skinnedMeshRenderer = trans.GetComponent<SkinnedMeshRenderer>();
                    if (skinnedMeshRenderer != null)
                    {
                        GameManager.gameManager.TheDestinyManager.skinnedMeshRendererList.Add(skinnedMeshRenderer);
                    }
                }
            }
        }
        id = data.Id;
        // The config's FreeOrFixed integer is cast straight to CameraState, so its values must
        // match that enum.
        cameraState = (CameraState)data.FreeOrFixed;
        rotateCenter = transform.position;
        // Requires a FixedPos child; freeDis is its distance from the centre, e.g. a child 3 units
        // up and 4 across gives 5.
        fixedPos = transform.Find("FixedPos").position;
		freeDis = Vector3.Distance(rotateCenter,fixedPos);
        fieldOfView = data.DefaultFOV;
    }

    /// <summary>
    /// 物体显隐
    /// </summary>
    /// <param name="state"></param>
    public void SetActive(bool state)
    {
        if (gameObject != null)
        {
            gameObject.SetActive(state);
        }
        if (model != null)
        {
            model.gameObject.SetActive(state);
        }
        if (effectRoot != null)
        {
            effectRoot.gameObject.SetActive(state);
        }
    }

    /// <summary>
    /// 天命之柱
    /// </summary>
    public void UnlockBlood(bool b)
    {
        // effectRoot and all three paths must exist, or a null reference follows.
        Transform modelWS = effectRoot.Find("Dummy/2_tianming_xuemaizhu");
        MeshRenderer meshRenderer = modelWS.GetComponent<MeshRenderer>();
        Transform EffectAfter = effectRoot.Find("Dummy/2_tianming_xuemaizhu_09");
        Transform Effect = effectRoot.Find("Dummy/2_tianming_xuemaizhu_01");
        // Unlocked writes gray 0 and shows the _01 effect; locked writes gray 1 and shows the _09
        // one instead.
        if (b)
        {
            SetGray(meshRenderer, 0);
            EffectAfter.gameObject.SetActive(false);
            Effect.gameObject.SetActive(true);
        }
        else
        {
            SetGray(meshRenderer, 1);
            EffectAfter.gameObject.SetActive(true);
            Effect.gameObject.SetActive(false);
        }
        
    }

    /// <summary>
    /// 天命之柱蓄力
    /// </summary>
    /// <param name="f"></param>
    public void SetProgress(float f)
    {
        Transform ZhuZi = effectRoot.Find("WS_CJ_tianming_zhuzi_06");
        if (ZhuZi != null)
        {
            // Zero or negative hides the bar; values above 1 are clamped, so 1.7 is written as 1.
            if (f > 0)
            {
                ZhuZi.gameObject.SetActive(true);
                Renderer rd = ZhuZi.Find("WS_Plane_16").GetComponent<Renderer>();
                MaterialPropertyBlock props = new MaterialPropertyBlock();
                // Reading the existing block first keeps the renderer's other per-renderer values
                // while only Value changes, without touching the shared material.
                rd.GetPropertyBlock(props);
                f = Mathf.Clamp01(f);
                props.SetFloat(ShaderProp.Value, f);
                rd.SetPropertyBlock(props);
            }
            else
            {
                ZhuZi.gameObject.SetActive(false);
            }
        }
    }


    /// <summary>
    /// 设置灰色
    /// </summary>
    /// <param name="meshRenderer">对应renderer</param>
    /// <param name="f">设置灰色值   范围 ：0，1</param>
    public void SetGray(MeshRenderer meshRenderer,float f)
    {
        MaterialPropertyBlock props = new MaterialPropertyBlock();
        meshRenderer.GetPropertyBlock(props);
        // Out-of-range input is clamped, e.g. -0.3 becomes 0 and 2 becomes 1.
        f = Mathf.Clamp01(f);
        props.SetFloat(ShaderProp.GrayRange, f);
        meshRenderer.SetPropertyBlock(props);
    }

    /// <summary>
    /// 设置灰色
    /// </summary>
    /// <param name="skinnedMeshRenderer">对应renderer</param>
    /// <param name="f">设置灰色值   范围 ：0，1</param>
    public void SetSkinnedMeshRendererGray(SkinnedMeshRenderer skinnedMeshRenderer, float f)
    {
        MaterialPropertyBlock props = new MaterialPropertyBlock();
        skinnedMeshRenderer.GetPropertyBlock(props);
        f = Mathf.Clamp01(f);
        props.SetFloat(ShaderProp.GrayRange, f);
        skinnedMeshRenderer.SetPropertyBlock(props);
    }

    /// <summary>
    /// 获取model关联信息如动画
    /// </summary>
    /// <returns></returns>
    public Transform GetModel()
    {
        return model;
    }

    #region 创建特效
    public void CreateEffect(string effectName, bool isRotate = true)
    {
        // A cached holder is only reactivated; the effect is not created again, and isRotate has
        // no effect on reuse.
        if (effectDic.ContainsKey(effectName))
        {
            effectDic[effectName].SetActive(true);
            return;
        }

        GameObject effObj = new GameObject(effectName);
        effObj.transform.SetParent(effectRoot);
        effObj.transform.localPosition = Vector3.zero;
        
        // A new GameObject starts at world identity and SetParent keeps that world pose, so
        // without this reset the holder's local rotation and scale counter the parent's.
        if(!isRotate)
            effObj.transform.localRotation = Quaternion.identity;

        if (!isRotate)
            effObj.transform.localScale = Vector3.one;
        EffectManager.Instance.CreateEffect(effectName, effObj, 0, effectName);
        effectDic.Add(effectName, effObj);
    }

    public void CreateEffect(string effectName,int dur,int type = 0)
    {
        // Clears the group named effectName first; the new effect below is created under that same
        // group name.
        EffectManager.Instance.RemoveByGroupName(effectName);
        if (type == 1)
        {
            // Type 1 prefers the activation child and falls back to effectRoot; every other type
            // uses effectRoot directly.
            Transform effectRoot1 = effectActiveRoot != null ? effectActiveRoot : effectRoot;
            if (effectRoot1 != null)
            {
                EffectManager.Instance.CreateEffect(effectName, effectRoot1.gameObject, 0, effectName, dur);
            }
        }
        else
        {
            if (effectRoot != null)
            {
                EffectManager.Instance.CreateEffect(effectName, effectRoot.gameObject, 0, effectName, dur);
            }
        }

    }

    public void RemoveEffect(string effectName)
    {
        // Only hides the holder, which stays cached for a later CreateEffect; effects from the
        // group-name overload are not in effectDic and are left alone here.
        if (effectDic.ContainsKey(effectName))
        {
            effectDic[effectName].SetActive(false);
        }
    }
    
    #endregion
    
}
