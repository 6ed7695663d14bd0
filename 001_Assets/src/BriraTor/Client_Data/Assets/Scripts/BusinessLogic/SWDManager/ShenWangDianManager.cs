/*
 * Builds and drives a 3D showcase scene. A scene prefab is loaded first, then a board prefab whose
 * cells become ChessboardObjectItem components, then, on demand, group prefabs whose parts become
 * ShenWangDianObjectItem components. The items are indexed by id and by object name.
 * LoadModelScene must finish first, because its callback sets the roots the other loaders parent
 * to. The dictionaries feed the visibility toggles, the click raycast that turns a hit name into
 * an event, and the camera methods that pass stored poses to ShenWangDianCamera.
 */
using Shark;
using System;
using System.Collections.Generic;
using UnityEngine;

[Module(Module.EModuleType.Logic)]
public class ShenWangDianManager
{
    #region 冒险者神王殿用到的
    //场景资源根节点
    private GameObject m_SceneObjRoot;
    //棋盘Root
    private GameObject m_ChessboardObjRoot;
    //主界面默认镜头位置拖子
    private GameObject m_CamMainDefaultRotateGo;
    //主界面棋盘Root
    private GameObject m_ChessboardMainObjRoot;
    //主界面各模型Root
    private GameObject m_SubObjRoot;
    //主界面默认镜头旋转位置
    private Transform m_Cam_MainDefaultTrans;
    //棋盘OBj字典
    private Dictionary<int, ChessboardObjectItem> m_ChessboardObjIdDic = new Dictionary<int, ChessboardObjectItem>();
    //主界面模型物体字典
    private Dictionary<int, ShenWangDianObjectItem> m_SubObjIdDic = new Dictionary<int, ShenWangDianObjectItem>();
    //主界面模型物体Name映射Id
    private Dictionary<string, int> m_SubObjNameToIdDic = new Dictionary<string, int>();
    //棋盘模型物体Name映射Id
    private Dictionary<string, int> m_MainNameToIdDic = new Dictionary<string, int>();
    //当前选中子项
    private ShenWangDianObjectItem m_TargetSubItem;
    //当前选中棋盘格子
    private ChessboardObjectItem m_TargetMainItem;
    //最近加载Id
    public int m_lastLoadId = -1;

    #region 加载
    //加载研究场景
    public void LoadModelScene(Action loadFinish)
    {
        // FAKEOBJ_ON is switched on globally and NPCDIALOG_ON off for as long as the scene exists;
        // DestroyScene turns both off again.
        Shader.EnableKeyword("FAKEOBJ_ON");
        Shader.DisableKeyword("NPCDIALOG_ON");
        //生成root
        m_SceneObjRoot = new GameObject("ShenWangDian");
        // The root is parked at (1000, 1000, 1000), away from the rest of the world; each loaded
        // prefab is then zeroed locally under it.
        m_SceneObjRoot.transform.localPosition = new Vector3(1000f, 1000f, 1000f);

        // Loading is asynchronous. The callback expects ChessboardRoot, Cam_MainDefaultRotate,
        // SubObjRoot and Cam_MainDefaultTrans children. The fields it fills are needed by the
        // board loader, the group loader and SetCameraMainDefaultPos.
        GfxLogicBrige.Instance.ABManager.AddLoadTask(new CharModelLoadTask("Prefab/Model/shenwangdian/Scene",
          (int)CharModelLoadTask.CharModelEFileType.CharModelEFileType_Prefab, m_SceneObjRoot, delegate (string modelName, GameObject resObj, object param1, object param2, object param3)
          {
              //取名
              resObj.name = "Root";
              //设置为相对坐标
              resObj.transform.localPosition = Vector3.zero;
              //棋盘根节点
              m_ChessboardObjRoot = resObj.transform.Find("ChessboardRoot").gameObject;
              //默认节点位置
              m_CamMainDefaultRotateGo = resObj.transform.Find("Cam_MainDefaultRotate").gameObject;
              //各子项所在位置节点
              m_SubObjRoot = resObj.transform.Find("SubObjRoot").gameObject;
              //相机位置需要对照的点
              m_Cam_MainDefaultTrans = resObj.transform.Find("Cam_MainDefaultTrans");

              loadFinish?.Invoke();
              // Clearing the captured delegate after invoking it keeps the callback from running
              // twice if this closure is called again.
              loadFinish = null;
          }));
    }

    //加载棋盘模型
    public void LoadChessboardModel(Action loadFinish)
    {
        // Needs m_ChessboardObjRoot from LoadModelScene; the board prefab is parented under it and
        // renamed to the same name.
        GfxLogicBrige.Instance.ABManager.AddLoadTask(new CharModelLoadTask("Prefab/Model/shenwangdian/Qipan",
         (int)CharModelLoadTask.CharModelEFileType.CharModelEFileType_Prefab, m_ChessboardObjRoot.gameObject, delegate (string modelName, GameObject resObj, object param1, object param2, object param3)
         {
             resObj.name = "ChessboardRoot";
             resObj.transform.localPosition = Vector3.zero;

             m_ChessboardMainObjRoot = resObj.transform.Find("Main").gameObject;
             Transform mainobjs = resObj.transform.Find("Main/MainObjs");
             List<FB_HuanJingType> typelist = FB_HuanJingTypeProvider.Instance.ListData;
             // Only table ids with a matching child become cells; for example, id 3 needs
             // Main/MainObjs/zhanqi_3, and ids without one are skipped.
             for (int i = 0; i < typelist.Count; i++)
             {
                 int id = typelist[i].Id;
                 Transform group = mainobjs.Find("zhanqi_" + id);
                 if (group == null)
                     continue;
                 //组件
                 var item = ComponentFactory.Inst.CheckAndCreateComponent<ChessboardObjectItem>(group.gameObject);
                 item.Init(id, group);
                 // The group name is what AnalyseMousePos_Click matches when a collider on this
                 // object is hit. If a name or id repeats, the first entry wins.
                 if (!m_MainNameToIdDic.ContainsKey(group.name))
                 {
                     m_MainNameToIdDic.Add(group.name, typelist[i].Id);
                 }

                 if (!m_ChessboardObjIdDic.ContainsKey(id))
                 {
                     m_ChessboardObjIdDic.Add(id, item);
                 }
             }

             loadFinish?.Invoke();
             loadFinish = null;
         }));
    }

    //销毁
    public void DestroyScene()
    {
        // Destroying the scene root also destroys every board and group prefab parented beneath
        // it, so the dictionaries are emptied to drop their references.
        Shader.DisableKeyword("FAKEOBJ_ON");
        Shader.DisableKeyword("NPCDIALOG_ON");
        UnityEngine.Object.Destroy(m_SceneObjRoot);

        m_ChessboardObjIdDic.Clear();
        m_MainNameToIdDic.Clear();
        m_SubObjNameToIdDic.Clear();
        m_SubObjIdDic.Clear();
    }

    //加载模型 预制体/Model/shenwangdian/骑士 预制体/Model/shenwangdian/Scene
    public void LoadPart_Chessboard(int id, Action loadFinish)
    {
        // A group that is already registered completes at once through the callback.
        if (m_SubObjIdDic.ContainsKey(id))
        {
            loadFinish?.Invoke();
            loadFinish = null;
            return;
        }
        // A repeat request for the id in m_lastLoadId, made before that group is registered,
        // returns without loading again and without invoking loadFinish.
        if (m_lastLoadId == id)
        {
            return;
        }
        // m_lastLoadId is set before the type check, so an id rejected below is remembered as
        // well.
        m_lastLoadId = id;
        var Data = FB_HuanJingObjParamsProvider.Instance.GetDataById(id);
        // Only Type 1 rows are loaded as group prefabs; any other type returns without calling
        // loadFinish.
        if (Data.Type != 1)
        {
            return;
        }
        var monsterModelPath = "Prefab/Model/" + Data.ResPath;
        GfxLogicBrige.Instance.ABManager.AddLoadTask(new CharModelLoadTask(monsterModelPath,
          (int)CharModelLoadTask.CharModelEFileType.CharModelEFileType_Prefab, m_SubObjRoot, delegate (string modelName, GameObject resObj, object param1, object param2, object param3)
          {
              // The whole prefab becomes one SubObject item under the group's id, which is what
              // SetShowGroupModel toggles.
              resObj.name = "chessboardObjRoot";
              ShenWangDianObjectItem item = ComponentFactory.Inst.CheckAndCreateComponent<ShenWangDianObjectItem>(resObj);
              item.InitData(Data, ShenWangDianCameraShowItemType.SubObject, resObj.transform);
              if (!m_SubObjIdDic.ContainsKey(Data.Id))
              {
                  m_SubObjIdDic.Add(Data.Id, item);
              }

              // Every Type 2 row in the whole table is tried against this prefab. Rows whose
              // ModelPath resolves inside it become OneObject items keyed by id, and their object
              // names are registered for click lookup. Rows not found here are skipped.
              List<FB_HuanJingObjParams> subList = FB_HuanJingObjParamsProvider.Instance.ListData;
              for (int i = 0; i < subList.Count; i++)
              {
                  if (subList[i].Type != 2)
                      continue;
                  Transform item_trans = resObj.transform.Find(subList[i].ModelPath);
                  if (item_trans == null)
                      continue;
                  item = ComponentFactory.Inst.CheckAndCreateComponent<ShenWangDianObjectItem>(item_trans.gameObject);
                  item.InitData(subList[i], ShenWangDianCameraShowItemType.OneObject, item_trans);
                  if (!m_SubObjIdDic.ContainsKey(subList[i].Id))
                  {
                      m_SubObjIdDic.Add(subList[i].Id, item);
                  }
                  if (!m_SubObjNameToIdDic.ContainsKey(item_trans.name))
                  {
                      m_SubObjNameToIdDic.Add(item_trans.name, subList[i].Id);
                  }

              }

              loadFinish?.Invoke();
              loadFinish = null;
          })
          );
    }
    #endregion

    #region 对模型资源的设置
    //改变显示的模型 true表示显示主界面 false表示哪个子项
    public void ChangeModelShow(bool isMain)
    {
        // The board root and the sub-object root are shown exclusively: true shows the board,
        // false shows the loaded groups.
        UIChecker.SetActive(m_ChessboardObjRoot, isMain);

        UIChecker.SetActive(m_SubObjRoot, !isMain);
    }
    //显示某组
    public void SetShowGroupModel(int id)
    {
        // Only SubObject items, the whole group prefabs, are toggled. The one whose Id equals id
        // becomes active and the rest inactive; OneObject parts are left unchanged.
        foreach (var kv in m_SubObjIdDic)
        {
            if (kv.Value.m_ModelType == ShenWangDianCameraShowItemType.SubObject)
            {
                UIChecker.SetActive(kv.Value.gameObject, kv.Value.Id == id);
            }
        }
    }
    //显示某子项
    public void SetShowSubOneModel(int id, bool otherShow = false)
    {
        // The group is taken from the base table's Type for the selected id; an unknown id changes
        // nothing.
        var lastData = FB_HuanJingBaseProvider.Instance.GetDataById(id);
        if (lastData == null)
        {
            return;
        }
        int groupType = lastData.Type;
        // Only OneObject items whose base row has the same Type are considered. The selected one
        // is shown and the others follow otherShow; items of other types, or with no base row, are
        // untouched. For example, with otherShow false only the chosen part of its type stays
        // visible.
        foreach (var kv in m_SubObjIdDic)
        {
            if (kv.Value.m_ModelType != ShenWangDianCameraShowItemType.OneObject)
            {
                continue;
            }
            var Data = FB_HuanJingBaseProvider.Instance.GetDataById(kv.Key);
            if (Data == null || Data.Type != groupType)
            {
                continue;
            }
            if (Data.Id == id)
            {
                UIChecker.SetActive(kv.Value.gameObject, true);
            }
            else
            {
                UIChecker.SetActive(kv.Value.gameObject, otherShow);
            }

        }

    }
    //射线检测界面物体
    public void AnalyseMousePos_Click(Vector3 posPressed)
    {
        // Clicks are ignored unless ShenWangDianCamera exists and is active.
        if (ShenWangDianCamera.Instance == null || ShenWangDianCamera.Instance.gameObject.activeSelf == false)
        {
            return;
        }
        Ray ray = ShenWangDianCamera.Instance.m_Camera.ScreenPointToRay(posPressed);
        RaycastHit hit;
        // The ray reaches at most 200 units and hits every layer except layer 11, since the mask
        // is ~(1 << 11), that is ~2048.
        if (!Physics.Raycast(ray, out hit, 200f, ~(1 << 11)))
            return;

        GameObject go = hit.collider.gameObject;
        if (go == null)
            return;

        // Board cell names are checked before sub-object names, so a name present in both maps
        // fires only the main-object click event.
        if (m_MainNameToIdDic.ContainsKey(go.name))
        {
            CEventManager.Instance.FireEvent(EEventType.Event_ShenWangDianMainObjClick, m_MainNameToIdDic[go.name], true);
            return;
        }
        else if (m_SubObjNameToIdDic.ContainsKey(go.transform.name))
        {
            CEventManager.Instance.FireEvent(EEventType.Event_ShenWangDianSubObjClick, m_SubObjNameToIdDic[go.transform.name], true);
        }
    }

    #endregion

    #region 对摄像机的设置

    //设置某层能不能被拍到
    public void SetCameraLayer(int x, bool state)
    {
        // Sets or clears bit x of the culling mask. For example, x = 11 sets or clears 2048 and
        // leaves the other layers as they were.
        if (state)
        {
            ShenWangDianCamera.Instance.m_Camera.cullingMask |= (1 << x);
        }
        else
        {
            ShenWangDianCamera.Instance.m_Camera.cullingMask &= (int)~(1 << x);
        }
    }

    //锁定主界面默认角度和镜头
    public void SetCameraMainDefaultPos()
    {
        // Wider screens get the smaller value: 1920x1080 gives 1.78 > 1.5, so 30, while 1024x768
        // gives 1.33, so 40. ChangeMainTarget uses the same 30/40 rule; the item-based methods use
        // fieldOfView or fieldOfView + 10 instead.
        float kk = NGUITools.screenSize.x / NGUITools.screenSize.y > 1.5f ? 30 : 40;
        Vector3 rotateCenter = m_CamMainDefaultRotateGo.transform.position;
        Vector3 fixedPos = m_Cam_MainDefaultTrans.position;
        float dis = Vector3.Distance(rotateCenter, m_Cam_MainDefaultTrans.position);
        // Duration index 0 is passed. The orbit center comes from Cam_MainDefaultRotate and the
        // camera pose from Cam_MainDefaultTrans.
        ShenWangDianCamera.Instance.ChangeTarget(rotateCenter, m_Cam_MainDefaultTrans.rotation, fixedPos, 0, kk);
    }
    //锁定子项默认角度和镜头
    public void SetCameraSubDefaultPos(int id, int durationIndex = 1)
    {
        // Unregistered ids are ignored; the item's FixedPos pose is used together with its orbit
        // center.
        if (!m_SubObjIdDic.ContainsKey(id))
        {
            return;
        }
        var item = m_SubObjIdDic[id];
        float kk = NGUITools.screenSize.x / NGUITools.screenSize.y > 1.5f ? item.fieldOfView : item.fieldOfView + 10;
        ShenWangDianCamera.Instance.ChangeTarget(item.rotateCenter, item.fixedRot, item.fixedPos, durationIndex, kk);
    }

    //固定镜头
    public void SetCameraPos(int id, int durationIndex)
    {
        // Takes the same inputs as SetCameraSubDefaultPos but hands them to the camera's
        // SetCameraPos instead of ChangeTarget.
        if (!m_SubObjIdDic.ContainsKey(id))
        {
            return;
        }
        var item = m_SubObjIdDic[id];
        float kk = NGUITools.screenSize.x / NGUITools.screenSize.y > 1.5f ? item.fieldOfView : item.fieldOfView + 10;
        ShenWangDianCamera.Instance.SetCameraPos(item.rotateCenter, item.fixedRot, item.fixedPos, durationIndex, kk);
    }
    //设置目标
    public void ChangeTarget(int id, int durationIndex, int lastid = -1)
    {
        // Nothing happens when id is already the current target, so repeated calls do not restart
        // the camera move. An unknown id leaves the current target as it is.
        if (m_TargetSubItem == null || m_TargetSubItem.Id != id)
        {
            if (m_SubObjIdDic.ContainsKey(id))
            {
                m_TargetSubItem = m_SubObjIdDic[id];
                float kk = NGUITools.screenSize.x / NGUITools.screenSize.y > 1.5f ? m_TargetSubItem.fieldOfView : m_TargetSubItem.fieldOfView + 10;
                ShenWangDianCamera.Instance.ChangeTarget(m_TargetSubItem.rotateCenter, m_TargetSubItem.fixedRot, m_TargetSubItem.fixedPos, durationIndex, kk);
            }
        }
    }
    //设置面朝镜头
    public void ChangeTargetToFront(int id, int durationIndex = 1, int lastid = -1)
    {
        // Uses the ShowPos pose instead of FixedPos. The target is updated even when the item has
        // no ShowPos child, but in that case the camera is left where it is.
        if (m_SubObjIdDic.ContainsKey(id))
        {
            m_TargetSubItem = m_SubObjIdDic[id];
            if (!m_TargetSubItem.canShow)
                return;
            float kk = NGUITools.screenSize.x / NGUITools.screenSize.y > 1.5f ? m_TargetSubItem.fieldOfView : m_TargetSubItem.fieldOfView + 10;
            ShenWangDianCamera.Instance.ChangeTarget(m_TargetSubItem.rotateCenter, m_TargetSubItem.showRot, m_TargetSubItem.showPos, durationIndex, kk);
        }
    }
    //设置主界面某格子目标
    public void ChangeMainTarget(int id, int durationIndex = 1, int lastid = -1)
    {
        // The pose comes from the cell's Init data, and duration index 0 is passed whatever
        // durationIndex holds.
        if (m_ChessboardObjIdDic.ContainsKey(id))
        {
            m_TargetMainItem = m_ChessboardObjIdDic[id];
            float kk = NGUITools.screenSize.x / NGUITools.screenSize.y > 1.5f ? 30 : 40;
            ShenWangDianCamera.Instance.ChangeTarget(m_TargetMainItem.rotateCenter, m_TargetMainItem.fixedRot, m_TargetMainItem.fixedPos, 0, kk);
        }
    }
    //修改相机状态
    public void ChangeState(ShenWangDianCamera.SWDCameraState state = ShenWangDianCamera.SWDCameraState.Default)
    {
        //改状态
        if (state == ShenWangDianCamera.SWDCameraState.Default)
        {
            // Default is never forwarded but turned into Free, so a call with no argument puts the
            // camera in the Free state.
            state = ShenWangDianCamera.SWDCameraState.Free;
        }
        ShenWangDianCamera.Instance.ChangeState(state);
    }
    #endregion
    #endregion
    #region 工具方法
    public static void CheckShinMeshRenderer(Transform model, ref List<SkinnedMeshRenderer> smList)
    {
        // Renderers on the model and its active descendants are appended to the existing list,
        // which is not cleared. A null list is created first, which is why the list is passed by
        // ref.
        if (smList == null)
        {
            smList = new List<SkinnedMeshRenderer>();
        }
        SkinnedMeshRenderer[] meshs = model.GetComponentsInChildren<SkinnedMeshRenderer>();
        smList.AddRange(meshs);
    }

    public static void SetGray(MeshRenderer meshRenderer, float f)
    {
        // The renderer's current property block is read first so its other per-renderer overrides
        // survive. f is clamped to 0..1; for example, 1.5 becomes 1 and -0.2 becomes 0.
        MaterialPropertyBlock block = new MaterialPropertyBlock();
        meshRenderer.GetPropertyBlock(block);
        f = Mathf.Clamp01(f);
        block.SetFloat(ShaderProp.GrayRange, f);
        meshRenderer.SetPropertyBlock(block);
    }

    public static void ResetLoadUI(GameObject resItem, Transform parent)
    {
        // Reparents resItem and resets its local position, scale and rotation so it sits exactly
        // at parent.
        Transform myTransform = resItem.transform;
        myTransform.parent = parent;
        myTransform.localPosition = Vector3.zero;
        myTransform.localScale = Vector3.one;
        myTransform.localRotation = Quaternion.identity;

        UIPathData data = UIPathData.GetUIPathData((int)UIFormId.ShenWangDianView);
        if (data == null)
        {
            return;
        }
        // Inactive panels are included. Only panels with no sorting layer, or the Default one,
        // take the view's layer name and have their depth raised by nLayer; panels on any other
        // layer keep both.
        UIPanel[] panelArr = resItem.GetComponentsInChildren<UIPanel>(true);
        foreach (UIPanel panel in panelArr)
        {
            string sortingLayerName = panel.sortingLayerName;
            if (string.IsNullOrEmpty(sortingLayerName) || sortingLayerName.Equals("Default"))
            {
                panel.sortingLayerName = UIPathData.LayerName[(int)data.uiType];
                panel.depth += data.nLayer;
            }
        }
    }

    public static void HideNoUseItem(Transform root, int count)
    {
        // Children from index count onward are deactivated and earlier ones are not touched. For
        // example, 5 children with count 3 hides children 3 and 4, and a count of 5 or more
        // returns early.
        if (count >= root.childCount)
        {
            return;
        }

        for (int i = count; i < root.childCount; i++)
        {
            UIChecker.SetActive(root.GetChild(i).gameObject, false);
        }
    }
    #endregion

}
