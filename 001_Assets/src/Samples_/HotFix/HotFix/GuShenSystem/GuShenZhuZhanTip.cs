/*
 * Runs the GuShen assist (ZhuZhan) panel: a list of every configured GuShen on the left, a 3D
 * model drawn through a FakeObject into a UI texture, and the selected entry's attributes and
 * passive skill texts. Awake builds the list from FB_OldGodUnitBaseProvider and registers the
 * events. Each cell is named after its config id, and that name is how FirstOpen,
 * OnGuShenInfoClick and UpdateZhuZhanGuShen find cells. Selecting a cell sets m_CurGuShenId, then
 * refreshes the info and the model, which all read that id. The assist button sends a select
 * request, and the update event redraws the assist markers.
 */
using Games.Asset;
using Games.FakeObject;
using Games.GlobeDefine;
using Newtonsoft.Json.Linq;
using Shark;
using System;
using System.Collections.Generic;
using UnityEngine;

public class GuShenZhuZhanTip : ComponentBase
{
    /// <summary>
    /// 四周滚动条
    /// </summary>
    private UIScrollView m_LeftScrollView;
    /// <summary>
    /// 四周网格
    /// </summary>
    private UIGrid m_LeftGrid;
    /// <summary>
    /// 四周Item
    /// </summary>
    private GameObject m_LeftUnit;
    /// <summary>
    /// 解锁提示
    /// </summary>
    private GameObject m_LockCenter;
    /// <summary>
    /// 解锁提示Label
    /// </summary>
    private UILabel m_DesLabel;
    /// <summary>
    /// 模型显示Tex
    /// </summary>
    private UITexture m_FakeTexture;
    /// <summary>
    /// FakeObject
    /// </summary>
    private FakeObject m_FakeObj;
    /// <summary>
    /// 属性网格
    /// </summary>
    private UIGrid m_AttrGrid;
    /// <summary>
    /// 属性Info预制
    /// </summary> 
    private GameObject m_AttrInfo;
    /// <summary>
    /// 技能滚动条
    /// </summary>
    private UIScrollView m_SkillScrollView;
    /// <summary>
    /// 技能网格
    /// </summary>
    private UIGrid m_SkillGrid;
    /// <summary>
    /// 技能Info预制
    /// </summary>
    private GameObject m_SkillInfo;
    private UICommonTitle m_title;

    /// <summary>
    /// 当前古神Id
    /// </summary>
    private int m_CurGuShenId = 0;
    
    private GuShenData GuShenData
    {
        get { return GameManager.gameManager.PlayerDataPool.GuShenData; }
    }

    private void InitInspector()
    {
        // Binds by fixed slot order: game objects 0 to 10, label 0 and button 1. The model texture
        // shows the render target of the camera on the scene's FakeObjRoot, so the model placed
        // under FakeObjTrans appears here. Only button slot 1 is wired, to the assist request.
        AttributeList vAttrList = GetAttrList();
        List<GameObject> gameObjects = vAttrList.m_lstGameObj;
        m_LeftScrollView = gameObjects[0].GetComponent<UIScrollView>();
        m_LeftGrid = gameObjects[1].GetComponent<UIGrid>();
        m_LeftUnit = gameObjects[2];
        m_FakeTexture = gameObjects[3].GetComponent<UITexture>();
        m_FakeTexture.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;
        m_AttrGrid = gameObjects[4].GetComponent<UIGrid>();
        m_AttrInfo = gameObjects[5];
        m_SkillScrollView = gameObjects[6].GetComponent<UIScrollView>();
        m_SkillGrid = gameObjects[7].GetComponent<UIGrid>();
        m_SkillInfo = gameObjects[8];
        m_LockCenter = gameObjects[9];
        m_title = CheckAndAddComp<UICommonTitle>(gameObjects[10]);
        m_title.Init(655, true, false, MONEYTYPE.MONEYTYPE_yuanbao, MONEYTYPE.MONEYTYPE_mojing, MONEYTYPE.MONEYTYPE_gushen);
        m_title.closeCallBack = CloseBtnOnClick;
        List<UILabel> m_lbs = vAttrList.m_lstLabel;
        m_DesLabel = m_lbs[0];
        List<UIButton> m_btns = vAttrList.m_lstUIButton;
        m_btns[1].onClick.Add(new EventDelegate(ZhuZhanBtnOnClick));
    }

    public override void OnDestroy()
    {
        // Hides the model passing true on destroy, whereas OnDisable passes false.
        if (m_FakeObj != null)
        {
            m_FakeObj.HideFakeObj(true);
        }
    }

    public override void Awake()
    {
        // Order matters: the FakeObject must exist before OnEnable calls ResetPosition on it, and
        // the list must be built before FirstOpen can find cells by name. OnEnable is called
        // directly here so the open and update events are registered right after setup.
        m_FakeObj = new FakeObject();
        InitInspector();
        UpdateGuShenList();
        //固定文本
        UIManager.SetLabel(m_DesLabel, StrDictionary.GetClientDictionaryString(26610));
        OnEnable();
    }
    public override void OnEnable()
    {
        m_FakeObj.ResetPosition();
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_GuShenZhuZhanOpen, FirstOpen);
        CEventManager.Instance.RegisterEvent(EEventType.Event_GuShenZhuZhanUpdate, UpdateZhuZhanGuShen);
    }
    public override void OnDisable()
    {
        // Removes exactly the two handlers OnEnable adds, and hides the model.
        m_FakeObj.HideFakeObj(false);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_GuShenZhuZhanOpen, FirstOpen);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_GuShenZhuZhanUpdate, UpdateZhuZhanGuShen);
    }
    public override void Update()
    {
    }

    /// <summary>
    /// 更新古神列表
    /// </summary>
    private void UpdateGuShenList()
    {
        // Cells are reused by position. Child i is fetched or created from the m_LeftUnit prefab,
        // refilled, renamed and given the click handler. Afterwards the final count i goes to
        // SetChildActiveFalse, so children left over from a longer earlier list are handled there.
        int i = 0;
        foreach(var kv in FB_OldGodUnitBaseProvider.Instance.GetData())
        {
            FB_OldGodUnitBase FB_OldGodUnitBase = kv.Value;
            GameObject go = UITool.GetOrCreateGo(i, m_LeftGrid.transform, m_LeftUnit);
            CheckAndAddComp<GuShenZhuZhanInfo>(go).OnInitData(FB_OldGodUnitBase);
            //比较特殊做下标记
            go.name = FB_OldGodUnitBase.ID.ToString();
            UIEventListener.Get(go).onClick = OnGuShenInfoClick;
            i++;
        }
        UITool.SetChildActiveFalse(i, m_LeftGrid.transform);
        m_LeftGrid.Reposition();
    }
    /// <summary>
    /// 打开界面时默认展示当前古神
    /// </summary>
    /// <param name="nGodId">古神Id</param>
    private void FirstOpen(int nGodId)
    {
        // Ids with no matching cell are ignored, so nothing gets selected.
        Transform tf = m_LeftGrid.transform.Find(nGodId.ToString());
        if(tf != null)
            OnGuShenInfoClick(tf.gameObject);
    }
    /// <summary>
    /// 切换古神成功后更新格子上的状态表现
    /// </summary>
    private void UpdateZhuZhanGuShen()
    {
        // If the new assist id has no config, nothing is redrawn and no tip is shown. Otherwise
        // every cell recomputes its assist background from GuShenData, and the tip shows the
        // entry's name.
        FB_OldGodUnitBase vDate = FB_OldGodUnitBaseProvider.Instance.GetDataById(GuShenData.ZhuZhanGuShenId);
        if (vDate == null) { return; }
        //设置助战头像位置展示表现
        for (int i = 0; i < m_LeftGrid.transform.childCount; ++i)
        {
            Transform tf = m_LeftGrid.transform.GetChild(i);
            if (tf != null)
                CheckAndAddComp<GuShenZhuZhanInfo>(tf.gameObject).IsShowZhuZhanBg();
        }
        MessageTipManager.ShowTips(26606, vDate.Name);
    }
    /// <summary>
    /// 更新古神模型
    /// </summary>
    private void UpdateGuShenModel()
    {
        // Negative ids and ids without a config leave the current model as it is.
        if (m_CurGuShenId < 0) { return; }
        FB_OldGodUnitBase config = FB_OldGodUnitBaseProvider.Instance.GetDataById(m_CurGuShenId);
        if (config == null) { return; }
        // A new model is built only when none exists or the shown one has a different FakeObjId.
        // Otherwise the existing model is just shown again.
        if(m_FakeObj.FakeObjectById == null || m_FakeObj.FakeObjectById.Id != config.FakeObjId)
        {
            //初始化模型
            m_FakeObj.initFakeObject(config.FakeObjId, GameManager.gameManager.ActiveScene.FakeObjTrans, GameDefine_Globe.EFakeObjType.MainPlayer);
        }
        else
        {
            m_FakeObj.ShowFakeObj();
        }
        // Runs after both branches, so the lock-dependent look always matches the current id.
        UpdateSkinnedMeshRenderer();
    }
    /// <summary>
    /// 更新资源
    /// </summary>
    private void UpdateSkinnedMeshRenderer()
    {
        if (m_FakeObj == null) { return; }
        //展示仿真模型实例
        GameObject FakeObjModel = m_FakeObj.FakeObjModel;
        // The model needs a child at Model/Bone001. Without it, the method returns before touching
        // any material.
        Transform gemTransform = FakeObjModel.transform.Find("Model/Bone001");
        if (gemTransform == null) { return; }
        bool IsUnlock = GuShenData.IsUnLockGuShenById(m_CurGuShenId);
        // That child is visible only for unlocked entries.
        gemTransform.gameObject.SetActive(IsUnlock);
        if (!IsUnlock) 
        {
            // Locked entries set _GrayRange 1 and _GrayPow 0 on every skinned mesh, inactive ones
            // included. Unlocked entries set _GrayRange 1 and _GrayPow 1. Renderer.material gives
            // each renderer its own material instance to change.
            SkinnedMeshRenderer[] SkinnedMeshRenderers = FakeObjModel.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            for (int i = 0; i < SkinnedMeshRenderers.Length; i++)
            {
                SkinnedMeshRenderers[i].material.SetFloat("_GrayRange", 1.0f);
                SkinnedMeshRenderers[i].material.SetFloat("_GrayPow", 0);
            }
            return;
        }

        SkinnedMeshRenderer[] skinnedMeshRenderers = FakeObjModel.GetComponentsInChildren<SkinnedMeshRenderer>(true);
        for (int i = 0; i < skinnedMeshRenderers.Length; i++)
        {
            skinnedMeshRenderers[i].material.SetFloat("_GrayRange", 1.0f);
            skinnedMeshRenderers[i].material.SetFloat("_GrayPow", 1.0f);
        }
    }
    /// <summary>
    /// 更新信息
    /// </summary>
    private void UpdateInfo()
    {
        UpdateAttr();
        UpdateSkillDes();
    }
    /// <summary>
    /// 更新属性
    /// </summary>
    private void UpdateAttr()
    {
        //未解锁的读描述
        bool IsUnlock = GuShenData.IsUnLockGuShenById(m_CurGuShenId);
        // The lock notice is set before the config check, so it updates even when the id has no
        // config.
        m_LockCenter.SetActive(!IsUnlock);
        FB_OldGodUnitBase vConfigData = FB_OldGodUnitBaseProvider.Instance.GetDataById(m_CurGuShenId);
        if (vConfigData == null) { return; }
        int index = 0;
        // The id and value lists are read in parallel by index. Pairs with a negative id, or a
        // value of 0 or less, produce no row. Example: of four pairs, if the third has value 0,
        // rows 0, 1 and 2 are filled and index ends at 3 for the hiding step.
        for (int i = 0; i < vConfigData.AttrIdListLength; i++)
        {
            int nAttrId = vConfigData.GetAttrIdList(i);
            int nAttrValue = vConfigData.GetAttrValueList(i);
            if (nAttrId < 0 || nAttrValue <= 0) { continue; }
            GameObject go = UITool.GetOrCreateGo(index, m_AttrGrid.transform, m_AttrInfo);
            // The attribute id doubles as a string-dictionary id for the name and as an
            // EPropertyType for formatting the value.
            string nKeyString = FormatStringAttrName(StrDictionary.GetClientDictionaryString(nAttrId));
            // The bracketed hex codes are NGUI colour tags. Locked entries use the same gray for
            // both name and value.
            string StringColor = IsUnlock ? "[FBFFFF]" : "[949BA7]";
            UIManager.SetLabel(go.GetComponent<UILabel>(),StringColor + nKeyString);
            string nValueString = UIManager.GetAttrValueTxt(nAttrValue, (EPropertyType)nAttrId);
            string StringRedColor = IsUnlock ? "[53C7FF]" :"[949BA7]";
            UIManager.SetLabel(go.transform.Find("Value").GetComponent<UILabel>(), StringRedColor + nValueString);
            index++;
        }
        UITool.SetChildActiveFalse(index, m_AttrGrid.transform);
        m_AttrGrid.Reposition();
    }
    /// <summary>
    /// 更新技能描述
    /// </summary>
    private void UpdateSkillDes()
    {
        // Fills the skill grid with at most two rows, each a header label plus a passive skill
        // description looked up by SkillDescId.
        FB_OldGodUnitBase vConfigData = FB_OldGodUnitBaseProvider.Instance.GetDataById(m_CurGuShenId);
        if (vConfigData == null) { return; }
        int index = 0;
        // For entries the player doesn't own, the rows are header 26628 with the last passive in
        // the list, then header 26627 with the first passive.
        if(GuShenData.GetOldGodUnitById(m_CurGuShenId) == null)
        {
            //未解锁天赋
            //被动技能未解锁时 读描述
            int nCount = vConfigData.PassiveIdListLength;
            int nUnLockPassiveId = vConfigData.GetPassiveIdList(nCount - 1);
            GameObject UnlockInfo = UITool.GetOrCreateGo(index, m_SkillGrid.transform, m_SkillInfo);
            UIManager.SetLabel(UnlockInfo.GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(26628));
            FB_PassiveSkillBase vPassiveUnLockSkill = FB_PassiveSkillBaseProvider.Instance.GetDataById(nUnLockPassiveId);
            if(vPassiveUnLockSkill != null)
            {
                UIManager.SetLabel(UnlockInfo.transform.Find("SkillDes").GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(vPassiveUnLockSkill.SkillDescId));
            }
            index++;

            //被动技能初始属性解锁时读描
            int nLockPassiveId = vConfigData.GetPassiveIdList(0);
            GameObject LockInfo = UITool.GetOrCreateGo(index, m_SkillGrid.transform, m_SkillInfo);
            UIManager.SetLabel(LockInfo.GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(26627));
            FB_PassiveSkillBase vPassiveLockSkill = FB_PassiveSkillBaseProvider.Instance.GetDataById(nLockPassiveId);
            if (vPassiveLockSkill != null)
            {
                UIManager.SetLabel(LockInfo.transform.Find("SkillDes").GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(vPassiveLockSkill.SkillDescId));
            }
            index++;
        }
        else
        {
            int nEquipCount = GuShenData.GetEquipStarCountById(m_CurGuShenId);
            Int32 nPassiveIndex = -1;
            // Finds the highest tier reached. Thresholds are checked in order, and the scan stops
            // at the first one above the star count, so later thresholds are never checked.
            // Example: thresholds 1, 3, 5 with 4 stars give index 1. With 0 stars the index stays
            // -1.
            for (int i = 0; i < vConfigData.PassiveCountListLength; i++)
            {
                //不满足条件结束循环
                if (nEquipCount < vConfigData.GetPassiveCountList(i))
                    break;
                //满足条件记录下标(找到满足条件的最大值)
                nPassiveIndex = i;
            }

            // With no tier reached, the layout matches the unowned case. The last passive goes
            // under header 26628, and then the check below adds the first passive, index -1 + 1 =
            // 0, under 26627.
            if (nPassiveIndex == -1)
            {
                //未解锁天赋
                //被动技能未解锁时 读描述
                int nCount = vConfigData.PassiveIdListLength;
                int nUnLockPassiveId = vConfigData.GetPassiveIdList(nCount - 1);
                GameObject UnlockInfo = UITool.GetOrCreateGo(index, m_SkillGrid.transform, m_SkillInfo);
                UIManager.SetLabel(UnlockInfo.GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(26628));
                FB_PassiveSkillBase vPassiveUnLockSkill = FB_PassiveSkillBaseProvider.Instance.GetDataById(nUnLockPassiveId);
                if (vPassiveUnLockSkill != null)
                {
                    UIManager.SetLabel(UnlockInfo.transform.Find("SkillDes").GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(vPassiveUnLockSkill.SkillDescId));
                }
                index++;
            }
            else
            {
                //被动技能已解锁时 读描述
                int nPassiveId = vConfigData.GetPassiveIdList(nPassiveIndex);
                GameObject UnlockInfo = UITool.GetOrCreateGo(index, m_SkillGrid.transform, m_SkillInfo);
                UIManager.SetLabel(UnlockInfo.GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(26626));
                FB_PassiveSkillBase vPassiveUnLockSkill = FB_PassiveSkillBaseProvider.Instance.GetDataById(nPassiveId);
                if (vPassiveUnLockSkill != null)
                {
                    UIManager.SetLabel(UnlockInfo.transform.Find("SkillDes").GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(vPassiveUnLockSkill.SkillDescId));
                }
                index++;
            }
            // A next-tier row is added while a later passive exists; PassiveCountList and
            // PassiveIdList share indices. Example: with three passives, index 1 adds passive 2 as
            // the next tier, and index 2 adds no row.
            if (nPassiveIndex < vConfigData.PassiveIdListLength - 1)
            {
                //下一级被动技能 读描述
                int nPassiveId = vConfigData.GetPassiveIdList(nPassiveIndex + 1);
                GameObject UnlockInfo = UITool.GetOrCreateGo(index, m_SkillGrid.transform, m_SkillInfo);
                UIManager.SetLabel(UnlockInfo.GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(26627));
                FB_PassiveSkillBase vPassiveUnLockSkill = FB_PassiveSkillBaseProvider.Instance.GetDataById(nPassiveId);
                if (vPassiveUnLockSkill != null)
                {
                    UIManager.SetLabel(UnlockInfo.transform.Find("SkillDes").GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(vPassiveUnLockSkill.SkillDescId));
                }
                index++;
            }
        }
        //初始化网格
        UITool.SetChildActiveFalse(index, m_SkillGrid.transform);
        m_SkillGrid.Reposition();
        //这里有个滚动条视口BUG，没有加显示Label隐藏出现残影
        m_SkillScrollView.ResetPosition();
    }

    /// <summary>
    /// Only two-character names change. The full name, wrapped in a [00000000] … [-] tag, is
    /// inserted between the two characters, so AB becomes A[00000000]AB[-]B. Names of any other
    /// length are returned unchanged.
    /// </summary>
    public string FormatStringAttrName(string vName)
    {
        if(vName.Length != 2)
        {
            return vName;
        }
        return string.Format("{0}[00000000]{1}[-]{2}", vName[0], vName, vName[1]);
    }

    /// <summary>
    /// 左侧Item按钮
    /// </summary>
    private void OnGuShenInfoClick(GameObject go)
    {
        // Cell names that don't parse as integers are ignored. m_CurGuShenId starts at 0, so a
        // click on the cell named 0 before any other selection stops at the equality check.
        Int32 nIndexId = -1;
        if (Int32.TryParse(go.name, out nIndexId))
        {
            if (m_CurGuShenId == nIndexId)
            {
                return;
            }
            //取消选中前一个
            Transform tf = m_LeftGrid.transform.Find(m_CurGuShenId.ToString());
            if (tf != null)
                CheckAndAddComp<GuShenZhuZhanInfo>(tf.gameObject).IsShowSelectBg();

            m_CurGuShenId = Int32.Parse(go.name);
            //选中 
            Transform Stf = m_LeftGrid.transform.Find(m_CurGuShenId.ToString());
            if (Stf != null)
                CheckAndAddComp<GuShenZhuZhanInfo>(Stf.gameObject).IsShowSelectBg(true);

            // Both refreshes read m_CurGuShenId, so they must run after it is set.
            UpdateInfo();
            UpdateGuShenModel();
        }
    }
    /// <summary>
    /// Locked entries only get tip 26605. Unlocked ones send the select request with the current
    /// id, and no local state changes here.
    /// </summary>
    private void ZhuZhanBtnOnClick()
    {
        if(!GuShenData.IsUnLockGuShenById(m_CurGuShenId))
        {
            MessageTipManager.ShowTips(26605);
            return;
        }
        CG_SelectOldGod_Ask CGMsg = new CG_SelectOldGod_Ask();
        CGMsg.GodId = m_CurGuShenId;
        NetworkSystem.Instance.SendMessage(CGMsg);
    }

    //关闭界面
    private void CloseBtnOnClick()
    {
        // Hides the model texture, plays a sound and fires Event_CloseGuShenZhuZhanTip. This
        // method doesn't deactivate or destroy the component.
        m_FakeTexture.gameObject.SetActive(false);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        CEventManager.Instance.FireEvent(EEventType.Event_CloseGuShenZhuZhanTip);
    }

}
