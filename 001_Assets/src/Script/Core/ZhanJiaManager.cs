/*
 * Loads the ZhanJia scene prefab under a new "ZhanJia" root through an async load task. The
 * callback finds the boss model and camera nodes by path, adjusts the camera for a 1.33 aspect
 * ratio, calls the finish action and marks the scene loaded. DestroyScene resets the shader
 * keywords and destroys the root. The boss and camera methods do nothing until loading has found
 * those nodes.
 */
using System;
using UnityEngine;
using Games.GlobeDefine;

/// <summary>
/// 战甲的场景相关
/// </summary>
public class ZhanJiaManager
{
    private GameObject sceneObjRoot = null;

    /// <summary>
    /// 战甲boss模型区
    /// </summary>
    private GameObject bossModelRoot = null;

    private GameObject cameraRoot = null;

    private bool m_isLoaded = false;
    public bool IsLoaded
    {
        get
        {
            return m_isLoaded;
        }
    }

    // 成长场景
    public void LoadModelScene(Action loadFinish)
    {
        // These are global shader keywords, so they affect every material until DestroyScene
        // disables them.
        Shader.EnableKeyword("FAKEOBJ_ON");
        Shader.DisableKeyword("NPCDIALOG_ON");
        sceneObjRoot = new GameObject("ZhanJia");
        GfxLogicBrige.Instance.ABManager.AddLoadTask(new CharModelLoadTask("Prefab/Effect/WSScene/WS_SWzhanjiaScene", 17, sceneObjRoot,
            delegate (string modelName, GameObject resObj, System.Object param1, System.Object param2, System.Object param3)
            {
                resObj.name = "ZhanJiaScene";
                bossModelRoot = resObj.transform.Find("SWzhanjiaScene/Root/tianming/Model").gameObject;
                cameraRoot = resObj.transform.Find("SWzhanjiaScene/Root/Camera").gameObject;

                // A 1024x768 screen gives 1.3333, which formats as "1.33" and moves the camera. A
                // 1920x1080 screen gives "1.78" and keeps the prefab's camera.
                string str = "1.33";
                var float1 = ((float)Screen.width) / ((float)Screen.height);
                //Reset Camera
                if (float1.ToString("F2") == str)  
                {
                    ResetCamera();
                }
                if (loadFinish != null)
                {
                    loadFinish();
                    // Clearing the captured action means the finish action runs at most once.
                    loadFinish = null;
                }
                m_isLoaded = true;
            }, null, null, null));
    }

    public void DestroyScene()
    {
        Shader.DisableKeyword("FAKEOBJ_ON");
        Shader.DisableKeyword("NPCDIALOG_ON");
        GameObject.Destroy(sceneObjRoot);
        m_isLoaded = false;
    }

    /// <summary>
    /// 关闭Boss的Active
    /// </summary>
    public void HideBoss()
    {
        if (bossModelRoot != null)
        {
            bossModelRoot.SetActive(false);
        }
    }

    public void ShowBoss()
    {
        if (bossModelRoot != null)
        {
            bossModelRoot.SetActive(true);
        }
    }

    /// <summary>
    /// Called only from the load callback, after cameraRoot has been found.
    /// </summary>
    private void ResetCamera()
    {
        cameraRoot.transform.localPosition = new Vector3(0, 75, -419.5f);
    }

    /// <summary>
    /// Ignored until the scene has loaded and the camera node is known.
    /// </summary>
    public void SetCameraPosition(Vector3 nPos)
    {
        if (cameraRoot == null)
        {
            return;
        }

        cameraRoot.transform.localPosition = nPos;
    }
}
