/*
 * Keeps the state of a try-on screen and drives a preview model of the player. Two nine-slot
 * arrays, indexed by the EFittingType value, hold the worn id and the previewed id of each slot,
 * with -1 meaning an empty try slot. ShowFittingUI can set a try id and then opens the screen;
 * InitParams(false) and RefreshTryIds enter fitting mode and build or reshow the FakeObject.
 * ReloadFittingModel and the colour methods then apply each slot's id to the fake object or to the
 * main player. Reset and ResetAllState put the worn ids back, and ShowFittingCamera and
 * CloseFittingCamera save and restore the camera around the session.
 */
using Common;
using Common.ConfigData;
using Common.EntityDataCenter;
using Common.ExtensionMethod;
using Common.Utils;
using DG.Tweening;
using Games.AnimProxy;
using Games.Chat.UI;
using Games.FakeObject;
using Games.GlobeDefine;
using Games.LogicObj;
using Games.UI;
using LuaInterface;
using Snapshot;
using Snapshot.OperationInfo;
using Snapshot.SnapshotCheckersV5;
using System;
using System.Collections.Generic;
using UnityEngine;
using Shark;

/// <summary>
/// Status_Count is 5 while Status_Custom is 6, so a loop bounded by Status_Count never reaches the
/// custom palette.
/// </summary>
public enum EPaletteStatus
{
    Status_Recommend = 0,
    Status_MyDyeing = 1,
    Status_Price = 2,
    Status_LowMoney = 3,
    Status_Collection = 4,
    Status_Count = 5,
    Status_Custom = 6 // added: the custom palette that FittingDyeLogic names
}

/// <summary>
/// Count is 3 and Dye is 4, so a range check against Count leaves out the dye view.
/// </summary>
public enum EFittingViewStatus
{
    Fitting = 0,
    Suit = 1,
    List = 2,
    Count = 3,
    Dye = 4 // added: the dye view that FittingMainLogic / FittingDesc name
}

/// <summary>
/// Hair is 5 but Count is 2, so Count is not one past the largest value and a check against Count
/// excludes Hair.
/// </summary>
public enum EDyeType
{
    Cloth = 0,
    Weapon = 1,
    Hair = 5,
    Count = 2
}

public class FittingManager : Singleton<FittingManager>
{
    /// <summary>
    /// Previewed id per slot, indexed by (int)EFittingType; -1 means nothing is being tried.
    /// RefreshTryIds and CleanTryId hard-code the same length of 9.
    /// </summary>
    private int[] m_nTryIds = new int[9];
    /// <summary>
    /// Worn id per slot, filled through SetEquipId. CleanUp does not touch this array, so every
    /// slot reads 0, not -1, until it is set.
    /// </summary>
    private int[] m_nEquipIds = new int[9];
    /// <summary>
    /// Mount model id taken from the fake object in UpdateFittingId; Reset copies it back into
    /// m_TryMountModelId and HasChanged compares the two.
    /// </summary>
    private int m_CachedMountId = -1;
    /// <summary>
    /// Model id of the mount or team ship now shown, from the PetMount ModelID or TeamShip
    /// CharMountID; -1 when nothing is ridden.
    /// </summary>
    private int m_TryMountModelId = -1;
    public int TryMountModelId
    {
        get { return m_TryMountModelId; }

        set { m_TryMountModelId = value; }
    }
    /// <summary>
    /// Last angle pair sent to the camera by SetFittingParams, used there to skip re-applying an
    /// unchanged angle; CloseFittingCamera zeroes it.
    /// </summary>
    private float m_fCachedXAngle = 0;
    private float m_fCachedYAngle = 0;
    /// <summary>
    /// Main player's camera angles captured by ShowFittingCamera and handed back by
    /// CloseFittingCamera.
    /// </summary>
    private float m_MainPlayerXAngle = 0;
    private float m_MainPlayerYAngle = 0;
    private bool m_Cached3D = false;
    /// <summary>
    /// Camera distance captured by ShowFittingCamera; stays -1 until the camera has been shown
    /// once.
    /// </summary>
    public float m_fCachedCameraDistance = -1;

    /// <summary>
    /// Tab and slot selection of the screen. ResetTabSelect and CleanUp set it to Recommend,
    /// Fitting, Cloth and EFT_CLOTH.
    /// </summary>
    public EPaletteStatus CurrentPaletteStatus;
    public EFittingViewStatus CurrentFittingViewStatus;
    public EDyeType CurrentDyeType;
    public Shark.EFittingType CurrentFittingType;
    public FittingNode CurrentFittingNode;
    /// <summary>
    /// Colour, colour id and option copied from one AvatarPartUnit by SetCacheColor; all three are
    /// -1 after ClearCacheColor.
    /// </summary>
    public int CacheColor = -1;
    public bool bChangeEffect = false;

    public int CacheColorId = -1;
    public int CacheColorOpt = -1;

    /// <summary>
    /// Animation ids picked by InitParams from the flying state; IdleAnimId is handed to the fake
    /// object when CreateFakeObj builds it.
    /// </summary>
    public int IdleAnimId = -1;
    public int XiuXianAniamId = -1;

    FakeObject m_Fakeobj = null;

    public FakeObject Fakeobj
    {
        get { return m_Fakeobj; }
    }

    /// <summary>
    /// Decides whether the Change*Color methods paint the fake object (true) or the main player
    /// (false); InitParams mirrors it into GfxLogicBrige.
    /// </summary>
    public bool IsFitting = false;
    public bool IsNeedReset = false;
    public bool Flying = false;

    /// <summary>
    /// When set, the next InitFakeObj that reuses an existing model reloads the hair from the worn
    /// id and then clears the flag.
    /// </summary>
    public bool bKneadface = false;

    /// <summary>
    /// Read from AvatarData on every access; nothing is stored here.
    /// </summary>
    public List<Shark.AvatarColorInfo> FittingDyeInfos
    {
        get { return GameManager.gameManager.PlayerDataPool.AvatarData.GetUIAvatarInfo(); }
    }


    private int m_curRoleModelId = -1;

    /// <summary>
    /// CleanUp runs here so every try slot starts at -1.
    /// </summary>
    public FittingManager()
    {
        CleanUp();
    }


    /// <summary>
    /// With bRevert false, enters fitting mode: flying gives animation ids 37 and 210, otherwise 0
    /// and 4. With bRevert true, leaves it and sets both ids back to -1. CreateFakeObj reads
    /// IdleAnimId, so this must run before the preview model is first built for the flying pose to
    /// apply.
    /// </summary>
    public void InitParams(bool bRevert)
    {
        if (!bRevert)
        {
            IsFitting = true;
            GfxLogicBrige.Instance.IsFitting = true;
            IsNeedReset = false;
            Flying = Singleton<ObjManager>.Instance.MainPlayer.IsFlying;
            IdleAnimId = Flying ? 37 : 0;

            XiuXianAniamId = Flying ? 210 : 4;
        }
        else
        {
            IsFitting = false;
            GfxLogicBrige.Instance.IsFitting = false;
            IsNeedReset = true;
            Flying = false;
            IdleAnimId = -1;
            XiuXianAniamId = -1;
        }

    }

    /// <summary>
    /// A null unit leaves the cached colour as it was.
    /// </summary>
    public void SetCacheColor(AvatarPartUnit vUnit)
    {
        if (vUnit == null)
            return;
        CacheColor = vUnit.Color;
        CacheColorId = vUnit.ColorId;
        CacheColorOpt = (int)vUnit.ColorOpt;
    }

    public void ClearCacheColor()
    {
        CacheColor = -1;
        CacheColorId = -1;
        CacheColorOpt = -1;
    }

    /// <summary>
    /// Order matters. InitParams(true) clears IsFitting first, so the colour calls inside
    /// Reset(true) paint the main player rather than the preview. CleanTryId then wipes the try ids
    /// that Reset had just copied from the worn ids.
    /// </summary>
    public void ResetAllState()
    {
        ResetTabSelect();

        InitParams(true);
        Reset(true);
        CleanTryId();
        ClearCacheColor();
    }

    /// <summary>
    /// Covers three cases. With no FakeObject it creates one and builds its model. With an object
    /// but no model it rebuilds the model. Otherwise it reuses the model: it snaps the camera,
    /// shows the object and, if bKneadface is set, reloads the worn hair.
    /// </summary>
    private void InitFakeObj()
    {
        if (null == m_Fakeobj)
        {
            m_Fakeobj = new FakeObject();
            CreateFakeObj();
        }
        else
        {
            if (m_Fakeobj.FakeObjModel == null)
            {
                CreateFakeObj();
            }
            else
            {
                // needSetMask is false, so reshowing the model leaves the hide masks of other
                // objects as they are.
                ShowFittingCamera(-1f, true, -0.6f, false);
                m_Fakeobj.ShowFakeObj();
                if (bKneadface == true)
                {
                    ReloadFittingModel(Shark.EFittingType.EFT_HAIR, GetEquipId(Shark.EFittingType.EFT_HAIR), false);
                    SetTryId(Shark.EFittingType.EFT_HAIR, GetEquipId(Shark.EFittingType.EFT_HAIR));
                    bKneadface = false;
                }
            }
        }
    }

    /// <summary>
    /// Builds the preview from the player's class and sex. For example, MenPai 3 and Sex 2 give
    /// (3*100+1)*1000 + (2-1) = 301001. The wing is the tried wing when one is set, otherwise the
    /// wing the player owns.
    /// </summary>
    private void CreateFakeObj()
    {
        int MenpaiId = GameManager.gameManager.PlayerDataPool.AttrData.MenPai;
        int nModelID = (MenpaiId * 100 + 1) * 1000 + (GameManager.gameManager.PlayerDataPool.AttrData.Sex - 1);

        int nFittingWingId = GetTryId(Shark.EFittingType.EFT_WING);
        if (nFittingWingId == -1)
        {
            nFittingWingId = GameManager.gameManager.PlayerDataPool.WingData.WingId;
        }

        m_Fakeobj.initFakeObject(
        nModelID,
        GameManager.gameManager.ActiveScene.FakeObjTrans, GameDefine_Globe.EFakeObjType.MainPlayer,
        IdleAnimId, nFittingWingId, MenpaiId, GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipStarCount(),
        GameManager.gameManager.PlayerDataPool.OldStarCount,
        -1, GameManager.gameManager.PlayerDataPool.ActivityAvatarData.CurActiveActivityAvatarId,
        Games.GlobeDefine.EFakeObjActivityAvatarType.Type_UIShow, null, null, -1, GameManager.gameManager.PlayerDataPool.AttrData.Sex);
    }

    /// <summary>
    /// Fills every empty try slot from the worn ids, then builds or reshows the preview. SetTryId
    /// clears the opposite mount or team-ship slot. So when both worn ids are not -1 and the later
    /// of the two slots starts empty, that later slot keeps its id and the earlier one ends at -1.
    /// </summary>
    public void RefreshTryIds()
    {
        for (int i = 0; i < 9; i++)
        {
            Shark.EFittingType eFittingType = (Shark.EFittingType)i;
            if (GetTryId(eFittingType) == -1)
            {
                SetTryId(eFittingType, GetEquipId(eFittingType));
            }
        }

        if (GetTryId(Shark.EFittingType.EFT_HAIR) == -1)
        {
            SetTryId(Shark.EFittingType.EFT_HAIR, GetEquipId(Shark.EFittingType.EFT_HAIR));
        }

        // Runs after the try ids are filled, because CreateFakeObj reads the tried wing.
        InitFakeObj();
    }

    /// <summary>
    /// Revert uses this to choose between reloading a slot and only recolouring it.
    /// </summary>
    private bool IsTryEqualWithEquip(Shark.EFittingType eFittingType)
    {
        return GetTryId(eFittingType) == GetEquipId(eFittingType);
    }

    /// <summary>
    /// Judges by CurrentFittingType alone. Wing and team ship compare ids only. Weapon, cloth and
    /// hair also report a dye change through the part unit, and a null unit with equal ids counts
    /// as unchanged. Mount also compares the cached and previewed mount model. Any other type
    /// returns false.
    /// </summary>
    public bool HasChanged(AvatarPartUnit vPartUnit)
    {
        switch (CurrentFittingType)
        {
            case Shark.EFittingType.EFT_WING:
            case Shark.EFittingType.EFT_TEAMSHIP:
                return GetTryId(CurrentFittingType) != GetEquipId(CurrentFittingType);
            case Shark.EFittingType.EFT_WEAPON:
            case Shark.EFittingType.EFT_CLOTH:
            case Shark.EFittingType.EFT_HAIR:
                if (GetTryId(CurrentFittingType) != GetEquipId(CurrentFittingType))
                    return true;
                if (vPartUnit != null)
                    return vPartUnit.IsChanged();
                break;
            case Shark.EFittingType.EFT_MOUNT:
                {
                    if (m_CachedMountId != m_TryMountModelId)
                        return true;

                    if (GetTryId(CurrentFittingType) != GetEquipId(CurrentFittingType))
                        return true;
                }
                break;
        }
        return false;
    }

    /// <summary>
    /// An index outside the array is ignored without error.
    /// </summary>
    public void SetEquipId(Shark.EFittingType eFittingType, int nCurrentId)
    {
        int nFittingType = (int)eFittingType;
        if (nFittingType >= 0 && nFittingType < m_nEquipIds.Length)
            m_nEquipIds[nFittingType] = nCurrentId;
    }

    /// <summary>
    /// Returns -1 for an out-of-range type, the same value an empty try slot holds.
    /// </summary>
    public int GetEquipId(Shark.EFittingType eFittingType)
    {
        int nFittingType = (int)eFittingType;
        if (nFittingType >= 0 && nFittingType < m_nEquipIds.Length)
            return m_nEquipIds[nFittingType];
        return -1;
    }

    public int GetTryId(Shark.EFittingType eFittingType)
    {
        int nFittingType = (int)eFittingType;
        if (nFittingType >= 0 && nFittingType < m_nTryIds.Length)
            return m_nTryIds[nFittingType];
        return -1;
    }

    /// <summary>
    /// 同一类型进行试穿时，重置其他试穿的模型Id
    /// </summary>
    public void SetTryId(Shark.EFittingType eFittingType, int nTryId)
    {
        int nFittingType = (int)eFittingType;
        if (nFittingType >= 0 && nFittingType < m_nEquipIds.Length && nTryId != m_nTryIds[nFittingType])
        {
            m_nTryIds[nFittingType] = nTryId;

            if (eFittingType == Shark.EFittingType.EFT_TEAMSHIP && nTryId != -1)
            {
                m_nTryIds[(int)Shark.EFittingType.EFT_MOUNT] = -1;
            }
            if (eFittingType == Shark.EFittingType.EFT_MOUNT && nTryId != -1)
            {
                m_nTryIds[(int)Shark.EFittingType.EFT_TEAMSHIP] = -1;
            }
        }
    }

    /// <summary>
    /// nMotifyId is a skin id for cloth, weapon and hair, a mount id, a team-ship id or a wing id,
    /// depending on the slot. Nothing happens without a main player, or for a slot not listed
    /// below.
    /// </summary>
    public void ReloadFittingModel(Shark.EFittingType eFittingType, int nMotifyId, bool bRevert = false)
    {
        Obj_MainPlayer vObjMainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
        if (vObjMainPlayer == null)
            return;

        switch (eFittingType)
        {
            case Shark.EFittingType.EFT_CLOTH:
                ReloadCloth(vObjMainPlayer, nMotifyId, bRevert);
                break;
            case Shark.EFittingType.EFT_MOUNT:
                ReloadMount(vObjMainPlayer, nMotifyId);
                break;
            case Shark.EFittingType.EFT_TEAMSHIP:
                ReloadTeamShip(vObjMainPlayer, nMotifyId);
                break;
            case Shark.EFittingType.EFT_WEAPON:
                ReloadWeapon(vObjMainPlayer, nMotifyId, bRevert);
                break;
            case Shark.EFittingType.EFT_WING:
                ReloadWing(vObjMainPlayer, nMotifyId, bRevert);
                break;
            case Shark.EFittingType.EFT_HAIR:
                ReloadHair(vObjMainPlayer, nMotifyId, bRevert);
                break;
        }
    }

    /// <summary>
    /// Does not touch the fake object directly. It only fires Event_ChangeClothing with the skin's
    /// model id. m_curRoleModelId is recorded even when the skin lookup fails.
    /// </summary>
    private void ReloadCloth(Obj_MainPlayer vObjMainPlayer, int nFittingClothId, bool bRevert)
    {
        Shark.FB_PlayerSkinBase vPlayerSkinBase = FB_PlayerSkinBaseProvider.Instance.GetDataById(nFittingClothId);

        m_curRoleModelId = nFittingClothId;

        if (vPlayerSkinBase != null)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_ChangeClothing, true, vPlayerSkinBase.ModelID, KneadFaceDataType.Cloth);
        }
    }

    /// <summary>
    /// Async-load callback; param1 carries the revert flag. If the preview is mounted it rides
    /// again, on the tried mount or on the worn one when reverting, otherwise it is dismounted.
    /// </summary>
    private void AsyncLoadFittingClothOver(string name, UnityEngine.GameObject obj, object param1, object param2, object param3)
    {
        bool bRevert = Convert.ToBoolean(param1);

        if (m_Fakeobj != null)
        {
            if (m_Fakeobj.IsOnMount())
            {
                if (!bRevert)
                    m_Fakeobj.RideMount(GetTryId(Shark.EFittingType.EFT_MOUNT));
                else
                    m_Fakeobj.RideMount(GetEquipId(Shark.EFittingType.EFT_MOUNT));
            }
            else
            {
                m_Fakeobj.UnMount();
            }
        }
    }

    /// <summary>
    /// Same event as ReloadCloth, tagged as hair.
    /// </summary>
    void ReloadHair(Obj_MainPlayer vObjMainPlayer, int nFittingClothId, bool bRevert)
    {
        Shark.FB_PlayerSkinBase vPlayerSkinBase = FB_PlayerSkinBaseProvider.Instance.GetDataById(nFittingClothId);
        if (vPlayerSkinBase != null)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_ChangeClothing, true, vPlayerSkinBase.ModelID, KneadFaceDataType.Hair);
        }
    }

    /// <summary>
    /// Does two things. It first rebuilds the fake object's weapon, coloured with the UI dye info
    /// while previewing or with a pooled copy of the main player's colours when reverting. It then
    /// starts an async load on the main player for each resource path of the weapon model.
    /// </summary>
    private void ReloadWeapon(Obj_MainPlayer vObjMainPlayer, int nFittingWeaponId, bool bRevert = false)
    {
        Shark.FB_PlayerSkinBase vPlayerSkinBase = FB_PlayerSkinBaseProvider.Instance.GetDataById(nFittingWeaponId);

        if (vPlayerSkinBase != null)
        {
            if (m_Fakeobj != null)
            {
                if (m_Fakeobj.FakeObjModel != null)
                {
                    AvatarData vAvatarData = GameManager.gameManager.PlayerDataPool.AvatarData;
                    List<Shark.AvatarColorInfo> colorInfos;
                    if (!bRevert)
                    {
                        colorInfos = vAvatarData.GetUIAvatarInfo();
                    }
                    else
                    {
                        colorInfos = MyListPool<Shark.AvatarColorInfo>.Get();
                        colorInfos.AddRange(vObjMainPlayer.AvatarColorInfos);
                    }
                    

                    m_Fakeobj.InitFakeObjWeapon(m_Fakeobj.FakeObjModel, vPlayerSkinBase.ModelID, colorInfos);
                }
            }            

            Shark.FB_WeaponModel weaponModel = FB_WeaponModelProvider.Instance.GetDataById(vPlayerSkinBase.ModelID);
            if (weaponModel == null)
                return;

            for (int i = 0; i < weaponModel.ResPathListLength; i++)
            { 
                var resPath = weaponModel.GetResPathList(i);
                // Paths containing "nil" or "Nil" are skipped and not loaded.
                if (resPath.Contains("nil") || resPath.Contains("Nil"))
                    continue;

                // Passed as the load's user parameter in this order: bind point, scale, sound id,
                // weapon id. AsyncLoadFittingWeaponOver only checks that it is a List<object>.
                List<object> obList = new List<object>();
                obList.Add(weaponModel.GetBindPointList(i));
                obList.Add(weaponModel.Scale);
                obList.Add(weaponModel.SoundId);
                obList.Add(weaponModel.Id);

                Singleton<ObjManager>.Instance.ReloadWeapon(vObjMainPlayer.gameObject, resPath, AsyncLoadFittingWeaponOver, obList, vObjMainPlayer);
            }
        }
    }

    /// <summary>
    /// After a weapon part loads, re-applies the worn weapon colours and refreshes the star effect.
    /// The same star count is passed as both old and new value, so the refresh redraws without a
    /// count change.
    /// </summary>
    private void AsyncLoadFittingWeaponOver(string name, UnityEngine.GameObject obj, object param1, object param2, object param3)
    {
        if (param1 is List<object>)
            ChangeWeaponColor(true);

        bChangeEffect = true;
        Utils.OnEquipStarCountChange(Singleton<ObjManager>.Instance.MainPlayer, GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipStarCount(),
            GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipStarCount(), GameManager.gameManager.PlayerDataPool.AttrData.MenPai);        
    }

    /// <summary>
    /// Expects the preview model to exist. A known mount is ridden and the camera moves to distance
    /// 5 at once. An unknown id, such as -1, dismounts and eases the camera to distance 3.
    /// </summary>
    private void ReloadMount(Obj_MainPlayer vObjMainPlayer, int nFittingMountId)
    {
        Shark.FB_PetMount vPetMount = FB_PetMountProvider.Instance.GetDataById(nFittingMountId);
        if (vPetMount != null)
        {
            m_TryMountModelId = vPetMount.ModelID;
            m_Fakeobj.RideMount(vPetMount.ModelID);
            SetFittingCamera(5f, true, -0.6f);
        }
        else
        {
            m_TryMountModelId = -1;
            m_Fakeobj.UnMount();
            SetFittingCamera(3f, false, -0.6f);
        }
    }

    /// <summary>
    /// Acts on the main player, not on the preview, and records the ship's CharMountID as the
    /// ridden model.
    /// </summary>
    private void ReloadTeamShip(Obj_MainPlayer vObjMainPlayer, int nFittingTeamShipId)
    {
        Shark.FB_TeamShip vTeamShip = FB_TeamShipProvider.Instance.GetDataById(nFittingTeamShipId);
        if (vTeamShip != null)
        {
            vObjMainPlayer.RideOrUnMount(vTeamShip.CharMountID);
            m_TryMountModelId = vTeamShip.CharMountID;
        }
        else
        {
            vObjMainPlayer.UnMount();
            m_TryMountModelId = -1;
        }
    }

    /// <summary>
    /// Does nothing for id -1 or without a preview. While previewing, the wing effect on the
    /// preview is restarted with the new id. When reverting, the main player gets the worn wing: as
    /// a loaded wing if it flies unmounted, otherwise as a wing effect held for 15.
    /// </summary>
    private void ReloadWing(Obj_MainPlayer vObjMainPlayer, int nFittingWingId, bool bRevert = false)
    {
        if (nFittingWingId == -1)
            return;

        if (m_Fakeobj == null)
            return;

        if (!bRevert)
        {
            if (m_Fakeobj.ObjAnim != null)
            {
                m_Fakeobj.ObjAnim.StopWingEffect();
                m_Fakeobj.ObjAnim.ResetWingCurrentDelay();
                m_Fakeobj.ObjAnim.InitWing(nFittingWingId);
                m_Fakeobj.ObjAnim.PlayWingEffect();
            }
        }
        else
        {
            Shark.FB_WingTransmog vWingTransmog = FB_WingTransmogProvider.Instance.GetDataById(nFittingWingId);
            if (vWingTransmog != null)
            {
                if (vObjMainPlayer.IsFlying && !vObjMainPlayer.IsOnMount())
                {
                    vObjMainPlayer.LoadWing(vWingTransmog.ID);
                }
                else
                {
                    Shark.FB_Effect vEffect = FB_EffectProvider.Instance.GetDataById(vWingTransmog.EffectID);
                    if (vEffect != null)
                    {
                        vObjMainPlayer.ChangeWingEffect(nFittingWingId);
                        if (!bRevert)
                            vObjMainPlayer.SetWingEffectDelay(vEffect.Duration + 3);
                        else
                            vObjMainPlayer.SetWingEffectDelay(15f);
                    }
                }
            }
        }
    }

    // 设置装配数据并进行刷新
    public void Reset(bool bRevert = false)
    {
        GameManager.gameManager.PlayerDataPool.AvatarData.Reset();

        m_TryMountModelId = m_CachedMountId;
        Revert(bRevert);

        // Relies on the slots from EFT_CLOTH to EFT_WING being consecutive enum values.
        for (Shark.EFittingType i = Shark.EFittingType.EFT_CLOTH; i <= Shark.EFittingType.EFT_WING; ++i)
        {
            SetTryId(i, GetEquipId(i));
        }
        SetTryId(Shark.EFittingType.EFT_HAIR, GetEquipId(Shark.EFittingType.EFT_HAIR));

        // Only a team leader in a team ship gets the team-ship id back; everyone else gets the
        // mount. SetTryId then clears the other slot.
        if (Singleton<ObjManager>.Instance.MainPlayer.IsInTeamShip() &&
        Singleton<ObjManager>.Instance.MainPlayer.IsTeamLeader())
        {
            SetTryId(Shark.EFittingType.EFT_TEAMSHIP, GetEquipId(Shark.EFittingType.EFT_TEAMSHIP));
        }
        else
        {
            SetTryId(Shark.EFittingType.EFT_MOUNT, GetEquipId(Shark.EFittingType.EFT_MOUNT));
        }
       
    }

    // 实时刷新装配数据
    public void Revert(bool bRevert)
    {
        if (!IsTryEqualWithEquip(Shark.EFittingType.EFT_CLOTH))
        {
            if (m_Fakeobj != null)
            {
                if (m_Fakeobj.MountObj != null)
                    m_Fakeobj.MountID = m_CachedMountId;
            }

            ReloadFittingModel(Shark.EFittingType.EFT_CLOTH, GetEquipId(Shark.EFittingType.EFT_CLOTH), bRevert);
        }
        else
        {
            ChangeClothColor(bRevert);
        }

        if (!bRevert)
        {
            if (m_Fakeobj != null)
            {
                m_Fakeobj.UnMount();

                SetFittingCamera(3f, false, -0.6f);
            }
        }

        if (!IsTryEqualWithEquip(Shark.EFittingType.EFT_WEAPON))
        {
            ReloadFittingModel(Shark.EFittingType.EFT_WEAPON, GetEquipId(Shark.EFittingType.EFT_WEAPON), true);
        }
        else
        {
            ChangeWeaponColor(true);
        }

        if (!IsTryEqualWithEquip(Shark.EFittingType.EFT_WING))
        {
            ReloadFittingModel(Shark.EFittingType.EFT_WING, GetEquipId(Shark.EFittingType.EFT_WING), bRevert);
        }
        if (!IsTryEqualWithEquip(Shark.EFittingType.EFT_HAIR))
        {
            ReloadFittingModel(Shark.EFittingType.EFT_HAIR, GetEquipId(Shark.EFittingType.EFT_HAIR), bRevert);
        }
        else
        {
            ChangeHairColor(bRevert);
        }
    } 

    /// <summary>
    /// 清空尝试Id
    /// </summary>
    public void CleanTryId()
    {
        for (int i = 0; i < 9; i++)
        {
            Shark.EFittingType eFittingType = (Shark.EFittingType)i;
            SetTryId(eFittingType, -1);
        }
        TryMountModelId = -1;
    }

    /// <summary>
    /// Preview mode takes the try id and the UI dye info; revert takes the worn id and the main
    /// player's colours. The target object is chosen by IsFitting, not by bRevert. A missing skin
    /// row, such as id -1, changes nothing.
    /// </summary>
    public void ChangeClothColor(bool bRevert = false)
    {
        Obj_MainPlayer vObjMainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
        if (vObjMainPlayer != null)
        {
            AvatarData vAvatarData = GameManager.gameManager.PlayerDataPool.AvatarData;
            int nClothId = -1;
            List<Shark.AvatarColorInfo> colorInfos = null;
            if (!bRevert)
            {
                nClothId = GetTryId(Shark.EFittingType.EFT_CLOTH);
                colorInfos = vAvatarData.GetUIAvatarInfo();
            }
            else
            {
                nClothId = GetEquipId(Shark.EFittingType.EFT_CLOTH);
                colorInfos = vObjMainPlayer.AvatarColorInfos;
            }
            Shark.FB_PlayerSkinBase vPlayerSkinBase = FB_PlayerSkinBaseProvider.Instance.GetDataById(nClothId);
            if (vPlayerSkinBase != null)
            {
                if (IsFitting)
                {
                    FittingTool.ChangePlayerColor(m_Fakeobj, vPlayerSkinBase.ModelID, colorInfos);
                }
                else
                {
                    FittingTool.ChangePlayerColor(vObjMainPlayer, vPlayerSkinBase.ModelID, colorInfos);
                }
            }
        }
    }

    /// <summary>
    /// Same choice of id, colours and target as ChangeClothColor, applied to the weapon slot.
    /// </summary>
    public void ChangeWeaponColor(bool bRevert = false)
    {
        Obj_MainPlayer vObjMainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
        if (vObjMainPlayer != null)
        {
            AvatarData vAvatarData = GameManager.gameManager.PlayerDataPool.AvatarData;
            int nClothId = -1;
            List<Shark.AvatarColorInfo> colorInfos = null;
            if (!bRevert)
            {
                nClothId = GetTryId(Shark.EFittingType.EFT_WEAPON);
                colorInfos = vAvatarData.GetUIAvatarInfo();
            }
            else
            {
                nClothId = GetEquipId(Shark.EFittingType.EFT_WEAPON);
                colorInfos = vObjMainPlayer.AvatarColorInfos;
            }
            Shark.FB_PlayerSkinBase vPlayerSkinBase = FB_PlayerSkinBaseProvider.Instance.GetDataById(nClothId);
            if (vPlayerSkinBase != null)
            {
                if (IsFitting)
                {
                    FittingTool.ChangePlayerWeaponColor(m_Fakeobj, vPlayerSkinBase.ModelID, colorInfos);
                }
                else
                {
                    FittingTool.ChangePlayerWeaponColor(vObjMainPlayer, vPlayerSkinBase.ModelID, colorInfos);
                }
            }
        }
    }

    /// <summary>
    /// Same choice of id, colours and target as ChangeClothColor, applied to the hair slot.
    /// </summary>
    public void ChangeHairColor(bool bRevert = false)
    {
        Obj_MainPlayer vObjMainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
        if (vObjMainPlayer != null)
        {
            AvatarData vAvatarData = GameManager.gameManager.PlayerDataPool.AvatarData;
            int nClothId = -1;
            List<Shark.AvatarColorInfo> colorInfos = null;
            if (!bRevert)
            {
                nClothId = GetTryId(Shark.EFittingType.EFT_HAIR);
                colorInfos = vAvatarData.GetUIAvatarInfo();
            }
            else
            {
                nClothId = GetEquipId(Shark.EFittingType.EFT_HAIR);
                colorInfos = vObjMainPlayer.AvatarColorInfos;
            }
            Shark.FB_PlayerSkinBase vPlayerSkinBase = FB_PlayerSkinBaseProvider.Instance.GetDataById(nClothId);
            if (vPlayerSkinBase != null)
            {
                if (IsFitting)
                {
                    FittingTool.ChangePlayerHairColor(m_Fakeobj, vPlayerSkinBase.ModelID, colorInfos);
                }
                else
                {
                    FittingTool.ChangePlayerHairColor(vObjMainPlayer, vPlayerSkinBase.ModelID, colorInfos);
                }
            }
        }
    }
    
    /// <summary>
    /// Only cloth, weapon and hair have colours; any other current type does nothing.
    /// </summary>
    public void ChangeColor(bool bRevert = false)
    {
        switch (CurrentFittingType)
        {
            case Shark.EFittingType.EFT_CLOTH:
                ChangeClothColor(bRevert);
                break;
            case Shark.EFittingType.EFT_WEAPON:
                ChangeWeaponColor(bRevert);
                break;
            case Shark.EFittingType.EFT_HAIR:
                ChangeHairColor(bRevert);
                break;
        }
    }

    /// <summary>
    /// 更新装配数据
    /// </summary>
    public void UpdateFittingId(Shark.EFittingType eFittingType, int nFittingId)
    {
        SetTryId(eFittingType, nFittingId);

        if (eFittingType == Shark.EFittingType.EFT_MOUNT)
        {
            m_CachedMountId = Fakeobj.MountID;
            m_TryMountModelId = m_CachedMountId;
        }
    }

    /// <summary>
    /// Only answers while a mount model is shown. It prefers the tried mount id and otherwise falls
    /// back to the team-ship id, which may itself be -1.
    /// </summary>
    public int GetFittingIdByMount()
    {
        if (TryMountModelId != -1)
        {
            if (GetTryId(Shark.EFittingType.EFT_MOUNT) != -1)
            {
                return GetTryId(Shark.EFittingType.EFT_MOUNT);
            }
            else
            {
                return GetTryId(Shark.EFittingType.EFT_TEAMSHIP);
            }
        }
        return -1;
    }

    /// <summary>
    /// Maps a fitting id to the model that is ridden. Types other than team ship and mount, and ids
    /// missing from the tables, give -1.
    /// </summary>
    private int GetTryMountModelId(int nFittingId, Shark.EFittingType eFittingType)
    {
        if (eFittingType == Shark.EFittingType.EFT_TEAMSHIP)
        {
            Shark.FB_TeamShip vTeamShip = FB_TeamShipProvider.Instance.GetDataById(nFittingId);
            if (vTeamShip != null)
            {
                return vTeamShip.CharMountID;
            }
        }
        else if (eFittingType == Shark.EFittingType.EFT_MOUNT)
        {
            Shark.FB_PetMount vPetMount = FB_PetMountProvider.Instance.GetDataById(nFittingId);
            if (vPetMount != null)
            {
                return vPetMount.ModelID;
            }
        }
        return -1;
    }

    /// <summary>
    /// 显示跳转拆解UI
    /// </summary>
    public void ShowGoToFittindDecomposeUI()
    {
        MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(8830), null, ShowFittingDecomposePanel, null, NGUIText.Alignment.Left);
    }

    /// <summary>
    /// 显示时装拆解
    /// </summary>
    public void ShowFittingDecomposePanel()
    {
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 48))
        {
            int nFunctionId = 48;
            Shark.FB_FunctionBase vFunctionBase = FB_FunctionBaseProvider.Instance.GetDataById(nFunctionId);
            if (vFunctionBase != null)
                MessageTipManager.ShowTips(vFunctionBase.LockedTipsID);
            return;
        }

        if (GameManager.gameManager.PlayerDataPool.AvatarData.AvatarLevel >= 999)
        {
            MessageTipManager.ShowTips(2000149);
            return;
        }
        ShowFittingUI(-1, (bool bSucc, object[] param) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_ShowAvatarDecomposePanel);
        });
    }

    /// <summary>
    /// Uses the same function-48 gate, and returns silently while a world transfer request is
    /// pending. A known fitting id becomes the try id of its table type, sets the ridden model for
    /// mounts and ships, and resets the tabs onto that type. An unknown id opens UI 171 with the
    /// previous state.
    /// </summary>
    public void ShowFittingUI(int nFittingId = -1, UILoadTask.OnOpenUIDelegate del = null)
    {
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 48))
        {
            int nFunctionId = 48;
            Shark.FB_FunctionBase vFunctionBase = FB_FunctionBaseProvider.Instance.GetDataById(nFunctionId);
            if (vFunctionBase != null)
                MessageTipManager.ShowTips(vFunctionBase.LockedTipsID);
            return;
        }

        if (GameManager.gameManager.PlayerDataPool.MiniMapData.m_isRequestWorldTrans == true)
        {
            return;
        }

        if (nFittingId != -1)
        {
            Shark.FB_FittingBase vFittingBase = FB_FittingBaseProvider.Instance.GetDataById(nFittingId);
            if (vFittingBase != null)
            {
                Shark.EFittingType eFittingType = (Shark.EFittingType)vFittingBase.Type;
                SetTryId(eFittingType, nFittingId);

                if(Shark.EFittingType.EFT_TEAMSHIP == eFittingType || Shark.EFittingType.EFT_MOUNT == eFittingType)
                {
                    m_TryMountModelId = GetTryMountModelId(nFittingId, eFittingType);
                }

                CurrentPaletteStatus = EPaletteStatus.Status_Recommend;
                CurrentFittingViewStatus = EFittingViewStatus.Fitting;
                CurrentDyeType = EDyeType.Cloth;
                CurrentFittingType = eFittingType;
            }
        }
        UIManager.ShowUI(171, del);
    }

    public void HideFittingUI()
    {
        UIManager.CloseUI(171);
    }

    public void ResetTabSelect()
    {
        CurrentPaletteStatus = EPaletteStatus.Status_Recommend;
        CurrentFittingViewStatus = EFittingViewStatus.Fitting;
        CurrentDyeType = EDyeType.Cloth;
        CurrentFittingType = Shark.EFittingType.EFT_CLOTH;
    }

    /// <summary>
    /// Clears the try ids, mount ids and tab state only. Worn ids, the camera cache, IsFitting and
    /// the fake object are kept.
    /// </summary>
    public void CleanUp()
    {
        for (int i = 0; i < m_nTryIds.Length; i++)
        {
            m_nTryIds[i] = -1;
        }
        m_CachedMountId = -1;
        m_TryMountModelId = -1;
        CurrentPaletteStatus = EPaletteStatus.Status_Recommend;
        CurrentFittingViewStatus = EFittingViewStatus.Fitting;
        CurrentDyeType = EDyeType.Cloth;
        CurrentFittingType = Shark.EFittingType.EFT_CLOTH;
        CurrentFittingNode = null;
    }

    /// <summary>
    /// Saves the 3D mode, distance and angles of the main player's camera, then forces 3D and
    /// targets the preview model. A second call before CloseFittingCamera would overwrite the saved
    /// values with fitting values. The blur is hidden, and the masks are set, even without a
    /// CameraLogic instance.
    /// </summary>
    public void ShowFittingCamera(float fDistance = -1, bool isImmediate = false, float fDown = -0.6f, bool needSetMask = true)
    {
        if (CameraLogic.Instance)
        {
            m_Cached3D = CameraLogic.Is3DMode;
            CameraLogic.Is3DMode = true;

            m_fCachedCameraDistance = CameraLogic.Instance.m_fDistance;
            m_MainPlayerXAngle = CameraLogic.Instance.m_fCurXAngle;
            m_MainPlayerYAngle = CameraLogic.Instance.m_fCurYAngle;

            if (m_Fakeobj != null)
            {
                if (m_Fakeobj.FakeObjModel != null)
                {
                    CameraLogic.isFit = IsFitting;
                    CameraLogic.Instance.SetTarget(m_Fakeobj.FakeObjModel.transform);
                }
            }

            SetFittingCamera(fDistance, isImmediate, fDown);
        }
        CameraEffectManager.instance.HideBoxBlur();
        if (needSetMask)
        {
            Singleton<ObjManager>.Instance.SetHideMask(GameDefine_Globe.HideMask.OtherPlayer, true, false);
            Singleton<ObjManager>.Instance.SetHideMask(GameDefine_Globe.HideMask.NPC, true, false);
            Singleton<ObjManager>.Instance.SetHideMask(GameDefine_Globe.HideMask.NameBoard, true, false);
        }
    }

    /// <summary>
    /// Defaults are the given distance, or the current one if it is not positive, with angles 1 and
    /// -180. A row from the fitting table overrides all of them. Its Y angle is reduced by 180 for
    /// an immediate move, so a Yangle of 30 becomes -150. The preview must exist whenever a ridden
    /// model is set.
    /// </summary>
    public void SetFittingCamera(float fDistance = -1, bool isImmediate = false, float fDown = -0.6f)
    {
        float _fDistance = fDistance > 0 ? fDistance : CameraLogic.Instance.m_fDistance;
        float fXAngle = 1;
        float fYAngle = -180;

        int nFittingId = -1;
        // A ridden preview takes its camera row from the mount or ship; a mount slot with nothing
        // ridden keeps the defaults.
        if (Singleton<FittingManager>.Instance.TryMountModelId != -1 && m_Fakeobj.IsOnMount())
        {
            nFittingId = Singleton<FittingManager>.Instance.GetFittingIdByMount();
        }
        else if (CurrentFittingType != Shark.EFittingType.EFT_MOUNT)
            nFittingId = Singleton<FittingManager>.Instance.GetTryId(CurrentFittingType);

        if (nFittingId != -1)
        {
            Shark.FB_FittingBase vFittingBase = FB_FittingBaseProvider.Instance.GetDataById(nFittingId);

            if (vFittingBase != null)
            {
                _fDistance = vFittingBase.Distance;
                fDown = vFittingBase.Down;
                fXAngle = vFittingBase.Xangle;
                fYAngle = (isImmediate) ? vFittingBase.Yangle - 180 : vFittingBase.Yangle;
            }
        }

        SetFittingParams(_fDistance, fDown, fXAngle, fYAngle, isImmediate);
    }

    /// <summary>
    /// float.MinValue on either angle means "leave the angles alone". An angle pair equal to the
    /// last one applied is skipped. Auto-rotation uses the distance read before the new distance is
    /// set.
    /// </summary>
    public void SetFittingParams(float fDistance, float fDown, float fXAngle = float.MinValue, float fYAngle = float.MinValue, bool isImmediate = false)
    {
        float fCameraNowDistance = CameraLogic.Instance.GetDistance();

        CameraLogic.Instance.m_RotateOutValue = 1;
        CameraLogic.Instance.m_RotateSpeedRatio = 5;

        if (fXAngle != float.MinValue && fYAngle != float.MinValue)
        {
            if (fXAngle != m_fCachedXAngle || fYAngle != m_fCachedYAngle)
            {
                if (isImmediate)
                {
                    CameraLogic.Instance.SetImmediateAngle(fXAngle, fYAngle);
                }
                else
                {
                    CameraLogic.Instance.SetCameraAutoRoate(fXAngle, fYAngle, fCameraNowDistance);
                }
                m_fCachedXAngle = fXAngle;
                m_fCachedYAngle = fYAngle;
            }
        }

        CameraLogic.Instance.SetCameraDistance(fDistance);
        CameraLogic.Instance.FitDownValue = fDown;
        CameraLogic.Instance.m_DistanceSpeedRatio = 0.3f;
    }

    /// <summary>
    /// Puts the camera back on the main player with the saved distance and angles, applied at once.
    /// Zeroing the cached angles makes the next session compare against 0. Run InitParams(true)
    /// first, so that isFit is copied as false. The masks are lifted even if ShowFittingCamera did
    /// not set them.
    /// </summary>
    public void CloseFittingCamera()
    {
        CameraLogic.Instance.m_RotateOutValue = 25;
        if (Singleton<ObjManager>.Instance.MainPlayer != null)
        {
            CameraLogic.Instance.SetTarget(Singleton<ObjManager>.Instance.MainPlayer.gameObject.transform);
        }
        SetFittingParams(m_fCachedCameraDistance, 0, m_MainPlayerXAngle, m_MainPlayerYAngle, true);
        m_fCachedXAngle = 0;
        m_fCachedYAngle = 0;

        CameraLogic.isFit = IsFitting;
        CameraLogic.Is3DMode = m_Cached3D;
        Singleton<ObjManager>.Instance.SetHideMask(GameDefine_Globe.HideMask.OtherPlayer, false, false);
        Singleton<ObjManager>.Instance.SetHideMask(GameDefine_Globe.HideMask.NPC, false, false);
        Singleton<ObjManager>.Instance.SetHideMask(GameDefine_Globe.HideMask.NameBoard, false, false);
    }

    /// <summary>
    /// Always hides the preview and removes it from the scene helper. The reference is dropped only
    /// when destroying, so a kept object can be reused by InitFakeObj.
    /// </summary>
    public void DestroyFakeObj(bool bNeedDestroy)
    {
        if (m_Fakeobj != null)
        {
            m_Fakeobj.HideFakeObj(bNeedDestroy);
            GameManager.gameManager.ActiveScene.FakeObjHelper.RemoveFakeObj(m_Fakeobj);
            if (bNeedDestroy)
                m_Fakeobj = null;
        }
    }

    /// <summary>
    /// Expects the preview to exist.
    /// </summary>
    public void RideMount(int nMountID)
    {
        m_Fakeobj.RideMount(nMountID);
    }

    /// <summary>
    /// Expects the preview to exist.
    /// </summary>
    public void UnRideMount()
    {
        m_Fakeobj.UnMount();
    }
}

/// <summary>
/// One entry of the fitting list: the fitting id, a time value, whether it is worn and whether it
/// is selected.
/// </summary>
public class FittingNode
{
    public int Id { get; set; }
    public long Time { get; set; }
    public bool IsEquip { get; set; }
    /// <summary>
    /// A Time of 0 counts as not obtained.
    /// </summary>
    public bool UnGet { get { return Time == 0; } }
    public bool IsSelect { get; set; }

    public FittingNode(int nId, long lTime, bool bIsEquip)
    {
        Id = nId;
        Time = lTime;
        IsEquip = bIsEquip;
    }

    /// <summary>
    /// Copies all four values, including the selection flag, from another node, which must not be
    /// null.
    /// </summary>
    public void Update(FittingNode vFittingNode)
    {
        Id = vFittingNode.Id;
        Time = vFittingNode.Time;
        IsEquip = vFittingNode.IsEquip;
        IsSelect = vFittingNode.IsSelect;
    }
}
