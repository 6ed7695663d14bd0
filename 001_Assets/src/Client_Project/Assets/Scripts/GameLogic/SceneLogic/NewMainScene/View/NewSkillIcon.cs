/*
 * Shows a panel for one passive skill along with a 3D demonstration of it. NewSkillIcon.Init looks
 * up the passive skill row and the first demonstration row whose first passive entry matches it.
 * It fills the icon, name, description and a grid of skill labels, then asks the scene manager to
 * load the demonstration scene. When the scene prefab has loaded, the manager builds the model and
 * effect roots, resets the camera and calls LoadFinish, which loads the character model with the
 * ids Init saved. Closing the panel destroys the scene root and turns off the shader keyword
 * enabled on load.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Shark;

public class NewSkillIcon : ComponentBase
{
    private UITexture m_Model;
    private UISprite m_LeftSkillIcon;
    private UILabel m_LeftSkillName;
    private UILabel m_RightDesLabel;
    private UIGrid m_Grid;
    private GameObject m_Item;
    private UIButton m_CloseBtn;

    private GameObject m_NoSkillTip;
    /// <summary>
    /// Holder node handed to NGUITools.HideChildren and GetChild together with the grid; it is
    /// created under this object the first time Init reaches it and is reused after that.
    /// </summary>
    private GameObject itemRoot01;
    private Games.FakeObject.FakeObject m_FakeObj;
    
    /// <summary>
    /// Both stay -1 until Init finds a demonstration row; LoadFinish passes them on to
    /// LoadCharModel.
    /// </summary>
    private int m_EffectId = -1;
    private int m_CharId = -1;

    
    public override void Awake()
    {
        InitAttr();
    }

    public override void OnDestroy()
    {
        if (m_FakeObj != null)
        {
            m_FakeObj.HideFakeObj(true);
        }
    }

    /// <summary>
    /// 初始化界面组件
    /// </summary>
    private void InitAttr()
    {
        AttributeList attr = GetAttrList();
        // Each index is tied to a fixed slot order in the attribute list, so reordering the slots
        // in the prefab breaks these lookups.
        m_Model = attr.m_lstGameObj[0].GetComponent<UITexture>();
        m_LeftSkillIcon = attr.m_lstGameObj[1].GetComponent<UISprite>();
        m_LeftSkillName = attr.m_lstGameObj[2].GetComponent<UILabel>();
        m_RightDesLabel = attr.m_lstGameObj[3].GetComponent<UILabel>();
        m_Grid = attr.m_lstGameObj[4].GetComponent<UIGrid>();
        m_Item = attr.m_lstGameObj[5];
        m_CloseBtn = attr.m_lstGameObj[6].GetComponent<UIButton>();

        m_NoSkillTip = attr.m_lstGameObj[7];
        
        m_CloseBtn.onClick.Add(new EventDelegate(CloseBtnOnClick));
    }

    private void LoadFinish()
    {
        // Runs only after the scene prefab has loaded, so m_FakeIbjRoot already exists as the
        // parent for the model.
        GameManager.gameManager.NewSkillManager.LoadCharModel(m_CharId, m_EffectId);
    }

    public void Init(int id)
    {
        List<string> lstSkillDes = new List<string>();
        var vPassTab = FB_PassiveSkillBaseProvider.Instance.GetDataById(id);
        if (vPassTab == null)
        {
            LogModule.ErrorLog(string.Format("NewSkillIcon vPassTab Is Null.  {0},该技能ID在SkillDemonstration表中未配置", id));
            return;
        }
        Shark.FB_SkillDemonstration vTab = null;
        List<Shark.FB_SkillDemonstration> vTabLst = FB_SkillDemonstrationProvider.Instance.ListData;
        // Only index 0 of each row's passive list is compared, and the first match wins.
        for (int i = 0; i < vTabLst.Count; i++)
        {
            if (vPassTab.ID == vTabLst[i].GetPassiveSkillList(0))
            {
                vTab = vTabLst[i];
                break;
            }
        }
        UIManager.SetSkillIcon(m_LeftSkillIcon, vPassTab.Icon);
        m_LeftSkillName.text = vPassTab.Name;
        if (vTab != null)
        {
            // SkillTab is stored before LoadModelScene so that the scene load callback can place
            // the effect root from PosX, PosY and PosZ.
            GameManager.gameManager.NewSkillManager.SkillTab = vTab;
            m_CharId = vTab.CharModelId;
            m_EffectId = vTab.EffectId;
            m_RightDesLabel.text = StrDictionary.GetClientDictionaryString(vPassTab.SkillDescId);
        }
        else
        {
            LogModule.ErrorLog(string.Format("NewSkillIcon vTab Is Null.  {0},该技能ID在SkillDemonstration表中未配置", vPassTab.ID));
            // Without a demonstration row the panel closes and no scene is loaded.
            UIManager.CloseUI(UIInfo.NewSkillIcon);
            return;
        }
        NGUITools.HideChildren(m_Grid, itemRoot01);
        if(itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        for (int i = 0; i < vTab.SkillListLength; i++)
        {
            // Entries that are null or "-1" are skipped; for a list {"A", "-1", "B"} the grid gets
            // two items.
            if (vTab.GetSkillList(i) != null && vTab.GetSkillList(i) != "-1")
            {
                lstSkillDes.Add(vTab.GetSkillList(i));
                GameObject go = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_Item);
                Transform whatWeWant = go.transform.Find("Label");

                if (whatWeWant != null)
                {
                    UILabel content = whatWeWant.GetComponent<UILabel>();
                    if (content != null)
                    {
                        content.text = vTab.GetSkillList(i);
                    }
                }
            }
        }
        // Exactly one of the grid and the no-skill tip is shown, depending on whether any entry
        // survived the filter.
        m_Grid.gameObject.SetActive(lstSkillDes.Count > 0);
        m_NoSkillTip.gameObject.SetActive(lstSkillDes.Count == 0);

        GameManager.gameManager.NewSkillManager.LoadModelScene(LoadFinish);
    }

    private void CloseBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1);
        UIManager.CloseUI(UIInfo.NewSkillIcon);
        // Tears down the 3D scene after the panel closes, which also turns off the FAKEOBJ_ON
        // keyword.
        GameManager.gameManager.NewSkillManager.DestroyScene();
    }
}

/// <summary>
/// 新技能展示场景管理
/// </summary>
public class NewSkillSceneManager
{
    /// <summary>
    /// Format codes passed to CharModelLoadTask, one for the scene prefab and one for character
    /// models.
    /// </summary>
    private const int SceneResFormat = 17;
    private const int CharModelResFormat = 3;

    //场景根节点
    private GameObject m_SceneObjRoot;
    //假对象根节点
    private GameObject m_FakeIbjRoot;
    //效果根节点
    private GameObject m_EffectRoot;
    //相机节点
    private GameObject cameraRoot;
    //天命节点
    private Transform tianMingTran;
    
    private Shark.FB_SkillDemonstration m_SkillTab;
    public Shark.FB_SkillDemonstration SkillTab
    {
        get { return m_SkillTab; }
        set { m_SkillTab = value; }
    }

    /// <summary>
    /// 加载场景
    /// </summary>
    /// <param name="loadFinish"></param>
    public void LoadModelScene(Action loadFinish)
    {
        // FAKEOBJ_ON stays enabled until DestroyScene turns it off.
        Shader.EnableKeyword("FAKEOBJ_ON");
        Shader.DisableKeyword("NPCDIALOG_ON");

        m_SceneObjRoot = new GameObject("NewSkillShow");
        // The root sits at (1000, 1000, 1000) in world space, and the loaded prefab is zeroed
        // locally beneath it.
        m_SceneObjRoot.transform.localPosition = new Vector3(1000, 1000, 1000);
        CharModelLoadTask vScLoadTask = new CharModelLoadTask("Prefab/Effect/WSScene/WS_SWzhanjiaScene", SceneResFormat,
            m_SceneObjRoot, delegate (string modelName, GameObject resObj, object param1, object param2, object param3)
            {
                resObj.name = "Root";
                resObj.transform.localPosition = Vector3.zero;
                cameraRoot = resObj.transform.Find("SWzhanjiaScene/Root/Camera").gameObject;
                resObj.transform.Find("SWzhanjiaScene/Root/tianming/Model").gameObject.SetActive(false);
                tianMingTran = resObj.transform.Find("SWzhanjiaScene/Root/tianming");

                // The roots are built only when missing, so the SkillTab effect offset is applied
                // only at the moment the effect root is first created.
                if (m_FakeIbjRoot == null)
                {
                    m_FakeIbjRoot = new GameObject("CharMdel");
                    m_FakeIbjRoot.transform.SetParent(tianMingTran.transform);
                    m_FakeIbjRoot.transform.localPosition = Vector3.zero;
                    m_FakeIbjRoot.transform.localRotation = Quaternion.identity;
                    m_FakeIbjRoot.transform.localScale = Vector3.one;
                }

                if (m_FakeIbjRoot != null && m_EffectRoot == null)
                {
                    m_EffectRoot = new GameObject("Effect");
                    m_EffectRoot.transform.SetParent(m_FakeIbjRoot.transform);
                    m_EffectRoot.transform.localPosition = new Vector3(0, 0, 0);
                    m_EffectRoot.transform.localRotation = Quaternion.identity;
                    if (m_SkillTab != null)
                    {
                        m_EffectRoot.transform.localPosition = new Vector3(m_SkillTab.PosX, m_SkillTab.PosY, m_SkillTab.PosZ);
                    }
                }
                ResetCamera();
                loadFinish?.Invoke();
                // Clearing the delegate ensures that a repeated callback does not load the
                // character model a second time.
                loadFinish = null;
            });
        GfxLogicBrige.Instance.ABManager.AddLoadTask(vScLoadTask);
    }

    /// <summary>
    /// 重置相机
    /// </summary>
    private void ResetCamera()
    {
        // Fixed camera pose and field of view used for every demonstration.
        cameraRoot.transform.localPosition = new Vector3(5, 20, -47);
        cameraRoot.transform.localRotation = Quaternion.Euler(17, 13, -1);
        cameraRoot.GetComponent<Camera>().fieldOfView = 50;
    }
    
    /// <summary>
    /// 加载模型
    /// </summary>
    /// <param name="fakeId"></param>
    /// <param name="effectId"></param>
    public void LoadCharModel(int fakeId, int effectId)
    {
        // A missing model row means neither the model nor its effect is loaded.
        Shark.FB_CharModel vTab = FB_CharModelProvider.Instance.GetDataById(fakeId);
        if (vTab == null)
        {
            return;
        }
        // The callback reads the host from param1, the model row from param2 and the effect id
        // from param3.
        GameManager.gameManager.ABManager.AddLoadTask(new CharModelLoadTask(vTab.ResPath, CharModelResFormat,
            m_FakeIbjRoot, this.AsycLoadCreateCharModelOver, vTab, effectId));
    }

    /// <summary>
    /// 角色模型加载完毕后的回调
    /// </summary>
    /// <param name="name"></param>
    /// <param name="objInst"></param>
    /// <param name="param1"></param>
    /// <param name="param2"></param>
    /// <param name="param3"></param>
    private void AsycLoadCreateCharModelOver(string name, GameObject objInst, object param1, object param2, object param3)
    {
        GameObject vHost = param1 as GameObject;
        // 角色实例被销毁
        if (vHost == null)
        {
            GameObject.Destroy(objInst);
            return;
        }

        // A missing model row discards the loaded instance as well.
        Shark.FB_CharModel vTab = param2 as Shark.FB_CharModel;
        if (vTab == null)
        {
            GameObject.Destroy(objInst);
            return;
        }

        objInst.name = vTab.Id.ToString();

        // Only objects carrying a SkinnedMeshRenderer move to the NamedCharPage layer; the rest of
        // the hierarchy keeps its layer.
        SkinnedMeshRenderer[] vSkinRenderArr = objInst.GetComponentsInChildren<SkinnedMeshRenderer>();
        for (int i = 0; i < vSkinRenderArr.Length; i++)
        {
            vSkinRenderArr[i].gameObject.layer = (int)GameLayer.NamedCharPage;
        }

        // The animation is set up and started before the instance is reparented under the host.
        Games.Animation_Modle.AnimationLogic vAnimComponent = ComponentFactory.Inst.CheckAndCreateComponent<Games.Animation_Modle.AnimationLogic>(objInst);
        vAnimComponent.AnimResFilePath = vTab.AnimPath;
        vAnimComponent.CharModelId = vTab.Id;
        vAnimComponent.InitState(objInst);
        vAnimComponent.Play();
        Transform vModelInstTrans = objInst.transform;
        // After reparenting, the local transform is reset so the model sits exactly at the host's
        // origin.
        vModelInstTrans.parent = vHost.transform;
        vModelInstTrans.localPosition = Vector3.zero;
        vModelInstTrans.localRotation = Quaternion.identity;
        vModelInstTrans.localScale = Vector3.one;

        //特效
        int vEffId = System.Convert.ToInt32(param3);

        Shark.FB_Effect vEffectTab = FB_EffectProvider.Instance.GetDataById(vEffId);
        if (vEffectTab != null)
        {
            // The effect name is the path with "Prefab/Effect/" removed, so "Prefab/Effect/X"
            // becomes "X"; the effect attaches to m_EffectRoot.
            EffectManager.Instance.CreateEffect(vEffectTab.Path.Replace("Prefab/Effect/", ""), m_EffectRoot, 1500, vEffectTab.Path, (int)GfxActionPriority.ES_ALL_MESH_SPLIT_ALPHAZ_STAGE_BG);
        }
    }
    
    /// <summary>
    /// 销毁场景
    /// </summary>
    public void DestroyScene()
    {
        // Only the scene root is destroyed; the root and camera fields still reference the
        // destroyed objects until the next load replaces them.
        Shader.DisableKeyword("FAKEOBJ_ON");
        Shader.DisableKeyword("NPCDIALOG_ON");
        GameObject.Destroy(m_SceneObjRoot);
    }
}
