/*
 * Shows a 3D preview model under this object's transform for UI panels in three ways: a character
 * model, the main player wearing a previewed part, and the partner wearing one. Each Show method
 * switches the global shader keywords to fake-object lighting and looks up the FB_UIModel row. If
 * the path is already loaded it only replays the animation. Otherwise it clears old children and
 * queues a CharModelLoadTask whose matching callback tints or dresses the instance and then calls
 * PlayAnim. PlayAnim builds the EffectPoint, effect logic and animation from the ids the Show call
 * stored, so each Show method is paired with its own callback.
 */
using System.Collections.Generic;
using Games.GlobeDefine;
using UnityEngine;
using Shark;

public class UIModel : ComponentBase
{
    /// <summary>
    /// Path of the last requested model; a Show call with the same path skips loading and only
    /// replays the animation. It is set before the load finishes, so a repeat request while loading
    /// changes nothing until the callback sets m_ModelObj.
    /// </summary>
    public string m_strPath = "";
    /// <summary>
    /// FB_UIModel row id read back by OnLoadOver and OnLoadParnerOver; ShowMainPlayerUIModel leaves
    /// it untouched.
    /// </summary>
    private int m_nIdUIModel = -1;
    /// <summary>
    /// Character model id passed to color tinting, EffectLogic and the animation in PlayAnim. It
    /// falls back to the UI model id when no separate id is given; ShowMainPlayerUIModel stores the
    /// UI model id here, and OnLoadMainPlayerOver looks up the FB_UIModel with it.
    /// </summary>
    private int m_nIdCharModel = -1;
    /// <summary>
    /// Part previewed on the main player: the body in Fit mode or the hair in Hair mode.
    /// </summary>
    private int m_PartModel = -1;

    private ObjAnimModel m_Anim;
    public GameObject m_ModelObj;

    //控制Avatar完全显示在屏幕内
    private const int UIRootScale = 360;

    /// <summary>
    /// Copied only to a newly added ObjAnimModel in PlayAnim; an ObjAnimModel that already exists
    /// keeps its own setting. ShowParnerUIModel does not set it, so it keeps the value from the
    /// previous call.
    /// </summary>
    private bool NeedExcuteAnimUpdate;

    /// <summary>
    /// Marks that this instance switched the global keywords to fake-object mode, so OnDestroy
    /// switches them back once.
    /// </summary>
    private bool FakeObjLightMode;

    /// <summary>
    /// The FB_UIModel row is required. With no row for nIdUIModel this returns after the lighting
    /// keywords have already been switched, and the current model stays in place. Passing
    /// nIdCharModel -1 makes the character model id equal the UI model id.
    /// </summary>
    public void ShowUIModel(string strPath, int nIdUIModel = -1, int nIdCharModel = -1, bool excuteAnimUpdate = true)
    {
        NeedExcuteAnimUpdate = excuteAnimUpdate;
        FakeObjLightMode = true;

        SetLightDirMode(true);

        Shark.FB_UIModel uiModel = FB_UIModelProvider.Instance.GetDataById(nIdUIModel);

        if (uiModel == null)
        {
            return;
        }

        // Same path means no reload. If the earlier load is still pending (m_ModelObj null),
        // nothing happens here and the pending callback does the setup.
        if (strPath.Equals(m_strPath))
        {
            if (m_ModelObj != null)
            {
                PlayAnim(uiModel);
            }
            return;
        }
      
        m_ModelObj = null;

        // Every child goes, including any earlier EffectPoint, before the new instance is loaded
        // under this object.
        if (transform.childCount > 0)
        {
            NGUITools.DestroyChildren(transform);
        }

        m_strPath = strPath;
        m_nIdUIModel = nIdUIModel;

        if (nIdCharModel == -1) 
        {
            m_nIdCharModel = m_nIdUIModel;
        }
        else
        {
            m_nIdCharModel = nIdCharModel;
        }

        // uiModel travels as the task's first extra parameter, but OnLoadOver reads the row again
        // by id instead of using it.
        GameManager.gameManager.ABManager.AddLoadTask(new CharModelLoadTask(strPath, 12, gameObject, OnLoadOver, uiModel));
    }

    /// <summary>
    /// Shader.EnableKeyword and DisableKeyword are global, so this switches every material using
    /// these keywords, not only this model; the two keywords are always set as an opposite pair.
    /// </summary>
    private void SetLightDirMode(bool bShowFakeObj)
    {
        if (bShowFakeObj)
        {
            Shader.EnableKeyword("FAKEOBJ_ON");
            Shader.DisableKeyword("NPCDIALOG_ON");
        }
        else
        {
            Shader.DisableKeyword("FAKEOBJ_ON");
            Shader.EnableKeyword("NPCDIALOG_ON");
        }
    }

    /// <summary>
    /// Restores the NPC dialog keyword only if this instance turned fake-object mode on; because
    /// the keyword is global, destroying one UIModel also affects any other still on screen.
    /// </summary>
    public override void OnDestroy()
    {
        if (FakeObjLightMode == true)
        {
            SetLightDirMode(false);
            FakeObjLightMode = false;
        }
    }

    /// <summary>
    /// Load callback for ShowUIModel. A null instance returns before anything else and leaves
    /// m_ModelObj null, so a later Show with the same path does nothing.
    /// </summary>
    public void OnLoadOver(string strPath, GameObject instRes, object param1 = null, object param2 = null, object param3 = null)
    {
        if (instRes == null)
        {
            return;
        }

        // More than one child means an earlier instance is still attached, so the oldest child is
        // removed. Object.Destroy is deferred to the end of the frame, so childCount does not drop
        // yet.
        if (transform.childCount > 1)
        {
            Object.Destroy(transform.GetChild(0).gameObject);
        }

        m_ModelObj = instRes;
        FittingTool.ChangeNpcModelColor(instRes, m_nIdCharModel);
        Shark.FB_CharModel npcModel = FB_CharModelProvider.Instance.GetDataById(m_nIdCharModel);
        Shark.FB_UIModel uiModel = FB_UIModelProvider.Instance.GetDataById(m_nIdUIModel);
        // Fired before the config checks, so listeners hear of each non-null load even when no
        // animation gets set up.
        CEventManager.Instance.FireEvent<int>(EEventType.Event_UpdateBookItemChain, m_nIdUIModel);
        // Without a character row, a UI row or an animation id, the model stays unanimated and
        // Event_OnModelLoadDone is not fired.
        if (npcModel == null || uiModel == null || uiModel.AnimaId == -1)
        {
            return;
        }


        SetEffectSpeed(instRes, uiModel.Scale);

        PlayAnim(uiModel);

        CEventManager.Instance.FireEvent(EEventType.Event_OnModelLoadDone);

        // Checked after PlayAnim, which may have added an EffectPoint child. Pending destroys
        // still count here, so the oldest child is trimmed only after a build-up past three
        // children.
        if(transform.childCount > 3){ 
            Object.Destroy(transform.GetChild(0).gameObject);
        }
    }

    /// <summary>
    /// Same flow as ShowUIModel, except that only the first child is destroyed and the UI model id
    /// goes into m_nIdCharModel. nType reaches OnLoadMainPlayerOver as param2. With
    /// nChangeCharModel -1, the previewed part is the UI model id itself.
    /// </summary>
    public void ShowMainPlayerUIModel(string strPath, int nIdUIModel = -1, TipsPreviewType nType = TipsPreviewType.Wing, int nChangeCharModel = -1, bool excuteAnimUpdate = true)
    {
        NeedExcuteAnimUpdate = excuteAnimUpdate;
        FakeObjLightMode = true;
       
        SetLightDirMode(true);
        Shark.FB_UIModel uiModel = FB_UIModelProvider.Instance.GetDataById(nIdUIModel);

        if (uiModel == null)
        {
            return;
        }

        if (strPath.Equals(m_strPath) ) 
        {
            if (m_ModelObj != null)
            {
                PlayAnim(uiModel);
            }
            return;
        }

        m_ModelObj = null;

        if (transform.childCount > 0)
        {
            Destroy(transform.GetChild(0).gameObject);
        }

        m_strPath = strPath;
        m_nIdCharModel = nIdUIModel;
        if (nChangeCharModel == -1)
        {
            m_PartModel = nIdUIModel;
        }
        else
        {
            m_PartModel = nChangeCharModel;
        }

        GameManager.gameManager.ABManager.AddLoadTask(new CharModelLoadTask(strPath, 12, gameObject, OnLoadMainPlayerOver, uiModel, nType));
    }

    /// <summary>
    /// param2 must be the boxed TipsPreviewType queued by ShowMainPlayerUIModel; unboxing a null or
    /// another type throws.
    /// </summary>
    public void OnLoadMainPlayerOver(string strPath, GameObject instRes, object param1 = null, object param2 = null, object param3 = null)
    {
        TipsPreviewType nPreType = (TipsPreviewType)param2;
        
        m_ModelObj = instRes;

        CombineSmrMgr player = CheckAndAddComp<CombineSmrMgr>(instRes);
        player.ObjType = GameDefine_Globe.OBJ_TYPE.OBJ_OTHER_PLAYER;

        // A new list is filled with the main player's current color entries, so removals below
        // leave the player's own list as it was.
        player.m_OtherAvatarColorInfos = new List<Shark.AvatarColorInfo>();

        player.m_OtherAvatarColorInfos.AddRange(Singleton<ObjManager>.Instance.MainPlayer.RealAvatarColorInfos);

        Shark.FB_UIModel uiModel;
        // Types other than Fit and Hair set no parts and keep only the copied colors.
        switch (nPreType)
        {
            // Fit previews a body. The previewed part becomes the body and the face data comes
            // from the player. Hair follows the equipped hair skin when that skin has a row;
            // otherwise m_OtherHairId keeps the component's value.
            case TipsPreviewType.Fit:
                player.m_OtherBody = m_PartModel;
                player.m_OtherPlayerKneadFaceData = GameManager.gameManager.PlayerDataPool.KneadFaceData.m_KneadfaceFinalData;
                player.m_OtherFaceId = GameManager.gameManager.PlayerDataPool.KneadFaceData.GetPrefabTabId();

                Shark.FB_PlayerSkinBase data = FB_PlayerSkinBaseProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.AvatarData.EquipHairId);
                if (data != null)
                {
                    player.m_OtherHairId = data.ModelID;
                }

                break;
            // Hair previews a hairstyle on the equipped clothing body. The color entry for the
            // previewed hair model is removed, and only the first match is dropped.
            case TipsPreviewType.Hair:
                Shark.FB_PlayerSkinBase data2 = FB_PlayerSkinBaseProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.AvatarData.EquipClothId);
                if (data2 != null)
                {
                    player.m_OtherBody = data2.ModelID;
                }
                player.m_OtherPlayerKneadFaceData = GameManager.gameManager.PlayerDataPool.KneadFaceData.m_KneadfaceFinalData;
                player.m_OtherFaceId = GameManager.gameManager.PlayerDataPool.KneadFaceData.GetPrefabTabId();

                player.m_OtherHairId = m_PartModel;
                for (int i = 0; i < player.m_OtherAvatarColorInfos.Count; i++)
                {
                    if (player.m_OtherAvatarColorInfos[i].ModelId == m_PartModel)
                    {
                        player.m_OtherAvatarColorInfos.RemoveAt(i);
                        break;
                    }
                }
                break;
        }

        player.InitFace();
        player.Init(false);

        // Looked up by m_nIdCharModel, which ShowMainPlayerUIModel filled with the UI model id.
        uiModel = FB_UIModelProvider.Instance.GetDataById(m_nIdCharModel);
        if (uiModel == null)
        {
            return;
        }
        
        SetEffectSpeed(instRes, uiModel.Scale);

        PlayAnim(uiModel);
    }

    /// <summary>
    /// Partner variant with the same reload rule as ShowUIModel, except that only one child is
    /// destroyed and nChangeCharModel overrides the character model id.
    /// </summary>
    public void ShowParnerUIModel(string strPath, int nIdUIModel = -1, TipsPreviewType nType = TipsPreviewType.Wing, int nChangeCharModel = -1)
    {
        FakeObjLightMode = true;
        
        SetLightDirMode(true);
        Shark.FB_UIModel uiModel = FB_UIModelProvider.Instance.GetDataById(nIdUIModel);

        if (uiModel == null)
        {
            return;
        }

        if (strPath.Equals(m_strPath))
        {
            if (m_ModelObj != null)
            {
                PlayAnim(uiModel);
            }
            return;
        }

        m_ModelObj = null;

        if (transform.childCount > 0)
        {
            Destroy(transform.GetChild(0).gameObject);
        }

        m_strPath = strPath;
        m_nIdUIModel = nIdUIModel;
        if (nChangeCharModel == -1)
        {
            m_nIdCharModel = m_nIdUIModel;
        }
        else
        {
            m_nIdCharModel = nChangeCharModel;
        }

        GameManager.gameManager.ABManager.AddLoadTask(new CharModelLoadTask(strPath, 12, gameObject, OnLoadParnerOver, uiModel, nType));
    }

    /// <summary>
    /// Colors hold only the partner hair entry, or are null when the pool has none. Only Fit sets
    /// body, face and hair; other types leave those on the component as they were.
    /// </summary>
    public void OnLoadParnerOver(string strPath, GameObject instRes, object param1 = null, object param2 = null, object param3 = null)
    {
        TipsPreviewType nPreType = (TipsPreviewType)param2;

        m_ModelObj = instRes;

        CombineSmrMgr player = CheckAndAddComp<CombineSmrMgr>(instRes);
        player.ObjType = GameDefine_Globe.OBJ_TYPE.OBJ_OTHER_PLAYER;

        if (GameManager.gameManager.PlayerDataPool.PartnerHairInfo == null)
        {
            player.m_OtherAvatarColorInfos = null;
        }
        else
        {
            player.m_OtherAvatarColorInfos = new List<Shark.AvatarColorInfo>();
            player.m_OtherAvatarColorInfos.Add(GameManager.gameManager.PlayerDataPool.PartnerHairInfo);
        }


        if (nPreType == TipsPreviewType.Fit)
        {
            player.m_OtherBody = m_nIdCharModel;
            player.m_OtherPlayerKneadFaceData = GameManager.gameManager.PlayerDataPool.PartnerKneadfaceData;
            player.m_OtherFaceId = player.m_OtherPlayerKneadFaceData.FacePrefabId;

            player.m_OtherHairId = GameManager.gameManager.PlayerDataPool.PartnerHairId;
            if (GameManager.gameManager.PlayerDataPool.PartnerHairInfo == null)
            {
                player.m_OtherAvatarColorInfos = null;
            }
            else
            {
                player.m_OtherAvatarColorInfos = new List<Shark.AvatarColorInfo>();
                player.m_OtherAvatarColorInfos.Add(GameManager.gameManager.PlayerDataPool.PartnerHairInfo);
            }
        }

        player.InitFace();
        player.Init(false);

        Shark.FB_UIModel uiModel = FB_UIModelProvider.Instance.GetDataById(m_nIdUIModel);
        if (uiModel == null)
        {
            return;
        }

        SetEffectSpeed(instRes, uiModel.Scale);

        PlayAnim(uiModel);
    }

    private void SetEffectSpeed(GameObject obj, float scale)
    {
        
    }

    /// <summary>
    /// Does nothing when AnimaId is -1. It needs a direct child named Model: without one it returns
    /// after the ObjAnimModel exists but before effects or animation are set up.
    /// </summary>
    public void PlayAnim(Shark.FB_UIModel vUIModel)
    {
        if (vUIModel.AnimaId != -1)
        {
            // An ObjAnimModel is created and registered with GameManager only when the factory has
            // none for this object, so repeat calls reuse it.
            m_Anim = ComponentFactory.Inst.GetComponent<ObjAnimModel>(gameObject);
            if (m_Anim == null)
            {
                m_Anim = CheckAndAddComp<ObjAnimModel>(gameObject);

                m_Anim.NeedExcuteUpdate = NeedExcuteAnimUpdate;

                GameManager.gameManager.AddComponentBase(m_Anim);
            }

            if (m_Anim != null)
            {
                Transform Model = transform.Find("Model");
                if (Model == null)
                {
                    return;
                }

                // transform.Find searches direct children only. A new EffectPoint is parented here
                // so the next call and LoadAnimEffectOver find it, and it copies Model's local
                // position, rotation and scale.
                Transform EffectPoint = transform.Find("EffectPoint");
                if (EffectPoint == null)
                {
                    EffectPoint = new GameObject("EffectPoint").transform;
                }
                EffectPoint.parent = gameObject.transform;

                Vector3 pos = Model.transform.localPosition;
                EffectPoint.localPosition = pos;
                EffectPoint.localRotation = Model.localRotation;
                EffectPoint.localScale = Model.localScale;

                EffectLogic EffLogic = CheckAndAddComp<EffectLogic>(gameObject);
                if (EffLogic != null)
                {
                    EffLogic.InitEffect(gameObject, m_nIdCharModel);
                    EffLogic.bUIModel = true; //标记为UIModel加载特效，会特殊处理
                }

                m_Anim.InitAnimation(m_nIdCharModel, null);

                if (m_Anim.AnimLogic != null)
                {
                    m_Anim.AnimLogic.SetAnimEffectCallBack(LoadAnimEffectOver);

                    // The clip is stopped before it is played, so a replay request for the same id
                    // goes through a stop first.
                    m_Anim.AnimLogic.StopAnimation(vUIModel.AnimaId);
                    m_Anim.AnimLogic.Play(vUIModel.AnimaId);
                }
            }
        }
    }

    /// <summary>
    /// Hides the model on Event_SetUiModelFalse; it is registered only while this component is
    /// enabled.
    /// </summary>
    private void SetModelFalse()
    {
        if (m_ModelObj != null && m_ModelObj.activeSelf)
        {
            m_ModelObj.SetActive(false);
        }
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_SetUiModelFalse, SetModelFalse);
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SetUiModelFalse, SetModelFalse);
    }

    /// <summary>
    /// Effects that are null, or that arrive when no EffectPoint child exists, are ignored.
    /// </summary>
    private void LoadAnimEffectOver(GameObject effectObj, object param)
    {
        if (transform.Find("EffectPoint") == null)
        {
            return;
        }

        if (effectObj == null)
        {
            return;
        }

        // Moves the effect and all its children to layer 5, Unity's built-in UI layer.
        NGUITools.SetChildLayer(effectObj.transform, 5);

        //修改UI模型粒子sorting
        Renderer[] effRenders = effectObj.GetComponentsInChildren<Renderer>();
        for (int i = 0; i < effRenders.Length; ++i)
        {
            // SortingLayer.layers lists the project's sorting layers; index 10 must exist or this
            // throws.
            effRenders[i].sortingLayerID = SortingLayer.layers[10].id;
        }
    }
}
