using UnityEngine;
using System.Collections.Generic;
using Shark;
using Games.GlobeDefine;
using Games.LogicObj;

namespace Games.FakeObject
{
    public class FakeObject
    {
        /// <summary>
        /// Animation component of the loaded model, assigned from outside through ObjAnim;
        /// initFakeObject and CleanUp run Destroy only when it is set.
        /// </summary>
        private ObjAnimModel m_ObjAnim;
        /// <summary>
        /// Holder node the root is parented to. ShowFakeObj deactivates every child of it and reads
        /// its parent for a Camera; HideFakeObj turns the scene display off only when no child of
        /// it is still active.
        /// </summary>
        private GameObject m_FakeObjNode;
        /// <summary>
        /// Root instantiated from GameManager.NpcRootPrefab by initFakeObject; loaders, weapons and
        /// mounts work on it, and UnMount moves the character's Model child back under it.
        /// </summary>
        private GameObject m_FakeObjModel;
        /// <summary>
        /// Created unparented by initFakeObject and kept inactive until ShowFakeObj; Destroy
        /// destroys and clears it, otherwise the next init renames and reuses it.
        /// </summary>
        private GameObject m_FakeObjBackGround;
        /// <summary>
        /// Table row read by every loader and by ShowFakeObj; it is null after HideFakeObj(true) or
        /// CleanUp, which makes PlayAnim() and ResetPosition return early.
        /// </summary>
        private FB_FakeObject m_FakeObjectById;

        private bool m_bAutoRotate;
        /// <summary>
        /// Animation id chosen by initFakeObject or last stored by PlayAnim(int); PlayAnim()
        /// replays it.
        /// </summary>
        private int m_nAnimaId;
        private int m_nWingId;
        /// <summary>
        /// MenPai and Sex start as the initFakeObject arguments and are then overwritten by several
        /// loaders from the data they load. InitMount uses both to pick an effect offset, and
        /// InitMarryModel reads MenPai as its occupation id.
        /// </summary>
        private int m_MenPai;
        /// <summary>
        /// StarCount and OldStarCount are passed unchanged to Utils.OnEquipStarCountChange by
        /// InitFakeObjWeapon and ChangeModel.
        /// </summary>
        private int m_StarCount;
        private int m_OldStarCount;
        private int m_Sex;
        /// <summary>
        /// Replaced on every initFakeObject call. It is sent by the king NPC and marriage loaders,
        /// and InitMarryModel compares it against the partner's data.
        /// </summary>
        private SMDKneadFaceFinalData m_KneadFaceData;

        public ObjAnimModel ObjAnim
        {
            get { return m_ObjAnim; }
            set { m_ObjAnim = value; }
        }

        public GameObject FakeObjNode
        {
            get { return m_FakeObjNode; }
            set { m_FakeObjNode = value; }
        }

        public GameObject FakeObjModel
        {
            get { return m_FakeObjModel; }
        }

        public GameObject FakeObjBackGround
        {
            get { return m_FakeObjBackGround; }
        }

        public FB_FakeObject FakeObjectById
        {
            get { return m_FakeObjectById; }
            set { m_FakeObjectById = value; }
        }
        public bool AutoRotate
        {
            get { return m_bAutoRotate; }
        }

        public int AnimaId
        {
            get { return m_nAnimaId; }
        }

        public int WingId
        {
            get { return m_nWingId; }
        }

        public int MenPai
        {
            get { return m_MenPai; }
            set { m_MenPai = value; }
        }

        public int Sex
        {
            get { return m_Sex; }
            set { m_Sex = value; }
        }

        public int StarCount
        {
            get { return m_StarCount; }
            set { m_StarCount = value; }
        }

        public int OldStarCount
        {
            get { return m_OldStarCount; }
            set { m_OldStarCount = value; }
        }

        /// <summary>
        /// The old id is the starting point of an activity avatar change and is advanced by
        /// ChangeFakeObjActivityAvator. Both ids revert to -1 when initFakeObject runs with
        /// defaults, as ChangeModel does for HEAD.
        /// </summary>
        public int OldActivityAvatarId { get; set; }
        public int NewActivityAvatarId { get; set; }

        public bool PlayLeisure { get; set; }
        public EFakeObjActivityAvatarType FakeObjActivityAvatarType { get; set; }

        /// <summary>
        /// Rebuilds the fake object from row nFakeObjID and returns false at the first missing
        /// piece: a null node, a missing FB_FakeObject or FB_CharModel row, a failed instantiation,
        /// or a loader returning false. A non-player row ignores eFakeObjType entirely, and the
        /// default switch case loads nothing yet still returns true.
        /// </summary>
        public bool initFakeObject(int nFakeObjID, GameObject fakeObjNode,
            GameDefine_Globe.EFakeObjType eFakeObjType = GameDefine_Globe.EFakeObjType.MainPlayer, int nAnimaId = -1,
            int nWingId = -1, int nMenPai = -1, int nStarCount = -1, int nOldStarCount = -1,
            int nOldAvativityAvatarId = -1, int nNewActivityAvatarId = -1,
            EFakeObjActivityAvatarType eType = EFakeObjActivityAvatarType.Type_UIShow,
            CharModelLoadTask.LoadSingleFinish delFinish = null, SMDKneadFaceFinalData kneadfaceData = null,
            int haidId = -1, int nSex = -1)
        {
            // Stored before any check so the loaders below see the caller's values; some loaders
            // then overwrite MenPai and Sex.
            OldStarCount = nOldStarCount;
            StarCount = nStarCount;
            MenPai = nMenPai;
            Sex = nSex;
            FakeObjActivityAvatarType = eType;
            OldActivityAvatarId = nOldAvativityAvatarId;
            NewActivityAvatarId = nNewActivityAvatarId;
            // The scene display is switched on and this object is registered with FakeObjHelper
            // before any check, so each failure return below leaves it registered;
            // HideFakeObj(true) is what removes it.
            GameManager.gameManager.ActiveScene.ShowFakeObj();
            GameManager.gameManager.ActiveScene.FakeObjHelper.AddFakeObj(this);
            // Teardown of the previous model. Destroy also destroys the background and clears
            // MountID. GameObject.Destroy takes effect at the end of the frame, so the old root
            // can still be found under the node until then.
            if (m_ObjAnim != null)
            {
                Destroy();
            }
            if (FakeObjModel != null)
            {
                GameObject.Destroy(FakeObjModel);
            }
            // Assigned before the null check, so a null argument also clears the stored node.
            FakeObjNode = fakeObjNode;
            if (FakeObjNode == null)
            {
                LogModule.DebugLog("error: initFakeObject FakeObjNode is null");
                return false;
            }
            m_KneadFaceData = kneadfaceData;
            m_FakeObjectById = FB_FakeObjectProvider.Instance.GetDataById(nFakeObjID);
            if (m_FakeObjectById == null)
            {
                return false;
            }

            // A fresh root on each init, named after the row id and parented under the node.
            m_FakeObjModel = GameObject.Instantiate(GameManager.NpcRootPrefab);
            if (m_FakeObjModel == null)
            {
                return false;
            }

            m_FakeObjModel.name = nFakeObjID.ToString();
            m_FakeObjModel.transform.parent = FakeObjNode.transform;
            // The background is not parented under the node, so ShowFakeObj's child loop never
            // touches it; it is switched on separately there.
            if (m_FakeObjBackGround == null)
            {
                m_FakeObjBackGround = new GameObject(nFakeObjID.ToString());
            }
            else
            {
                m_FakeObjBackGround.name = nFakeObjID.ToString();
            }

            if (m_FakeObjBackGround.activeSelf)
            {
                m_FakeObjBackGround.SetActive(false);
            }
            // This lookup checks that the row's model exists and later sizes the collider; the
            // player loaders choose their own model rows.
            var nModelId = m_FakeObjectById.CharModelId;
            FB_CharModel modelTab = FB_CharModelProvider.Instance.GetDataById(nModelId);
            if (modelTab == null)
            {
                return false;
            }

            // Only positive ids override the table: 0 and the default -1 both fall back to
            // FakeObjectById.AnimaId.
            if (nAnimaId > 0)
            {
                m_nAnimaId = nAnimaId;
            }
            else
            {
                m_nAnimaId = FakeObjectById.AnimaId;
            }

            m_nWingId = nWingId;

            // Non-player rows load straight from their table model; player rows pick a loader from
            // eFakeObjType.
            if (!m_FakeObjectById.IsPlayer)
            {
                if (!InitFakeObjCharModel(m_FakeObjModel, modelTab, delFinish))
                {
                    return false;
                }
            }
            else
            {
                switch (eFakeObjType)
                {
                    case GameDefine_Globe.EFakeObjType.MainPlayer:
                    {
                        // Type_UIShow selects the overload that forwards delFinish. The
                        // one-argument call binds to InitFakeObjMainPlayerModel(int), which takes
                        // no callback, so delFinish is not passed on that path.
                        if (eType == EFakeObjActivityAvatarType.Type_UIShow)
                        {
                            if (!InitFakeObjMainPlayerModel(m_FakeObjectById.CharModelId, delFinish))
                            {
                                return false;
                            }
                        }
                        else
                        {
                            if (!InitFakeObjMainPlayerModel(m_FakeObjectById.CharModelId))
                            {
                                return false;
                            }
                        }
                    }
                        break;
                    case GameDefine_Globe.EFakeObjType.OtherPlayer:
                    {
                        if (!InitFakeObjOtherPlayerModel(m_FakeObjectById, delFinish))
                        {
                            return false;
                        }
                    }
                        break;
                    case GameDefine_Globe.EFakeObjType.OfflinePlayer:
                    {
                        if (!InitFakeObjOfflinePlayerModel(m_FakeObjectById, delFinish))
                        {
                            return false;
                        }
                    }
                        break;
                    case GameDefine_Globe.EFakeObjType.KingNpc:
                    {
                        if (!InitKingNpcModel())
                        {
                            return false;
                        }
                    }
                        break;
                    case GameDefine_Globe.EFakeObjType.GuildLeader:
                    {
                        if (!InitGuildLeaderModel(delFinish))
                        {
                            return false;
                        }
                    }
                        break;
                    case GameDefine_Globe.EFakeObjType.MarryModel:
                    {
                        if (!InitMarryModel(m_FakeObjectById, haidId, delFinish))
                        {
                            return false;
                        }
                    }
                        break;
                    // Other types load no model, but the method still continues to the collider
                    // setup and returns true.
                    default:
                    {
                    }
                        break;
                }
            }

            // Collider size is divided by Scale. For example, ModelHeight 2 with Scale 2 gives
            // height 1 and centre (0, 0.5, 0), which puts the capsule's bottom at the root's
            // origin.
            var cc = m_FakeObjModel.GetComponent<CapsuleCollider>();
            if (null != cc)
            {
                cc.height = modelTab.ModelHeight / modelTab.Scale;
                cc.radius = modelTab.ModelRadius / modelTab.Scale;
                cc.center = new Vector3(0, cc.height / 2, 0f);
            }
            // ShowFakeObj activates the new root and background and plays m_nAnimaId; auto-rotate
            // is reset afterwards.
            ShowFakeObj();
            m_bAutoRotate = false;
            return true;
        }

        public Obj_Mount MountObj
        {
            get { return m_MountObj; }
            set { m_MountObj = value; }
        }

        public GameObject ModelNode
        {
            get { return m_ModelNode; }
            set { m_ModelNode = value; }
        }

        /// <summary>
        /// Every assignment mirrors the sign into GfxLogicBrige.Instance.IsFittingMount, so writing
        /// -1 in UnMount and Destroy also clears that flag.
        /// </summary>
        public int MountID
        {
            get { return m_MountID; }
            set
            {
                if (value > 0)
                {
                    GfxLogicBrige.Instance.IsFittingMount = true;
                }
                else
                {
                    GfxLogicBrige.Instance.IsFittingMount = false;
                }
                m_MountID = value;
            }
        }

        /// <summary>
        /// Riding the mount already shown returns at once; riding a different one first runs
        /// UnMount.
        /// </summary>
        public void RideMount(int nMountID)
        {
            if (null != MountObj)
            {
                if (MountID > 0 && MountID == nMountID)
                    return;

                UnMount();
            }

            // MountID is written before the table lookup. An unknown id therefore leaves MountID
            // set and IsFittingMount on with no MountObj, and IsOnMount still reports false.
            MountID = nMountID;
            var mountTab = FB_CharMountProvider.Instance.GetDataById(MountID);
            if (mountTab == null)
            {
                return;
            }

            // A new MountPlayer object hosts the Obj_Mount component. InitMount and the sound run
            // only if the factory returned one, while ChangeSize(10) runs either way; UnMount sets
            // the size back to 5.
            var cObj = new GameObject("MountPlayer");
            MountObj = ComponentFactory.Inst.CheckAndCreateComponent<Obj_Mount>(cObj, true);

            if (MountObj != null)
            {
                InitMount(nMountID);
                GameManager.gameManager.SoundManager.PlaySoundEffect(30007, 1f);
            }
            ProjectorManager.Instance.ChangeSize(10);
        }

        private void InitMount(int nMountID)
        {
            if (null == MountObj)
                return;

            var mountTab = FB_CharMountProvider.Instance.GetDataById(nMountID);
            if (mountTab == null)
            {
                return;
            }

            var modelTab = FB_CharModelProvider.Instance.GetDataById(mountTab.ModelId);
            if (modelTab == null)
            {
                return;
            }

            if (!FakeObjNode)
                return;

            MountObj.FirstRide = true;
            MountID = nMountID;

            if (this.m_ObjAnim != null)
            {
                if (m_ObjAnim.m_EffectLogic != null)
                {
                    float offsetY = 0;
                    // Two entries per occupation group, one per sex. MenPai 20 with Sex 2 gives
                    // (2-1)*2+1 = 3. MenPai -1 gives -1/10 = 0 in integer division, so Sex 1
                    // yields -2 and falls back to EffectOffsetY, as does any index at or past
                    // EffecOffsetYListLength.
                    int offIndex = (MenPai / 10 - 1) * 2 + Sex - 1;
                    if (offIndex >= 0 && offIndex < mountTab.EffecOffsetYListLength)
                        offsetY = mountTab.GetEffecOffsetYList(offIndex);
                    else 
                        offsetY = mountTab.EffectOffsetY;
                    m_ObjAnim.m_EffectLogic.SetOffset(new Vector3(mountTab.EffectOffsetX, offsetY, mountTab.EffectOffsetZ));
                    // A PlayerScale other than 1 switches the effect position mode off; UnMount
                    // restores offset zero and mode on.
                    if (mountTab.PlayerScale != 1f)
                    {
                        m_ObjAnim.m_EffectLogic.SetEffectPos(false);
                    }
                }
            }

            // The fake root, the mount model path, ObjManager's fake-mount callback, this object
            // and the row are all handed to ObjManager, which performs the model swap.
            GameManager.Instance.PreLoadMgr.PreloadMountAnim(mountTab);
            ObjManager.Instance.ReloadMountModel(FakeObjModel, modelTab.ResPath,
                ObjManager.Instance.OnAsycLoadFakeMount, this, mountTab);
        }

        public void RideOrUnMount(int nMountID)
        {
            if (nMountID > 0)
            {
                RideMount(nMountID);
            }
            else
            {
                UnMount();
            }
        }

        public void UnMount()
        {
            // Cleared first, so IsOnMount is false and IsFittingMount is off even on the early
            // return below.
            MountID = -1;
            if (null != MountObj)
            {
                if (m_ObjAnim != null)
                {
                    if (m_ObjAnim.m_EffectLogic != null)
                    {
                        m_ObjAnim.m_EffectLogic.SetOffset(Vector3.zero);
                        m_ObjAnim.m_EffectLogic.SetEffectPos(true);
                    }
                }

                // 卸载坐骑
                var modelTr = MountObj.transform.Find("Model");
                // With no Model child under the mount there is nothing to move back, so only the
                // mount object is destroyed.
                if (null == modelTr || null == modelTr.gameObject)
                {
                    DestroyMount(MountObj);
                    MountObj = null;
                    return;
                }

                if (FakeObjModel)
                {
                    // Restores the root to its table offset before the model is reattached.
                    FakeObjModel.transform.localPosition = new Vector3(FakeObjectById.XOffSet, FakeObjectById.YOffSet,
                        FakeObjectById.ZOffset);
                    modelTr.parent = FakeObjModel.transform;
                    // Temporarily renamed to the row id so that the Find below locates the root's
                    // other Model child rather than this one. That old child is detached and
                    // recycled through ABManager, and only then does this one take the name Model.
                    modelTr.name = m_FakeObjectById.Id.ToString();

                    UnBindChildren();

                    var cmpNode = FakeObjModel.transform.Find("Model");
                    if (null != cmpNode)
                    {
                        cmpNode.parent = null;
                        GameManager.gameManager.ABManager.Recycle(cmpNode.gameObject);
                    }
                    modelTr.name = "Model";
                    // Resets the local transform so the model sits at the root's origin, whatever
                    // pose the mount gave it.
                    modelTr.localPosition = Vector3.zero;
                    modelTr.localRotation = Quaternion.identity;
                    modelTr.localScale = Vector3.one;

                    if (!modelTr.gameObject.activeSelf)
                    {
                        modelTr.gameObject.SetActive(true);
                    }
                    // ModelNode now refers to the moved model. The mount is destroyed before
                    // FittingManager's idle animation plays, and PlayAnim stores that id as
                    // m_nAnimaId.
                    ModelNode = modelTr.gameObject;

                    DestroyMount(MountObj);
                    MountObj = null;

                    PlayAnim(FittingManager.Instance.IdleAnimId);
                }

                GameManager.gameManager.SoundManager.PlaySoundEffect(30008, 1f);
            }
            // Runs even when there was no mount, undoing the size of 10 set by RideMount.
            ProjectorManager.Instance.ChangeSize(5);
        }

        public bool IsOnMount()
        {
            // Needs both a positive id and a live MountObj; RideMount with an unknown id sets only
            // the first.
            return MountID > 0 && null != MountObj;
        }

        private Obj_Mount m_MountObj;
        private GameObject m_ModelNode;
        private int m_MountID;

        /// <summary>
        /// Unregisters the component from ComponentFactory, then destroys its GameObject
        /// immediately rather than at frame end, before callers set MountObj to null.
        /// </summary>
        private void DestroyMount(Obj_Mount vMountObj)
        {
            if (vMountObj == null)
            {
                return;
            }
            var cObj = vMountObj.gameObject;
            if (cObj)
            {
                ComponentFactory.Inst.RemoveComponent(vMountObj);
                GameObject.DestroyImmediate(cObj);
            }
        }

        public void UnBindChildren()
        {
        }

        /// <summary>
        /// Hides every active transform under the fake root whose name equals one of the main
        /// player's weapon bind points, using the main player's ShowWeaponModelId whatever this
        /// object shows. Empty bind point names are skipped. GetComponentsInChildren without
        /// arguments returns only active transforms, including the root.
        /// </summary>
        public void HideWeapons()
        {
            var player = Singleton<ObjManager>.Instance.MainPlayer;
            if (player == null)
            {
                return;
            }
            var weaponInfo = FB_WeaponModelProvider.Instance.GetDataById(player.ShowWeaponModelId);
            if (weaponInfo == null)
            {
                return;
            }
            if (m_FakeObjModel == null)
            {
                return;
            }
            for (int i = 0; i < weaponInfo.BindPointListLength; ++i)
            {
                if (!string.IsNullOrEmpty(weaponInfo.GetBindPointList(i)))
                {
                    var transCompents = m_FakeObjModel.GetComponentsInChildren<Transform>();
                    foreach (var transCompent in transCompents)
                    {
                        if (transCompent.name == weaponInfo.GetBindPointList(i))
                        {
                            if (transCompent.gameObject.activeSelf)
                                transCompent.gameObject.SetActive(false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Releases the animation object and its CombineSmrMgr children, the background and the
        /// mount reference, and resets MountID through the setter. The fake root m_FakeObjModel and
        /// the table row are not touched here.
        /// </summary>
        public void Destroy()
        {
            if (m_ObjAnim != null)
            {
                if (ObjAnim.gameObject != null)
                {
                    ComponentFactory.Inst.DestroyChildren<CombineSmrMgr>(ObjAnim.gameObject);
                    GameObject.Destroy(ObjAnim.gameObject);
                }
                ComponentFactory.Inst.RemoveComponent(m_ObjAnim);
                m_ObjAnim = null;
            }
            if (m_FakeObjBackGround != null)
            {
                GameObject.Destroy(m_FakeObjBackGround);
                m_FakeObjBackGround = null;
            }

            if (null != m_MountObj)
            {
                m_MountObj = null;
            }

            MountID = -1;
        }

        /// <summary>
        /// Returns when the row is cleared, so after HideFakeObj(true) or CleanUp no animation
        /// plays.
        /// </summary>
        public void PlayAnim()
        {
            if (m_FakeObjectById == null)
            {
                return;
            }
            PlayAnim(m_nAnimaId);
        }

        public void PlayAnim(int nAnimID)
        {
            if (m_ObjAnim == null)
            {
                return;
            }
            if (m_ObjAnim.AnimLogic == null)
            {
                return;
            }
            // The id is stored only when the animation logic exists, so a call on an unloaded
            // model leaves the replay id unchanged.
            m_nAnimaId = nAnimID;
            m_ObjAnim.AnimLogic.Play(nAnimID);
        }

        /// <summary>
        /// Makes this root the one visible under the shared node, then sets the camera, shadow and
        /// bloom handling from its row.
        /// </summary>
        public void ShowFakeObj()
        {
            GameManager.gameManager.ActiveScene.ShowFakeObj();
            if (m_FakeObjNode == null)
                return;
            // Every child of the node, including any earlier root still waiting for its deferred
            // destroy, is switched off before this root is switched back on.
            Transform trans = m_FakeObjNode.transform;
            for (int i = 0; i < trans.childCount; i++)
            {
                GameObject child = trans.GetChild(i).gameObject;
                if (child.activeSelf)
                {
                    child.SetActive(false);
                }
            }
            if (m_FakeObjModel != null && !m_FakeObjModel.activeSelf)
            {
                m_FakeObjModel.SetActive(true);
            }
            if (m_FakeObjBackGround != null && !m_FakeObjBackGround.activeSelf)
            {
                m_FakeObjBackGround.SetActive(true);
            }
            PlayAnim();

            // The node's parent is treated as the camera holder. Its X rotation comes from
            // CameraRotationX, and if it carries a Camera its field of view comes from
            // CamFieldOfView.
            var camParent = m_FakeObjNode.transform.parent;
            if (camParent != null && m_FakeObjectById != null)
            {
                camParent.localRotation = Quaternion.Euler(m_FakeObjectById.CameraRotationX, 0, 0);
                Camera fakeObjCam = camParent.GetComponent<Camera>();
                if (fakeObjCam != null)
                {
                    fakeObjCam.fieldOfView = m_FakeObjectById.CamFieldOfView;
                }
            }

            // With HasShadow, the shadow plane is tilted by the negated XRotation and placed at
            // the row offsets plus the y and z of FakeObjTrans. For example, offsets (0, -1, 3)
            // with FakeObjTrans at (0, 0.5, 2) give (0, -0.5, 5). The plane stays hidden while
            // FittingManager reports fitting.
            if (ProjectorManager.Instance != null && m_FakeObjectById != null && m_FakeObjectById.HasShadow)
            {
                var shadowTrans = GameManager.gameManager.ActiveScene.FakeObjShadowPlane.transform;
                var tran = GameManager.gameManager.ActiveScene.FakeObjTrans.transform.localPosition;
                if (shadowTrans != null)
                {
                    shadowTrans.localRotation = Quaternion.Euler(-m_FakeObjectById.XRotation, 0, 0);
                    shadowTrans.localPosition = new Vector3(m_FakeObjectById.XOffSet,
                        m_FakeObjectById.YOffSet + tran.y, m_FakeObjectById.ZOffset + tran.z);
                }
                shadowTrans.gameObject.SetActive(!FittingManager.Instance.IsFitting);
                ProjectorManager.Instance.ChangeCamPos(m_FakeObjectById.SCamSize, m_FakeObjectById.SCamXOffset,
                    m_FakeObjectById.SCamZOffset, m_FakeObjectById.SCamYRota);
            }
            else if (ProjectorManager.Instance.ShowFakeObjShadow())
            {
                // With no shadow for this row, the projector camera is reset to the running
                // scene's ShadowRotateX and ShadowRotateY, but only when ShowFakeObjShadow returns
                // true.
                var scene = FB_SceneClassProvider.Instance.GetDataById(GameManager.Instance.RunningScene);
                if (scene != null)
                {
                    ProjectorManager.Instance.ResetCamera(scene.ShadowRotateX, scene.ShadowRotateY);
                }
            }
            CameraEffectManager.instance.HideModblieBloom(GameManager.gameManager.ActiveScene.FakeObjCam);
        }

        /// <summary>
        /// Holds the last value passed to ShowFakeObjModel; nothing else in this class reads it.
        /// </summary>
        public bool bShowFakeObj = true;
        public void ShowFakeObjModel(bool bShow)
        {
            bShowFakeObj = bShow;
            if (m_FakeObjModel != null)
            {
                if (m_FakeObjModel.activeSelf != bShow)
                {
                    m_FakeObjModel.SetActive(bShow);
                }

                // Showing a mounted model plays the mount row's IdleAnimId directly on AnimLogic,
                // bypassing PlayAnim, so m_nAnimaId keeps its previous value.
                if (bShow && IsOnMount())
                {
                    var mountTab = FB_CharMountProvider.Instance.GetDataById(MountID);
                    if (mountTab == null)
                    {
                        return;
                    }

                    m_ObjAnim.AnimLogic.Play(mountTab.IdleAnimId);
                }
            }
        }

        /// <summary>
        /// With bNeedDestroy, the object leaves FakeObjHelper, is destroyed and loses its row.
        /// Without it, only the root and background are hidden, so ShowFakeObj can show them again.
        /// </summary>
        public void HideFakeObj(bool bNeedDestroy = true)
        {
            if (bNeedDestroy)
            {
                FakeObjectHelper helper = GameManager.gameManager.ActiveScene.FakeObjHelper;
                if (helper != null)
                {
                    helper.RemoveFakeObj(this);
                }
            }
            if (m_FakeObjModel != null && m_FakeObjModel.activeSelf)
            {
                m_FakeObjModel.SetActive(false);
            }
            if (m_FakeObjBackGround != null && m_FakeObjBackGround.activeSelf)
            {
                m_FakeObjBackGround.SetActive(false);
            }

            if (bNeedDestroy)
            {
                Destroy();
                m_FakeObjectById = null;
            }
            if (m_FakeObjNode == null)
            {
                GameManager.gameManager.ActiveScene.HideFakeObj();
                return;
            }
            // The scene display is turned off, and Event_OnHideFakeObj fired, only when no child
            // of the node is still active. The root was just deactivated, so any other active
            // child keeps the display shown.
            bool bHideNode = true;
            Transform trans = m_FakeObjNode.transform;
            for (int i = 0; i < trans.childCount; i++)
            {
                if (trans.GetChild(i).gameObject.activeSelf)
                {
                    bHideNode = false;
                    break;
                }
            }
            if (bHideNode)
            {
                GameManager.gameManager.ActiveScene.HideFakeObj();
                CEventManager.Instance.FireEvent(EEventType.Event_OnHideFakeObj);
            }
            else
            {
                GameManager.gameManager.ActiveScene.ShowFakeObj();
            }

            // When bNeedDestroy is true the row has already been set to null, so this shadow reset
            // runs only for a hide that keeps the object.
            if (ProjectorManager.Instance != null && m_FakeObjectById != null)
            {
                var scene = FB_SceneClassProvider.Instance.GetDataById(GameManager.Instance.RunningScene);
                if (scene != null)
                {
                    ProjectorManager.Instance.ResetCamera(scene.ShadowRotateX, scene.ShadowRotateY);
                }
            }
        }

        /// <summary>
        /// Loads a non-player model from its row's ResPath with weapon -1 and no colour list,
        /// passing delFinish as ReloadFakeModel's fifth argument. It requires a main player even
        /// though the model is not one. The list is positional (row id, model row, weapon id,
        /// colour list); longer lists below append object type, knead-face data and hair id in that
        /// order.
        /// </summary>
        private bool InitFakeObjCharModel(GameObject Obj, FB_CharModel charModel, CharModelLoadTask.LoadSingleFinish delFinish = null)
        {
            if (Singleton<ObjManager>.Instance.MainPlayer == null)
            {
                return false;
            }
            List<object> objList = MyListPool<object>.Get();
            objList.Add(FakeObjectById.Id);
            objList.Add(charModel);
            objList.Add((int)-1);
            objList.Add(null);
            bool bValue = ObjManager.ReloadFakeModel(this, charModel.ResPath, objList, null, delFinish);
            // A BGPath of exactly Nil means no background. Any other value is passed to
            // ObjManager.ReloadFakeObjBackGround with this object and the row.
            if (m_FakeObjectById != null && !m_FakeObjectById.BGPath.Equals("Nil"))
            {
                ObjManager.ReloadFakeObjBackGround(this, m_FakeObjectById.BGPath, m_FakeObjectById);
            }
            return bValue;
        }

        /// <summary>
        /// Builds the main player from the player's own ShowFakeObjModelId rather than the row's
        /// model, with ShowFakeWeaponModelId and a pooled copy of AvatarColorInfos. Unlike the
        /// other loaders, it passes delFinish as ReloadFakeModel's fourth argument.
        /// </summary>
        private bool InitFakeObjMainPlayerModel(CharModelLoadTask.LoadSingleFinish delFinish = null)
        {
            var playerData = GameManager.gameManager.PlayerDataPool;
            var player = Singleton<ObjManager>.Instance.MainPlayer;
            if (playerData == null)
            {
                return false;
            }
            if (player == null)
            {
                return false;
            }
            int nCharModelId = player.ShowFakeObjModelId;
            var modelTab = FB_CharModelProvider.Instance.GetDataById(nCharModelId);
            if (modelTab == null)
            {
                return false;
            }
            List<AvatarColorInfo> avatarColorInfos = MyListPool<AvatarColorInfo>.Get();
            avatarColorInfos.AddRange(player.AvatarColorInfos);
            int nWeaponModelId = player.ShowFakeWeaponModelId;
            List<object> objList = MyListPool<object>.Get();
            objList.Add(FakeObjectById.Id);
            objList.Add(modelTab);
            objList.Add(nWeaponModelId);
            objList.Add(avatarColorInfos);
            bool bValue = ObjManager.ReloadFakeModel(this, modelTab.ResPath, objList, delFinish, null);
            if (m_FakeObjectById != null && !m_FakeObjectById.BGPath.Equals("Nil"))
            {
                ObjManager.ReloadFakeObjBackGround(this, m_FakeObjectById.BGPath, m_FakeObjectById);
            }
            return bValue;
        }

        /// <summary>
        /// Takes the model id from the caller and copies occupation and sex from
        /// PlayerDataPool.AttrData. The weapon slot gets ShowFakeWeaponModelId only when
        /// IsDynamicBone is true, otherwise -1. No callback is passed.
        /// </summary>
        private bool InitFakeObjMainPlayerModel(int nCharModelId)
        {
            var playerData = GameManager.gameManager.PlayerDataPool;
            var player = Singleton<ObjManager>.Instance.MainPlayer;
            m_MenPai = playerData.AttrData.MenPai;
            m_Sex = playerData.AttrData.Sex;
            if (playerData == null)
            {
                return false;
            }
            if (player == null)
            {
                return false;
            }
            int nCharModelId1 = nCharModelId;
            var modelTab = FB_CharModelProvider.Instance.GetDataById(nCharModelId1);
            if (modelTab == null)
            {
                return false;
            }
            List<AvatarColorInfo> avatarColorInfos = MyListPool<AvatarColorInfo>.Get();
            avatarColorInfos.AddRange(player.AvatarColorInfos);
            int nWeaponModelId = player.ShowFakeWeaponModelId;
            List<object> objList = MyListPool<object>.Get();
            objList.Add(FakeObjectById.Id);
            objList.Add(modelTab);

            if (GfxLogicBrige.Instance.IsDynamicBone())
            {
                objList.Add(nWeaponModelId);
            }
            else
            {
                objList.Add((int)-1);
            }
            
            objList.Add(avatarColorInfos);

            bool bValue = ObjManager.ReloadFakeModel(this, modelTab.ResPath, objList, null, null);
            if (m_FakeObjectById != null && !m_FakeObjectById.BGPath.Equals("Nil"))
            {
                ObjManager.ReloadFakeObjBackGround(this, m_FakeObjectById.BGPath, m_FakeObjectById);
            }
            return bValue;
        }

        /// <summary>
        /// Same as the one-argument variant, except that delFinish is passed as the fifth
        /// ReloadFakeModel argument; initFakeObject uses this overload for Type_UIShow.
        /// </summary>
        private bool InitFakeObjMainPlayerModel(int nCharModelId, CharModelLoadTask.LoadSingleFinish delFinish = null)
        {
            var playerData = GameManager.gameManager.PlayerDataPool;
            var player = Singleton<ObjManager>.Instance.MainPlayer;
            m_MenPai = playerData.AttrData.MenPai;
            m_Sex = playerData.AttrData.Sex;
            if (playerData == null)
            {
                return false;
            }
            if (player == null)
            {
                return false;
            }
            int nCharModelId1 = nCharModelId;
            var modelTab = FB_CharModelProvider.Instance.GetDataById(nCharModelId1);
            if (modelTab == null)
            {
                return false;
            }
            List<AvatarColorInfo> avatarColorInfos = MyListPool<AvatarColorInfo>.Get();
            avatarColorInfos.AddRange(player.AvatarColorInfos);
            int nWeaponModelId = player.ShowFakeWeaponModelId;
            List<object> objList = MyListPool<object>.Get();
            objList.Add(FakeObjectById.Id);
            objList.Add(modelTab);

            if (GfxLogicBrige.Instance.IsDynamicBone())
            {
                objList.Add(nWeaponModelId);
            }
            else
            {
                objList.Add((int)-1);
            }

            objList.Add(avatarColorInfos);

            bool bValue = ObjManager.ReloadFakeModel(this, modelTab.ResPath, objList, null, delFinish);
            if (m_FakeObjectById != null && !m_FakeObjectById.BGPath.Equals("Nil"))
            {
                ObjManager.ReloadFakeObjBackGround(this, m_FakeObjectById.BGPath, m_FakeObjectById);
            }
            return bValue;
        }

        /// <summary>
        /// Occupation, sex, weapon, colours, knead face and hair all come from
        /// GameManager.OtherPlayerData. The list carries the model row for
        /// OtherPlayerData.ShowModel, but the resource path loaded is the one for the fake row's
        /// CharModelId.
        /// </summary>
        private bool InitFakeObjOtherPlayerModel(FB_FakeObject fakeObject = null, CharModelLoadTask.LoadSingleFinish delFinish = null)
        {
            FB_CharModel modelTab = null;
            List<object> objList = MyListPool<object>.Get();
            OtherPlayerData otherPlayerData = GameManager.gameManager.OtherPlayerData;
            if (otherPlayerData == null)
            {
                return false;
            }

            m_MenPai = otherPlayerData.MenPai;
            m_Sex = otherPlayerData.Sex;
            {
                int nCharModelId = otherPlayerData.ShowModel;
                modelTab = FB_CharModelProvider.Instance.GetDataById(nCharModelId);
            }
            List<AvatarColorInfo> avatarColorInfos = MyListPool<AvatarColorInfo>.Get();
            avatarColorInfos.AddRange(otherPlayerData.AvatarColorInfos);
            objList.Add(FakeObjectById.Id);
            objList.Add(modelTab);
            objList.Add(otherPlayerData.ShowWeapon);
            objList.Add(avatarColorInfos);
            objList.Add(GameDefine_Globe.OBJ_TYPE.OBJ_OTHER_PLAYER);
            objList.Add(otherPlayerData.KneadFaceData);
            objList.Add(otherPlayerData.HairId);

            // Checked after the list is filled, so a missing ShowModel row fails the load.
            if (modelTab == null)
            {
                return false;
            }
            var charTab = FB_CharModelProvider.Instance.GetDataById(fakeObject.CharModelId);
            bool bValue = ObjManager.ReloadFakeModel(this, charTab.ResPath, objList, null, delFinish);
            if (m_FakeObjectById != null && !m_FakeObjectById.BGPath.Equals("Nil"))
            {
                ObjManager.ReloadFakeObjBackGround(this, m_FakeObjectById.BGPath, m_FakeObjectById);
            }
            return bValue;
        }

        /// <summary>
        /// Weapon and colours come from OfflinePlayerData; the model row and the path both come
        /// from the fake row's CharModelId, and there are no knead-face or hair entries. MenPai and
        /// Sex keep the values passed to initFakeObject.
        /// </summary>
        private bool InitFakeObjOfflinePlayerModel(FB_FakeObject fakeObject = null, CharModelLoadTask.LoadSingleFinish delFinish = null)
        {
            FB_CharModel modelTab = null;
            List<object> objList = MyListPool<object>.Get();
            var otherPlayerData = GameManager.gameManager.OfflinePlayerData;
            if (otherPlayerData == null)
            {
                return false;
            }
            List<AvatarColorInfo> avatarColorInfos = MyListPool<AvatarColorInfo>.Get();
            avatarColorInfos.AddRange(otherPlayerData.avatarColorInfos);
            modelTab = FB_CharModelProvider.Instance.GetDataById(fakeObject.CharModelId);
            objList.Add(FakeObjectById.Id);
            objList.Add(modelTab);
            objList.Add(otherPlayerData.WeaponModelID);
            objList.Add(avatarColorInfos);
            objList.Add(GameDefine_Globe.OBJ_TYPE.OBJ_OTHER_PLAYER);
            if (modelTab == null)
            {
                return false;
            }
            var charTab = FB_CharModelProvider.Instance.GetDataById(fakeObject.CharModelId);
            bool bValue = ObjManager.ReloadFakeModel(this, charTab.ResPath, objList, null, delFinish);
            if (m_FakeObjectById != null && !m_FakeObjectById.BGPath.Equals("Nil"))
            {
                ObjManager.ReloadFakeObjBackGround(this, m_FakeObjectById.BGPath, m_FakeObjectById);
            }
            return bValue;
        }

        /// <summary>
        /// Rebuilds the avatar of the NPC the main player has selected, from its m_KingAvatarData.
        /// The cloth, weapon and hair units each go through FB_PlayerSkinBase to a model id, and
        /// any missing unit or row returns false before anything loads.
        /// </summary>
        public bool InitKingNpcModel()
        {
            var mainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
            if (mainPlayer == null)
            {
                return false;
            }
            var selTarget = mainPlayer.SelectTarget as Obj_NPC;
            if (selTarget == null)
            {
                return false;
            }
            var kingAvatarData = selTarget.m_KingAvatarData;
            if (kingAvatarData == null)
            {
                return false;
            }
            m_MenPai = kingAvatarData.MenPai;
            m_Sex = kingAvatarData.Sex;
            //衣服。
            var clothAvatarUnit = kingAvatarData.ClothAvatarUnit;
            if (clothAvatarUnit == null)
            {
                return false;
            }
            var skinInfo = FB_PlayerSkinBaseProvider.Instance.GetDataById(clothAvatarUnit.Id);
            if (skinInfo == null)
            {
                return false;
            }
            var bodyModelInfo = FB_CharModelProvider.Instance.GetDataById(skinInfo.ModelID);
            if (bodyModelInfo == null)
            {
                return false;
            }
            //衣服模型。
            var menpaiInfo = FB_OccupationBaseProvider.Instance.GetDataById(MenPai);
            // The loaded path comes from the occupation row: Sex 2 picks FemaleModel and any other
            // value picks DefaultModel. With no row for MenPai the id is 1100 + MenPai/10, so
            // MenPai 35 gives 1103. The cloth skin's own model row only fills the list's model
            // slot.
            int nClothModelId = -1;
            if (menpaiInfo != null)
            {
                if (kingAvatarData.Sex == 2)
                {
                    nClothModelId = menpaiInfo.FemaleModel;
                }
                else
                {
                    nClothModelId = menpaiInfo.DefaultModel;
                }
            }
            else
            {
                nClothModelId = 1100 + kingAvatarData.MenPai/10;
            }
            var clothModelInfo = FB_CharModelProvider.Instance.GetDataById(nClothModelId);
            if (clothModelInfo == null)
            {
                return false;
            }

            //王座不需要首饰。
            //武器。
            var weaponAvatarUnit = kingAvatarData.WeaponAvatarUnit;
            if (weaponAvatarUnit == null)
            {
                return false;
            }
            skinInfo = FB_PlayerSkinBaseProvider.Instance.GetDataById(weaponAvatarUnit.Id);
            if (skinInfo == null)
            {
                return false;
            }
            int nWeaponModelId = skinInfo.ModelID;
            //发吧。
            var hairAvatarUnit = kingAvatarData.HairAvatarUnit;
            if (hairAvatarUnit == null)
            {
                return false;
            }
            skinInfo = FB_PlayerSkinBaseProvider.Instance.GetDataById(hairAvatarUnit.Id);
            if (skinInfo == null)
            {
                return false;
            }
            int nHairModelId = skinInfo.ModelID;
            
            // Three colour entries, in cloth, weapon and hair order.
            List<AvatarColorInfo> avatarColorInfos = MyListPool<AvatarColorInfo>.Get();
            avatarColorInfos.Add(FittingTool.GetAvatarColorInfo(clothAvatarUnit));
            avatarColorInfos.Add(FittingTool.GetAvatarColorInfo(weaponAvatarUnit));
            avatarColorInfos.Add(FittingTool.GetAvatarColorInfo(hairAvatarUnit));

            List<object> objList = MyListPool<object>.Get();
            objList.Add(FakeObjectById.Id);
            objList.Add(bodyModelInfo);
            objList.Add(nWeaponModelId);
            objList.Add(avatarColorInfos);
            objList.Add(GameDefine_Globe.OBJ_TYPE.OBJ_OTHER_PLAYER);
            // Uses the knead-face data passed to initFakeObject rather than the avatar data, and
            // forwards no callback.
            objList.Add(m_KneadFaceData);
            objList.Add(nHairModelId);

            bool bValue = ObjManager.ReloadFakeModel(this, clothModelInfo.ResPath, objList, null, null);
            if (m_FakeObjectById != null && !m_FakeObjectById.BGPath.Equals("Nil"))
            {
                ObjManager.ReloadFakeObjBackGround(this, m_FakeObjectById.BGPath, m_FakeObjectById);
            }
            return bValue;
        }

        /// <summary>
        /// Follows the same build as InitKingNpcModel, but the avatar is the guild battle
        /// champion's LeaderAvatarData and delFinish is forwarded.
        /// </summary>
        public bool InitGuildLeaderModel(CharModelLoadTask.LoadSingleFinish delFinish)
        {
            if (Singleton<ObjManager>.Instance.MainPlayer == null)
            {
                return false;
            }
            // The main player check only requires that one exists; the avatar itself is read
            // through GuildManager.GuildBattle.Champion.
            var kingAvatarData = GameManager.gameManager.GuildManager.GuildBattle.Champion.LeaderAvatarData;
            if (kingAvatarData == null)
            {
                return false;
            }
            m_MenPai = kingAvatarData.MenPai;
            m_Sex = kingAvatarData.Sex;
            //衣服。
            var clothAvatarUnit = kingAvatarData.ClothAvatarUnit;
            if (clothAvatarUnit == null)
            {
                return false;
            }
            var skinInfo = FB_PlayerSkinBaseProvider.Instance.GetDataById(clothAvatarUnit.Id);
            if (skinInfo == null)
            {
                return false;
            }
            var bodyModelInfo = FB_CharModelProvider.Instance.GetDataById(skinInfo.ModelID);
            if (bodyModelInfo == null)
            {
                return false;
            }
            //衣服模型。
            int nClothModelId = -1;
            // The occupation lookup rounds MenPai down to a multiple of ten, so 35 becomes 30. Sex
            // 1 picks DefaultModel and any other value picks FemaleModel, the opposite default to
            // the king loader: Sex 0 gives FemaleModel here but DefaultModel there. With no
            // occupation row the id stays -1 before the lookup.
            var menpaiInfo = FB_OccupationBaseProvider.Instance.GetDataById(kingAvatarData.MenPai / 10 * 10);
            if (menpaiInfo != null)
            {
                if (kingAvatarData.Sex == 1)
                {
                    nClothModelId = menpaiInfo.DefaultModel;
                }
                else
                {
                    nClothModelId = menpaiInfo.FemaleModel;
                }
            }
            var clothModelInfo = FB_CharModelProvider.Instance.GetDataById(nClothModelId);
            if (clothModelInfo == null)
            {
                return false;
            }
            //会长不需要首饰。
            //武器。
            var weaponAvatarUnit = kingAvatarData.WeaponAvatarUnit;
            if (weaponAvatarUnit == null)
            {
                return false;
            }
            skinInfo = FB_PlayerSkinBaseProvider.Instance.GetDataById(kingAvatarData.WeaponAvatarUnit.Id);
            if (skinInfo == null)
            {
                return false;
            }
            int nWeaponModelId = skinInfo.ModelID;
            //发吧。
            var hairAvatarUnit = kingAvatarData.HairAvatarUnit;
            if (hairAvatarUnit == null)
            {
                return false;
            }
            skinInfo = FB_PlayerSkinBaseProvider.Instance.GetDataById(kingAvatarData.HairAvatarUnit.Id);
            if (skinInfo == null)
            {
                return false;
            }
            int nHairModelId = skinInfo.ModelID;

            List<AvatarColorInfo> avatarColorInfos = MyListPool<AvatarColorInfo>.Get();
            avatarColorInfos.Add(FittingTool.GetAvatarColorInfo(clothAvatarUnit));
            avatarColorInfos.Add(FittingTool.GetAvatarColorInfo(weaponAvatarUnit));
            avatarColorInfos.Add(FittingTool.GetAvatarColorInfo(hairAvatarUnit));

            List<object> objList = MyListPool<object>.Get();
            objList.Add(FakeObjectById.Id);
            objList.Add(bodyModelInfo);
            objList.Add(nWeaponModelId);
            objList.Add(avatarColorInfos);
            objList.Add(GameDefine_Globe.OBJ_TYPE.OBJ_OTHER_PLAYER);
            // The knead face comes from the leader's own avatar data.
            objList.Add(kingAvatarData.KneadFaceFinalData);
            objList.Add(nHairModelId);

            bool bValue = ObjManager.ReloadFakeModel(this, clothModelInfo.ResPath, objList, null, delFinish);
            if (m_FakeObjectById != null && !m_FakeObjectById.BGPath.Equals("Nil"))
            {
                ObjManager.ReloadFakeObjBackGround(this, m_FakeObjectById.BGPath, m_FakeObjectById);
            }
            return bValue;
        }

        /// <summary>
        /// Chooses between the player and the player's partner for a marriage display and loads the
        /// occupation model for the chosen sex. m_MenPai must already hold the occupation id set by
        /// initFakeObject. No background is loaded.
        /// </summary>
        private bool InitMarryModel(FB_FakeObject nFakeTab, int nHairId,
            CharModelLoadTask.LoadSingleFinish delFinish = null)
        {
            if (nFakeTab == null)
                return false;
            var menpaiInfo = FB_OccupationBaseProvider.Instance.GetDataById(m_MenPai);
            if (menpaiInfo == null)
            {
                return false;
            }
            var bodyModelInfo = FB_CharModelProvider.Instance.GetDataById(nFakeTab.CharModelId);
            if (bodyModelInfo == null)
            {
                return false;
            }
            int nSex = -1;
            List<AvatarColorInfo> avatarColorInfos = MyListPool<AvatarColorInfo>.Get();
            // The partner branch runs when the occupation groups differ (MenPai/10, so 31 and 21
            // give 3 and 2) or when m_KneadFaceData == the partner's knead-face data. Sex is then
            // the opposite of the player's, and the colours are PartnerHairInfo alone, or a null
            // list when there is none. Otherwise sex is the player's, and the colours are the main
            // player's RealAvatarColorInfos entries whose ModelId equals nHairId.
            if (m_MenPai/10 != GameManager.Instance.PlayerDataPool.AttrData.MenPai/10 || m_KneadFaceData == GameManager.gameManager.PlayerDataPool.PartnerKneadfaceData)
            {
                if (GameManager.Instance.PlayerDataPool.AttrData.Sex == 1)
                {
                    nSex = 2;
                }
                else
                {
                    nSex = 1;
                }
                if (GameManager.Instance.PlayerDataPool.PartnerHairInfo == null)
                {
                    avatarColorInfos = null;
                }
                else
                {
                    avatarColorInfos.Add(GameManager.Instance.PlayerDataPool.PartnerHairInfo);   
                }
            }
            else
            {
                nSex = GameManager.Instance.PlayerDataPool.AttrData.Sex;
                for (int i = 0; i < Singleton<ObjManager>.Instance.MainPlayer.RealAvatarColorInfos.Count; i++)
                {
                    if (Singleton<ObjManager>.Instance.MainPlayer.RealAvatarColorInfos[i].ModelId == nHairId)
                    {
                        avatarColorInfos.Add(Singleton<ObjManager>.Instance.MainPlayer.RealAvatarColorInfos[i]);
                    }
                }
            }
            m_Sex = nSex;
            FB_CharModel charModelTab = null;
            // Only sex 1 and 2 map to a model. Any other value leaves charModelTab null, and the
            // pooled list is returned to MyListPool before returning false.
            if (nSex == 1)
            {
                charModelTab = FB_CharModelProvider.Instance.GetDataById(menpaiInfo.DefaultModel);
            }
            else if (nSex == 2)
            {
                charModelTab = FB_CharModelProvider.Instance.GetDataById(menpaiInfo.FemaleModel);
            }
            if (charModelTab == null)
            {
                MyListPool<AvatarColorInfo>.Recycle(avatarColorInfos);
                return false;
            }

            List<object> objList = MyListPool<object>.Get();
            objList.Add(nFakeTab.Id);
            objList.Add(bodyModelInfo);
            // The weapon slot is -1. The body row from nFakeTab.CharModelId fills the model slot,
            // while the path comes from charModelTab.
            objList.Add(-1);
            objList.Add(avatarColorInfos);
            objList.Add(GameDefine_Globe.OBJ_TYPE.OBJ_OTHER_PLAYER);
            objList.Add(m_KneadFaceData);
            objList.Add(nHairId);
            return ObjManager.ReloadFakeModel(this, charModelTab.ResPath, objList, null, delFinish);
        }

        /// <summary>
        /// Stores the counts without refreshing any visuals; the star effect is applied the next
        /// time InitFakeObjWeapon or ChangeModel runs.
        /// </summary>
        public void ChangeStarCount(int nOldStarCount, int nNowStarCount)
        {
            m_OldStarCount = nOldStarCount;
            m_StarCount = nNowStarCount;
        }

        /// <summary>
        /// Loads each resource path of the weapon row at its bind point, skipping any path that
        /// contains nil or Nil, then applies the star-count effect to Obj using the stored counts
        /// and MenPai.
        /// </summary>
        public void InitFakeObjWeapon(GameObject Obj, int nWeaponId, List<AvatarColorInfo> vList)
        {
            var weaponTab = FB_WeaponModelProvider.Instance.GetDataById(nWeaponId);
            if (weaponTab == null)
            {
                return;
            }
            bool placeholderWeapon = false; // .所有武器都用了占位模型
            for (int i = 0; i < weaponTab.ResPathListLength; i++)
            {
                // Paths and bind points are paired by the same index i.
                if (weaponTab.GetResPathList(i).Contains("nil") || weaponTab.GetResPathList(i).Contains("Nil"))
                {
                    if (i == (weaponTab.ResPathListLength - 1))
                    {
                        placeholderWeapon = true;
                    }
                }
                else
                {
                    LoadWeapon(Obj, weaponTab.GetResPathList(i), weaponTab.GetBindPointList(i), weaponTab.Scale,
                        weaponTab.SoundId, nWeaponId, vList, placeholderWeapon);
                }
            }
            // Runs after the loop whether or not any path was loaded.
            Utils.OnEquipStarCountChange(Obj, OldStarCount, StarCount, MenPai);
        }

        /// <summary>
        /// Applies the change from OldActivityAvatarId to NewActivityAvatarId to Obj through Utils.
        /// </summary>
        public void InitFakeObjActivityAvatar(GameObject Obj)
        {
            Utils.OnActivityAvatarChange(Obj, OldActivityAvatarId, NewActivityAvatarId);
        }

        /// <summary>
        /// Player variant of the same change, through a separate Utils call.
        /// </summary>
        public void InitFakeObjPlayerActivityAvatar(GameObject Obj)
        {
            Utils.OnPlayerActivityAvatarChange(Obj, OldActivityAvatarId, NewActivityAvatarId);
        }

        /// <summary>
        /// Other-player variant; only the new id is passed.
        /// </summary>
        public void InitFakeObjOtherPlayerActivityAvatar(GameObject Obj)
        {
            Utils.OnOtherPlayerActivityAvatarChange(Obj, NewActivityAvatarId);
        }

        /// <summary>
        /// Applies the change on the fake root and records nNew as the old id, so the next change
        /// starts from it; NewActivityAvatarId is left unchanged.
        /// </summary>
        public void ChangeFakeObjActivityAvator(int nOld, int nNew)
        {
            Utils.OnActivityAvatarChange(m_FakeObjModel, nOld, nNew);
            OldActivityAvatarId = nNew;
        }

        /// <summary>
        /// Needs a main player. Packs bind point, scale, sound id, weapon id and colour list, in
        /// that order, as the positional list for ObjManager.ReloadWeapon, with no callback.
        /// </summary>
        private void LoadWeapon(GameObject Obj, string szResName, string szBindPoint,
            float fWeaponScale, int nSoundId, int nWeaponId, List<AvatarColorInfo> vInfos, bool bFalg)
        {
            if (Singleton<ObjManager>.Instance.MainPlayer == null)
            {
                return;
            }
            List<object> objList = MyListPool<object>.Get();
            objList.Add(szBindPoint);
            objList.Add(fWeaponScale);
            objList.Add(nSoundId);
            objList.Add(nWeaponId);
            objList.Add(vInfos);
            if (!bFalg)
            {
                Singleton<ObjManager>.GetInstance().ReloadWeapon(Obj, szResName, null, objList);
            }
            else
            {
                Singleton<ObjManager>.GetInstance().ReloadWeapon(Obj, szResName, null, objList);
            }
        }

        /// <summary>
        /// 打造系统会用到这个函数
        /// </summary>
        /// <param name="EquipPoint"></param>
        public void ChangeModel(EEquipPoint EquipPoint)
        {
            // Needs the node. HEAD rebuilds the whole object as MainPlayer with the stored MenPai
            // and star counts, then reapplies the star effect. WEAPON reloads weapons from the
            // main player's ShowWeaponModelId and RealAvatarColorInfos. Any other point only
            // reapplies the star effect.
            if (m_FakeObjNode == null)
            {
                return;
            }
            if (EquipPoint != EEquipPoint.HEAD && EquipPoint != EEquipPoint.WEAPON)
            {
                Utils.OnEquipStarCountChange(m_FakeObjModel, OldStarCount, StarCount, MenPai);
            }
            else if (EquipPoint == EEquipPoint.HEAD)
            {
                // The remaining defaults reset the activity avatar ids to -1 and select
                // Type_UIShow with a null callback.
                initFakeObject(m_FakeObjectById.Id, m_FakeObjNode, GameDefine_Globe.EFakeObjType.MainPlayer, -1, -1,
                    MenPai, StarCount, OldStarCount);
                Utils.OnEquipStarCountChange(m_FakeObjModel, OldStarCount, StarCount, MenPai);
            }
            else
            {
                Obj_MainPlayer player = Singleton<ObjManager>.Instance.MainPlayer;
                if (player == null)
                {
                    return;
                }
                int nWeaponId = player.ShowWeaponModelId;
                List<AvatarColorInfo> avatarColorInfos = MyListPool<AvatarColorInfo>.Get();
                avatarColorInfos.AddRange(player.RealAvatarColorInfos);
                InitFakeObjWeapon(m_FakeObjModel, nWeaponId, avatarColorInfos);
            }
            
        }

        public void SetAutoRotate(bool bRotate)
        {
            m_bAutoRotate = bRotate;
        }

        /// <summary>
        /// Puts the root back at the row's offset, rotation and uniform Scale. Only the row is
        /// checked, so the root must already exist.
        /// </summary>
        public void ResetPosition()
        {
            if (m_FakeObjectById == null)
            {
                return;
            }
            m_FakeObjModel.transform.localPosition = new Vector3(m_FakeObjectById.XOffSet, m_FakeObjectById.YOffSet,
                m_FakeObjectById.ZOffset);
            m_FakeObjModel.transform.localRotation = Quaternion.Euler(m_FakeObjectById.XRotation,
                m_FakeObjectById.YRotation, m_FakeObjectById.ZRotation);
            m_FakeObjModel.transform.localScale = new Vector3(m_FakeObjectById.Scale, m_FakeObjectById.Scale,
                m_FakeObjectById.Scale);
        }

        /// <summary>
        /// Destroy, and with it the background's destruction, runs only when m_ObjAnim is set. The
        /// root GameObject is dereferenced here, not destroyed.
        /// </summary>
        public void CleanUp()
        {
            if (m_ObjAnim != null)
            {
                Destroy();
            }
            m_ObjAnim = null;
            m_FakeObjNode = null;
            m_FakeObjModel = null;
            m_FakeObjBackGround = null;
            m_FakeObjectById = null;
            m_bAutoRotate = false;
            m_nAnimaId = -1;
        }

        /// <summary>
        /// Only sets PlayLeisure; this class takes no other action on it.
        /// </summary>
        public void PlayLeisureAnim(bool bPlay = true)
        {
            PlayLeisure = bPlay;
        }

        /// <summary>
        /// Forwards the update to m_RotateLogic when one is assigned and does nothing otherwise.
        /// </summary>
        public void MyUpdate()
        {
            if (m_RotateLogic != null)
            {
                m_RotateLogic.MyUpdate();
            }
        }

        //摇摆逻辑
        public RotateFakeObject m_RotateLogic;
    }
}
