/*
 * Loads effect prefabs through the asset-bundle load queue, attaches them to a target object and
 * times their removal. The id overload queues an EffectLoadTask directly, and each string-path
 * overload ends in the path-based one; both pass OnEffectLoad as the completion callback, which
 * wraps the instance in a UIEffectUnit and adds it to m_lstEffects. Update must be called each
 * frame: it hands the current time to every unit, which attaches delayed effects and removes
 * expired ones through RemoveEffect. Effects can also be removed early by group name.
 * RedPointUpdate is a separate holder for a named callback.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ShaderUtils;
using Shark;
using Data;
using GameStruct;
using Module.Log;
using SPGame;
using UnityEngine;
using Engine.Utility;
using Object = UnityEngine.Object;


class EffectManager
{
    // 特效怎么销毁：到时间自动删，或一直留着直到按特效组名（SpecialID）RemoveByGroupName；代码里没有定值
    public enum EffectDestroyType
    {
        ByTime = 0,
        BySpecialID = 1,
    }

    /// <summary>
    /// Units still waiting or playing; units leave it through RemoveEffect or when Update sees a
    /// scene change.
    /// </summary>
    private List<UIEffectUnit> m_lstEffects = new List<UIEffectUnit>();
    /// <summary>
    /// Maps a short effect path to its full prefab path; entries are only added when a caller
    /// passes usePathCache.
    /// </summary>
    private Dictionary<string, string> mStrDict = new Dictionary<string, string>();
    /// <summary>
    /// Starts at -1 so the first Update records the active scene index and clears the list.
    /// </summary>
    int m_nLastLoadedLevel = -1;
    static EffectManager m_sInstance = new EffectManager();
    public static long MissionCompleteTime = -1;

    public static EffectManager Instance
    {
        get { return m_sInstance; }
    }

    #region 创建特效
    public void CreateEffect(int nEffectId, GameObject vObjToAttach)
    {
        // Table DelayTime and Duration are in seconds and are sent to the task in milliseconds,
        // e.g. 0.5 becomes 500; OnEffectLoad divides by 1000 again.
        FB_Effect stEffect = FB_EffectProvider.Instance.GetDataById(nEffectId);
        if (stEffect == null)
        {
            return;
        }

        GameManager.gameManager.ABManager.AddLoadTask(new EffectLoadTask(stEffect.Path, vObjToAttach, -1, null, null, (int) (stEffect.DelayTime*1000), (int) (stEffect.Duration*1000), OnEffectLoad, vObjToAttach, null));
    }

    public void CreateEffect(string strEffectPath, GameObject vObjToAttach, int nDelayTime, string strGroupName,
        int nDeleteTime = 5 *1000, EffectLoadTask.PlayEffectDelegate delPlayEffect = null, bool usePathCache = false)
    {
        var path = string.Empty;
        // A cache hit skips building the string; on a miss path stays null and is rebuilt below.
        mStrDict.TryGetValue(strEffectPath, out path);
        if (string.IsNullOrEmpty(path))
        {
            var b = MyStrBuilder.Get();
            b.Append("Prefab/Effect/");
            b.Append(strEffectPath);
            path = b.ToString();
            MyStrBuilder.Recycle(b);
            // Add cannot see a duplicate key here, because a stored value always starts with the
            // prefix and so is never empty.
            if (usePathCache)
            {
                mStrDict.Add(strEffectPath,path);
            }
        }
        GameManager.gameManager.ABManager.AddLoadTask(new EffectLoadTask(path, vObjToAttach, -1, delPlayEffect, null, nDelayTime, nDeleteTime, OnEffectLoad, vObjToAttach, strGroupName));
    }

    // 按销毁方式创建：BySpecialID 的特效不限时（删除时间 -1），用 strSpecialID 作组名，RemoveByGroupName(strSpecialID) 时删
    public void CreateEffect(string strEffectPath, GameObject vObjToAttach, EffectDestroyType eDestroyType, string strSpecialID)
    {
        // -1 ms becomes -0.001 s in OnEffectLoad, and any negative delete time makes the unit play
        // until removed.
        int nDeleteTime = eDestroyType == EffectDestroyType.BySpecialID ? -1 : 5 * 1000;
        CreateEffect(strEffectPath, vObjToAttach, 0, strSpecialID, nDeleteTime, null, false);
    }

    // 旧版本的调用：第六个参数是否缓存路径
    public void CreateEffect(string strEffectPath, GameObject vObjToAttach, int nDelayTime, string strGroupName, int nDeleteTime, bool usePathCache)
    {
        CreateEffect(strEffectPath, vObjToAttach, nDelayTime, strGroupName, nDeleteTime, null, usePathCache);
    }

    // 按参数名创建：groupName/removeTag 是移除用的组名，sorting/sort/layer 是渲染顺序，sortLayer 是渲染层名，effectName 是实例名
    public void CreateEffect(string strEffectPath, GameObject vObjToAttach, int nDelayTime = 0, int sorting = 0, string groupName = null,
        string removeTag = null, int sort = 0, int layer = 0, string sortLayer = null, string effectName = null)
    {
        // The first non-zero of sorting, sort and layer wins, e.g. sorting 0, sort 5, layer 3
        // gives 5; 0 means the renderers keep their order.
        int nOrder = sorting != 0 ? sorting : (sort != 0 ? sort : layer);
        CreateEffect(strEffectPath, vObjToAttach, nDelayTime, groupName ?? removeTag, 5 * 1000,
            (GameObject effectObject, object param) => ApplyEffectSetting(effectObject, nOrder, sortLayer, effectName));
    }

    // 挂点创建：effectOffsetName 是 vObjToAttach 下作挂点的子节点名（找不到就挂在 vObjToAttach 上）；
    // bBind 为 false 时特效放在挂点的位置上、挂到挂点的父节点下，不跟着挂点移动与隐藏
    public void CreateEffect(string strEffectPath, GameObject vObjToAttach, bool bBind, string effectOffsetName = null, int nDelayTime = 0, string groupName = null)
    {
        if (vObjToAttach == null)
        {
            return;
        }
        GameObject vAnchor = vObjToAttach;
        if (!string.IsNullOrEmpty(effectOffsetName))
        {
            Transform vOffset = FindChildByName(vObjToAttach.transform, effectOffsetName);
            if (vOffset != null)
            {
                vAnchor = vOffset.gameObject;
            }
        }
        // The anchor, not vObjToAttach, is the parent the load task receives; DetachEffect goes in
        // as the play callback.
        CreateEffect(strEffectPath, vAnchor, nDelayTime, groupName, 5 * 1000,
            (GameObject effectObject, object param) => DetachEffect(effectObject, vAnchor, bBind));
    }

    /// <summary>
    /// Depth-first search that checks the root itself first and returns the first match in child
    /// order, or null.
    /// </summary>
    private static Transform FindChildByName(Transform vRoot, string strName)
    {
        if (vRoot.name == strName)
        {
            return vRoot;
        }
        for (int i = 0; i < vRoot.childCount; i++)
        {
            Transform vFound = FindChildByName(vRoot.GetChild(i), strName);
            if (vFound != null)
            {
                return vFound;
            }
        }
        return null;
    }

    private static void DetachEffect(GameObject vEffect, GameObject vAnchor, bool bBind)
    {
        // With no parent above the anchor there is nowhere to move the effect, so it stays under
        // the anchor.
        if (bBind || vEffect == null || vAnchor == null || vAnchor.transform.parent == null)
        {
            return;
        }
        // The anchor's world position is read before reparenting so the effect keeps that spot
        // under the new parent.
        Vector3 vPos = vAnchor.transform.position;
        vEffect.transform.parent = vAnchor.transform.parent;
        vEffect.transform.position = vPos;
    }

    private static void ApplyEffectSetting(GameObject vEffect, int nOrder, string strSortLayer, string strName)
    {
        if (vEffect == null)
        {
            return;
        }
        if (!string.IsNullOrEmpty(strName))
        {
            vEffect.name = strName;
        }
        // Only the name is applied when there is neither an order nor a layer.
        if (nOrder == 0 && string.IsNullOrEmpty(strSortLayer))
        {
            return;
        }
        // Passing true includes inactive renderers, so parts that switch on later get the same
        // settings.
        foreach (Renderer renderer in vEffect.GetComponentsInChildren<Renderer>(true))
        {
            if (nOrder != 0)
            {
                renderer.sortingOrder = nOrder;
            }
            if (!string.IsNullOrEmpty(strSortLayer))
            {
                renderer.sortingLayerName = strSortLayer;
            }
        }
    }

    /// <summary>
    /// 特效加载
    /// </summary>
    /// <param name="vTask"></param>
    private void OnEffectLoad(EffectLoadTask vTask)
    {
        GameObject vGo = vTask.InstGO;
        if (vGo == null)
        {
            return;
        }

        // Only active sprites are found here; each depth rises by 90, e.g. 10 becomes 100.
        foreach (UISprite sprite in vGo.GetComponentsInChildren<UISprite>())
        {
            sprite.depth += 90;
        }

        UIEffectUnit vEffect = new UIEffectUnit();
        // With no delay the effect is placed under its parent at once with a reset local
        // transform; otherwise it is hidden and the unit attaches it once the delay passes.
        if (vTask.m_DelayTime <= 0)
        {
            vGo.transform.parent = vTask.m_ParentObj.transform;
            vGo.transform.localScale = Vector3.one;
            vGo.transform.localPosition = Vector3.zero;
            vGo.transform.localRotation = Quaternion.identity;
            vEffect.Init(vGo, vTask.m_DeleteTime / 1000f);
        }
        else
        {
            if (vGo.activeSelf)
            {
                vGo.SetActive(false);
            }
            vEffect.Init(vGo, vTask.m_ParentObj, vTask.m_DelayTime / 1000f, vTask.m_DeleteTime / 1000f);
        }
        // Null when the task's param is not a string, and such units are never matched by
        // RemoveByGroupName.
        vEffect.GroupName = vTask.m_Param as string;
        m_lstEffects.Add(vEffect);
    }

    #endregion

    public void Update()
    {
        // On a scene change all units stop being tracked; their objects are not destroyed here.
        if (m_nLastLoadedLevel != GameManager.gameManager.SceneHelper.GetCurActiveSceneIndex())
        {
            m_nLastLoadedLevel = GameManager.gameManager.SceneHelper.GetCurActiveSceneIndex();
            m_lstEffects.Clear();
        }

        float fTimeNow = Time.time;
        // Runs backwards because EffectUpdate can call RemoveEffect, which removes the current
        // entry; later indices shift but the loop has already passed them.
        for (int i = m_lstEffects.Count - 1; i >= 0; i--)
        {
            m_lstEffects[i].EffectUpdate(this, fTimeNow);
        }
    }

    public void RemoveByGroupName(string strGroupName)
    {
        // Backwards for the same reason as Update: RemoveEffect shrinks the list while it is
        // scanned.
        for (int i = m_lstEffects.Count - 1; i >= 0; i--)
        {
            if (strGroupName.Equals(m_lstEffects[i].GroupName))
            {
                RemoveEffect(m_lstEffects[i]);
            }
        }
    }

    public void RemoveEffect(UIEffectUnit vEffect)
    {
        // Destroys the object first, and only for started units, then stops tracking the unit.
        vEffect.OnDestroy();
        m_lstEffects.Remove(vEffect);
    }
}

/// <summary>
/// Tracks one loaded effect: whether it has been attached yet, and the absolute Time.time values at
/// which to attach it and to remove it.
/// </summary>
class UIEffectUnit
{
    GameObject m_objEffect;
    GameObject m_objToAttach;

    float m_fDelayTime;
    float m_fDeleteTime;

    bool m_bStart = false;
    /// <summary>
    /// Set for a negative delete time; such a unit leaves only through RemoveEffect.
    /// </summary>
    bool m_bInfinityPlayTime = false;
    public string GroupName;

    MaterialPropertyBlock m_prop = new MaterialPropertyBlock();
    /// <summary>
    /// Set by SetClipRect, so units that never get a clip rect skip the renderer work.
    /// </summary>
    bool m_bRefixClipRect = false;
    float m_fStartX;
    float m_fStartY;
    float m_fEndX;
    float m_fEndY;

    #region 初始化
    //适用于直接加载出来，延时后删除特效
    public void Init(GameObject vEffect, float fDeleteTime = 5f)
    {
        m_objEffect = vEffect;
        if (!m_objEffect.activeSelf)
        {
            m_objEffect.SetActive(true);
        }

        m_bStart = true;

        if (fDeleteTime < 0)
        {
            m_bInfinityPlayTime = true;
        }
        else
        {
            m_bInfinityPlayTime = false;
            m_fDeleteTime = Time.time + fDeleteTime;
        }
    }

    //适用于等待加载，延时挂载to上，并延时删除特效
    public void Init(GameObject vEffect, GameObject vToAttach, float fDelayTime, float fDeleteTime = 5f)
    {
        m_objEffect = vEffect;
        m_objToAttach = vToAttach;
        // Both times count from this call, not from the attach, e.g. delay 2 s and delete 5 s
        // attach at about 2 s and remove at about 5 s after loading.
        m_fDelayTime = Time.time + fDelayTime;
        m_fDeleteTime = Time.time + fDeleteTime;
        m_bInfinityPlayTime = fDeleteTime < 0;
    }
    #endregion

    public void EffectUpdate(EffectManager vManager, float fTimeNow)
    {
        if (m_bStart)
        {
            // A started unit only waits for its delete time; infinite units do nothing here.
            if (!m_bInfinityPlayTime)
            {
                if (fTimeNow > m_fDeleteTime)
                {
                    vManager.RemoveEffect(this);
                }
            }
        }
        else
        {
            if (fTimeNow > m_fDelayTime)
            {
                // Attaching needs the parent to still exist; until then the unit stays unstarted
                // and keeps waiting.
                if (null != m_objToAttach)
                {
                    m_objEffect.transform.parent = m_objToAttach.transform;
                    m_objEffect.transform.localScale = Vector3.one;
                    m_objEffect.transform.localPosition = Vector3.zero;
                    m_objEffect.transform.localRotation = Quaternion.identity;
                    if (!m_objEffect.activeSelf)
                    {
                        m_objEffect.SetActive(true);
                    }
                    // A clip rect set while the unit was waiting is applied here, once the effect
                    // is visible.
                    RefixClipRect();
                    m_bStart = true;
                }
            }
        }
    }

    public void SetClipRect(float fStartX, float fStartY, float fEndX, float fEndY)
    {
        m_fStartX = fStartX;
        m_fStartY = fStartY;
        m_fEndX = fEndX;
        m_fEndY = fEndY;

        m_bRefixClipRect = true;
        // Before the start the values are only stored, and EffectUpdate applies them when it
        // attaches the effect.
        if (m_bStart)
        {
            RefixClipRect();
        }
    }

    void RefixClipRect()
    {
        if (m_bRefixClipRect)
        {
            ParticleSystem[] arrPsList = m_objEffect.GetComponentsInChildren<ParticleSystem>();
            foreach (var vPs in arrPsList)
            {
                Renderer render = vPs.GetComponent<Renderer>();
                if (render != null)
                {
                    // Reading the block first keeps the renderer's other overrides when the four
                    // clip values are written back; the one block object is reused for every
                    // renderer.
                    render.GetPropertyBlock(m_prop);

                    m_prop.SetFloat(ShaderProp.MinX, m_fStartX);
                    m_prop.SetFloat(ShaderProp.MinY, m_fStartY);
                    m_prop.SetFloat(ShaderProp.MaxX, m_fEndX);
                    m_prop.SetFloat(ShaderProp.MaxY, m_fEndY);

                    render.SetPropertyBlock(m_prop);
                }
            }
        }
    }

    public void OnDestroy()
    {
        // An unstarted delayed effect is not destroyed by this call.
        if (m_bStart)
        {
            Object.DestroyImmediate(m_objEffect);
        }
    }
}

/// <summary>
/// Holds a callback with its name, a time value and a flag saying whether it should run.
/// </summary>
public class RedPointUpdate
{
    public Action func;
    public string funcName;
    public float UpdateTime;
    public bool needUpdate = false;

    public RedPointUpdate(Action func, string v)
    {
        this.func = func;
        funcName = v;
    }
}
