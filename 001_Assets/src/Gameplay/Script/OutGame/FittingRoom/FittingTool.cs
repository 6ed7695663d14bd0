/*
 * Static helpers for the fitting room. They build FittingNode records from player data, test
 * whether a fitting entry is hidden by class, sex or ownership limits, check colour unlock
 * conditions, and push dye, rim and Fresnel colours onto a model's renderers. The colouring
 * methods share one path: a public entry picks the GameObject to paint (the mount object when
 * there is one, otherwise the player or fake model), a Get…MaterialList helper collects matching
 * renderers under it, and the values are written through the shared static MaterialPropertyBlock.
 * Colours travel as packed 0xRRGGBB integers turned into Color by ConvetIntToColor.
 */
using UnityEngine;
using System.Collections.Generic;
using Shark;
using Games.FakeObject;
using Games.LogicObj;

/// <summary>
/// 换装工具类。
/// 对model添加颜色的方法工具函数。
/// </summary>
public class FittingTool
{
    /// <summary>
    /// Every colouring method uses this one block. Each use loads the renderer's current block into
    /// it, sets the new properties and writes it back, so properties set by earlier calls are kept.
    /// Writing through property blocks leaves the shared materials unchanged and avoids creating
    /// per-renderer material copies. No method keeps values in it between uses.
    /// </summary>
    private static MaterialPropertyBlock m_prop = new MaterialPropertyBlock();
    
    /// <summary>
    /// Builds a FittingNode holding the fitting id, its remaining time and whether it is the one
    /// currently equipped. An unknown id, or a type with no case below, still returns a node with
    /// leftTime 0 and startUse false.
    /// </summary>
    public static FittingNode CreateFittingNode(int nFittingId)
    {
        FB_FittingBase pFittingBase = FB_FittingBaseProvider.Instance.GetDataById(nFittingId);
        int tempId = nFittingId;
        long leftTime = 0;
        bool startUse = false;
        if (pFittingBase != null)
        {
            EFittingType eFittingType = (EFittingType)pFittingBase.Type;
            switch (eFittingType)
            {
                case EFittingType.eFT_CLOTH:
                    {
                        AvatarUnit unit = GameManager.gameManager.PlayerDataPool.AvatarData.GetAvatarUnit(nFittingId);
                        // Cloth, weapon and hair read the same avatar unit and differ only in
                        // which equipped id they compare. An avatar the player does not own has no
                        // unit, so it keeps the defaults and is reported as not in use.
                        if (unit != null)
                        {
                            leftTime = unit.ExpireTime;
                            startUse = GameManager.gameManager.PlayerDataPool.AvatarData.EquipClothId == nFittingId;
                        }
                    }
                    break;
                case EFittingType.eFT_WEAPON:
                    {
                        AvatarUnit unit = GameManager.gameManager.PlayerDataPool.AvatarData.GetAvatarUnit(nFittingId);
                        if (unit != null)
                        {
                            leftTime = unit.ExpireTime;
                            startUse = GameManager.gameManager.PlayerDataPool.AvatarData.EquipWeaponId == nFittingId;
                        }
                    }
                    break;
                case EFittingType.eFT_HAIR:
                    {
                        AvatarUnit unit = GameManager.gameManager.PlayerDataPool.AvatarData.GetAvatarUnit(nFittingId);
                        if (unit != null)
                        {
                            leftTime = unit.ExpireTime;
                            startUse = GameManager.gameManager.PlayerDataPool.AvatarData.EquipHairId == nFittingId;
                        }
                    }
                    break;
                case EFittingType.eFT_WING:
                    {
                        SMDWingUnit wingUnit = GameManager.gameManager.PlayerDataPool.WingData.GetWingUnit(nFittingId);
                        if (wingUnit != null)
                        {
                            leftTime = wingUnit.ExpireTime;
                            startUse = GameManager.gameManager.PlayerDataPool.WingData.WingId == nFittingId;
                        }
                    }
                    break;
                // Team ship time comes straight from its data object, with no ownership check in
                // this method.
                case EFittingType.eFT_TEAM_SHIP:
                    leftTime = GameManager.gameManager.PlayerDataPool.TeamShipData.GetLeftTime(nFittingId);
                    startUse = GameManager.gameManager.PlayerDataPool.TeamShipData.SelectedId == nFittingId;
                    break;
                case EFittingType.eFT_PET:
                    {
                        // Only an active mount gets values: leftTime is written as -1 rather than
                        // read from an expiry field.
                        if (GameManager.gameManager.PlayerDataPool.PetData.IsActiveMount(nFittingId))
                        {
                            leftTime = -1;
                            startUse = GameManager.gameManager.PlayerDataPool.PetData.SelMountIdx == nFittingId;
                        }
                    }
                    break;
            }
        }

        return new FittingNode(tempId, leftTime,startUse);
    }

    /// <summary>
    /// 根据部件ID检查是否限制配置。
    /// </summary>
    /// <returns></returns>
    public static bool IsOccupationLimit(FB_FittingBase vFittingBase)
    {
        // Returns true when the entry is limited for this player. A null entry is never limited.
        if (null == vFittingBase)
        {
            return false;
        }

        //翅膀外装特殊处理
		if (2 == vFittingBase.Type)
        {
            //外装表中，是否显示获得之后。
            FB_WingTransmog pWing = FB_WingTransmogProvider.Instance.GetDataById(vFittingBase.Id);
            // A type 2 entry is checked against the wing transmog table. It is limited only when
            // its row has IsShowAfterGetting set and the player has no wing unit for that id. A
            // missing row means no limit.
            if (pWing != null && pWing.IsShowAfterGetting 
                &&  GameManager.gameManager.PlayerDataPool.WingData.GetWingUnit(vFittingBase.Id) == null)
            {
                return true;
            }
        }
        else if (3 == vFittingBase.Type)
        {
            FB_PetMount pPetMount = FB_PetMountProvider.Instance.GetDataById(vFittingBase.Id);
            // Type 3 is checked against the pet mount table. It is limited when IsActiveShow is
            // set and the mount is not active for the player.
            if (null != pPetMount && pPetMount.IsActiveShow && !GameManager.gameManager.PlayerDataPool.PetData.IsActiveMount(vFittingBase.Id))
            {
                return true;
            }
        }
        else if (0 == vFittingBase.Type || 1 == vFittingBase.Type || 5 == vFittingBase.Type)
        {
            // Types 0, 1 and 5 look up the player skin table by TypeID, not Id. Both the
            // occupation (MenPai) and the sex must equal the player's exactly, and a missing skin
            // row also counts as limited.
            FB_PlayerSkinBase pAvatarBase = FB_PlayerSkinBaseProvider.Instance.GetDataById(vFittingBase.TypeID);
            if (null != pAvatarBase)
            {
                if (pAvatarBase.OccupationLimit != GameManager.gameManager.PlayerDataPool.AttrData.MenPai)
                {
                    return true;
                }
                if (pAvatarBase.SexLimit != GameManager.gameManager.PlayerDataPool.AttrData.Sex)
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
        }

        // Any other type is never limited.
        return false;
    }

    public static bool IsHaveDyePart(int nId)
    {
        // True only for types 0, 1 and 5 whose skin row has a first part colour list entry other
        // than -1. A missing fitting or skin row gives false.
        FB_FittingBase pFittingBase = FB_FittingBaseProvider.Instance.GetDataById(nId);
        if (pFittingBase != null && (pFittingBase.Type == 0 || pFittingBase.Type == 1 || pFittingBase.Type == 5))
        {
            //配色部件检查
            FB_PlayerSkinBase pAvatarBase = FB_PlayerSkinBaseProvider.Instance.GetDataById(pFittingBase.TypeID);
            if (pAvatarBase != null)
            {
                return pAvatarBase.GetPartColorIDList(0) != -1;
            }
        }

        return false;
    }

    /// <summary>
    /// 判断颜色是否解锁。
    /// </summary>
    /// <param name="nColorId"></param>
    /// <returns></returns>
    public static bool CheckColorUnLocked(int nColorId)
    {
        // The colour row's LimitType chooses the check and LimitValue is its threshold. Level and
        // realm need a level of at least LimitValue, and the mission case uses LimitValue as a
        // mission id that must be done. Example: a level limit of 30 unlocks at player level 30
        // and above. A missing row, or a LimitType not listed, returns false and the colour stays
        // locked.
        FB_PlayerSkinColor pBase = FB_PlayerSkinColorProvider.Instance.GetDataById(nColorId);
        if (pBase != null)
        {
            switch ((EAvatarColorOpenType)pBase.LimitType)
            {
                case EAvatarColorOpenType.eAC_Level:
                    return GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level >= pBase.LimitValue;
                case EAvatarColorOpenType.eAC_Realm:
                    return GameManager.gameManager.PlayerDataPool.RealmData.Level >= pBase.LimitValue;
                case EAvatarColorOpenType.eAC_Mission:
                    return GameManager.gameManager.MissionManager.IsMissionHaveDone(pBase.LimitValue);
                case EAvatarColorOpenType.eAC_Unlimited:
                    return true;
            }
        }

        return false;
    }

    /// <summary>
    /// //公用接口，无spine的设置颜色
    /// </summary>
    /// <param name="vGameObject"></param>
    /// <param name="nModelId"></param>
    public static void ChangeNpcModelColor(GameObject vGameObject, int nModelId)
    {
        FB_CharModel pNpcModelInfo = FB_CharModelProvider.Instance.GetDataById(nModelId);
        if (pNpcModelInfo != null)
        {
            // Dye list entries 0 and 2 decide whether anything is painted. -1 means unset, so a
            // model with both entries unset leaves its renderers untouched.
            bool bSetResult = (pNpcModelInfo.GetDeyColorList(0) != -1 || pNpcModelInfo.GetDeyColorList(2) != -1);

            if (true == bSetResult)
            {
                List<Renderer> bodyMaterialsList = new List<Renderer>();
                // With isPlayer false, renderers without a SetSkinRenderType tag also count as
                // body when their parent is named "Model".
                GetBodyMaterialList(vGameObject, bodyMaterialsList, false);
                // Entries 0 and 1 fill _Dey1 and _Dey2 on every body renderer, and the length
                // check asks for at least three entries. Entry 1 is converted whatever it holds;
                // -1 has all low 24 bits set and converts to white.
                if (pNpcModelInfo.GetDeyColorList(0) != -1 && pNpcModelInfo.DeyColorListLength >= 3)
                {
                    for (int i = 0; i < 2; i++)
                    {
                        Color _color = ConvetIntToColor(pNpcModelInfo.GetDeyColorList(i));
                        string realParamName = string.Format("_Dey{0}", i + 1);
                        for (int j = 0; j < bodyMaterialsList.Count; j++)
                        {
                            if (null != bodyMaterialsList[j])
                            {
                                bodyMaterialsList[j].GetPropertyBlock(m_prop);
                                m_prop.SetColor(realParamName, _color);
                                bodyMaterialsList[j].SetPropertyBlock(m_prop);
                            }
                        }
                    }
                    // With four or more body renderers, entry 5 overrides Dey1 on the fourth
                    // renderer only. List order follows GetComponentsInChildren, so which mesh
                    // that is depends on the hierarchy.
                    if (bodyMaterialsList.Count >= 4)
                    {
                        int vDye = pNpcModelInfo.GetDeyColorList(5);
                        if (vDye != -1)
                        {
                            Color _color = ConvetIntToColor(vDye);
                            bodyMaterialsList[3].GetPropertyBlock(m_prop);
                            m_prop.SetColor(ShaderProp.Dey1, _color);
                            bodyMaterialsList[3].SetPropertyBlock(m_prop);
                        }
                    }
                }
                // Entry 2 sets both the rim colour and the Fresnel colour. FresnelPower and
                // FresnelSize are written only when the row does not hold -1; otherwise the value
                // already in the block is kept.
                if (pNpcModelInfo.GetDeyColorList(2) != -1)
                {
                    Color _color = ConvetIntToColor(pNpcModelInfo.GetDeyColorList(2));
                    for (int j = 0; j < bodyMaterialsList.Count; j++)
                    {
                        if (null != bodyMaterialsList[j])
                        {
                            bodyMaterialsList[j].GetPropertyBlock(m_prop);
                            m_prop.SetColor(ShaderProp.RimbColor, _color);
                            m_prop.SetColor(ShaderProp.FresnelColor, _color);
                            if (pNpcModelInfo.FresnelPower != -1)
                            {
                                m_prop.SetFloat(ShaderProp.FresnelPower, pNpcModelInfo.FresnelPower);
                            }
                            if (pNpcModelInfo.FresnelSize != -1)
                            {
                                m_prop.SetFloat(ShaderProp.FresnelSize, pNpcModelInfo.FresnelSize);
                            }
                            bodyMaterialsList[j].SetPropertyBlock(m_prop);
                        }
                    }
                }
            }
        }
    }

    public static void ChangePlayerBloodAwakenColor(GameObject obj, int nModelId)
    {
        FB_CharModel pNpcModelInfo = FB_CharModelProvider.Instance.GetDataById(nModelId);
        if (null != pNpcModelInfo)
        {
            List<Renderer> bodyMaterialsList = new List<Renderer>();
            // Uses the player filter, so only renderers tagged as body by SetSkinRenderType are
            // collected.
            FittingTool.GetBodyMaterialList(obj, bodyMaterialsList, true);
            // Only dye entry 2 is used, and when it is -1 nothing changes. Unlike
            // ChangeNpcModelColor, power and size are written even when they hold -1, and the rim
            // colour is not touched.
            int vDeyColor = pNpcModelInfo.GetDeyColorList(2);
            if (vDeyColor == -1)
            {
                return;
            }
            Color _color = FittingTool.ConvetIntToColor(vDeyColor);
            for (int j = 0; j < bodyMaterialsList.Count; j++)
            {
                if (null != bodyMaterialsList[j] && bodyMaterialsList[j] != null)
                {
                    bodyMaterialsList[j].GetPropertyBlock(m_prop);
                    m_prop.SetColor(ShaderProp.FresnelColor, _color);
                    m_prop.SetFloat(ShaderProp.FresnelPower, pNpcModelInfo.FresnelPower);
                    m_prop.SetFloat(ShaderProp.FresnelSize, pNpcModelInfo.FresnelSize);
                    bodyMaterialsList[j].SetPropertyBlock(m_prop);
                }
            }
        }
    }
    
    public static void ChangePlayerWeaponColor(FakeObject vFakeObj, int nWeaponId, List<AvatarColorInfo> vAvatarColorInfos)
    {
        // A null fake object does nothing. When a mount object exists, it is painted instead of
        // the model.
        if (vFakeObj != null)
        {
            if (vFakeObj.MountObj != null)
            {
                ChangePlayerWeaponModelColor(vFakeObj.MountObj.gameObject, nWeaponId, vAvatarColorInfos);
                return;
            }

            ChangePlayerWeaponModelColor(vFakeObj.FakeObjModel.gameObject, nWeaponId, vAvatarColorInfos);
        }
    }

    //武器涂色
    //传进来的数据: m_PlayerSkinColor 中Model ID是 FB_PlayerSkinPart表中的武器ID
    public static void ChangePlayerWeaponColor(Obj_OtherPlayer vOtherPlayer, int nWeaponId, List<AvatarColorInfo> vAvatarColorInfos)
    {
        // vOtherPlayer is dereferenced at once, so it must not be null. When mounted, the mount
        // object is painted instead of the player object.
        if (vOtherPlayer.MountObj != null)
        {
            ChangePlayerWeaponModelColor(vOtherPlayer.MountObj.gameObject, nWeaponId, vAvatarColorInfos);
            return;
        }

        ChangePlayerWeaponModelColor(vOtherPlayer.gameObject, nWeaponId, vAvatarColorInfos);
    }

    public static void ChangePlayerWeaponModelColor(GameObject vGameObject, int nWeaponId, List<AvatarColorInfo> vAvatarColorInfos)
    {
        // Nothing is collected for a null or empty colour list. Every entry whose ModelId equals
        // nWeaponId is applied in list order, so a later matching entry overwrites the Dey slots
        // set by an earlier one.
        if (null != vAvatarColorInfos && vAvatarColorInfos.Count > 0)
        {
            List<Renderer> weaponMaterialsList = new List<Renderer>();
            GetWeaponMaterialList(vGameObject, weaponMaterialsList);
            for (int i = 0; i < vAvatarColorInfos.Count; i++)
            {
                var vSkinInfo = vAvatarColorInfos[i];
                if (vSkinInfo.ModelId == nWeaponId)
                {
                    SetMaterialColor(vSkinInfo, weaponMaterialsList);
                }
            }
        }
    }
    
    public static void ChangePlayerHairColor(FakeObject vFakeObj, int nHairId, List<AvatarColorInfo> vAvatarColorInfos)
    {
        if (vFakeObj != null)
        {
            if (vFakeObj.MountObj != null)
            {
                ChangePlayerHairModelColor(vFakeObj.MountObj.gameObject, nHairId, vAvatarColorInfos);
                return;
            }

            ChangePlayerHairModelColor(vFakeObj.FakeObjModel.gameObject, nHairId, vAvatarColorInfos);
        }
        
    }

    //里形象涂色
    public static void ChangePlayerHairColor(Obj_OtherPlayer vOtherPlayer, int nModelId, List<AvatarColorInfo> vAvatarColorInfos)
    {
        if (vOtherPlayer.MountObj != null)
        {
            ChangePlayerHairModelColor(vOtherPlayer.MountObj.gameObject, nModelId, vAvatarColorInfos);
            return;
        }
        ChangePlayerHairModelColor(vOtherPlayer.gameObject, nModelId, vAvatarColorInfos);
    }

    public static void ChangePlayerHairModelColor(GameObject vGameObject, int nHairId, List<AvatarColorInfo> vAvatarColorInfos)
    {
        // Same flow as the weapon version, but it also skips a null GameObject and null list
        // entries, and collects renderers tagged as hair.
        if (null != vAvatarColorInfos && vAvatarColorInfos.Count > 0 && null != vGameObject)
        {
            List<Renderer> hairMaterialsList = new List<Renderer>();
            GetHairMaterialList(vGameObject, hairMaterialsList);
            for (int i = 0; i < vAvatarColorInfos.Count; i++)
            {
                AvatarColorInfo colorInfo = vAvatarColorInfos[i];
                if (colorInfo != null && colorInfo.ModelId == nHairId)
                {
                    SetMaterialColor(colorInfo, hairMaterialsList);
                }
            }
        }
    }

    //----------------------------------------------------------------------------------------
    //临时固定参数设置
    public static void FixedPlayerParam(GameObject vGameObject, int paramName, float paramValue)
    {
        // Writes one float, addressed by its shader property id, first to every tagged body
        // renderer and then to every weapon renderer under the object.
        List<Renderer> bodyMaterialsList = new List<Renderer>();
        GetBodyMaterialList(vGameObject, bodyMaterialsList, true);
        for (int i = 0; i < bodyMaterialsList.Count; i++)
        {
            if (null != bodyMaterialsList[i])
            {
                bodyMaterialsList[i].GetPropertyBlock(m_prop);
                m_prop.SetFloat(paramName, paramValue);
                bodyMaterialsList[i].SetPropertyBlock(m_prop);
            }
        }

        List<Renderer> weaponMaterialsList = new List<Renderer>();
        GetWeaponMaterialList(vGameObject, weaponMaterialsList);
        for (int i = 0; i < weaponMaterialsList.Count; i++)
        {
            if (null != weaponMaterialsList[i])
            {
                weaponMaterialsList[i].GetPropertyBlock(m_prop);
                m_prop.SetFloat(paramName, paramValue);
                weaponMaterialsList[i].SetPropertyBlock(m_prop);
            }
        }
    }

    /// <summary>
    /// Colour variant of the same walk over body and weapon renderers, with the property addressed
    /// by name instead of id.
    /// </summary>
    public static void FixedPlayerParam(GameObject vGameObject, string paramName, Color paramValue)
    {
        List<Renderer> bodyMaterialsList = new List<Renderer>();
        GetBodyMaterialList(vGameObject, bodyMaterialsList, true);
        for (int i = 0; i < bodyMaterialsList.Count; i++)
        {
            if (null != bodyMaterialsList[i])
            {
                bodyMaterialsList[i].GetPropertyBlock(m_prop);
                m_prop.SetColor(paramName, paramValue);
                bodyMaterialsList[i].SetPropertyBlock(m_prop);
            }
        }

        List<Renderer> weaponMaterialsList = new List<Renderer>();
        GetWeaponMaterialList(vGameObject, weaponMaterialsList);
        for (int i = 0; i < weaponMaterialsList.Count; i++)
        {
            if (null != weaponMaterialsList[i])
            {
                weaponMaterialsList[i].GetPropertyBlock(m_prop);
                m_prop.SetColor(paramName, paramValue);
                weaponMaterialsList[i].SetPropertyBlock(m_prop);
            }
        }
    }

    /// <summary>
    /// 锁定玩家身体朝向为视线角度
    /// </summary>
    /// <param name="vGameObject"></param>
    public static void FixedPlayerViewDir(GameObject vGameObject)
    {
        // Sets the fixed-view-direction shader value to 1 on the body and weapon renderers.
        FixedPlayerParam(vGameObject, Shader.PropertyToID(ShaderProp.FixedViewDir), 1);
    }

    /// <summary>
    /// 锁定组队玩家身体朝向为视线位置
    /// </summary>
    /// <param name="vGameObject"></param>
    public static void FixedTeamPlayerViewDir(GameObject vGameObject)
    {
        // Same as FixedPlayerViewDir but with the team property id.
        FixedPlayerParam(vGameObject, Shader.PropertyToID(ShaderProp.TeamFixedViewDir), 1);
    }

    /// <summary>
    ///  外观染色, 玩家染色
    /// </summary>
    /// <param name="vOtherPlayer"></param>
    /// <param name="nModelId"></param>
    /// <param name="vAvatarColorInfos"></param>
    public static void ChangePlayerColor(Obj_OtherPlayer vOtherPlayer, int nModelId, List<AvatarColorInfo> vAvatarColorInfos)
    {
        // The mount is used only when it exists and its GameObject has not been destroyed. The
        // bool cast runs Unity's destroyed-object check.
        if (vOtherPlayer.MountObj != null && (bool)vOtherPlayer.MountObj.gameObject)
        {
            ChangePlayerModelColor(vOtherPlayer.MountObj.gameObject, nModelId, vAvatarColorInfos);
            return;
        }
        ChangePlayerModelColor(vOtherPlayer.gameObject, nModelId, vAvatarColorInfos);
    }

    public static void ChangePlayerColor(FakeObject nFakeObj, int nModelId, List<AvatarColorInfo> vAvatarColorInfos)
    {
        // Fake objects always paint their model, never a mount. A null object or model is skipped.
        if (nFakeObj != null && nFakeObj.FakeObjModel != null)
        {
            ChangePlayerModelColor(nFakeObj.FakeObjModel.gameObject, nModelId, vAvatarColorInfos);
        }
    }

	public static void ChangePlayerModelColor(GameObject vGameObject, int nModelId, List<AvatarColorInfo> vAvatarColorInfos)
    {
        // bSetResult becomes true once any colour entry matches nModelId. If none matches,
        // including for a null or empty list, the model's own dye data from the character model
        // table is tried instead.
        bool bSetResult = false;

        if (null != vAvatarColorInfos && vAvatarColorInfos.Count > 0)
        {
            // 身体染色
            List<Renderer> bodyMaterialsList = new List<Renderer>();
            // Uses the default player filter, so only SetSkinRenderType body renderers are
            // collected here. The NPC fallback collects again with the looser filter.
            GetBodyMaterialList(vGameObject, bodyMaterialsList);
            for (int i = 0; i < vAvatarColorInfos.Count; i++)
            {
                var vSkinInfo = vAvatarColorInfos[i];
                if (vSkinInfo.ModelId == nModelId)
                {
                    SetMaterialColor(vSkinInfo, bodyMaterialsList);
                    bSetResult = true;
                }
            }
        }

        if (false == bSetResult)
        {
            //如果没有set成功 可能为怪物等 也查找npc模型染色
            ChangeNpcModelColor(vGameObject, nModelId);
        }
    }

    /// <summary>
    /// 查找武器 已经武器所使用的材质球
    /// </summary>
    /// <param name="vGameObject"></param>
    /// <param name="vWeaponMaterialList"></param>
    private static void GetWeaponMaterialList(GameObject vGameObject, List<Renderer> vWeaponMaterialList)
    {
        // A null object or list returns with nothing added.
        if (vGameObject == null || vWeaponMaterialList == null)
        {
            return;
        }
        Renderer[] renderParts = vGameObject.GetComponentsInChildren<Renderer>();
        if (renderParts != null)
        {
            for (int i = 0; i < renderParts.Length; i++)
            {
                // Renderers with an EffectSetting are skipped so effects are not tinted. A
                // renderer counts as weapon when it or its parent is named "Weapon". Renderers
                // already in the list are not added again, so a caller may pass a list that
                // already has entries.
                if (null != renderParts[i]
                    && !renderParts[i].GetComponent<EffectSetting>()
                    && IsWeaponRenderer(renderParts[i])
                    && !vWeaponMaterialList.Contains(renderParts[i]))
                {
                    vWeaponMaterialList.Add(renderParts[i]);
                }
            }
        }
    }

    /// <summary>
    /// 查找身体各部位已经相应的材质
    /// </summary>
    /// <param name="vGameObject"></param>
    /// <param name="vBodyMaterialList"></param>
    private static void GetBodyMaterialList(GameObject vGameObject, List<Renderer> vBodyMaterialList, bool isPlayer = true)
    {
        // Only skinned mesh renderers are considered, and each must have a shared material. The
        // EffectSetting and duplicate filters also apply. vGameObject is used without a null
        // check.
        SkinnedMeshRenderer[] renderParts = vGameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
        if (renderParts != null)
        {
            for (int i = 0; i < renderParts.Length; i++)
            {
                if (null != renderParts[i]
                    && !renderParts[i].GetComponent<EffectSetting>()
                            && null != renderParts[i].sharedMaterial
                            && IsBodyRenderer(renderParts[i], isPlayer)
                            && !vBodyMaterialList.Contains(renderParts[i]))
                {
                    vBodyMaterialList.Add(renderParts[i]);
                }
            }
        }
    }

    private static void GetHairMaterialList(GameObject vGameObject, List<Renderer> vHairMaterialList)
    {
        // Same walk as the body list, limited to renderers tagged as hair, with no shared-material
        // check.
        SkinnedMeshRenderer[] renderParts = vGameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
        if (renderParts != null)
        {
            for (int i = 0; i < renderParts.Length; i++)
            {
                if (null != renderParts[i]
                    && !renderParts[i].GetComponent<EffectSetting>()
                    && IsHairRenderer(renderParts[i])
                    && !vHairMaterialList.Contains(renderParts[i]))
                {
                    vHairMaterialList.Add(renderParts[i]);
                }
            }
        }
    }

    /// <summary>
    /// 根据模型信息，为材质染色， 颜色存储在材质球对象 MaterialDataTag 以及 材质球的Renderer 对象中
    /// </summary>
    /// <param name="vInfo"></param>
    /// <param name="vMaterials"></param>
    private static void SetMaterialColor(AvatarColorInfo vInfo, List<Renderer> vMaterials)
    {
        // Part index i maps to shader property _Dey{i+1}, so the first part drives _Dey1, the
        // second drives _Dey2, and so on. Parts with PartId -1 or colour 0 are skipped and keep
        // that slot's previous value; for example, three parts where the second has colour 0 set
        // only _Dey1 and _Dey3. Each write also sets OutPower to 0 on every renderer, which resets
        // the value PlayChangeEffect writes.
        for (int i = 0; i < vInfo.Part.Count; i++)
        {
            AvatarPart vPart = vInfo.Part[i];
            if (vPart.PartId != -1)
            {
                int vColor = vPart.Color;
                if (0 != vColor)
                {
                    Color _color = ConvetIntToColor(vColor);
                    string realParamName = string.Format("_Dey{0}", i + 1);
                    for (int j = 0; j < vMaterials.Count; j++)
                    {
                        if (null != vMaterials[j])
                        {
                            vMaterials[j].GetPropertyBlock(m_prop);
                            m_prop.SetColor(realParamName, _color);
                            m_prop.SetFloat(ShaderProp.OutPower, 0);
                            vMaterials[j].SetPropertyBlock(m_prop);
                        }
                    }
                }
            }
        }
    }

    private static int GetPartColor(AvatarPart vPart)
    {
        int vColor = 0;
        // The part's own colour is used when its top byte is 0xFF. Otherwise the RGB of the skin
        // part's DefaultColor row is used, and the result is 0 when either row is missing.
        if (IsColorUsed(vPart.Color))
        {
            vColor = vPart.Color;
        }
        else
        {
            FB_PlayerSkinPart vSkinPart = FB_PlayerSkinPartProvider.Instance.GetDataById(vPart.PartId);
            if (vSkinPart != null)
            {
                FB_PlayerSkinColor vSkinColor = FB_PlayerSkinColorProvider.Instance.GetDataById(vSkinPart.DefaultColor);
                if (vSkinColor != null)
                {
                    vColor = vSkinColor.RGB;
                }
                else
                {
                    vColor = 0;
                }
            }
        }
        return vColor;
    }

    /// <summary>
    /// 判断是否身体部件
    /// </summary>
    /// <param name="_Renderer"></param>
    /// <returns></returns>
    private static bool IsBodyRenderer(Renderer _Renderer, bool isPlayer = true)
    {
        // A SetSkinRenderType tag decides in both modes. Without a tag, a player renderer is
        // rejected, and a non-player renderer is accepted only when its parent is named "Model".
        if (isPlayer)
        {
            SetSkinRenderType _SetSkinRenderType = _Renderer.gameObject.GetComponent<SetSkinRenderType>();
            if (null != _SetSkinRenderType)
            {
                return _SetSkinRenderType.SkinType == PlayerSkinType.SkinType_Body;
            }
        }
        else
        {
            SetSkinRenderType _SetSkinRenderType = _Renderer.gameObject.GetComponent<SetSkinRenderType>();
            if (null != _SetSkinRenderType)
            {
                return _SetSkinRenderType.SkinType == PlayerSkinType.SkinType_Body;
            }
            else
            {
                return _Renderer && _Renderer.transform.parent && _Renderer.transform.parent.name == "Model";
            }
        }

        return false;
    }

    /// <summary>
    /// 判断是否武器部件
    /// </summary>
    /// <param name="_Renderer"></param>
    /// <returns></returns>
    private static bool IsWeaponRenderer(Renderer _Renderer)
    {
        // A parent must exist even when the renderer itself is named "Weapon".
        return _Renderer
            && _Renderer.transform.parent
            && (_Renderer.transform.parent.name == "Weapon"
            || _Renderer.transform.name == "Weapon");
    }

    /// <summary>
    /// 判断是否头发部件
    /// </summary>
    /// <param name="_Renderer"></param>
    /// <returns></returns>
    private static bool IsHairRenderer(Renderer _Renderer)
    {
        // Only renderers tagged SkinType_Hair count; untagged renderers are never hair.
        SetSkinRenderType _SetSkinRenderType = _Renderer.gameObject.GetComponent<SetSkinRenderType>();
        return null != _SetSkinRenderType && _SetSkinRenderType.SkinType == PlayerSkinType.SkinType_Hair;
    }

    public static bool IsColorUsed(int nColor)
    {
        // True when the top byte is 0xFF. Example: 0xFF336699 gives 0xFF and counts as used, while
        // 0x00336699 does not. 0xFF000000 is a uint literal, so the mask and shift run in long,
        // and a negative int such as -1 still yields 0xFF.
        return (nColor & 0xFF000000) >> 24 == 0xFF;
    }

    public static Color ConvetIntToColor(int nColor)
    {
        // Reads the low 24 bits as 0xRRGGBB and ignores the top byte. Alpha is left at the Color
        // constructor's default of 1. Example: 0x336699 gives R 51, G 102, B 153, about (0.2, 0.4,
        // 0.6).
        int vB = nColor & 0xFF;
        int vG = (nColor & 0xFF00) >> 8;
        int vR = (nColor & 0xFF0000) >> 16;

        return new Color(vR / 255.0f, vG / 255.0f, vB / 255.0f);
    }
    
    public static int ConvertColorToInt(Color vColor)
    {
        // Inverse packing into 0xRRGGBB with a top byte of 0, so IsColorUsed is false for the
        // result. Components are truncated, so 0.5 becomes 127, and values above 1 wrap through
        // the 0xFF mask: 1.2 gives 306, which masks to 50.
        int vB = (int)(vColor.b * 255) & 0xFF;
        int vG = ((int)(vColor.g * 255) & 0xFF) << 8;
        int vR = ((int)(vColor.r * 255) & 0xFF) << 16;

        int u32Color = vR + vG + vB;

        return u32Color;
    }
    public static AvatarColorInfo GetAvatarColorInfo(SMDAvatarUnit vAvatarUnit)
    {
        // Returns null for a null unit or an unknown skin id.
        if (vAvatarUnit != null)
        {
            FB_PlayerSkinBase vSkinBase = FB_PlayerSkinBaseProvider.Instance.GetDataById(vAvatarUnit.Id);
            if (vSkinBase != null)
            {
                AvatarColorInfo vAvatarInfo = new AvatarColorInfo();
                // Colour info is keyed by the skin row's ModelID, which ChangePlayerModelColor and
                // the weapon and hair methods compare against.
                vAvatarInfo.ModelId = vSkinBase.ModelID;

                // One AvatarPart is added per stored part unit, in order. Its position becomes the
                // _Dey slot index in SetMaterialColor.
                for (int i = 0; i < vAvatarUnit.AvatarPartUnit.Count; i++)
                {
                    SMDAvatarPartUnit vPartUnit = vAvatarUnit.AvatarPartUnit[i];
                    AvatarPart vAvatarPart = new AvatarPart();
                    vAvatarPart.PartId = vPartUnit.PartId;
                    // A part takes the colour of its selected option only when SelectIndex is not
                    // -1 and that option's ColorId is not -1. Otherwise it gets 0, which
                    // SetMaterialColor skips.
                    if (vPartUnit.SelectIndex != -1
                        && vPartUnit.Colors[vPartUnit.SelectIndex].ColorId != -1)
                    {
                        vAvatarPart.Color = vPartUnit.Colors[vPartUnit.SelectIndex].Color;
                    }
                    else
                    {
                        vAvatarPart.Color = 0;
                    }
                    vAvatarInfo.Part.Add(vAvatarPart);
                }

                return vAvatarInfo;
            }
        }

        return null;
    }

    public static void PlayChangeEffect(EFittingType type, GameObject obj, float value, List<Renderer> matList)
    {
        // matList acts as a cache across calls. For weapons it is cleared and rebuilt on every
        // call; for cloth and hair it is filled only while it is empty.
        if (type == EFittingType.eFT_WEAPON)
        {
            matList.Clear();
        }
        if (matList.Count <= 0)
        {
            // Other types collect nothing, so only renderers already in the list are touched.
            switch (type)
            {
                case EFittingType.eFT_CLOTH:
                    GetBodyMaterialList(obj, matList);
                    break;
                case EFittingType.eFT_HAIR:
                    GetHairMaterialList(obj, matList);
                    break;
                case EFittingType.eFT_WEAPON:
                    GetWeaponMaterialList(obj, matList);
                    break;
            }
        }
        // value is divided by 100 before being written as OutPower, so 50 becomes 0.5.
        if (type == EFittingType.eFT_CLOTH || type == EFittingType.eFT_WEAPON)
        {
            value = value / 100;
        }
        else
        {
            value = value / 100;
        }
        for (int j = 0; j < matList.Count; j++)
        {
            matList[j].GetPropertyBlock(m_prop);
            m_prop.SetFloat(ShaderProp.OutPower, value);
            matList[j].SetPropertyBlock(m_prop);
        }
    }
}
