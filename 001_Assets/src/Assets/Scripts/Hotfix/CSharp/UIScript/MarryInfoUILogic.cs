/*
 * Drives the marriage info panel. On wake it requests the partner's hair info, indexes marriage
 * title rows by target step, binds widgets from the attribute list and wires four buttons. Each
 * enable refreshes the XinWu level text, the title icon with its progress percentage and the
 * days-married counter. It then picks which side shows the player and which the partner, based on
 * the player's sex. Those four side flags are shared state: UpdateFakeObj or InitModel sets them,
 * and DelayShowModel reads them to load a UIModel on one side and a FakeObject on the other.
 * DelayShowModel also reruns whenever the partner-info event fires while the panel is enabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Games.GlobeDefine;
using Games.LogicObj;
using Games.Magic;
using Games.UI;
using Games.UI.Mount;
using Shark;
using UnityEngine;

public class MarryInfoUILogic : ComponentBase
{
    public UITexture m_FakeTex;            //展示人物


    public UIModel m_Model;

    public UILabel m_MarryBtnLabel;


    public Games.FakeObject.FakeObject m_FakeObj;

    public UILabel m_Label_1;

    public UILabel m_Label_2;

    public GameObject m_LeftNoSp;
    public GameObject m_RightNoSp;

    private GameObject m_LeftEffect;

    private GameObject m_RightEffect;

    private UILabel m_MarryNumLabel;

    private UILabel m_XinWuLevelLabel;
    private UILabel m_TitleLabel;
    private UISprite m_TitleSp;

    private GameObject m_EffectPrefab;

    private GameObject m_EffectRoot;

    private GameObject m_EffectObj;

    /// <summary>
    /// Scene NPC id that OnClickBtn looks up to build an auto-search path to that NPC's position.
    /// </summary>
    private const int HongNiangId = 100064;

    private AttributeList m_attrlist;

    private GameObject m_GiftBoxInfo;

    private GameObject m_TitleObj;
    /// <summary>
    /// Read afresh from GameManager on every access, so no copy of the player data is held by this
    /// class.
    /// </summary>
    private PlayerData vPlayData
    {
        get { return GameManager.gameManager.PlayerDataPool; }
    }

    public override void Awake()
    {
        // Sent first because it sets bFirst, which makes the UpdateFakeObj call inside the
        // OnEnable below return at once, so InitModel does the first model setup instead.
        SendUpdateParnterHairInfoAskMsg();
        List <Shark.FB_MarryTitleBase> vList = FB_MarryTitleBaseProvider.Instance.ListData;
        // Dictionary.Add throws if two title rows share a TargetStep, so each step may appear only
        // once in the table.
        for(int i =0 ;i < vList.Count; i ++)
        {
            vStepDic.Add(vList[i].TargetStep,vList[i].ID);
        }
        m_attrlist = GetAttrList();

        m_FakeTex = m_attrlist.m_lstTexture[0];
        // Points the widget at the fake-object camera's render target, so what that camera renders
        // appears here.
        m_FakeTex.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;

        m_Model = CheckAndAddComp<UIModel>(m_attrlist.m_lstGameObj[0]);

        // Label slots 0 to 5 and game-object slots 0 to 2 and 4 to 9 must match the prefab's
        // attribute list order; game-object slot 3 is not read.
        m_MarryBtnLabel = m_attrlist.m_lstLabel[0];
        m_Label_1 = m_attrlist.m_lstLabel[1];
        m_Label_2 = m_attrlist.m_lstLabel[2];
        m_TitleLabel = m_attrlist.m_lstLabel[3];
        m_MarryNumLabel = m_attrlist.m_lstLabel[4];
        m_XinWuLevelLabel = m_attrlist.m_lstLabel[5];

        m_TitleSp = m_attrlist.m_lstSprite[0];

        m_LeftNoSp = m_attrlist.m_lstGameObj[1];
        m_RightNoSp = m_attrlist.m_lstGameObj[2];
        m_EffectPrefab = m_attrlist.m_lstGameObj[4];
        m_EffectRoot = m_attrlist.m_lstGameObj[5];
        m_GiftBoxInfo = m_attrlist.m_lstGameObj[6];
        m_RightEffect = m_attrlist.m_lstGameObj[7];
        m_LeftEffect = m_attrlist.m_lstGameObj[8];
        m_TitleObj = m_attrlist.m_lstGameObj[9];

        // Instantiates the effect prefab under its root once; OnDestroy destroys this instance.
        if (m_EffectObj == null)
        {
            m_EffectObj = NGUITools.AddChild(m_EffectRoot, m_EffectPrefab);
        }

        m_attrlist.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickBtn));
        m_attrlist.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClickJieHunLiuCheng));
        m_attrlist.m_lstUIButton[2].onClick.Add(new EventDelegate(OnClickJiNianRi));
        m_attrlist.m_lstUIButton[3].onClick.Add(new EventDelegate(OnClickMarryTitle));
        // OnEnable is invoked directly so the panel data and event handlers are set up during
        // Awake; OnDisable removes the same two handlers.
        OnEnable();
        // InitModel runs after OnEnable so it sets the name labels and side flags last; with a
        // partner it leaves model loading to the partner-info event.
        InitModel();
    }

    public override void OnEnable()
    {
        UpdateMarryInfo();
        UpdateFakeObj();
        // These two registrations must stay paired with the unregistrations in OnDisable.
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_CloseMarryPlayer,ClosePlayer);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateMarryInfoPartnerInfo, DelayShowModel);
        
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_CloseMarryPlayer,ClosePlayer);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateMarryInfoPartnerInfo, DelayShowModel);
    }

    public override void OnDestroy()
    {
        // Unregisters events before clearing every button delegate and destroying the effect
        // instance.
        OnDisable();
        if (m_attrlist)
        {
            for (int i = 0; i < m_attrlist.m_lstUIButton.Count; i++)
            {
                m_attrlist.m_lstUIButton[i].onClick.Clear();
            }
        }

        if (m_EffectObj != null)
        {
            GameObject.Destroy(m_EffectObj);
        }
    }

    /// <summary>
    /// With a partner, the XinWu label and title object are shown, and the gift box is shown only
    /// while MyGiftInfo.ActiveStatus is false. Without one, the title and gift box are hidden but
    /// the XinWu label keeps its current state. Ends by refreshing the day counter and button text.
    /// </summary>
    private void UpdateMarryInfo()
    {
        if (vPlayData.PartnerGuid >0)
        {
            if (!m_XinWuLevelLabel.gameObject.activeSelf)
            {
                m_XinWuLevelLabel.gameObject.SetActive(true);
            }

            if (!m_TitleObj.gameObject.activeSelf)
            {
                m_TitleObj.SetActive(true);
            }

            if (m_GiftBoxInfo.gameObject.activeSelf != !vPlayData.MarryBaseData.MyGiftInfo.ActiveStatus)
            {
                m_GiftBoxInfo.gameObject.SetActive(!vPlayData.MarryBaseData.MyGiftInfo.ActiveStatus);
            }


        }
        else
        {
            if (m_TitleObj.gameObject.activeSelf)
            {
                m_TitleObj.SetActive(false);
            }

            if (m_GiftBoxInfo.gameObject.activeSelf)
            {
                m_GiftBoxInfo.gameObject.SetActive(false);
            }
        }
        
        
        // Level 0 skips the XinWu table lookup and shows a fixed string; progress is then measured
        // against the first title step.
        if (vPlayData.MarryBaseData.XinWuLevel == 0)
        {
            m_XinWuLevelLabel.text = StrDictionary.GetClientDictionaryString(2030467);
            
            if (vPlayData.PartnerGuid > 0)
            {
                // Takes the first entry the dictionary enumerates; on an empty dictionary this is
                // the default pair (0, 0).
                KeyValuePair<int, int> info = vStepDic.FirstOrDefault();
                var vTitleBase = FB_TitleBaseProvider.Instance.GetDataById(info.Value);
                if (vTitleBase != null)
                {
                    m_TitleSp.spriteName = vTitleBase.Icon;
                }
                // The level cap for a step is (step - 1) * 10 + 1, e.g. step 3 gives 21; since the
                // level is 0 here the label always reads 0%.
                int vCurMax = (info.Key - 1) * 10 + 1;
                float vNum = (float) vPlayData.MarryBaseData.XinWuLevel / vCurMax;
                m_TitleLabel.text = ((int) (vNum * 100)).ToString() + "%";
            }
        }
        else
        {
            // Falls back to dictionary string 2145 when no XinWu row exists for the level.
            var vdata = FB_MarryXinWuBaseProvider.Instance.GetDataById(vPlayData.MarryBaseData.XinWuLevel);
            if (vdata != null)
            {
                m_XinWuLevelLabel.text = StrDictionary.GetClientDictionaryString(2030468, vdata.Step,
                    vdata.Level);
            }
            else
            {
                m_XinWuLevelLabel.text = StrDictionary.GetClientDictionaryString(2145);
            }

            if (vPlayData.PartnerGuid > 0)
            {
                #region 称谓图标计算当前默契度
                // Finds the first title step above the current XinWuStep in key enumeration order;
                // if none is above, the last key is used and bMax forces 100%. E.g. keys 2, 4, 6
                // with step 3 give limit 4, while step 6 or more gives limit 6 with bMax set.
                bool bMax = false;
                int vCurLimit = -1;
                var vList = vStepDic.Keys.ToList();
                for (int i = 0; i < vList.Count; i++)
                {
                    if (vPlayData.MarryBaseData.XinWuStep < vList[i])
                    {
                        vCurLimit = vList[i];
                        break;
                    }
                    else
                    {
                        if (i == vList.Count - 1 && vCurLimit == -1)
                        {
                            vCurLimit = vList[i];
                            bMax = true;
                        }
                    }
                }

                // Needs at least one title row: with an empty vStepDic, vCurLimit stays -1 and
                // this indexer throws KeyNotFoundException.
                var vTitleBase = FB_TitleBaseProvider.Instance.GetDataById(vStepDic[vCurLimit]);
                if (vTitleBase != null)
                {
                    m_TitleSp.spriteName = vTitleBase.Icon;
                }

                if (bMax)
                {
                    m_TitleLabel.text = "100%";
                }
                else
                {
                    // Same cap formula as the level-0 branch: limit 4 gives 31, so level 15 shows
                    // (int)(15 / 31 * 100) = 48%; the cast truncates rather than rounds.
                    int vCurMax = (vCurLimit - 1) * 10 + 1;
                    float vNum = (float) vPlayData.MarryBaseData.XinWuLevel / vCurMax;
                    m_TitleLabel.text = ((int) (vNum * 100)).ToString() + "%";
                }
                #endregion
                
            }
            
        }
       
        UpdateMarryNumLabel();
    }

    private void UpdateMarryNumLabel()
    {
        if (vPlayData.PartnerGuid > 0)
        {
            // PartnerDate and CurServerTime are treated as millisecond counts; multiplying by
            // 10000 turns them into DateTime ticks.
            DateTime time = new DateTime((vPlayData.PartnerDate  * 10000L));
            // Drops the time of day so the count starts at midnight of the wedding day.
            DateTime AtDate = new DateTime(time.Year, time.Month, time.Day);
            DateTime BtDate = new DateTime(ServerTimeHelper.CurServerTime * 10000L);
            
            TimeSpan First = new TimeSpan(AtDate.Ticks);
            TimeSpan Second = new TimeSpan(BtDate.Ticks);
            // Duration() makes the difference non-negative, and CeilToInt rounds a partial day up:
            // 1.5 days after that midnight shows 2, exactly at it shows 0.
            TimeSpan vTime = Second.Subtract(First).Duration();

            int CurDay = Mathf.CeilToInt((float) vTime.TotalDays);
            
            m_MarryNumLabel.text = CurDay + Utils.Day;
            m_MarryBtnLabel.text = StrDictionary.GetClientDictionaryString(2030404);
        }
        else
        {
            m_MarryBtnLabel.text = StrDictionary.GetClientDictionaryString(2030399);
            m_MarryNumLabel.text = StrDictionary.GetClientDictionaryString(2030466);
        }
        
    }

    /// <summary>
    /// Handler for Event_CloseMarryPlayer that shows or hides the UIModel object to match the flag.
    /// </summary>
    private void ClosePlayer(bool bflag)
    {
        if (m_Model.gameObject.activeSelf != bflag)
        {
            m_Model.gameObject.SetActive(bflag);
        }
    }

    /// <summary>
    /// Set by the hair-info request and consumed by the next UpdateFakeObj call, which then does
    /// nothing once.
    /// </summary>
    private bool bFirst = false;

    /// <summary>
    /// Recomputes the side flags and side effects, then loads models through DelayShowModel. Sex 1
    /// puts the player on the left and any partner on the right; otherwise the sides swap. Unlike
    /// InitModel it leaves the name labels alone and calls DelayShowModel even when a partner
    /// exists.
    /// </summary>
    private void UpdateFakeObj()
    {
        if (bFirst)
        {
            bFirst = false;
            return;
        }
        // Flags are cleared first so only the branch below decides which sides are shown.
        bShowLeftMy = false;
        bShowLeftPar = false;
        bShowRightMy = false;
        bShowRightPar = false;
        if (m_FakeObj == null)
        {
            m_FakeObj = new Games.FakeObject.FakeObject();
        }

        bool bParner = false;
        if (vPlayData.PartnerGuid > 0)
        {
            bParner = true;
        }

        if (vPlayData.AttrData.Sex == 1)
        {
            if (bParner)
            {
                bShowRightPar = true;
            }

            // The player's side effect is always on; the other side's effect follows whether a
            // partner exists.
            if (!m_LeftEffect.gameObject.activeSelf)
            {
                m_LeftEffect.gameObject.SetActive(true);
            }

            if (m_RightEffect.gameObject.activeSelf != bParner)
            {
                m_RightEffect.gameObject.SetActive(bParner);
            }

            bShowLeftMy = true;
        }
        else
        {
            if (bParner)
            {
                bShowLeftPar = true;
            }

            if (!m_RightEffect.gameObject.activeSelf)
            {
                m_RightEffect.gameObject.SetActive(true);
            }

            if (m_LeftEffect.gameObject.activeSelf != bParner)
            {
                m_LeftEffect.gameObject.SetActive(bParner);
            }

            bShowRightMy = true;
        }

        DelayShowModel();
    }

    /// <summary>
    /// Same side selection as UpdateFakeObj, plus the name labels: the player's name goes on the
    /// player's side, and the partner's name goes on the other side, or string 2030381 when there
    /// is no partner.
    /// </summary>
    private void InitModel()
    {
        bShowLeftMy = false;
        bShowLeftPar = false;
        bShowRightMy = false;
        bShowRightPar = false;
        if (m_FakeObj == null)
        {
            m_FakeObj = new Games.FakeObject.FakeObject();
        }

        bool bParner = false;
        if (vPlayData.PartnerGuid > 0)
        {
            bParner = true;
        }

        if (vPlayData.AttrData.Sex == 1)
        {
            m_Label_1.text = vPlayData.MainPlayerBaseAttr.RoleName;
            m_Label_2.text = vPlayData.PartnerName;
            if (bParner)
            {
                bShowRightPar = true;
            }
            else
            {
                m_Label_2.text = StrDictionary.GetClientDictionaryString(2030381);
            }

            if (!m_LeftEffect.gameObject.activeSelf)
            {
                m_LeftEffect.gameObject.SetActive(true);
            }

            if (m_RightEffect.gameObject.activeSelf != bParner)
            {
                m_RightEffect.gameObject.SetActive(bParner);
            }

            bShowLeftMy = true;
        }
        else
        {
            m_Label_2.text = vPlayData.MainPlayerBaseAttr.RoleName;
            m_Label_1.text = vPlayData.PartnerName;
            if (bParner)
            {
                 bShowLeftPar = true;
            }
            else
            {
                m_Label_1.text = StrDictionary.GetClientDictionaryString(2030381);
            }

            if (!m_RightEffect.gameObject.activeSelf)
            {
                m_RightEffect.gameObject.SetActive(true);
            }

            if (m_LeftEffect.gameObject.activeSelf != bParner)
            {
                m_LeftEffect.gameObject.SetActive(bParner);
            }

            bShowRightMy = true;
        }
        
        
        // Without a partner the models load now; with one, loading waits for
        // Event_UpdateMarryInfoPartnerInfo, which calls DelayShowModel.
        if(!bParner)
        {
            
            DelayShowModel();
        }
    }


    /// <summary>
    /// Side flags written by UpdateFakeObj and InitModel and read by DelayShowModel.
    /// </summary>
    private bool bShowLeftMy = false;
    private bool bShowLeftPar = false;

    private bool bShowRightMy = false;
    private bool bShowRightPar = false;

    /// <summary>
    /// 决定主界面模型显示
    /// </summary>
    private void DelayShowModel()
    {
        // Player on the left via UIModel, loaded only while no model object exists. The occupation
        // id is MenPai rounded down to tens, and the UI model id is 9101 + (MenPai / 10 - 1) * 2 +
        // 1; e.g. MenPai 23 gives occupation 20 and UI model 9104.
        if (bShowLeftMy && m_Model.m_ModelObj == null)
        {
            Shark.FB_OccupationBase vData =
                FB_OccupationBaseProvider.Instance.GetDataById((vPlayData.AttrData.MenPai / 10) * 10);
            if (vData != null)
            {
                Shark.FB_CharModel CharData = null;
                Shark.FB_UIModel UIData = null;
                CharData = FB_CharModelProvider.Instance.GetDataById(vData.DefaultModel);
                int InMCShowInfo = 9101 + (vPlayData.AttrData.MenPai / 10 -1)* 2 +1;
                UIData = FB_UIModelProvider.Instance.GetDataById(InMCShowInfo);
                if (CharData != null && UIData != null)
                {
                    m_Model.ShowMainPlayerUIModel(CharData.ResPath, UIData.Id, TipsPreviewType.Fit, UIData.Id,true);
                }
            }
        }

        // Partner on the right uses a FakeObject with id (partner MenPai / 10 - 1) * 2 + 92001,
        // e.g. MenPai 35 gives 92005. It is rebuilt only when none is loaded or its id differs,
        // and it takes the partner's face and hair data.
        if (bShowRightPar)
        {
            int FakeId = ((GameManager.gameManager.MarryManager.GetParnetMenPai() / 10 - 1) * 2 + 2 + 92000 - 1);
            if (m_FakeObj.FakeObjectById == null || m_FakeObj.FakeObjectById.Id != FakeId)
            {
                m_FakeObj.initFakeObject(FakeId, GameManager.gameManager.ActiveScene.FakeObjTrans,
                    GameDefine_Globe.EFakeObjType.MarryModel, -1, -1,
                    GameManager.gameManager.MarryManager.GetParnetMenPai(), -1, -1, -1, -1,
                    EFakeObjActivityAvatarType.Type_UIShow, null,
                    GameManager.Instance.PlayerDataPool.PartnerKneadfaceData,
                    GameManager.Instance.PlayerDataPool.PartnerHairId);
            }
        }
        else if (bShowLeftMy)
        {
            // Player on the left without a partner gets a FakeObject with fixed id 92101, again
            // rebuilt only when the id changes.
            int FakeId = 92101;
            if (m_FakeObj.FakeObjectById == null || m_FakeObj.FakeObjectById.Id != FakeId)
            {
                m_FakeObj.initFakeObject(FakeId, GameManager.gameManager.ActiveScene.FakeObjTrans,
                    GameDefine_Globe.EFakeObjType.MainPlayer);
            }
        }


        //右边显示你的,不留第二个参数置脏
        if (bShowRightMy)
        {
            // Player on the right needs a skin row for the equipped hair, then builds the
            // FakeObject from the player's MenPai with the same id formula, the face data and the
            // skin's model id. There is no id check, so each call reinitialises it.
            FB_PlayerSkinBase vData =
                FB_PlayerSkinBaseProvider.Instance.GetDataById(GameManager.Instance.PlayerDataPool.AvatarData
                    .EquipHairId);
            if (vData != null)
            {
                int FakeId = ((vPlayData.AttrData.MenPai / 10 - 1) * 2 + 2 + 92000 - 1);
                m_FakeObj.initFakeObject(FakeId, GameManager.gameManager.ActiveScene.FakeObjTrans,
                    GameDefine_Globe.EFakeObjType.MarryModel, -1, -1, vPlayData.AttrData.MenPai / 10 * 10,-1,-1,-1,-1,
                    
                    EFakeObjActivityAvatarType.Type_UIShow,null,GameManager.Instance.PlayerDataPool.KneadFaceData.m_KneadfaceFinalData,vData.ModelID);
            }

            
        }


        //左边显示对方的
        if (bShowLeftPar)
        {
            // Partner on the left via UIModel. The occupation lookup uses the partner MenPai
            // without rounding, while the UI model id uses the same 9101 formula as the player's
            // side.
            Shark.FB_OccupationBase vData =
                FB_OccupationBaseProvider.Instance.GetDataById(
                    GameManager.gameManager.MarryManager.GetParnetMenPai());
            if (vData != null)
            {
                Shark.FB_CharModel CharData = null;
                Shark.FB_UIModel UIData = null;
                CharData = FB_CharModelProvider.Instance.GetDataById(vData.DefaultModel);
                int InMCShowInfo = 9101 + (GameManager.gameManager.MarryManager.GetParnetMenPai() / 10 -1)* 2 +1;
                UIData = FB_UIModelProvider.Instance.GetDataById(InMCShowInfo);
                if (CharData != null && UIData != null)
                {
                    m_Model.ShowParnerUIModel(CharData.ResPath, UIData.Id, TipsPreviewType.Fit, UIData.Id);
                }
            }
        }
        else if (bShowRightMy && m_Model.m_ModelObj == null)
        {
            // Player on the right without a partner: UIModel loads fixed entry 9200 from both the
            // char model and UI model tables, only while no model object exists.
            Shark.FB_CharModel CharData = null;
            Shark.FB_UIModel UIData = null;
            int InModelShow = 0;
            InModelShow = 9200;
            CharData = FB_CharModelProvider.Instance.GetDataById(InModelShow);
            UIData = FB_UIModelProvider.Instance.GetDataById(InModelShow);
            if (CharData != null && UIData != null)
            {
                m_Model.ShowUIModel(CharData.ResPath, UIData.Id, -1, true);
            }
        }
    }
    
    /// <summary>
    /// A missing NPC row returns before any path is built or UI 519 is closed; otherwise
    /// OnSelectNPC is passed as the path callback.
    /// </summary>
    public void OnClickBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(notBase.enSoundID.SoundID_Item_Click);
        Shark.FB_SceneNpc data = FB_SceneNpcProvider.Instance.GetDataById(HongNiangId);
        if (data == null)
        {
            return;
        }

        AutoSearchPoint point = new AutoSearchPoint(data.SceneID, data.PosX, data.PosZ);
        point.ChangeSenceType = 2;
        GameManager.gameManager.AutoSearch.BuildPath(point, true, true, 2f, OnSelectNPC, 1008037);
        UIManager.CloseUI(519);
    }

    void OnSelectNPC(params object[] vParams)
    {
        // Expects the first callback argument to be a boxed int role template id; any other boxed
        // type makes this cast throw.
        int templateID = (int) vParams[0];
        var vSelectTarget = ObjManager.Instance.FindObjCharacterInSceneByRoleBaseId(templateID);

        if (vSelectTarget != null)
        {
            ObjManager.Instance.MainPlayer.OnSelectTarget(vSelectTarget);
        }
        // UI 158 is closed whether or not the NPC was found in the scene.
        UIManager.CloseUI(158);
    }

    public void OnClickJieHunLiuCheng()
    {
        UIManager.ShowUI(405);
        GameManager.gameManager.SoundManager.PlaySoundEffect(notBase.enSoundID.SoundID_other_QiDian);
    }

    public void OnClickJiNianRi()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(notBase.enSoundID.SoundID_other_QiDian);

        UIManager.ShowUI(406);
    }

    public void OnClickMarryTitle()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(notBase.enSoundID.SoundID_other_QiDian);

        UIManager.ShowUI(520);
    }

    /// <summary>
    /// Requests the partner's hair info and sets bFirst so the next UpdateFakeObj call is skipped.
    /// </summary>
    void SendUpdateParnterHairInfoAskMsg()
    {
        var msg = new Shark.CG_UpdatePartnerHairInfo_Ask();
        
        Shark.NetworkSystem.Instance.SendMessage(msg);
        bFirst = true;
    }


    /// <summary>
    /// Maps each marriage title's TargetStep to its title id; filled in Awake and read by
    /// UpdateMarryInfo.
    /// </summary>
    private Dictionary<int, int> vStepDic = new Dictionary<int, int>();
}
