/*
 * Customises a character's face through per-slider bone offsets, texture layers in the shader, a
 * looping blend-shape animation, and saving the baked face to the server. Init stores the bone
 * modify groups and the target object, creates the shared property block, runs OnEnable and joins
 * the manager's update list. OnEnable subscribes to the customisation events and reapplies the
 * player's stored choices unless the UI found by info 348 is open. Slider events write one group
 * value and call UpdateBones, which maps every group onto bone scale or position. Saving bakes the
 * skinned mesh into serializable data, compares it with the stored copy and sends it only when
 * something differs.
 */
using System;
using System.Collections.Generic;
using hotfix.FB;
using hotfix.object_;
using Shark;
using UnityEngine;
using UnityEngine.Rendering;

public class MeshControlHelper : ComponentBase
{
    /// <summary>
    /// Bone modify groups, each with one shared slider value; ChangeMeshData needs exactly 21 of
    /// them and addresses them by fixed index (0 to 20).
    /// </summary>
    public Gfx_ModifyDataGroup[] modifyDataGroup;

    /// <summary>
    /// When it holds any transforms, the mesh bake is limited to a set built from it; when null or
    /// empty, the bake gets a null set.
    /// </summary>
    private Transform[] bakeFilter;

    /// <summary>
    /// Object whose first child SkinnedMeshRenderer receives the texture and colour properties and
    /// is baked on save; a null target makes those methods return early.
    /// </summary>
    public GameObject SkinMeshTarget;

    /// <summary>
    /// First SkinnedMeshRenderer under this object, cached in OnEnable; PlayBlendShape uses it, so
    /// Update needs OnEnable to have run.
    /// </summary>
    private SkinnedMeshRenderer SkinMR;
    private Transform[] bones;
    private SkinnedMeshRenderer[] smrs;
    /// <summary>
    /// Every bone referenced by any SkinnedMeshRenderer under this object, rebuilt on each OnEnable
    /// and queried by IsSkinTransform.
    /// </summary>
    private HashSet<Transform> skinBoneSet;
    private float timer = 0;
    /// <summary>
    /// Phase timers for the blend shape at index 0: rise (m_OneTimer1), fall (m_OneTimer2), then a
    /// pause of about six seconds (m_OneTimer3).
    /// </summary>
    private float m_OneTimer1;
    private float m_OneTimer2 = 1;
    private float m_OneTimer3;
    /// <summary>
    /// Phase timers for the blend shape at index 1: rise (m_TwoTimer2) then fall (m_TwoTimer3),
    /// each spanning 0.5 units.
    /// </summary>
    private float m_TwoTimer2;
    private float m_TwoTimer3 = 0.5f;
    private bool m_IsAddList;
    /// <summary>
    /// One property block shared by every texture and colour setter; each setter reads the
    /// renderer's current block into it first, so earlier properties survive.
    /// </summary>
    private MaterialPropertyBlock m_prop;
    public bool IsSkinTransform(Transform trans)
    {
        return skinBoneSet.Contains(trans);
    }

    /// <summary>
    /// Adds this component to the game manager's list and requests a per-frame update timer.
    /// </summary>
    private void AddList()
    {
        if(m_IsAddList)
        {
            m_IsAddList = true;
        }
        GameManager.gameManager.AddComponentBase<MeshControlHelper>(this);
        CreateUpdateTimer(UpdateTimerType.FRAME);
        m_IsAddList = false;
    }

    /// <summary>
    /// The property block must exist before OnEnable runs, because OnEnable calls ChangePupilColor,
    /// which uses m_prop at once rather than in a load callback.
    /// </summary>
    public void Init(Gfx_ModifyDataGroup[] nModifyDataGroup,GameObject nSkinMeshTarget)
    {
        modifyDataGroup = nModifyDataGroup;
        SkinMeshTarget = nSkinMeshTarget;
        m_prop = new MaterialPropertyBlock();
        OnEnable();
        AddList();
    }

    /// <summary>
    /// Each event registered here has a matching removal in OnDisable, so the two lists must be
    /// changed together.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<KneadFaceDataType, int>(
            EEventType.Event_ChangeKneadFaceData, ChangeMeshData);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_SaveKneadFaceDataOnServer,
            SaveMeshPrefab);
        CEventManager.Instance.RegisterEvent<int>(
            EEventType.Event_ChangeTatto, ChangeTatto);
        CEventManager.Instance.RegisterEvent<int>(
            EEventType.Event_ChangeEyeBrow, ChangeEyeBrow);
        CEventManager.Instance.RegisterEvent<int>(
            EEventType.Event_ChangePupilColor, ChangePupilColor);
        CEventManager.Instance.RegisterEvent<int>(
            EEventType.Event_ChangeLip, ChangeLip);
        CEventManager.Instance.RegisterEvent<int>(
            EEventType.Event_ChangeEye, ChangeEye);
        
        // Renderer and bone caches come from this object's children, whereas the texture setters
        // look up the renderer under SkinMeshTarget.
        SkinMR = gameObject.GetComponentInChildren<SkinnedMeshRenderer>();
        bones = gameObject.GetComponentsInChildren<Transform>();

        smrs = gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
        skinBoneSet = new HashSet<Transform>();
        // Adding to a HashSet ignores bones that several renderers share, so each transform
        // appears once.
        foreach (var smr in smrs)
        {
            Transform[] bones = smr.bones;
            for (int i = 0, length = bones.Length; i < length; i++)
            {
                skinBoneSet.Add(bones[i]);
            }
        }
        // While the UI found by info 348 is open, subscriptions and caches are set up but the
        // stored bone values and textures are not applied.
        if (UIManager.GetUIByUIInfo(348))
        {
            return;
        }

        // Bones are applied first, then the five stored ids; each texture id starts an
        // asynchronous load, while the pupil colour is applied at once.
        UpdateBones();
        ChangeEyeBrow(GameManager.gameManager.PlayerDataPool.KneadFaceData.EyeBrowId);
        ChangeTatto(GameManager.gameManager.PlayerDataPool.KneadFaceData.TattoId);
        ChangePupilColor(GameManager.gameManager.PlayerDataPool.KneadFaceData.PupilColor);
        ChangeLip(GameManager.gameManager.PlayerDataPool.KneadFaceData.LipId);
        ChangeEye(GameManager.gameManager.PlayerDataPool.KneadFaceData.EyeId);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<KneadFaceDataType, int>(
            EEventType.Event_ChangeKneadFaceData, ChangeMeshData);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_SaveKneadFaceDataOnServer, SaveMeshPrefab);
        CEventManager.Instance.UnRegisterEvent<int>(
            EEventType.Event_ChangeTatto, ChangeTatto);
        CEventManager.Instance.UnRegisterEvent<int>(
            EEventType.Event_ChangeEyeBrow, ChangeEyeBrow);
        CEventManager.Instance.UnRegisterEvent<int>(
            EEventType.Event_ChangePupilColor, ChangePupilColor);
        CEventManager.Instance.UnRegisterEvent<int>(
            EEventType.Event_ChangeLip, ChangeLip);
        CEventManager.Instance.UnRegisterEvent<int>(
            EEventType.Event_ChangeEye, ChangeEye);
    }

    /// <summary>
    /// Disposes first, then removes this component from the game manager's list and from the
    /// component factory.
    /// </summary>
    public void Remove()
    {
        ProcessDispose();
        GameManager.gameManager.RemoveComponentBase(this);
        ComponentFactory.Inst.RemoveComponent(this);
    }

    /// <summary>
    /// Reapplies the current group values to the bones.
    /// </summary>
    public void OnValidate()
    {
        UpdateBones();
    }

    /// <summary>
    /// Two independent loops driven by frame time; each frame advances one phase of each loop, and
    /// the last step of a phase can land slightly past its end.
    /// </summary>
    public override void Update()
    {
        // Index 1: m_TwoTimer2 grows by deltaTime/1.5, so 0 to 0.5 takes about 0.75 s and the
        // weight rises to about 50; m_TwoTimer3 then falls from 0.5 to 0 over the same time.
        if (m_TwoTimer2 <= 0.5f)
        {
            m_TwoTimer2 += Time.deltaTime / 1.5f;
            PlayBlendShape(1, m_TwoTimer2 * 100);
        }
        else if (m_TwoTimer3 > 0)
        {
            m_TwoTimer3 -= Time.deltaTime / 1.5f;
            PlayBlendShape(1, m_TwoTimer3 * 100);
        }
        else
        {
            // When both phases are done, the timers reset and the weight is set to 0 for this
            // frame.
            m_TwoTimer2 = 0;
            m_TwoTimer3 = 0.5f;
            PlayBlendShape(1, 0);
        }

        // Index 0: dividing deltaTime by 0.1 makes the rise from 0 to 1 take about 0.1 s (weight 0
        // to 100), the fall another 0.1 s, then the weight stays 0 while m_OneTimer3 counts up to
        // 6 seconds.
        if (m_OneTimer1 <= 1)
        {
            m_OneTimer1 += Time.deltaTime / 0.1f;
            PlayBlendShape(0, m_OneTimer1 * 100);
        }
        else if (m_OneTimer2 >= 0)
        {
            m_OneTimer2 -= Time.deltaTime / 0.1f;
            PlayBlendShape(0, m_OneTimer2 * 100);
        }
        else if (m_OneTimer3 <= 6)
        {
            m_OneTimer3 += Time.deltaTime;
            PlayBlendShape(0, 0);
        }
        else
        {
            // Resets all three timers so the next frame starts the rise again.
            m_OneTimer1 = 0;
            m_OneTimer2 = 1;
            m_OneTimer3 = 0;
        }
    }

    /// <summary>
    /// Does nothing when the mesh has no blend shape at this index, so meshes with fewer shapes are
    /// left alone.
    /// </summary>
    void PlayBlendShape(int index, float value)
    {
        if(SkinMR.sharedMesh.blendShapeCount <= index)
        {
            return;
        }
        SkinMR.SetBlendShapeWeight(index, value);
    }
    /// <summary>
    /// For each group, the shared value is passed through each modify's optional curve and mapped
    /// onto the bone's local scale or position along one axis.
    /// </summary>
    public void UpdateBones()
    {
        Gfx_ModifyDataGroup modifyGroup;
        Gfx_ModifyData modify;
        GameObject boneObj;
        Transform trans;
        float value;
        float bgnVal;
        for (int i = 0; i < modifyDataGroup.Length; i++)
        {
            modifyGroup = modifyDataGroup[i];
            
            for (int j = 0; j < modifyGroup.modifys.Length; j++)
            {
                modify = modifyGroup.modifys[j];
                // The field named name holds the bone's GameObject; entries where it is null are
                // skipped.
                boneObj = modify.name;
                if (null != boneObj)
                {
                    trans = boneObj.transform;
                    value = modifyGroup.value;
                    if (null != modify.curve)
                        value = modify.curve.Evaluate(value);
                    // The mapping reduces to value * (down + up) - down + initialPos, so 0 gives
                    // initialPos - downRange and 1 gives initialPos + upRange. With down 0.2, up
                    // 0.3 and value 0.5: (0.5 - 0.4) * 0.5 + initialPos = initialPos + 0.05.
                    bgnVal = modify.downRange + modify.upRange;
                    if (bgnVal != 0)
                    {
                        value = ((value - modify.downRange / bgnVal) * bgnVal) + modify.initialPos;
                    }
                    else
                    {
                        // With both ranges summing to zero, the bone is held at initialPos
                        // whatever the slider says.
                        value = modify.initialPos;
                    }

                    // Each modify changes one component of either localScale or localPosition and
                    // keeps the other two; a type not listed here changes nothing.
                    switch (modify.type)
                    {
                        case Gfx_ModifyType.ScaleX:
                            trans.localScale = new Vector3(value, trans.localScale.y, trans.localScale.z);
                            continue;
                        case Gfx_ModifyType.ScaleY:
                            trans.localScale = new Vector3(trans.localScale.x, value, trans.localScale.z);
                            continue;
                        case Gfx_ModifyType.ScaleZ:
                            trans.localScale = new Vector3(trans.localScale.x, trans.localScale.y, value);
                            continue;
                        case Gfx_ModifyType.X:
                            trans.localPosition = new Vector3(value, trans.localPosition.y, trans.localPosition.z);
                            continue;
                        case Gfx_ModifyType.Y:
                            trans.localPosition = new Vector3(trans.localPosition.x, value, trans.localPosition.z);
                            continue;
                        case Gfx_ModifyType.Z:
                            trans.localPosition = new Vector3(trans.localPosition.x, trans.localPosition.y, value);
                            continue;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Copies the baked mesh's vertices, normals and bone weights into the save structure, then
    /// stamps it with the player's current selection ids.
    /// </summary>
    private SMDKneadFaceFinalData InitFinalMesh(Mesh FinalMesh)
    {
        SMDKneadFaceFinalData tMeshData = new SMDKneadFaceFinalData();
        //顶点
        for (int i = 0; i < FinalMesh.vertices.Length; i++)
        {
            SMDKneadFaceMeshVector temMeshVector = new SMDKneadFaceMeshVector();
            temMeshVector.x = FinalMesh.vertices[i].x;
            temMeshVector.y = FinalMesh.vertices[i].y;
            temMeshVector.z = FinalMesh.vertices[i].z;
            tMeshData.MeshVertices.Add(temMeshVector);
        }

        //法线
        for (int i = 0; i < FinalMesh.normals.Length; i++)
        {
            SMDKneadFaceMeshVector temNormals = new SMDKneadFaceMeshVector();
            temNormals.x = FinalMesh.normals[i].x;
            temNormals.y = FinalMesh.normals[i].y;
            temNormals.z = FinalMesh.normals[i].z;
            tMeshData.MeshNormals.Add(temNormals);
        }

        //骨骼
        for (int i = 0; i < FinalMesh.boneWeights.Length; i++)
        {
            SMDKneadFaceMeshBoneWeight temBoneWeitht = new SMDKneadFaceMeshBoneWeight();
            temBoneWeitht.Weight0 = FinalMesh.boneWeights[i].weight0;
            temBoneWeitht.Weight1 = FinalMesh.boneWeights[i].weight1;
            temBoneWeitht.Weight2 = FinalMesh.boneWeights[i].weight2;
            temBoneWeitht.Weight3 = FinalMesh.boneWeights[i].weight3;

            temBoneWeitht.BoneIndex0 = FinalMesh.boneWeights[i].boneIndex0;
            temBoneWeitht.BoneIndex1 = FinalMesh.boneWeights[i].boneIndex1;
            temBoneWeitht.BoneIndex2 = FinalMesh.boneWeights[i].boneIndex2;
            temBoneWeitht.BoneIndex3 = FinalMesh.boneWeights[i].boneIndex3;
            tMeshData.MeshBoneWeights.Add(temBoneWeitht);
        }

        tMeshData.EyeBrowId = GameManager.gameManager.PlayerDataPool.KneadFaceData.EyeBrowId;
        tMeshData.TattoId = GameManager.gameManager.PlayerDataPool.KneadFaceData.TattoId;
        tMeshData.PupilColor = GameManager.gameManager.PlayerDataPool.KneadFaceData.PupilColor;
        tMeshData.LipId = GameManager.gameManager.PlayerDataPool.KneadFaceData.LipId;
        tMeshData.HairId = GameManager.gameManager.PlayerDataPool.KneadFaceData.HairId;
        tMeshData.EyeId = GameManager.gameManager.PlayerDataPool.KneadFaceData.EyeId;
        // Unlike the other ids, the face prefab id comes from a method on the data pool, not a
        // stored field.
        tMeshData.FacePrefabId = GameManager.gameManager.PlayerDataPool.KneadFaceData.GetPrefabTabId();
        

        return tMeshData;
    }

    /// <summary>
    /// Builds default face data for the given nMenPai and nSex from the currently baked mesh;
    /// returns null when there is no target or no renderer.
    /// </summary>
    public SMDKneadFaceFinalData GetDefaultKneadFaceData(int nMenPai,int nSex)
    {
        if (SkinMeshTarget == null)
            return null;

        SkinnedMeshRenderer skinMR = SkinMeshTarget.GetComponentInChildren<SkinnedMeshRenderer>();

        HashSet<Transform> tSet = null;
        if (bakeFilter != null && bakeFilter.Length != 0)
            tSet = new HashSet<Transform>(bakeFilter);

        // Baking happens before the renderer is null-checked, so MeshBakeUtil.BakeMesh receives
        // whatever the lookup returned.
        Mesh SaveMesh = MeshBakeUtil.BakeMesh(skinMR, tSet);

        if (skinMR == null)
        {
            LogModule.ErrorLog("skinMR is null");
            return null;
        }

        return InitDefaultMesh(SaveMesh, nMenPai, nSex);
    }

    /// <summary>
    /// Mesh copying matches InitFinalMesh; only the ids and face parameters differ, derived from
    /// nMenPai and nSex rather than from player data.
    /// </summary>
    private SMDKneadFaceFinalData InitDefaultMesh(Mesh FinalMesh,int nMenPai, int nSex)
    {
        SMDKneadFaceFinalData tMeshData = new SMDKneadFaceFinalData();
        //顶点
        for (int i = 0; i < FinalMesh.vertices.Length; i++)
        {
            SMDKneadFaceMeshVector temMeshVector = new SMDKneadFaceMeshVector();
            temMeshVector.x = FinalMesh.vertices[i].x;
            temMeshVector.y = FinalMesh.vertices[i].y;
            temMeshVector.z = FinalMesh.vertices[i].z;
            tMeshData.MeshVertices.Add(temMeshVector);
        }

        //法线
        for (int i = 0; i < FinalMesh.normals.Length; i++)
        {
            SMDKneadFaceMeshVector temNormals = new SMDKneadFaceMeshVector();
            temNormals.x = FinalMesh.normals[i].x;
            temNormals.y = FinalMesh.normals[i].y;
            temNormals.z = FinalMesh.normals[i].z;
            tMeshData.MeshNormals.Add(temNormals);
        }

        //骨骼
        for (int i = 0; i < FinalMesh.boneWeights.Length; i++)
        {
            SMDKneadFaceMeshBoneWeight temBoneWeitht = new SMDKneadFaceMeshBoneWeight();
            temBoneWeitht.Weight0 = FinalMesh.boneWeights[i].weight0;
            temBoneWeitht.Weight1 = FinalMesh.boneWeights[i].weight1;
            temBoneWeitht.Weight2 = FinalMesh.boneWeights[i].weight2;
            temBoneWeitht.Weight3 = FinalMesh.boneWeights[i].weight3;

            temBoneWeitht.BoneIndex0 = FinalMesh.boneWeights[i].boneIndex0;
            temBoneWeitht.BoneIndex1 = FinalMesh.boneWeights[i].boneIndex1;
            temBoneWeitht.BoneIndex2 = FinalMesh.boneWeights[i].boneIndex2;
            temBoneWeitht.BoneIndex3 = FinalMesh.boneWeights[i].boneIndex3;
            tMeshData.MeshBoneWeights.Add(temBoneWeitht);
        }

        // Every id is nMenPai * 100 + (nSex - 1) * 100 + 1; with nMenPai 3 and nSex 2 that is 300
        // + 100 + 1 = 401, and with nSex 1 it is 301.
        tMeshData.EyeBrowId = ((nMenPai * 100) + (((nSex - 1) * 100) + 1));
        tMeshData.TattoId = ((nMenPai * 100) + (((nSex - 1) * 100) + 1));
        tMeshData.PupilColor = ((nMenPai * 100) + (((nSex - 1) * 100) + 1));
        tMeshData.LipId = ((nMenPai * 100) + (((nSex - 1) * 100) + 1));
        tMeshData.HairId = ((nMenPai * 100) + (((nSex - 1) * 100) + 1));
        tMeshData.EyeId = ((nMenPai * 100) + (((nSex - 1) * 100) + 1));
        tMeshData.FacePrefabId = ((nMenPai * 100) + (((nSex - 1) * 100) + 1));

        // The lookup id 1 + (... + 0) works out to the same value as the ids above, e.g. 401.
        FB_KneadFaceOfPrefab prefab = FB_KneadFaceOfPrefabProvider.Instance.GetDataById(1 + ((nMenPai * 100) + (((nSex - 1) * 100) + 0)));

        // The face parameters are replaced, not appended, by the prefab row's face value list.
        tMeshData.FaceParam.Clear();
        tMeshData.FaceParam.AddRange(FBTools.GetListInt(prefab.GetFaceValueList, prefab.FaceValueListLength));

        return tMeshData;
    }

    /// <summary>
    /// Turns one slider event into a group value and reapplies every bone; with any group count
    /// other than 21 the event is ignored.
    /// </summary>
    public void ChangeMeshData(KneadFaceDataType dataType, int value)
    {
        if (modifyDataGroup.Length != 21)
            return;

        // The int slider maps as value / 30 + 0.5: 0 gives 0.5, 15 gives 1.0 and -15 gives 0.0. At
        // 0.5 a bone with equal up and down ranges sits exactly at initialPos.
        float varValue = (float)value / 30 + 0.5f;
        switch (dataType)
        {
            //眼睛
            case KneadFaceDataType.Face_Eye_PupilScale://瞳孔大小
                // The group index for each slider is fixed and not in slider order; the comment on
                // each case names the feature it drives.
                modifyDataGroup[12].value = varValue;
                UpdateBones();
                return;
            case KneadFaceDataType.Face_Eye_Down://眼睛下垂
                modifyDataGroup[14].value = varValue;
                UpdateBones();
                return;
            case KneadFaceDataType.Face_Eye_In://往里吸
                modifyDataGroup[15].value = varValue;
                UpdateBones();
                return;
            case KneadFaceDataType.Face_Eye_Out://往外吸
                modifyDataGroup[16].value = varValue;
                UpdateBones();
                return;
            case KneadFaceDataType.Face_Eye_Up://眼睛上提
                modifyDataGroup[13].value = varValue;
                UpdateBones();
                return;
            case KneadFaceDataType.Face_Eye_Position://眼位
                modifyDataGroup[17].value = varValue;
                UpdateBones();
                return;
            case KneadFaceDataType.Face_Eye_Distance://眼间距
                modifyDataGroup[18].value = varValue;
                UpdateBones();
                return;

                //眉毛
            case KneadFaceDataType.Face_Brow_Shape://眉毛形状
                modifyDataGroup[0].value = varValue;
                UpdateBones();
                return;
            case KneadFaceDataType.Face_Brow_Position://眉毛位置
                modifyDataGroup[1].value = varValue;
                UpdateBones();
                return;

                //嘴巴
            case KneadFaceDataType.Face_Mouth_Width://嘴巴宽度
                modifyDataGroup[2].value = varValue;
                UpdateBones();
                return;
            case KneadFaceDataType.Face_Mouth_Hight://嘴巴高度
                modifyDataGroup[3].value = varValue;
                UpdateBones();
                return;
            case KneadFaceDataType.Face_Mouth_Position://嘴巴位置
                modifyDataGroup[4].value = varValue;
                UpdateBones();
                return;
            case KneadFaceDataType.Face_Mouth_Ply://嘴巴厚度
                modifyDataGroup[20].value = varValue;
                UpdateBones();
                return;

                //鼻子
            case KneadFaceDataType.Face_Nose_Scale://鼻子大小
                modifyDataGroup[5].value = varValue;
                UpdateBones();
                return;
            case KneadFaceDataType.Face_Nose_Base_Height://鼻基高度
                modifyDataGroup[6].value = varValue;
                UpdateBones();
                return;
            case KneadFaceDataType.Face_Nose_Position://鼻子位置
                modifyDataGroup[7].value = varValue;
                UpdateBones();
                return;
            case KneadFaceDataType.Face_Nose_Height://鼻子高度
                modifyDataGroup[19].value = varValue;
                UpdateBones();
                return;

                //脸
            case KneadFaceDataType.Face_Face_ChinPosition://下巴位置
                modifyDataGroup[8].value = varValue;
                UpdateBones();
                return;
            case KneadFaceDataType.Face_Face_ChinScale://下巴尺寸
                modifyDataGroup[9].value = varValue;
                UpdateBones();
                return;
            case KneadFaceDataType.Face_Face_ChinRaise://下巴提升
                modifyDataGroup[10].value = varValue;
                UpdateBones();
                return;
            case KneadFaceDataType.Face_Face_FaceScale://脸部大小
                modifyDataGroup[11].value = varValue;
                UpdateBones();
                return;

            // Data types not listed, such as texture choices, are handled by their own events.
            default:
                return;
        }
    }

    /// <summary>
    /// Ids of 0 or below are ignored; otherwise the eyebrow row is looked up and its texture
    /// loaded, and the shader is updated only in ChangeEyeBrowImplement when the load finishes.
    /// </summary>
    public void ChangeEyeBrow(int id)
    {
        if (SkinMeshTarget == null)
            return;

        SkinnedMeshRenderer skinMR = SkinMeshTarget.GetComponentInChildren<SkinnedMeshRenderer>();
        if (id > 0)
        {
            FB_KneadFaceOfEyeBrow prefab = FB_KneadFaceOfEyeBrowProvider.Instance.GetDataById(id);
            // In asset-bundle mode the path gets a ".png" extension; otherwise the path from the
            // table is used unchanged.
            if (GameManager.gameManager.ABManager.IsABMod)
            {
                // The renderer and id travel with the load task and come back as param1 and param2
                // of the callback.
                GameManager.gameManager.ABManager.AddLoadTask(new TextureNotUITextureLoadTask(prefab.EyeBrowResPath + ".png", ChangeEyeBrowImplement, gameObject, skinMR, id));
            }
            else
            {
                GameManager.gameManager.ABManager.AddLoadTask(new TextureNotUITextureLoadTask(prefab.EyeBrowResPath, ChangeEyeBrowImplement, gameObject, skinMR, id));
            }
        }

    }
    /// <summary>
    /// Looks the row up again by id and writes the texture plus its offset, scale and limit values
    /// into the renderer's property block; nothing changes if the row or texture is null.
    /// </summary>
    void ChangeEyeBrowImplement(Texture tex, System.Object param1, System.Object param2, System.Object param3)
    {
        SkinnedMeshRenderer skinMR = param1 as SkinnedMeshRenderer;
        int id = (int)param2;
        FB_KneadFaceOfEyeBrow prefab = FB_KneadFaceOfEyeBrowProvider.Instance.GetDataById(id);
        if (prefab != null && tex != null)
        {
            // Reading the renderer's existing block first keeps the tattoo, lip, eye and colour
            // values already set on the shared block.
            skinMR.GetPropertyBlock(m_prop);
            m_prop.SetTexture(ShaderProp.EyeBrowTex, tex);
            m_prop.SetFloat(ShaderProp.EyeBrowOffX, prefab.EyeBrowOffX);
            m_prop.SetFloat(ShaderProp.EyeBrowOffY, prefab.EyeBrowOffY);
            m_prop.SetFloat(ShaderProp.EyeBrowScaleX, prefab.EyeBrowScaleX);
            m_prop.SetFloat(ShaderProp.EyeBrowScaleY, prefab.EyeBrowScaleY);
            m_prop.SetFloat(ShaderProp.EyeBrowXLimitMin, prefab.EyeBrowXLimitMin);
            m_prop.SetFloat(ShaderProp.EyeBrowXLimitMax, prefab.EyeBrowXLimitMax);
            m_prop.SetFloat(ShaderProp.EyeBrowYLimitMin, prefab.EyeBrowYLimitMin);
            m_prop.SetFloat(ShaderProp.EyeBrowYLimitMax, prefab.EyeBrowYLimitMax);
            skinMR.SetPropertyBlock(m_prop);
        }
    }

    /// <summary>
    /// Same flow as ChangeEyeBrow, using the tattoo table and ChangeTattoImplement.
    /// </summary>
    void ChangeTatto(int id)
    {
        if (SkinMeshTarget == null)
            return;

        SkinnedMeshRenderer skinMR = SkinMeshTarget.GetComponentInChildren<SkinnedMeshRenderer>();
        if (id > 0)
        {
            FB_KneadFaceOfTatto prefab = FB_KneadFaceOfTattoProvider.Instance.GetDataById(id);
            if (GameManager.gameManager.ABManager.IsABMod)
            {
                GameManager.gameManager.ABManager.AddLoadTask(new TextureNotUITextureLoadTask(prefab.TattoResPath + ".png", ChangeTattoImplement, gameObject, skinMR, id));
            }
            else
            {
                GameManager.gameManager.ABManager.AddLoadTask(new TextureNotUITextureLoadTask(prefab.TattoResPath, ChangeTattoImplement, gameObject, skinMR, id));
            }
        }

    }

    /// <summary>
    /// Writes the tattoo texture and its offset, scale and limit values into the block; skipped if
    /// the row or texture is null.
    /// </summary>
    void ChangeTattoImplement(Texture tex, System.Object param1, System.Object param2, System.Object param3)
    {
        SkinnedMeshRenderer skinMR = param1 as SkinnedMeshRenderer;
        int id = (int)param2;
        FB_KneadFaceOfTatto prefab = FB_KneadFaceOfTattoProvider.Instance.GetDataById(id);
        if (prefab != null && tex != null)
        {
            skinMR.GetPropertyBlock(m_prop);
            m_prop.SetTexture(ShaderProp.TattoTex, tex);
            m_prop.SetFloat(ShaderProp.TattoOffX, prefab.TattoOffX);
            m_prop.SetFloat(ShaderProp.TattoOffY, prefab.TattoOffY);
            m_prop.SetFloat(ShaderProp.TattoScaleX, prefab.TattoScaleX);
            m_prop.SetFloat(ShaderProp.TattoScaleY, prefab.TattoScaleY);
            m_prop.SetFloat(ShaderProp.TattoXLimitMin, prefab.TattoXLimitMin);
            m_prop.SetFloat(ShaderProp.TattoXLimitMax, prefab.TattoXLimitMax);
            m_prop.SetFloat(ShaderProp.TattoYLimitMin, prefab.TattoYLimitMin);
            m_prop.SetFloat(ShaderProp.TattoYLimitMax, prefab.TattoYLimitMax);
            skinMR.SetPropertyBlock(m_prop);

        }
    }

    /// <summary>
    /// Same flow as ChangeEyeBrow, using the lip table and ChangeLipImplement.
    /// </summary>
    void ChangeLip(int id)
    {
        if (SkinMeshTarget == null)
            return;

        SkinnedMeshRenderer skinMR = SkinMeshTarget.GetComponentInChildren<SkinnedMeshRenderer>();
        if (id > 0)
        {
            FB_KneadFaceOfLip prefab = FB_KneadFaceOfLipProvider.Instance.GetDataById(id);
            if (GameManager.gameManager.ABManager.IsABMod)
            {
                GameManager.gameManager.ABManager.AddLoadTask(new TextureNotUITextureLoadTask(prefab.LipResPath + ".png", ChangeLipImplement, gameObject, skinMR, id));
            }
            else
            {
                GameManager.gameManager.ABManager.AddLoadTask(new TextureNotUITextureLoadTask(prefab.LipResPath, ChangeLipImplement, gameObject, skinMR, id));
            }
        }

    }

    /// <summary>
    /// Writes the lip texture with offset and limit values only; unlike the other layers, no scale
    /// is set here.
    /// </summary>
    void ChangeLipImplement(Texture tex, System.Object param1, System.Object param2, System.Object param3)
    {
        SkinnedMeshRenderer skinMR = param1 as SkinnedMeshRenderer;
        int id = (int)param2;
        FB_KneadFaceOfLip prefab = FB_KneadFaceOfLipProvider.Instance.GetDataById(id);
        if (prefab != null && tex != null)
        {
            skinMR.GetPropertyBlock(m_prop);
            m_prop.SetTexture(ShaderProp.LipTex, tex);
            m_prop.SetFloat(ShaderProp.LipOffX, prefab.LipOffX);
            m_prop.SetFloat(ShaderProp.LipOffY, prefab.LipOffY);
            m_prop.SetFloat(ShaderProp.LipXLimitMin, prefab.LipXLimitMin);
            m_prop.SetFloat(ShaderProp.LipXLimitMax, prefab.LipXLimitMax);
            m_prop.SetFloat(ShaderProp.LipYLimitMin, prefab.LipYLimitMin);
            m_prop.SetFloat(ShaderProp.LipYLimitMax, prefab.LipYLimitMax);
            skinMR.SetPropertyBlock(m_prop);
        }
    }

    /// <summary>
    /// Same flow as ChangeEyeBrow, using the eye table and ChangeEyeImplement.
    /// </summary>
    void ChangeEye(int id)
    {
        if (SkinMeshTarget == null)
            return;

        SkinnedMeshRenderer skinMR = SkinMeshTarget.GetComponentInChildren<SkinnedMeshRenderer>();
        if (id > 0)
        {
            FB_KneadFaceOfEye prefab = FB_KneadFaceOfEyeProvider.Instance.GetDataById(id);
            if (GameManager.gameManager.ABManager.IsABMod)
            {
                GameManager.gameManager.ABManager.AddLoadTask(new TextureNotUITextureLoadTask(prefab.EyeResPath + ".png", ChangeEyeImplement, gameObject, skinMR, id));
            }
            else
            {
                GameManager.gameManager.ABManager.AddLoadTask(new TextureNotUITextureLoadTask(prefab.EyeResPath, ChangeEyeImplement, gameObject, skinMR, id));
            }
        }

    }

    /// <summary>
    /// Writes the eye texture and its offset, scale and limit values into the block; skipped if the
    /// row or texture is null.
    /// </summary>
    void ChangeEyeImplement(Texture tex, System.Object param1, System.Object param2, System.Object param3)
    {
        SkinnedMeshRenderer skinMR = param1 as SkinnedMeshRenderer;
        int id = (int)param2;
        FB_KneadFaceOfEye prefab = FB_KneadFaceOfEyeProvider.Instance.GetDataById(id);
        if (prefab != null && tex != null)
        {
            skinMR.GetPropertyBlock(m_prop);
            m_prop.SetTexture(ShaderProp.EyeTex, tex);
            m_prop.SetFloat(ShaderProp.EyeOffX, prefab.EyeOffX);
            m_prop.SetFloat(ShaderProp.EyeOffY, prefab.EyeOffY);
            m_prop.SetFloat(ShaderProp.EyeScaleX, prefab.EyeScaleX);
            m_prop.SetFloat(ShaderProp.EyeScaleY, prefab.EyeScaleY);
            m_prop.SetFloat(ShaderProp.EyeXLimitMin, prefab.EyeXLimitMin);
            m_prop.SetFloat(ShaderProp.EyeXLimitMax, prefab.EyeXLimitMax);
            m_prop.SetFloat(ShaderProp.EyeYLimitMin, prefab.EyeYLimitMin);
            m_prop.SetFloat(ShaderProp.EyeYLimitMax, prefab.EyeYLimitMax);
            skinMR.SetPropertyBlock(m_prop);
        }
    }

    /// <summary>
    /// Applied at once with no load: the id selects a row whose packed PupilColor, if positive, is
    /// turned into a Color and set as the discoloration property.
    /// </summary>
    void ChangePupilColor(int id)
    {
        if (SkinMeshTarget == null)
            return;

        SkinnedMeshRenderer skinMR = SkinMeshTarget.GetComponentInChildren<SkinnedMeshRenderer>();
        if (id > 0)
        {
            FB_KneadFaceOClothing prefab = FB_KneadFaceOClothingProvider.Instance.GetDataById(id);
            if (prefab != null && prefab.PupilColor > 0)
            {
                Color nColor;
                nColor = ConvetIntToColor(prefab.PupilColor);
                skinMR.GetPropertyBlock(m_prop);
                m_prop.SetColor(ShaderProp.Discoloration, nColor);
                skinMR.SetPropertyBlock(m_prop);

            }
        }

    }

    /// <summary>
    /// 保存预制数据
    /// </summary>
    public void SaveMeshPrefab(bool isChange = false)
    {
        // Baking comes first; a null result (no target or renderer) stops the save before any tip
        // or message.
        CG_SaveKneadFaceMeshData sendData = new CG_SaveKneadFaceMeshData();
        sendData.KneadFaceFinalData = GetKneadFaceData();
        if (sendData.KneadFaceFinalData == null)
            return;
        // The face parameters from the bake are replaced with the player's current m_FaceValue
        // list, so the comparison and the message use the live slider values.
        sendData.KneadFaceFinalData.FaceParam.Clear();
        sendData.KneadFaceFinalData.FaceParam.AddRange(GameManager.gameManager.PlayerDataPool.KneadFaceData.m_FaceValue);

        // When nothing differs from the stored data, the customisation UI is closed, tip 8855 is
        // shown and no message is sent.
        if (ContrastKneadFaceMeshData(sendData.KneadFaceFinalData))
        {
            UIManager.CloseUI(UIInfo.KneadFaceUI, true);
            MessageTipManager.ShowTips(8855);
            return;
        }

        // Otherwise tip 8852 is shown and the data is sent with the caller's isChange flag.
        MessageTipManager.ShowTips(8852);
        sendData.IsChange = isChange;
        NetworkSystem.Instance.SendMessage(sendData);
    }

    /// <summary>
    /// Returns true only when every id matches, the three mesh lists have equal counts and the face
    /// parameters match element by element; vertex, normal and weight values are compared by count
    /// only.
    /// </summary>
    private bool ContrastKneadFaceMeshData(SMDKneadFaceFinalData nSaveData)
    {
        var oldData = GameManager.gameManager.PlayerDataPool.KneadFaceData.m_KneadfaceFinalData;
        if (nSaveData.EyeBrowId != oldData.EyeBrowId)
            return false;
        if (nSaveData.EyeId != oldData.EyeId)
            return false;
        if (nSaveData.FacePrefabId != oldData.FacePrefabId)
            return false;
        if (nSaveData.HairId != oldData.HairId)
            return false;
        if (nSaveData.LipId != oldData.LipId)
            return false;
        if (nSaveData.PupilColor != oldData.PupilColor)
            return false;
        if (nSaveData.TattoId != oldData.TattoId)
            return false;
        if (nSaveData.MeshBoneWeights.Count != oldData.MeshBoneWeights.Count)
            return false;
        if (nSaveData.MeshNormals.Count != oldData.MeshNormals.Count)
            return false;
        if (nSaveData.MeshVertices.Count != oldData.MeshVertices.Count)
            return false;
        if (nSaveData.FaceParam.Count != oldData.FaceParam.Count)
            return false;
        else
        {
            for (int i = 0; i < nSaveData.FaceParam.Count; i++)
            {
                if (nSaveData.FaceParam[i] != oldData.FaceParam[i])
                    return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Bakes the target's renderer, limited to bakeFilter when it is non-empty, and converts the
    /// result with InitFinalMesh; returns null when there is no target or no renderer.
    /// </summary>
    public SMDKneadFaceFinalData GetKneadFaceData()
    {
        if (SkinMeshTarget == null)
            return null;

        SkinnedMeshRenderer skinMR = SkinMeshTarget.GetComponentInChildren<SkinnedMeshRenderer>();

        HashSet<Transform> tSet = null;
        if (bakeFilter != null && bakeFilter.Length != 0)
            tSet = new HashSet<Transform>(bakeFilter);

        Mesh SaveMesh = MeshBakeUtil.BakeMesh(skinMR, tSet);

        if (skinMR == null)
        {
            LogModule.ErrorLog("skinMR is null");
            return null;
        }

        return InitFinalMesh(SaveMesh);
    }

    /// <summary>
    /// Reads the low three bytes as 0xRRGGBB, ignoring the top byte; alpha stays 1. For example,
    /// 0x3366CC gives R 51, G 102, B 204, i.e. (0.2, 0.4, 0.8).
    /// </summary>
    public Color ConvetIntToColor(int nColor)
    {
        int B = 0x000000FF & nColor;
        int G = (0x0000FF00 & nColor) >> 8;
        int R = (0x00FF0000 & nColor) >> 16;
        return new Color(R / 255f, G / 255f, B / 255f);
    }
}
