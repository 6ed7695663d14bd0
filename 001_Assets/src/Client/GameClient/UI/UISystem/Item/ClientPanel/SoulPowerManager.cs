/*
 * Loads a prefab model under a new root placed at (1000, 1000, 1000). When loading completes, it
 * keeps the model's SoulPowerMoveControl and runs the caller's callback once.
 */
using UnityEngine;
using Shark;
using System;

public class SoulPowerManager
{
    GameObject m_ModelRoot;

    public void DestroyModel()
    {
        // Clears the control reference first, so callers cannot reach a destroyed model.
        m_MoveCtrl = null;
        GameObject.Destroy(m_ModelRoot);
    }

    public SoulPowerMoveControl m_MoveCtrl;
    public void LoadModel(System.Action loadFinish)
    {
        m_ModelRoot = new GameObject("SoulPowerModelRoot");
        m_ModelRoot.transform.position = new Vector3(1000, 1000, 1000);
        var modelLoadTask = new CharModelLoadTask("Prefab/Model/Hunhuan", (int)ELogicResType.PlayerMonster, m_ModelRoot, (string modelName, GameObject resObj, object param1, object param2, object param3) =>
        {
            m_MoveCtrl = resObj.GetComponent<SoulPowerMoveControl>();
            loadFinish?.Invoke();
            // Clearing the captured callback ensures that a repeated completion does not invoke it
            // twice.
            loadFinish = null;
        });

        GfxLogicBrige.Instance.ABManager.AddLoadTask(modelLoadTask);
    }
}
