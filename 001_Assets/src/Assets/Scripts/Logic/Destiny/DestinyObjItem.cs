/*
 * Queues a model load for one of eight artifact slots picked by id and, once the loader calls
 * back, keeps the returned object and places it by a local offset. Init must run first. It records
 * the root whose position becomes the rotation centre, and it passes that root and
 * LoadSingleFinish to the load task as its callback.
 */
using UnityEngine;

internal class DestinyObjItem:ComponentBase {

    [HideInInspector]
    public int id;
    public Vector3 rotateCenter = Vector3.zero;
	public float dis = 15f;
    public Vector3 fixedPos = Vector3.zero;
    public Vector3 objOffset = Vector3.down;
    GameObject rootObj;
    GameObject obj;

    public void Init(int id, GameObject root)
    {
        this.id = id;
        rootObj = root;
        rotateCenter = rootObj.transform.position;
        // fixedPos sits 10 units along every axis from the centre, e.g. a root at (2,0,0) gives
        // (12,10,10).
        fixedPos = rotateCenter + Vector3.one * 10f;
        // Only ids 0 to 7 queue a load; any other id queues nothing, so obj stays null.
        if (id == 0)
        {
            GfxLogicBrige.Instance.ABManager.AddLoadTask(new CharModelLoadTask("Prefab/Model/Artifact/19_taixujia_01", 17, rootObj, LoadSingleFinish));
        }
        else if (id == 1)
        {
            GfxLogicBrige.Instance.ABManager.AddLoadTask(new CharModelLoadTask("Prefab/Model/Artifact/19_donghuangzhong_01", 17, rootObj, LoadSingleFinish));
        }
        else if (id == 2)
        {
            GfxLogicBrige.Instance.ABManager.AddLoadTask(new CharModelLoadTask("Prefab/Model/Artifact/19_duohunling_01", 17, rootObj, LoadSingleFinish));
        }
        else if (id == 3)
        {
            GfxLogicBrige.Instance.ABManager.AddLoadTask(new CharModelLoadTask("Prefab/Model/Artifact/19_fenghuolun_01", 17, rootObj, LoadSingleFinish));
        }
        else if (id == 4)
        {
            GfxLogicBrige.Instance.ABManager.AddLoadTask(new CharModelLoadTask("Prefab/Model/Artifact/19_huntianling_01", 17, rootObj, LoadSingleFinish));
        }
        else if (id == 5)
        {
            GfxLogicBrige.Instance.ABManager.AddLoadTask(new CharModelLoadTask("Prefab/Model/Artifact/19_hunyuansan_01", 17, rootObj, LoadSingleFinish));
        }
        else if (id == 6)
        {
            GfxLogicBrige.Instance.ABManager.AddLoadTask(new CharModelLoadTask("Prefab/Model/Artifact/19_jingangzhuo_01", 17, rootObj, LoadSingleFinish));
        }
        else if (id == 7)
        {
            GfxLogicBrige.Instance.ABManager.AddLoadTask(new CharModelLoadTask("Prefab/Model/Artifact/19_kongtongyin_01", 17, rootObj, LoadSingleFinish));
        }
    }

    public void LoadSingleFinish(string modelName, GameObject resObj, object param1, object param2, object param3 = null)
    {
        // A null result is ignored, leaving obj as it was.
        if (resObj != null)
        {
            obj = resObj;
            // localPosition is relative to whatever parent the loaded object has; with the default
            // objOffset of Vector3.down it sits one unit below that parent's origin.
            obj.transform.localPosition = objOffset;
        }
    }
	
}
