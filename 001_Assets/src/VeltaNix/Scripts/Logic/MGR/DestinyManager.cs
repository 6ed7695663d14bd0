/*
 * Keeps the client-side state of the destiny feature and drives its 3D scene. Server data in
 * destinyServerData is read and patched by the blood, chart level, temper and culture accessors;
 * GetBloodData creates a missing blood record on demand. The scene loads in stages: LoadModelScene
 * builds the root and finds the sub-roots, then each LoadPart_ call loads one prefab under its
 * sub-root. Each load registers rows from FB_DestinyObjParams into objIdDic by id and into
 * objStrDic by model name. Those two maps then drive camera moves, click hits, unlock coroutines
 * and selection highlights, and DestroyScene empties them so the scene can be loaded again.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using ILRuntime.Runtime.Enviorment;
using LitJson;
using Shark;
using UnityEngine;
using Zero;

/// <summary>
/// The unlock, click and camera methods look items up in the maps filled by the LoadPart_
/// callbacks, so they find nothing until those loads finish. The indexers in UnlockNatalChart and
/// UnlockSpirit throw in that case.
/// </summary>
public class DestinyManager
{
    public DestinyManager()
    {
        // CleanUp runs here so m_CombatRedStates is non-null from construction on;
        // SetCombatRedShow ignores calls while it is null.
        CleanUp();
    }

    /// <summary>
    /// Created in LoadModelScene and destroyed in DestroyScene; the chart, blood, galaxy and spirit
    /// sub-roots are found inside the prefab loaded under it.
    /// </summary>
    private GameObject sceneObjRoot;
    /// <summary>
    /// These sub-roots are set only in LoadModelScene's load callback and serve as parents for the
    /// LoadPart_ loads, so those loads need that callback to have run first.
    /// </summary>
    private GameObject natalChartObjRoot01;
    private GameObject galaxyObjRoot;
    private GameObject spiritObjRoot;
    private GameObject bloodObjRoot;
    private GameObject playerObjRoot;
    /// <summary>
    /// Attached to the loaded blood model in LoadPlayerFinish; null until then, which SetPlayerAni
    /// and AnimationUpdate check.
    /// </summary>
    private Games.Animation_Modle.AnimationLogic playerObjAni;
    /// <summary>
    /// Child "Player/EffectPoint" of the blood prefab; SetPlayerAni destroys its children on every
    /// play.
    /// </summary>
    private GameObject playerObjEffect;
    /// <summary>
    /// Model loaded for the active blood awakening, kept so UpdatePlayerBloodAwakenColor can
    /// recolor it without reloading.
    /// </summary>
    private GameObject bloodAwakeObj;


    /// <summary>
    /// Maps a model transform name to its object param id. AnalyseMousePos_Click resolves the
    /// clicked collider's name through it, so only registered names raise click events.
    /// </summary>
    private Dictionary<string, int> objStrDic = new Dictionary<string, int>();
    /// <summary>
    /// Object param id to scene item. Ids are grouped by Id / 100: 0 blood, 1 or 10 chart, 2 galaxy
    /// (plus ids whose Id / 100 / 1000 is 2), 3 or 30 spirit, 100 scene. Dictionary.Add throws on a
    /// repeated id, so each part loads once between DestroyScene calls.
    /// </summary>
    private Dictionary<int, DestinyGameObjectItem> objIdDic = new Dictionary<int, DestinyGameObjectItem>();

    /// <summary>
    /// Item the camera currently follows. ChangeTarget skips the move when this already has the
    /// requested id, and ChangeState reads its cameraState.
    /// </summary>
    private DestinyGameObjectItem targetItem;

    /// <summary>
    /// Set by AddNatalChatData; IsUnlockingByType reports true for this id's class while it is
    /// above 0, and -1 means none.
    /// </summary>
    public int UnlockId = -1;

    public SMDDestinyData destinyServerData = new SMDDestinyData(); //tianming数据

    /// <summary>
    /// True for the whole span of each unlock coroutine and reset at its end.
    /// </summary>
    public bool Unlocking; //在解锁本命
    /// <summary>
    /// While false, AnalyseMousePos_Click returns before any raycast.
    /// </summary>
    public bool canOnClick = true;
    public bool IsMovAndNoSelect { get; set; } //在播放命盘CG,不可点击
    //血脉
    public SMDNewBloodData GetBloodData(int id)
    {
        // Linear search by id over the server blood list. On a miss, a level-0 record is appended
        // to destinyServerData.NewBloodData and returned. An unknown id therefore grows the list
        // once, and later lookups find that record.
        if (destinyServerData != null)
            foreach (var bloodData in destinyServerData.NewBloodData)
            {
                if (bloodData.Id == id) return bloodData;
            }

        // 如果没有数据，则构建一个数据
        temp = new SMDNewBloodData();
        temp.Id = id;
        temp.Level = 0;
        destinyServerData.NewBloodData.Add(temp);
        return temp;
    }

    /// <summary>
    /// Copies Level and BreachLv into the stored record instead of replacing it, so the record's
    /// other fields keep their values. A missing record is created first through GetBloodData. It
    /// then fires the per-id update event and the red-point event.
    /// </summary>
    public void UpdateBloodData(SMDNewBloodData bloodData)
    {
        SMDNewBloodData curData = GetBloodData(bloodData.Id);
        curData.Level = bloodData.Level;
        curData.BreachLv = bloodData.BreachLv;
        CEventManager.Instance.FireEvent(EEventType.Event_DestinyBloodUpdate, bloodData.Id);
        CEventManager.Instance.FireEvent(EEventType.Event_DestinyBloodRedPoint);
    }
    /// <summary>
    /// Scratch reference to the record last built by GetBloodData; each miss overwrites it, so
    /// callers use the return value.
    /// </summary>
    SMDNewBloodData temp; 
    /// <summary>
    /// Walks the blood table in order and keeps the BloodPossessedId of the last row that has a
    /// level above 0 and a BloodPossessedId above 0; returns 1 when none qualifies. Example: rows
    /// (level 2, possessed 5) then (level 0, possessed 7) give 5. Every row visited also gets a
    /// record through GetBloodData.
    /// </summary>
    public int GetActiveBloodAwakenId()
    {
        var actId = 1;
        var bloodList = FB_DestinyBloodBaseProvider.Instance.ListData;
        for (int i = 0; i < bloodList.Count; i++)
        {
            if (GetBloodData(bloodList[i].ID).Level > 0 && bloodList[i].BloodPossessedId > 0)
            {
                actId = bloodList[i].BloodPossessedId;
            }
        }

        return actId;
    }

    /// <summary>
    /// Highest blood level, or 0 when no record is above 0; a later equal level just rewrites the
    /// same value.
    /// </summary>
    public int GetBloodMaxLevel()
    {
        var maxLv = 0;
        var bloodList = FB_DestinyBloodBaseProvider.Instance.ListData;
        for (int i = 0; i < bloodList.Count; i++)
        {
            var data = GetBloodData(bloodList[i].ID);
            if (data.Level > 0 && data.Level >= maxLv)
            {
                maxLv = data.Level;
            }
        }

        return maxLv;
    }

    //本命
    public int GetNatalChatLevel(int id)
    {
        // Level of the first chart record with this id, or 0 with no record. isAllNatalChartUnLock
        // and isAllGalaxyUnLock read 0 as locked.
        for (int i = 0; i < destinyServerData.DestinyLevelUpData.Count; i++)
        {
            if (destinyServerData.DestinyLevelUpData[i].Id == id)
            {
                return destinyServerData.DestinyLevelUpData[i].Level;
            }
        }

        return 0;
    }

    /// <summary>
    /// Replaces every record whose Id equals the id argument with data; data.Id itself is not
    /// compared. An unknown id stores nothing, so new ids go through AddNatalChatData first.
    /// </summary>
    public void UpdateNatalChatLevel(int id, SMDDestinyLevelUpData data)
    {
        for (int i = 0; i < destinyServerData.DestinyLevelUpData.Count; i++)
        {
            if (destinyServerData.DestinyLevelUpData[i].Id == id)
            {
                destinyServerData.DestinyLevelUpData[i] = data;
            }
        }
    }
    /// <summary>
    /// 当解锁之后，添加数据
    /// </summary>
    /// <param name="data"></param>
    public void AddNatalChatData(SMDDestinyLevelUpData data)
    {
        // Written on the manager held by GameManager, which is the instance IsUnlockingByType
        // reads.
        GameManager.gameManager.TheDestinyManager.UnlockId = data.Id;
        // Appends without checking for an existing record with this id; the lookups in this class
        // use the first match.
        destinyServerData.DestinyLevelUpData.Add(data);
    }
    //淬炼数据都是服务器控制
    /// <summary>
    /// 获取淬炼已经升级的总数量
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public int GetTemperTotalCount(int id)
    {
        // TotalCount of the first matching record, or 0 when the id has no record.
        for (int i = 0; i < destinyServerData.DestinyLevelUpData.Count; ++i)
        {
            if (destinyServerData.DestinyLevelUpData[i].Id == id) 
                return destinyServerData.DestinyLevelUpData[i].TotalCount;
        }
        return 0;
    }
    /// <summary>
    /// 升级淬炼:会自动筛选当前随机多少种
    /// </summary>
    /// <param name="id"></param>
    public void AddTemperTotalCount(int id)
    {
        // Increments TotalCount on each matching record; an unknown id changes nothing.
        for (int i = 0; i < destinyServerData.DestinyLevelUpData.Count; ++i)
        {
            if (destinyServerData.DestinyLevelUpData[i].Id == id)
            {
                destinyServerData.DestinyLevelUpData[i].TotalCount++;
            }
        }
    }
    /// <summary>
    /// 设置淬炼的当前等级
    /// </summary>
    /// <param name="id"></param>
    /// <param name="data"></param>
    public void SetTemperData(int id, List<int> data)
    {
        // Stores the caller's list object itself, so later edits to that list show through
        // GetTemperData.
        for (int i = 0; i < destinyServerData.DestinyLevelUpData.Count; ++i)
        {
            if (destinyServerData.DestinyLevelUpData[i].Id == id)
            {
                destinyServerData.DestinyLevelUpData[i].DestinyTemperList = data;
            }
        }
    }
    /// <summary>
    /// 获取淬炼的当前等级数据
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public List<int> GetTemperData(int id)
    {
        // Returns the stored list object, or null when the id has no record.
        for (int i = 0; i < destinyServerData.DestinyLevelUpData.Count; ++i)
        {
            if (destinyServerData.DestinyLevelUpData[i].Id == id)
            {
                return destinyServerData.DestinyLevelUpData[i].DestinyTemperList;
            }
        }
        return null;
    }
    /// <summary>
    /// 查看淬炼是否还能升级
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public bool GetTemperIsMax(int id)
    {
        // Returns true when a matching record has an empty temper list, or when some slot j is
        // below MaxPercent and the table has an attribute for j (GetAttrIdList(j) is not -1).
        // Returns false for an unknown id or when every configured slot has reached MaxPercent.
        // Example: MaxPercent 100 and list [100, 80] with both slots configured gives true.
        Shark.FB_DestinyTemperBase basedata = FB_DestinyTemperBaseProvider.Instance.GetDataById(id);
        for (int i = 0; i < destinyServerData.DestinyLevelUpData.Count; ++i)
        {
            if (destinyServerData.DestinyLevelUpData[i].Id == id)
            {
                if (destinyServerData.DestinyLevelUpData[i].DestinyTemperList.Count == 0)
                    return true;
                for (int j = 0; j < destinyServerData.DestinyLevelUpData[i].DestinyTemperList.Count; ++j)
                {
                    if (destinyServerData.DestinyLevelUpData[i].DestinyTemperList[j] < basedata.MaxPercent &&
                        basedata.GetAttrIdList(j) != -1)
                        return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// 设置上次淬炼等级
    /// </summary>
    /// <param name="id"></param>
    /// <param name="data"></param>
    public void SetPreviousTemperData(int id, List<int> data)
    {
        // Overwrites any earlier entry for the id with the list object as given.
        PreviousTemperDic[id] = data;
    }
    /// <summary>
    /// 获取上次淬炼等级（红点逻辑用）
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public List<int> GetPreviousTemperData(int id)
    {
        // Null means nothing was stored for this id since this manager was created.
        if (PreviousTemperDic.ContainsKey(id))
        {
            return PreviousTemperDic[id];
        }
        return null;
    }

    /// <summary>
    /// Kept only in memory and replaced whole on each call.
    /// </summary>
    public void SetTemperIsSuccessfulList(int id, List<int> data)
    {
        TemperIsSuccessfuDic[id] = data;
    }

    public List<int> GetTemperIsSuccessfulList(int id)
    {
        if (TemperIsSuccessfuDic.ContainsKey(id))
        {
            return TemperIsSuccessfuDic[id];
        }
        return null;
    }
    /// <summary>
    /// 获取当前开启的文采等级
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public List<int> GetCultureLevel(int id)
    {
        // First matching record's culture list, or null for an unknown id.
        for (int i = 0; i < destinyServerData.DestinyLevelUpData.Count; ++i)
        {
            if (destinyServerData.DestinyLevelUpData[i].Id == id)
            {
                return destinyServerData.DestinyLevelUpData[i].DestinyCultureList;
            }
        }
        return null;
    }
    /// <summary>
    /// 设置文采值
    /// </summary>
    /// <param name="id">命盘ID</param>
    /// <param name="LevelList">文采值</param>
    public void SetCultureLevel(int id, List<int> LevelList)
    {
        // Assigns the given list object to each matching record; unknown ids are ignored.
        for (int i = 0; i < destinyServerData.DestinyLevelUpData.Count; ++i)
        {
            if (destinyServerData.DestinyLevelUpData[i].Id == id)
            {
                destinyServerData.DestinyLevelUpData[i].DestinyCultureList = LevelList;
            }
        }
    }

    //加载总场景
    public void LoadModelScene(System.Action loadFinish)
    {
        // Shader keywords are global, so they affect every material until DestroyScene disables
        // them.
        Shader.EnableKeyword("FAKEOBJ_ON");
        Shader.DisableKeyword("NPCDIALOG_ON");
        // The root must exist before the load task, because it is passed as the parent.
        sceneObjRoot = new GameObject("Destiny");
        // Loading is asynchronous: the delegate runs when the prefab is ready, and only then are
        // the sub-roots and scene items set.
        GfxLogicBrige.Instance.ABManager.AddLoadTask(new CharModelLoadTask("Prefab/Model/TianMing/DestinyScene",
            17, sceneObjRoot,
            delegate(string modelName, GameObject resObj, object param1, object param2, object param3)
            {
                resObj.name = "DestinyScene";
                // Each of these paths must exist in the prefab, because Find returns null for a
                // missing child and reading .gameObject on it throws.
                natalChartObjRoot01 = resObj.transform.Find("Root/tianmingluopan1").gameObject;
                bloodObjRoot = resObj.transform.Find("Root/tianmingtaizi1").gameObject;
                galaxyObjRoot = resObj.transform.Find("Root/tianming_xingzhen").gameObject;
                if (galaxyObjRoot != null)
                {
                    // Anchor for the galaxy background effects; LoadPart_Galaxy and
                    // CreateEffectAllUnlock skip effect creation while it is null.
                    m_effect_xingzhen = galaxyObjRoot.transform.Find("effect_xingzhen");
                }
                
                spiritObjRoot = resObj.transform.Find("Root/tianminghecheng1").gameObject;


                List<FB_DestinyObjParams> objParamsList = FB_DestinyObjParamsProvider.Instance.ListData;
                for (int i = 0; i < objParamsList.Count; i++)
                {

                    // Scene-level rows, ids 10000 to 10099 (Id / 100 == 100); a row whose path is
                    // not found is skipped.
                    if (objParamsList[i].Id / 100 == 100)
                    {
                        Transform mTarget = resObj.transform.Find(objParamsList[i].Path);
                        if (mTarget != null)
                        {
                            DestinyGameObjectItem mItem =
                                ComponentFactory.Inst.CheckAndCreateComponent<DestinyGameObjectItem>(
                                    mTarget.gameObject);
                            mItem.InitData(objParamsList[i]);
                            // Scene items get no model transform and no objStrDic entry, so they
                            // serve as camera targets but not click targets.
                            objIdDic.Add(objParamsList[i].Id, mItem);
                        }
                    }

                }

                // Nulling the captured delegate means a second run of this callback does not call
                // loadFinish again.
                loadFinish?.Invoke();
                loadFinish = null;
            }));



    }

    private Transform m_effect_xingzhen;

    //加载天命1
    public void LoadPart_NatalChart01(System.Action loadFinish)
    {
        // Loads the chart prefab under natalChartObjRoot01, which only LoadModelScene's callback
        // assigns.
        GfxLogicBrige.Instance.ABManager.AddLoadTask(new CharModelLoadTask("Prefab/Model/TianMing/tianmingluopan1",
            17, natalChartObjRoot01,
            delegate(string modelName, GameObject resObj, object param1, object param2, object param3)
            {
                resObj.name = "tianmingluopan1";
                List<FB_DestinyObjParams> objParamsList = FB_DestinyObjParamsProvider.Instance.ListData;
                for (int i = 0; i < objParamsList.Count; i++)
                {
                    // Rows with Id / 100 of 1 or 10, that is ids 100 to 199 and 1000 to 1099.
                    // Example: 105 and its paired 1050 both load here.
                    int tempId = objParamsList[i].Id / 100;
                    if (tempId == 1 || tempId == 10)
                    {
                        Transform mTarget = resObj.transform.Find(objParamsList[i].Path);
                        if (mTarget != null)
                        {
                            DestinyGameObjectItem mItem =
                                ComponentFactory.Inst.CheckAndCreateComponent<DestinyGameObjectItem>(
                                    mTarget.gameObject);
                            // The model and its "_effect" sibling are looked up by ModelPath, and
                            // either may be null when passed to InitData.
                            Transform modelTF = resObj.transform.Find(objParamsList[i].ModelPath);
                            Transform parTF = resObj.transform.Find(objParamsList[i].ModelPath + "_effect");
                            mItem.InitData(objParamsList[i], modelTF, parTF);
                            objIdDic.Add(objParamsList[i].Id, mItem);
                            // modelTF.name is read, so a non-empty ModelPath must resolve to a
                            // transform. The ContainsKey test keeps the first id registered for a
                            // name.
                            if (!string.IsNullOrEmpty(objParamsList[i].ModelPath) && !objStrDic.ContainsKey(modelTF.name))
                            {
                                objStrDic.Add(modelTF.name, objParamsList[i].Id);
                            }
                        }
                    }
                }

                loadFinish?.Invoke();
                loadFinish = null;
            }));
    }

    //设置大天命盘显示
    public void SetNatalChartObjActive(bool b)
    {
        {
            // Toggles only on a change of state; a null root before loading is ignored.
            if (natalChartObjRoot01 != null && natalChartObjRoot01.activeSelf != b)
                natalChartObjRoot01.SetActive(b);
        }
    }

    //加载星辰命盘
    public void LoadPart_Galaxy(System.Action loadFinish)
    {
        // Loads the galaxy prefab under galaxyObjRoot, found in LoadModelScene.
        GfxLogicBrige.Instance.ABManager.AddLoadTask(new CharModelLoadTask("Prefab/Model/TianMing/tianming_xingzhen",
            17, galaxyObjRoot,
            delegate(string modelName, GameObject resObj, object param1, object param2, object param3)
            {
                resObj.name = "tianming_xingzhen";
                List<FB_DestinyObjParams> objParamsList = FB_DestinyObjParamsProvider.Instance.ListData;
                for (int i = 0; i < objParamsList.Count; i++)
                {
                    int tempId = objParamsList[i].Id / 100;
                    // Accepts ids 200 to 299 and also ids 200000 to 299999, whose Id / 100 / 1000
                    // is 2. Example: UnlockGalaxy for galaxy 201 moves the camera to row 201000,
                    // and 201000 / 100 = 2010, 2010 / 1000 = 2.
                    if (tempId == 2 || tempId / 1000 == 2)
                    {
                        Transform mTarget = resObj.transform.Find(objParamsList[i].Path);
                        if (mTarget != null)
                        {
                            DestinyGameObjectItem mItem =
                                ComponentFactory.Inst.CheckAndCreateComponent<DestinyGameObjectItem>(
                                    mTarget.gameObject);
                            Transform modelTF = resObj.transform.Find(objParamsList[i].ModelPath);
                            Transform parTF = resObj.transform.Find(objParamsList[i].ModelPath + "_effect");
                            mItem.InitData(objParamsList[i], modelTF, parTF);
                            objIdDic.Add(objParamsList[i].Id, mItem);
                            // Here Add has no ContainsKey test and throws on a name already
                            // present, so galaxy model names must be unique in objStrDic.
                            if (!string.IsNullOrEmpty(objParamsList[i].ModelPath))
                            {
                                objStrDic.Add(modelTF.name, objParamsList[i].Id);
                            }
                        }
                    }
                }
                // Removing the group first keeps a single background effect when the galaxy loads
                // again.
                EffectManager.Instance.RemoveByGroupName("2_tianming_xingzhen_01");
                if (m_effect_xingzhen!=null)
                {
                    EffectManager.Instance.CreateEffect("WSScene/2_tianming_xingzhen_01", m_effect_xingzhen.gameObject
                        , 0, "2_tianming_xingzhen_01");
                }

                // Restores the all-unlocked effect on load when every galaxy destiny already has a
                // level.
                if (isAllGalaxyUnLock())
                {
                    CreateEffectAllUnlock();
                }
                loadFinish?.Invoke();
                loadFinish = null;
                // Starts a separate load of the chart prefab under the galaxy root after
                // loadFinish has run, so loadFinish callers cannot count on LoadGalaxyPan being
                // done.
                LoadGalaxyPan();
            }));
    }

    //设置星辰命盘属性显示
    public void SetGalaxyObjActive(bool b)
    {
        {
            if (galaxyObjRoot != null && galaxyObjRoot.activeSelf != b)
                galaxyObjRoot.SetActive(b);
        }
    }
    //加载血脉
    public void LoadPart_Blood(System.Action loadFinish)
    {
        // The blood prefab must contain "Player" and "Player/EffectPoint", since .gameObject is
        // read on each Find result.
        GfxLogicBrige.Instance.ABManager.AddLoadTask(new CharModelLoadTask("Prefab/Model/TianMing/tianmingtaizi1",
            17, bloodObjRoot,
            delegate(string modelName, GameObject resObj, object param1, object param2, object param3)
            {
                resObj.name = "tianmingtaizi1";
                playerObjRoot = resObj.transform.Find("Player").gameObject;
                playerObjEffect = resObj.transform.Find("Player/EffectPoint").gameObject;
                List<FB_DestinyObjParams> objParamsList = FB_DestinyObjParamsProvider.Instance.ListData;
                for (int i = 0; i < objParamsList.Count; i++)
                {

                    // Id / 100 == 0 picks the blood rows, ids 0 to 99.
                    if (objParamsList[i].Id / 100 == 0)
                    {
                        Transform mTarget = resObj.transform.Find(objParamsList[i].Path);
                        if (mTarget != null)
                        {
                            DestinyGameObjectItem mItem =
                                ComponentFactory.Inst.CheckAndCreateComponent<DestinyGameObjectItem>(
                                    mTarget.gameObject);
                            Transform modelTF = resObj.transform.Find(objParamsList[i].ModelPath);
                            Transform parTF = resObj.transform.Find(objParamsList[i].ModelPath + "_effect");
                            mItem.InitData(objParamsList[i], modelTF, parTF);
                            objIdDic.Add(objParamsList[i].Id, mItem);
                            // No ContainsKey test, as in the galaxy loader, so blood model names
                            // must be unique in objStrDic.
                            if (!string.IsNullOrEmpty(objParamsList[i].ModelPath))
                            {
                                objStrDic.Add(modelTF.name, objParamsList[i].Id);
                            }
                           
                        }
                    }

                }

                // Starts the player model load into playerObjRoot, which is set just above.
                UpdatePlayerModel();
                loadFinish?.Invoke();
                loadFinish = null;
            }));
    }

    /// <summary>
    /// Shows or hides the blood stand. Showing it always calls SetPlayerAni, even when the stand
    /// was already active. Nothing happens until LoadModelScene has set bloodObjRoot.
    /// </summary>
    public void SetBloodTaiZiObjActive(bool b)
    {
        if (bloodObjRoot != null)
        {
            if (bloodObjRoot.activeSelf != b)
                bloodObjRoot.SetActive(b);
            if (b)
            {
                SetPlayerAni();
            }
        }

    }

    //加载原神
    public void LoadPart_Spirit(System.Action loadFinish)
    {
        // Same pattern as the chart loader for Id / 100 of 3 or 30 (ids 300 to 399 and 3000 to
        // 3099), with the ContainsKey test on model names.
        GfxLogicBrige.Instance.ABManager.AddLoadTask(new CharModelLoadTask("Prefab/Model/TianMing/Tianminghecheng1",
            17, spiritObjRoot,
            delegate(string modelName, GameObject resObj, object param1, object param2, object param3)
            {
                resObj.name = "Tianminghecheng1";
                List<FB_DestinyObjParams> objParamsList = FB_DestinyObjParamsProvider.Instance.ListData;
                for (int i = 0; i < objParamsList.Count; i++)
                {
                    int tempId = objParamsList[i].Id / 100;
                    if (tempId == 3 || tempId == 30)
                    {
                        Transform mTarget = resObj.transform.Find(objParamsList[i].Path);
                        if (mTarget != null)
                        {
                            DestinyGameObjectItem mItem =
                                ComponentFactory.Inst.CheckAndCreateComponent<DestinyGameObjectItem>(
                                    mTarget.gameObject);
                            Transform modelTF = resObj.transform.Find(objParamsList[i].ModelPath);
                            Transform parTF = resObj.transform.Find(objParamsList[i].ModelPath + "_effect");
                            mItem.InitData(objParamsList[i], modelTF, parTF);
                            objIdDic.Add(objParamsList[i].Id, mItem);
                            if (!string.IsNullOrEmpty(objParamsList[i].ModelPath) && !objStrDic.ContainsKey(modelTF.name))
                            {
                                objStrDic.Add(modelTF.name, objParamsList[i].Id);
                            }
                        }
                    }
                }
                loadFinish?.Invoke();
                loadFinish = null;
            }));
    }

    public void SetSpiritObjActive(bool b)
    {
        {
            // Toggles only on a change of state; a null root is ignored.
            if (spiritObjRoot != null && spiritObjRoot.activeSelf != b)
                spiritObjRoot.SetActive(b);
        }
    }

    /// <summary>
    /// Picks the model by three table lookups: the active awakening id, then the job model id
    /// indexed by roleMp, then the char model. roleMp is MenPai / 10 - 1, so MenPai 10 gives index
    /// 0 and 30 gives 2. No load starts when the possessed row is missing.
    /// </summary>
    public void UpdatePlayerModel()
    {
        //获取当前激活的血脉id
        var id = GetActiveBloodAwakenId();

        //获取血脉形象模型id
        var bloodPossessd = FB_BloodPossessedProvider.Instance.GetDataById(id);
        if (bloodPossessd != null)
        {
            var roleMp = GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 - 1;
            var bloodpossessMode = FB_BloodPossessedModelProvider.Instance.GetDataById(bloodPossessd.GetJobModelIDList(roleMp));
            var charMode =  FB_CharModelProvider.Instance.GetDataById(bloodpossessMode.CharModelID);
            // charMode is passed as the task's extra argument and comes back as param1 in
            // LoadPlayerFinish.
            GfxLogicBrige.Instance.ABManager.AddLoadTask(new CharModelLoadTask(charMode.ResPath,
                17, playerObjRoot,
                LoadPlayerFinish, charMode));
        }

        
    }

    /// <summary>
    /// Load callback for the player model: moves it to layer 11 and applies the awakening color. It
    /// attaches effects to playerObjRoot and sets up the animation component so AnimationFinished
    /// receives end events.
    /// </summary>
    private void LoadPlayerFinish(string modelName, GameObject resObj, object param1, object param2, object param3 = null)
    {
        bloodAwakeObj = resObj;
        NGUITools.SetChildLayer(resObj.transform, 11);
        FB_CharModel charMode = (FB_CharModel) param1;
        //血脉觉醒颜色
        FittingTool.ChangePlayerBloodAwakenColor(resObj, charMode.Id);
        EffectLogic effectLogic =
            ComponentFactory.Inst.CheckAndCreateComponent<EffectLogic>(playerObjRoot);
        if (effectLogic != null)
        {
            effectLogic.InitEffect(playerObjRoot, charMode.Id);
        }
        playerObjAni = ComponentFactory.Inst.CheckAndCreateComponent<Games.Animation_Modle.AnimationLogic>(resObj);
        playerObjAni.AnimResFilePath = charMode.AnimPath;
        playerObjAni.AnimationFinished = AnimationFinished;
        playerObjAni.InitState(resObj, null, false);
    }

    //更新小人觉醒颜色
    public void UpdatePlayerBloodAwakenColor()
    {
        //获取当前激活的血脉id
        var id = GetActiveBloodAwakenId();

        //获取血脉形象模型id
        var bloodPossessd = FB_BloodPossessedProvider.Instance.GetDataById(id);
        // Recolors the loaded model through the same lookup chain as UpdatePlayerModel without
        // reloading it; does nothing before LoadPlayerFinish has stored bloodAwakeObj.
        if (bloodPossessd != null  && bloodAwakeObj != null)
        {
            var roleMp = GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 - 1;
            var bloodpossessMode = FB_BloodPossessedModelProvider.Instance.GetDataById(bloodPossessd.GetJobModelIDList(roleMp));
            var charMode =  FB_CharModelProvider.Instance.GetDataById(bloodpossessMode.CharModelID);
            if (bloodAwakeObj != null)
            {
                FittingTool.ChangePlayerBloodAwakenColor(bloodAwakeObj, charMode.Id);
            }
        }
    }

    /// <summary>
    /// Empties both maps so the next set of loader Add calls does not collide with stale ids. It
    /// also resets playerObjAniNum, so the next SetPlayerAni plays the first clip again.
    /// </summary>
    public void DestroyScene()
    {
        Shader.DisableKeyword("FAKEOBJ_ON");
        Shader.DisableKeyword("NPCDIALOG_ON");
        GameObject.Destroy(sceneObjRoot);
        objStrDic.Clear();
        objIdDic.Clear();
        targetItem = null;
        playerObjAniNum = 0;
    }

    /// <summary>
    /// Returns null for an id not loaded, unlike the indexers used in the unlock coroutines.
    /// </summary>
    public DestinyGameObjectItem GetObjectItem(int id)
    {
        if (objIdDic.ContainsKey(id))
        {
            return objIdDic[id];
        }

        return null;
    }

    /// <summary>
    /// Maps a FB_DestinyBase id to its scene item id: classes 1 and 3 use id * 10, class 2 uses id
    /// as is, and any other class returns null. Example: chart 105 maps to 1050.
    /// </summary>
    private DestinyGameObjectItem GetDestinyObjItem(int mclass, int tempId)
    {
        int id = -1;
        switch (mclass)
        {
            case 1:
                id = tempId * 10;
                break;
            case 2:
                id = tempId;
                break;
            case 3:
                id = tempId * 10;
                break;
        }

        if (id != -1 && objIdDic.ContainsKey(id))
        {
            return objIdDic[id];
        }

        return null;
    }

    //解锁本命盘
    public IEnumerator UnlockNatalChart(int id, int mtype = 1)
    {
        Unlocking = true;
        SetCameraPos(id, 2);

        // objIdDic[id] throws for an id not loaded, and its renderer must carry a TweenRenderer.
        TweenRenderer tweenTrans = objIdDic[id].meshRenderer.GetComponent<TweenRenderer>();
        tweenTrans.ResetToBeginning();
        tweenTrans.PlayForward();
        objIdDic[id].CreateEffect("WSScene/WS_CJ_tianming_xiaoshi", true);
        GameManager.gameManager.SoundManager.PlaySoundEffect(23038, 1f);
        // Waits out the tween before hiding item id and moving the camera back to the class detail
        // row.
        yield return new WaitForSeconds(tweenTrans.duration);
        objIdDic[id].SetActive(false);
        SetCameraPos(GetBackDetailParamId(mtype), 2);
        // Moves item id's material onto item id * 10 and hides item id.
        SetNatalChartUnlock(id, true, mtype);
        // When a paired item exists at id * 10, its tween plays and the coroutine waits for it
        // before firing the story-end event.
        if (objIdDic.ContainsKey(id * 10))
        {
            tweenTrans = objIdDic[id * 10].meshRenderer.GetComponent<TweenRenderer>();
            tweenTrans.ResetToBeginning();
            tweenTrans.PlayForward();
            yield return new WaitForSeconds(tweenTrans.duration);
        }

        Unlocking = false;
        CEventManager.Instance.FireEvent(EEventType.Event_DestinyStoryEnd);
    }


    //解锁星辰命盘
    public IEnumerator UnlockGalaxy(int id, int mtype = 1)
    {
        Unlocking = true;
        // Galaxy camera rows sit at id * 1000 (see LoadPart_Galaxy); SetCameraPos ignores an id
        // that was not loaded.
        SetCameraPos(id * 1000, 2);
        DestinyGameObjectItem mItem = null;
        if (objIdDic.ContainsKey(id))
        {
            mItem = objIdDic[id];
        }
        if (mItem!=null)
        {
            mItem.CreateEffect("WSScene/2_tianming_xinghun_qi_01", 5000, 1);
        }
        else
        {
            LogModule.WarningLog("UnlockGalaxy, id is not exist in objIdDic,id is______" + id.ToString ());
        }
        
        GameManager.gameManager.SoundManager.PlaySoundEffect(23040, 1f);

        // Fixed 1.6 second wait; galaxy items are not tweened here.
        yield return new WaitForSeconds(1.6f);
        if (mItem!=null)
        {
            objIdDic[id].SetGray(mItem.meshRenderer, 0);
        }
        SetCameraPos(GetBackDetailParamId(mtype), 2);
        SetNatalChartUnlock(id, true, mtype);
        Unlocking = false;
        // isAllGalaxyUnLock reads chart levels from destinyServerData, so this effect appears only
        // when this id's record has already been added.
        if (isAllGalaxyUnLock())
        {
            CreateEffectAllUnlock();
        }
        CEventManager.Instance.FireEvent(EEventType.Event_DestinyGalaxyUnlock);
    }
    //解锁原神
    public IEnumerator UnlockSpirit(int id, int mtype = 1)
    {
        Unlocking = true;
        SetCameraPos(id, 2);

        //缩小
        objIdDic[id].CreateEffect("WSScene/WS_CJ_tianming_xiaoshi", true);
        
        GameManager.gameManager.SoundManager.PlaySoundEffect(23038, 1f); //特效音效

        // The tween is optional for spirit items; without one the item is hidden at once.
        TweenRenderer tweenTrans = objIdDic[id].skinnedMeshRenderer.GetComponent<TweenRenderer>();
        if (tweenTrans!=null)
        {
            tweenTrans.ResetToBeginning();
            tweenTrans.PlayForward();
            yield return new WaitForSeconds(tweenTrans.duration);
        }
        
        objIdDic[id].SetActive(false);

        SetCameraPos(GetBackDetailParamId(mtype), 2);
        SetNatalChartUnlock(id, true, mtype);

        if (objIdDic.ContainsKey(id * 10))
        {
            //放大
            tweenTrans = objIdDic[id * 10].skinnedMeshRenderer.GetComponent<TweenRenderer>();
            if (tweenTrans!=null)
            {
                tweenTrans.ResetToBeginning();
                tweenTrans.PlayForward();
                yield return new WaitForSeconds(tweenTrans.duration);
            }
        }

        Unlocking = false;
        CEventManager.Instance.FireEvent(EEventType.Event_DestinySpiritUnlock);
    }

    public void RemoveActiveEffect()
    {
        // Removes the effect group named by the galaxy activation effect path.
        EffectManager.Instance.RemoveByGroupName("WSScene/2_tianming_xinghun_qi_01");
    }

    /// <summary>
    /// mtype 1 (chart) and 3 (spirit) pair item id with item id * 10; type 2 (galaxy) uses item id
    /// alone. With b true, the id * 10 item stores its own material in cacheRenderer1. It takes
    /// item id's material as cacheRenderer2, is ungrayed, and item id is hidden. With b false, item
    /// id is shown again.
    /// </summary>
    public void SetNatalChartUnlock(int id, bool b, int mtype)
    {
        switch (mtype)
        {
            case 1:
                DestinyGameObjectItem lockItem = null;
                DestinyGameObjectItem unlockItem = null;
                if (objIdDic.ContainsKey(id * 10))
                {
                    lockItem = objIdDic[id * 10];
                }

                if (objIdDic.ContainsKey(id))
                {
                    unlockItem = objIdDic[id];
                }


                if (b)
                {
                    if (lockItem != null)
                    {
                        // Reading .material gives each renderer its own material instance;
                        // SelectNatalChart and UnselectNatalChart swap between these two.
                        lockItem.cacheRenderer1 = lockItem.meshRenderer.material;
                        // Item id must be loaded whenever item id * 10 is, because its renderer's
                        // material is read here.
                        lockItem.cacheRenderer2 = unlockItem.meshRenderer.material;
                        lockItem.meshRenderer.sharedMaterial = lockItem.cacheRenderer2;
                        lockItem.SetGray(lockItem.meshRenderer, 0);
                    }

                    if (unlockItem != null)
                    {
                        unlockItem.SetActive(false);
                    }
                }
                else
                {
                    if (unlockItem != null)
                    {
                        if (unlockItem.meshRenderer != null)
                        {
                            unlockItem.SetGray(unlockItem.meshRenderer, 1);
                        }

                        unlockItem.SetActive(true);
                    }
                }

                break;
            case 2:
                DestinyGameObjectItem mItem = null;
                if (objIdDic.ContainsKey(id))
                {
                    mItem = objIdDic[id];
                }

                if (mItem != null)
                {
                    if (b)
                    {
                        // Builds the effect path by appending id % 100 to the fixed prefix.
                        // Example: id 203 appends 3, and id 215 appends 15.
                        StringBuilder sb = MyStrBuilder.Get();
                        sb.Append("WSScene/2_tianming_xinghun_qi_cz_0");
                        sb.Append(id % 100);
                        string destinyAnimationCz = sb.ToString();
                        MyStrBuilder.Recycle(sb);
                        // Replaces the locked effect with the unlocked ones and removes the gray.
                        mItem.RemoveEffect("WSScene/2_tianming_xinghun_01");
                        mItem.CreateEffect(destinyAnimationCz, false);
                        mItem.CreateEffect("WSScene/2_tianming_xinghun_02", false);
                        mItem.SetGray(mItem.meshRenderer, 0);
                    }
                    else
                    {
                        // Shows the locked galaxy state: locked effect and full gray.
                        mItem.CreateEffect("WSScene/2_tianming_xinghun_01", false);
                        mItem.SetGray(mItem.meshRenderer, 1);
                    }

                    mItem.SetActive(true);
                }

                break;
            case 3:
                DestinyGameObjectItem lockSpirit = null;
                DestinyGameObjectItem unlockSpirit = null;
                if (objIdDic.ContainsKey(id * 10))
                {
                    lockSpirit = objIdDic[id * 10];
                }

                if (objIdDic.ContainsKey(id))
                {
                    unlockSpirit = objIdDic[id];
                }

                if (b)
                {
                    if (lockSpirit != null)
                    {
                        lockSpirit.cacheRenderer1 = lockSpirit.skinnedMeshRenderer.material;
                        lockSpirit.cacheRenderer2 = unlockSpirit.skinnedMeshRenderer.material;
                        lockSpirit.skinnedMeshRenderer.sharedMaterial = lockSpirit.cacheRenderer2;
                        lockSpirit.SetSkinnedMeshRendererGray(lockSpirit.skinnedMeshRenderer, 0);
                    }

                    if (unlockSpirit != null)
                    {
                        unlockSpirit.SetActive(false);
                    }
                }
                else
                {
                    if (unlockSpirit != null)
                    {
                        if (unlockSpirit.skinnedMeshRenderer != null)
                        {
                            // The spirit branch passes 0 here, so a relocked spirit item is shown
                            // ungrayed.
                            unlockSpirit.SetSkinnedMeshRendererGray(unlockSpirit.skinnedMeshRenderer, 0);
                        }

                        unlockSpirit.SetActive(true);
                    }
                }

                break;
        }
    }

    //选中
    public void SelectNatalChart(int id, int mtype)
    {

        // For each row of class mtype, the chosen id's item gets cacheRenderer2 and a fading
        // outline pulse. Every other item gets cacheRenderer1 back; missing items or items with no
        // cached material are skipped. Then all renderers in MeshRendererList get the selected
        // detail color.
        List<FB_DestinyBase> dataList = FB_DestinyBaseProvider.Instance.ListData;
        for (int i = 0; i < dataList.Count; i++)
        {
            if (mtype == dataList[i].Class)
            {
                int tempId = dataList[i].Id;
                if (tempId == id)
                {
                    DestinyGameObjectItem mItem = GetDestinyObjItem(mtype, tempId);
                    if (mItem != null)
                    {
                        if (mItem.cacheRenderer2 != null)
                        {
                            mItem.meshRenderer.sharedMaterial = mItem.cacheRenderer2;
                        }

                        // The pulse runs on the shared coroutine host, as this class has no
                        // MonoBehaviour base.
                        StartCoroutineManager.inst.StartCoroutine(PlayItemEffect(mItem));
                    }
                }
                else
                {
                    DestinyGameObjectItem mItem = GetDestinyObjItem(mtype, tempId);
                    if (mItem != null && mItem.cacheRenderer1 != null)
                    {
                        mItem.meshRenderer.sharedMaterial = mItem.cacheRenderer1;
                    }
                }
            }
        }

        ChangeDestinyNatalChartDetail(true);
    }

    //选中
    public void SelectSpirit(int id, int mtype)
    {
        // Same as SelectNatalChart for skinned renderers and skinnedMeshRendererList.
        List<FB_DestinyBase> dataList = FB_DestinyBaseProvider.Instance.ListData;
        for (int i = 0; i < dataList.Count; i++)
        {
            if (mtype == dataList[i].Class)
            {
                int tempId = dataList[i].Id;
                if (tempId == id)
                {
                    DestinyGameObjectItem mItem = GetDestinyObjItem(mtype, tempId);
                    if (mItem != null)
                    {
                        if (mItem.cacheRenderer2 != null)
                        {
                            mItem.skinnedMeshRenderer.sharedMaterial = mItem.cacheRenderer2;
                        }

                        StartCoroutineManager.inst.StartCoroutine(PlaySpiritItemEffect(mItem));
                    }
                }
                else
                {
                    DestinyGameObjectItem mItem = GetDestinyObjItem(mtype, tempId);
                    if (mItem != null && mItem.cacheRenderer1 != null)
                    {
                        mItem.skinnedMeshRenderer.sharedMaterial = mItem.cacheRenderer1;
                    }
                }
            }
        }

        ChangeDestinySpiritDetail(true);
    }

    /// <summary>
    /// Sets node_11 on every non-null renderer in MeshRendererList: 0x1A2979 when showing, 0x2D4FFF
    /// otherwise.
    /// </summary>
    public void ChangeDestinyNatalChartDetail(bool isShow)
    {
        Color nColor;
        if (isShow)
        {
            nColor = ConvetIntToColor(0x1A2979);
        }
        else
        {
            nColor = ConvetIntToColor(0x2D4FFF);
        }

        for (int i = 0; i < MeshRendererList.Count; i++)
        {
            if (MeshRendererList[i] != null)
            {
                // Get before Set keeps each renderer's other block values, because m_prop is
                // shared and reused for all of them.
                MeshRendererList[i].GetPropertyBlock(m_prop);
                m_prop.SetColor(ShaderProp.node_11, nColor);
                MeshRendererList[i].SetPropertyBlock(m_prop);
            }
        }
    }

    /// <summary>
    /// Both branches pick the same color, so isShow does not change the result.
    /// </summary>
    public void ChangeDestinySpiritDetail(bool isShow)
    {
        Color nColor;
        if (isShow)
        {
            nColor = ConvetIntToColor(0xFFD728);
        }
        else
        {
            nColor = ConvetIntToColor(0xFFD728);
        }

        for (int i = 0; i < skinnedMeshRendererList.Count; i++)
        {
            if (skinnedMeshRendererList[i] != null)
            {
                skinnedMeshRendererList[i].GetPropertyBlock(m_prop);
                m_prop.SetColor(ShaderProp.node_11, nColor);
                skinnedMeshRendererList[i].SetPropertyBlock(m_prop);
            }
        }
    }

    //Clean Up
    public void ClearMeshRendererList()
    {
        // Public list; this class only reads it in ChangeDestinyNatalChartDetail and empties it
        // here.
        if (MeshRendererList.Count > 0)
        {
            MeshRendererList.Clear();
        }
    }

    public void ClearSkinnedMeshRendererList()
    {
        if (skinnedMeshRendererList.Count > 0)
        {
            skinnedMeshRendererList.Clear();
        }
    }

    /// <summary>
    /// Reads nColor as 0xRRGGBB: the high byte goes to red and the low byte to blue, whatever the
    /// local names say. Example: 0x1A2979 gives (26, 41, 121) / 255.
    /// </summary>
    public Color ConvetIntToColor(int nColor)
    {
        int R = nColor & 0xff;
        int G = (nColor & 0xff00) >> 8;
        int B = (nColor & 0xff0000) >> 16;
        return new Color(B / 255f, G / 255f, R / 255f);
    }

    /// <summary>
    /// Shapes the outline pulse. It is never assigned in this class; while it is null, factor stays
    /// 1 and the pulse drops to 0 on the first frame.
    /// </summary>
    public AnimationCurve m_Curve;

    /// <summary>
    /// Fades OutPower over about 3 seconds: vel grows by deltaTime / 3 per frame, and the loop ends
    /// once vel passes 1. Each frame, power is multiplied by (1 - curve(vel)), and envalue is power
    /// / 1000. Example: with the curve at 0.1, frames give 0.9, then 0.81; below 0.001 the value
    /// snaps to 0. The coroutine stops early if the renderer is gone.
    /// </summary>
    IEnumerator PlayItemEffect(DestinyGameObjectItem vItem)
    {
        float vel = 0f;
        float factor = 1f;
        float duration = 3f;
        float power = 1000f;
        while (vel <= 1f)
        {
            vel += Time.deltaTime / duration;
            if (m_Curve != null)
            {
                factor = m_Curve.Evaluate(vel);
            }

            power = power * (1f - factor);
            float envalue = Mathf.Max(0f, power) / 1000f;
            if (power < 0.001)
            {
                power = 0;
                envalue = 0;
            }

            if (vItem.meshRenderer == null)
            {
                yield break;
            }

            vItem.meshRenderer.GetPropertyBlock(m_prop);
            m_prop.SetFloat(ShaderProp.OutPower, Mathf.Max(0f, envalue));
            vItem.meshRenderer.SetPropertyBlock(m_prop);
            yield return new WaitForEndOfFrame();
        }
    }


    /// <summary>
    /// Same fade as PlayItemEffect, on the skinned renderer.
    /// </summary>
    IEnumerator PlaySpiritItemEffect(DestinyGameObjectItem vItem)
    {
        float vel = 0f;
        float factor = 1f;
        float duration = 3f;
        float power = 1000f;
        while (vel <= 1f)
        {
            vel += Time.deltaTime / duration;
            if (m_Curve != null)
            {
                factor = m_Curve.Evaluate(vel);
            }

            power = power * (1f - factor);
            float envalue = Mathf.Max(0f, power) / 1000f;
            if (power < 0.001)
            {
                power = 0;
                envalue = 0;
            }

            if (vItem.skinnedMeshRenderer == null)
            {
                yield break;
            }

            vItem.skinnedMeshRenderer.GetPropertyBlock(m_prop);
            m_prop.SetFloat(ShaderProp.OutPower, Mathf.Max(0f, envalue));
            vItem.skinnedMeshRenderer.SetPropertyBlock(m_prop);
            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// Puts cacheRenderer2 back on every item of class mtype that has one, undoing the
    /// cacheRenderer1 assignments made by SelectNatalChart.
    /// </summary>
    public void UnselectNatalChart(int mtype)
    {
        List<FB_DestinyBase> dataList = FB_DestinyBaseProvider.Instance.ListData;
        for (int i = 0; i < dataList.Count; i++)
        {
            if (dataList[i] != null && dataList[i].Class == mtype)
            {
                int tempId = dataList[i].Id;
                DestinyGameObjectItem mItem = GetDestinyObjItem(mtype, tempId);
                if (mItem != null && mItem.cacheRenderer2 != null)
                {
                    mItem.meshRenderer.sharedMaterial = mItem.cacheRenderer2;
                }
            }
        }
    }

    /// <summary>
    /// Skinned-renderer counterpart of UnselectNatalChart.
    /// </summary>
    public void UnselectSpirit(int mtype)
    {
        List<FB_DestinyBase> dataList = FB_DestinyBaseProvider.Instance.ListData;
        for (int i = 0; i < dataList.Count; i++)
        {
            if (dataList[i] != null && dataList[i].Class == mtype)
            {
                int tempId = dataList[i].Id;
                DestinyGameObjectItem mItem = GetDestinyObjItem(mtype, tempId);
                if (mItem != null && mItem.cacheRenderer2 != null)
                {
                    mItem.skinnedMeshRenderer.sharedMaterial = mItem.cacheRenderer2;
                }
            }
        }
    }

    //血脉
    public void PlayBloodDragonAni()
    {
        // The path starts at the scene prefab renamed "DestinyScene" in LoadModelScene's callback.
        // Only the Animation component's enabled flag is set; Play is not called.
        var camp = sceneObjRoot.transform.Find("DestinyScene/Root/tianmingtaizi1/tianmingtaizi1/tianming_zhuzi_05");
        if (camp != null)
        {
            var anim = camp.GetComponent<Animation>();
            anim.enabled = true;
        }
    }

    public void PlayBloodNiePanAni()
    {
        var camp = sceneObjRoot.transform.Find("DestinyScene/Root/tianmingtaizi1/tianmingtaizi1/tianming_zhuzi_13");
        if (camp != null)
        {
            var anim = camp.GetComponent<Animation>();
            anim.enabled = true;
        }
    }

    /// <summary>
    /// Counts SetPlayerAni calls that reached the animator; 0 picks the first-show clip, and
    /// DestroyScene resets it.
    /// </summary>
    int playerObjAniNum = 0;

    public void SetPlayerAni()
    {
        // Base clip 42 on the first play and 48 after that, offset by the job index. Example:
        // MenPai 20 gives roleMp 1, so 43 first and 49 later.
        var anim = playerObjAniNum == 0 ? 42 : 48;
        var roleMp = GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 - 1;
        if (playerObjAni != null)
        {
            playerObjAni.Play(anim + roleMp);
            playerObjAniNum++;
        }

        if (playerObjEffect != null)
        {
            // Clears any effects left under the effect point on each play.
            NGUITools.DestroyChildren(playerObjEffect.transform);
        }
    }

    /// <summary>
    /// Forwards the per-frame update to the animation component; nothing else in this class
    /// advances it.
    /// </summary>
    public void AnimationUpdate()
    {
        if (playerObjAni != null)
        {
            playerObjAni.AnimationUpdate();
        }
    }

    /// <summary>
    /// After any clip other than 2 ends, clip 2 plays, so the model settles on clip 2.
    /// </summary>
    private void AnimationFinished(int nAnimId)
    {
        if (nAnimId != 2)
        {
            playerObjAni.Play(2);
        }
    }

    /// <summary>
    /// Casts a ray from the destiny camera through the screen point, up to 200 units. The hit
    /// object needs tag "CollectItem" and a name that is a key in objStrDic. The matching param id
    /// is sent with Event_DestinyClickObj; any failed step drops the click silently.
    /// </summary>
    public void AnalyseMousePos_Click(Vector3 posPressed)
    {
        if (!canOnClick)
            return;
        RaycastHit hit;
        if (DestinyCamera.Instance != null && DestinyCamera.Instance.gameObject.activeSelf)
        {
            // -2049 equals ~(1 << 11), every layer except 11, the layer LoadPlayerFinish gives the
            // player model, so that model cannot catch the ray.
            if (Physics.Raycast(DestinyCamera.Instance.m_Camera.ScreenPointToRay(posPressed), out hit, 200, -2049))
            {
                GameObject hitObj = hit.collider.gameObject;
                if (hitObj != null && hitObj.CompareTag("CollectItem"))
                {
                    if (objStrDic.ContainsKey(hitObj.name))
                    {
                        CEventManager.Instance.FireEvent(EEventType.Event_DestinyClickObj, objStrDic[hitObj.name]);
                    }
                }
            }
        }
    }

    //设置摄像机拍摄层
    public void SetCameraLayer(int x, bool state)
    {
        // x is a layer index, and 1 << x sets or clears that layer's bit in the culling mask.
        // Example: x 11 toggles the bit worth 2048.
        if (state)
        {
            DestinyCamera.Instance.m_Camera.cullingMask |= 1 << x;
        }
        else
        {
            DestinyCamera.Instance.m_Camera.cullingMask &= ~(1 << x);
        }
    }

    //摄像机位置
    public void SetCameraPos(int id, int durationIndex)
    {
        // Unknown ids are ignored. Aspect ratios above 1.5 use the item's fieldOfView and narrower
        // ones add 10: 1920x1080 (about 1.78) keeps it, 1024x768 (about 1.33) adds 10.
        if (objIdDic.ContainsKey(id))
        {
            targetItem = objIdDic[id];
            float targetViewSize = NGUITools.screenSize.x / NGUITools.screenSize.y >
                                   1.5f
                ? targetItem.fieldOfView
                : targetItem.fieldOfView + 10;

            DestinyCamera.Instance.SetCameraPos(targetItem.rotateCenter, targetItem.freeDis, targetItem.fixedPos,
                durationIndex,
                targetViewSize);
        }
    }

    public void ChangeTarget(int id, int durationIndex, int lastid = -1)
    {
        // Skips the move when the current target already has this id; otherwise it uses the
        // camera's ChangeTarget instead of SetCameraPos.
        if (targetItem == null || targetItem.id != id)
        {
            if (objIdDic.ContainsKey(id))
            {
                targetItem = objIdDic[id];
                float targetViewSize = NGUITools.screenSize.x / NGUITools.screenSize.y >
                                       1.5f
                    ? targetItem.fieldOfView
                    : targetItem.fieldOfView + 10;

                DestinyCamera.Instance.ChangeTarget(targetItem.rotateCenter, targetItem.freeDis, targetItem.fixedPos,
                    durationIndex, targetViewSize);
                // When coming from another target and IsHaveBlock finds something between the
                // model and the new camera spot, the camera input is nudged by (0, -40).
                if (lastid != -1 && IsHaveBlock(targetItem.rotateCenter, targetItem.freeDis, targetItem.GetModel()))
                {
                    DestinyCamera.Instance.SetInputT(new Vector2(0, -40f));
                }
            }
        }
    }

    public void ChangeState(DestinyCamera.CameraState state = DestinyCamera.CameraState.Default)
    {
        if (targetItem != null)
        {
            // Compares the enum's underlying value with 0; in that case the target item's own
            // cameraState is used.
            if (state == 0)
            {
                state = targetItem.cameraState;
            }

            DestinyCamera.Instance.ChangeState(state);
        }
    }

    public void SelectTarget(bool value)
    {
        DestinyCamera.Instance.SelectTarget(value);
    }

    /// <summary>
    /// Last rotate center passed to IsHaveBlock; Vector3.zero means none cached yet.
    /// </summary>
    Vector3 cashRotateCenter = Vector3.zero;

    /// <summary>
    /// Builds the camera's future spot from rotateCenter, the current camera offset direction and
    /// rotateDis. It casts a 1000-unit ray from the model toward that spot, and any hit whose
    /// transform name differs from the model's counts as a block. Once a center is cached, the
    /// offset is measured from it instead of the new center.
    /// </summary>
    private bool IsHaveBlock(Vector3 rotateCenter, float rotateDis, Transform tarModel)
    {
        if (tarModel == null)
        {
            return false;
        }

        Vector3 camDis;
        if (cashRotateCenter == Vector3.zero)
        {
            camDis = DestinyCamera.Instance.m_Camera.transform.position - rotateCenter;
        }
        else
        {
            camDis = DestinyCamera.Instance.m_Camera.transform.position - cashRotateCenter;
        }

        // Cached before the ray test, so the next call measures from this center.
        cashRotateCenter = rotateCenter;

        //1800位置的点到天命位置，射线  
        Vector3 tdis = (rotateCenter + camDis.normalized * rotateDis - tarModel.position).normalized;
        RaycastHit[] allHits = Physics.RaycastAll(tarModel.position, tdis, 1000);
        for (int i = 0; i < allHits.Length; i++)
        {
            if (allHits[i].collider.transform.name != tarModel.name)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Plays story 7001 and reports MovType 0 while the server status is 0 or below. The local
    /// status becomes 1 only in the stop callback, so a repeat call before the story ends plays it
    /// again.
    /// </summary>
    public void CheckPlayMov()
    {
        if (destinyServerData.DestinyMovStatus <= 0)
        {
            Singleton<StoryManager>.Instance.Play(7001, StoryStopDelegate);
            Shark.CG_DestinyMovStatus cg_quickAddParry = new Shark.CG_DestinyMovStatus();
            cg_quickAddParry.MovType = 0;
            NetworkSystem.Instance.SendMessage(cg_quickAddParry);
        }
    }

    private void StoryStopDelegate(object obj, int nParam = 1)
    {
        // Marks the chart CG as played locally and fires the same story-end event UnlockNatalChart
        // fires.
        destinyServerData.DestinyMovStatus = 1;
        //本地通知动画已经播放完成
        CEventManager.Instance.FireEvent(EEventType.Event_DestinyStoryEnd);
    }

    public bool GetMovOpenState()
    {
        // True once the chart CG status is above 0, from the server or from StoryStopDelegate.
        bool value = destinyServerData.DestinyMovStatus > 0;
        return value;
    }


    public bool CheckGalaxyPlayMov()
    {
        // Runs when the galaxy is open and its CG has not played. It marks StarArrayMovStatus at
        // once, blocks selection through IsMovAndNoSelect, and returns whether the CG started.
        if (GameManager.gameManager.TheDestinyManager.IsOpenGalaxy(false) && !GetGalaxyMovOpenState())
        {
            //当开启星辰命盘，并且没有加载G
            IsMovAndNoSelect = true;
            DestinyUI.jumpId = 3;
            Singleton<StoryManager>.Instance.Play(7002, GalaxyStoryStopDelegate);
            destinyServerData.StarArrayMovStatus = 1;
            // 命盘CG的类型
            Shark.CG_DestinyMovStatus cg_quickAddParry = new Shark.CG_DestinyMovStatus();
            cg_quickAddParry.MovType = 1;
            NetworkSystem.Instance.SendMessage(cg_quickAddParry);

            return true;
        }
        else
        {
            return false;
        }

    }

    private void GalaxyStoryStopDelegate(object obj, int nParam = 1)
    {
        //本地通知动画已经播放完成
        CEventManager.Instance.FireEvent(EEventType.Event_DestinyGalaxyStoryEnd);
    }

    //星辰命盘是否打开过动画
    public bool GetGalaxyMovOpenState()
    {
        // True once StarArrayMovStatus is above 0.
        bool value = destinyServerData.StarArrayMovStatus > 0;
        return value;
    }

    public bool CheckSpiritPlayMov()
    {
        // Spirit counterpart: story 7003, MovType 2, YuanShenMovStatus, jumpId 4.
        if (GameManager.gameManager.TheDestinyManager.IsOpenSpirit(false) && !GetSpiritMovOpenState())
        {
            IsMovAndNoSelect = true;
            DestinyUI.jumpId = 4;
            Singleton<StoryManager>.Instance.Play(7003, SpiritStoryStopDelegate);
            destinyServerData.YuanShenMovStatus = 1;
            // 命盘CG的类型
            Shark.CG_DestinyMovStatus cg_quickAddParry = new Shark.CG_DestinyMovStatus();
            cg_quickAddParry.MovType = 2;
            NetworkSystem.Instance.SendMessage(cg_quickAddParry);

            return true;
        }
        else
        {
            return false;
        }
    }

    private void SpiritStoryStopDelegate(object obj, int nParam = 1)
    {
        //本地通知动画已经播放完成
        CEventManager.Instance.FireEvent(EEventType.Event_DestinySpiritStoryEnd);
    }

    public bool GetSpiritMovOpenState()
    {
        // True once YuanShenMovStatus is above 0.
        bool value = destinyServerData.YuanShenMovStatus > 0;
        return value;
    }

    public List<FB_DestinyBase> GetDestinyBaseList(int mClass)
    {
        // New list of the rows of class mClass in table order; null rows are skipped.
        List<FB_DestinyBase> baseList = new List<FB_DestinyBase>();
        List<FB_DestinyBase> dataList = FB_DestinyBaseProvider.Instance.ListData;
        {
            for (int i = 0; i < dataList.Count; i++)
            {
                var data = dataList[i];
                if (data != null && data.Class == mClass)
                {
                    baseList.Add(data);
                }
            }
        }
        return baseList;
    }

    /// <summary>
    /// 获取详情界面的摄像机位置ID参数
    /// </summary>
    /// <param name="mtype"></param>
    /// <returns></returns>
    public int GetBackDetailParamId(int mtype = 1)
    {
        // Returns the objIdDic key of the class detail camera row; unknown classes fall back to
        // 1000.
        switch (mtype)
        {
            case 1: //命盤
                return 1000;
            case 2: //星辰命盤
                return 2000;
            case 3: //元神
                return 3000;
        }

        return 1000;
    }

    public bool IsDestinyCopySecneId(int copySceneId)
    {
        // True when any FB_DestinyBase row names this copy scene.
        List<FB_DestinyBase> dataList = FB_DestinyBaseProvider.Instance.ListData;
        {
            for (int i = 0; i < dataList.Count; i++)
            {
                var data = dataList[i];
                if (data != null && data.CopySceneID == copySceneId)
                {
                    return true;
                }
            }
        }
        return false;
    }

    public bool IsDestinyCopyScene(int copySceneId)
    {
        // Fixed set of three ids, separate from the table check in IsDestinyCopySecneId.
        if (copySceneId == 998 || copySceneId == 997 || copySceneId == 996)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 验证星辰命盘是否开启
    /// </summary>
    /// <param name="isShow"></param>
    /// <returns></returns>
    public bool IsOpenGalaxy(bool isShow = false)
    {
        // Returns false only when the gate fails and function row 541 exists. The gate fails when
        // not every chart destiny has a level or bit 541 is clear; with isShow, the row's locked
        // tip is shown. With no row 541 it returns true even when the gate fails.
        byte[] value = GameManager.gameManager.PlayerDataPool.FunctionOpen;
        if (!GameManager.gameManager.TheDestinyManager.isAllNatalChartUnLock() ||
            !BitOperator.GetBitFlag(value, 541))
        {
            FB_FunctionBase fb = FB_FunctionBaseProvider.Instance.GetDataById(541);
            if (fb != null)
            {
                if (isShow)
                    MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(fb.LockedTipsID));
                return false;
            }
        }

        return true;
    }
    /// <summary>
    /// 验证原神是否开启
    /// </summary>
    /// <param name="isShow"></param>
    /// <returns></returns>
    public bool IsOpenSpirit(bool isShow = false)
    {
        // Same shape as IsOpenGalaxy, gated on galaxy completion and function 577.
        byte[] value = GameManager.gameManager.PlayerDataPool.FunctionOpen;
        if (!GameManager.gameManager.TheDestinyManager.isAllGalaxyUnLock() ||
            !BitOperator.GetBitFlag(value, 577))
        {
            FB_FunctionBase fb = FB_FunctionBaseProvider.Instance.GetDataById(577);
            if (fb != null)
            {
                if (isShow)
                    MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(fb.LockedTipsID));
                return false;
            }
        }

        return true;
    }


    public bool IsUnlockingByType(int mType)
    {
        // Reads UnlockId through the GameManager instance, not through this object.
        DestinyManager destinyMgr = GameManager.gameManager.TheDestinyManager;
        if (destinyMgr.UnlockId > 0)
        {
            FB_DestinyBase fb = FB_DestinyBaseProvider.Instance.GetDataById(destinyMgr.UnlockId);
            if (fb != null && fb.Class == mType)
            {
                return true;
            }
        }

        return false;
    }

    private Dictionary<int, bool> m_CombatRedStates;

    /// <summary>
    /// Adds or updates the state for a destiny id; the inner comparison only skips writing an equal
    /// value.
    /// </summary>
    public void SetCombatRedShow(int destinyId, bool state)
    {
        if (m_CombatRedStates != null)
        {
            if (m_CombatRedStates.ContainsKey(destinyId))
            {
                if (state != m_CombatRedStates[destinyId])
                {
                    m_CombatRedStates[destinyId] = state;
                }
            }
            else
            {
                m_CombatRedStates.Add(destinyId, state);
            }
        }
    }

    public bool IsCombatRedShow(int destinyId)
    {
        // Defaults to showing: true when the map is null, the id is unknown or the stored state is
        // true; false only after SetCombatRedShow stored false.
        if (m_CombatRedStates == null || !m_CombatRedStates.ContainsKey(destinyId) || m_CombatRedStates[destinyId])
        {
            return true;
        }

        return false;
    }

    #region 判断是否都解锁

    /// <summary>
    /// When function bit 517 is clear, returns true without checking levels; otherwise every class
    /// 1 row needs a chart level above 0. An empty class 1 list also gives true.
    /// </summary>
    bool isAllNatalChartUnLock()
    {
        var value = GameManager.gameManager.PlayerDataPool.FunctionOpen;
        if (BitOperator.GetBitFlag(value, 517)) //当命魂开启的时候检索
        {
            List<FB_DestinyBase> baseList = GameManager.gameManager.TheDestinyManager.GetDestinyBaseList(1);
            for (int i = 0; i < baseList.Count; i++)
            {
                var mLevel = GameManager.gameManager.TheDestinyManager.GetNatalChatLevel(baseList[i].Id);
                if (mLevel <= 0)
                {
                    return false;
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Same rule for class 2 rows, gated on bit 541; IsOpenSpirit and the all-unlocked galaxy
    /// effect depend on it.
    /// </summary>
    bool isAllGalaxyUnLock()
    {
        var value = GameManager.gameManager.PlayerDataPool.FunctionOpen;
        if (BitOperator.GetBitFlag(value, 541)) //当星辰命盘开启的时候检索
        {
            List<FB_DestinyBase> baseList = GameManager.gameManager.TheDestinyManager.GetDestinyBaseList(2);
            for (int i = 0; i < baseList.Count; i++)
            {
                var mLevel = GameManager.gameManager.TheDestinyManager.GetNatalChatLevel(baseList[i].Id);
                if (mLevel <= 0)
                {
                    return false;
                }
            }
        }

        return true;
    }
    /// <summary>
    /// One block shared across instances and reused for every renderer in the detail-color and
    /// pulse methods, always filled with GetPropertyBlock before a value is set.
    /// </summary>
    private static MaterialPropertyBlock m_prop = new MaterialPropertyBlock();

    private void CreateEffectAllUnlock()
    {
        // Removing the group first keeps a single all-unlocked effect across repeated calls;
        // creation is skipped while the anchor is null.
        EffectManager.Instance.RemoveByGroupName("2_tianming_xingzhen_02_AllUnlock");
        if (m_effect_xingzhen!=null)
        {
            EffectManager.Instance.CreateEffect("WSScene/2_tianming_xingzhen_02", m_effect_xingzhen.gameObject, 0
                , "2_tianming_xingzhen_02_AllUnlock");
        }
    }
    #endregion

    private void CleanUp()
    {
        if (m_CombatRedStates == null)
        {
            // Creates the map on the first call and empties it on later calls.
            m_CombatRedStates = new Dictionary<int, bool>();
        }
        else
        {
            m_CombatRedStates.Clear();
        }
    }

    //命盘血脉的动画播放控制
    public List<MeshRenderer> MeshRendererList = new List<MeshRenderer>();

    //原神的动画播放控制
    public List<SkinnedMeshRenderer> skinnedMeshRendererList = new List<SkinnedMeshRenderer>();
    /// <summary>
    /// Held only in memory, outside destinyServerData.
    /// </summary>
    private Dictionary<int, List<int>> PreviousTemperDic = new Dictionary<int, List<int>>();
    private Dictionary<int, List<int>> TemperIsSuccessfuDic = new Dictionary<int, List<int>>();

    /// <summary>
    /// Loads the chart prefab again under the galaxy root. For each row with Id / 100 == 1, the
    /// renderer of row Id * 10 takes row Id's material and is ungrayed, and the Id * 10 model name
    /// is registered for clicks. Row Id's own model and "_effect" object are hidden. Nothing is
    /// added to objIdDic here.
    /// </summary>
    private void LoadGalaxyPan()
    {
        GfxLogicBrige.Instance.ABManager.AddLoadTask(new CharModelLoadTask("Prefab/Model/TianMing/tianmingluopan1",
            17, galaxyObjRoot,
            delegate (string modelName, GameObject resObj, object param1, object param2, object param3)
            {
                resObj.name = "tianmingluopan1";
                List<FB_DestinyObjParams> objParamsList = FB_DestinyObjParamsProvider.Instance.ListData;
                for (int i = 0; i < objParamsList.Count; i++)
                {
                    int tempId = objParamsList[i].Id / 100;
                    if (tempId == 1)
                    {
                        // Example: row 105 pairs with row 1050 of the params table.
                        FB_DestinyObjParams unLockFB = FB_DestinyObjParamsProvider.Instance.GetDataById(objParamsList[i].Id*10);
                        MeshRenderer mLockRenderer = CreateMesh(resObj,unLockFB);
                        MeshRenderer mMeshRenderer = CreateMesh(resObj,objParamsList[i]);
                        mLockRenderer.sharedMaterial = mMeshRenderer.material;
                        SetGray(mLockRenderer, 0);
                             
                        Transform modelTF = resObj.transform.Find(unLockFB.ModelPath);
                        // Registers only when the transform exists and the name is not yet a key,
                        // so an earlier registration of the same name wins.
                        if (modelTF != null && !string.IsNullOrEmpty(unLockFB.ModelPath) && !objStrDic.ContainsKey(modelTF.name))
                        {
                            objStrDic.Add(modelTF.name, unLockFB.Id);
                        }
                         
                    }


                    if (tempId == 1)
                    {
                        // Hides row Id's model and its "_effect" object in this copy of the
                        // prefab.
                        Transform modelTF = resObj.transform.Find(objParamsList[i].ModelPath);
                        if (modelTF != null && modelTF.gameObject.activeSelf)
                        {
                            modelTF.gameObject.SetActive(false);
                        }

                        modelTF = resObj.transform.Find(objParamsList[i].ModelPath + "_effect");
                        if (modelTF != null && modelTF.gameObject.activeSelf)
                        {
                            modelTF.gameObject.SetActive(false);
                        }
                    }
                }
            }));
    }

    /// <summary>
    /// Writes GrayRange, clamped to 0 to 1, through a fresh property block read from the renderer,
    /// so its other block values stay.
    /// </summary>
    void SetGray(MeshRenderer meshRenderer, float f)
    {
        MaterialPropertyBlock prop = new MaterialPropertyBlock();
        meshRenderer.GetPropertyBlock(prop);
        f = Mathf.Clamp01(f);
        prop.SetFloat(ShaderProp.GrayRange, f);

        meshRenderer.SetPropertyBlock(prop);
    }

    /// <summary>
    /// Returns the MeshRenderer at ModelPath only when the row's Path also exists under resObj. It
    /// returns null for a null object, a null row, a missing path, a missing model or a missing
    /// component.
    /// </summary>
    private MeshRenderer CreateMesh(GameObject resObj, FB_DestinyObjParams tabParams)
    {
        if (resObj == null || tabParams == null)
        {
            return null;
        }
        if (resObj.transform.Find(tabParams.Path) != null)
        {
            Transform modelTF = resObj.transform.Find(tabParams.ModelPath);
            if (modelTF != null)
            {
                return modelTF.GetComponent<MeshRenderer>();
            }
        }

        return null;
    }
}
