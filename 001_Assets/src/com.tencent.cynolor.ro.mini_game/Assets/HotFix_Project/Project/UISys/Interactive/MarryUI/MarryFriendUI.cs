/*
 * Shows the married couple's panel: the marriage date or a placeholder text, both names, and two
 * models, one drawn by a UIModel and one built as a FakeObject that the fake-object camera renders
 * into m_Texture1. Awake binds widgets by index, spawns the effect, wires three buttons and
 * listens for Event_CloseMarryPlayer, which lets other code hide or show both models through
 * ClosePlayer. Awake does not fill the panel, so Init must be called to do it. OnDestroy clears
 * the button handlers, hides the fake object and destroys the spawned effect.
 */
using System;
using System.Collections.Generic;
using Games.FakeObject;
using Games.GlobeDefine;
using Games.LogicObj;
using Shark;
using UnityEngine;

public class MarryFriendUI : ComponentBase
{
  public UITexture m_Texture1;
  public UIModel m_Model;
  public UILabel m_TimeLabel;
  public FakeObject m_FakeObj1;
  public FakeObject m_FakeObj2;
  public UILabel m_Label_1;
  public UILabel m_Label_2;
  public GameObject m_Go_1;
  public GameObject m_Go_2;
  public GameObject m_My_Time;
  private GameObject m_EffectPrefab;
  private GameObject m_EffectRoot;
  private GameObject m_EffectObj;
  private const int HongNiangId = 100064;
  /// <summary>
  /// Filled in Awake, where the widget fields are read from its texture, label, object and button
  /// lists by fixed index, so the prefab's list order must match those indices.
  /// </summary>
  private AttributeList m_attrlist;

  public override void Awake()
  {
    this.m_attrlist = this.GetAttrList();
    this.m_Texture1 = this.m_attrlist.m_lstTexture[0];
    this.m_Model = this.CheckAndAddComp<UIModel>(this.m_attrlist.m_lstGameObj[0]);
    this.m_TimeLabel = this.m_attrlist.m_lstLabel[0];
    this.m_Label_1 = this.m_attrlist.m_lstLabel[1];
    this.m_Label_2 = this.m_attrlist.m_lstLabel[2];
    this.m_Go_1 = this.m_attrlist.m_lstGameObj[1];
    this.m_Go_2 = this.m_attrlist.m_lstGameObj[2];
    this.m_My_Time = this.m_attrlist.m_lstGameObj[3];
    this.m_EffectPrefab = this.m_attrlist.m_lstGameObj[4];
    this.m_EffectRoot = this.m_attrlist.m_lstGameObj[5];
    if ((UnityEngine.Object) this.m_EffectObj == (UnityEngine.Object) null)
      this.m_EffectObj = NGUITools.AddChild(this.m_EffectRoot, this.m_EffectPrefab);
    this.m_attrlist.m_lstUIButton[0].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnClickBtn)));
    this.m_attrlist.m_lstUIButton[1].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnClickJieHunLiuCheng)));
    this.m_attrlist.m_lstUIButton[2].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnClickJiNianRi)));
    this.OnEnable();
  }

  public override void OnEnable()
  {
    CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_CloseMarryPlayer, new Action<bool>(this.ClosePlayer));
  }

  public override void OnDisable()
  {
    CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_CloseMarryPlayer, new Action<bool>(this.ClosePlayer));
  }

  public override void OnDestroy()
  {
    this.OnDisable();
    // Unity's bool conversion is false for a destroyed AttributeList, so the button handlers are
    // only cleared while the list still exists.
    if ((bool) (UnityEngine.Object) this.m_attrlist)
    {
      for (int index = 0; index < this.m_attrlist.m_lstUIButton.Count; ++index)
        this.m_attrlist.m_lstUIButton[index].onClick.Clear();
    }
    if (this.m_FakeObj1 != null)
      this.m_FakeObj1.HideFakeObj(true);
    if ((UnityEngine.Object) this.m_EffectObj == (UnityEngine.Object) null)
      return;
    UnityEngine.Object.Destroy((UnityEngine.Object) this.m_EffectObj);
  }

  public void Init() => this.InitModel();

  /// <summary>
  /// Sets the render texture and the UIModel to the same visibility, calling SetActive only when
  /// the current state differs.
  /// </summary>
  private void ClosePlayer(bool bflag)
  {
    if (this.m_Texture1.gameObject.activeSelf != bflag)
      this.m_Texture1.gameObject.SetActive(bflag);
    if (this.m_Model.gameObject.activeSelf == bflag)
      return;
    this.m_Model.gameObject.SetActive(bflag);
  }

  /// <summary>
  /// The main player's Sex picks the renderers: with Sex 1 the player is on m_Model and the partner
  /// is a FakeObject on the texture, otherwise the two swap, and m_Label_1 and m_Label_2 swap names
  /// with them.
  /// </summary>
  private void InitModel()
  {
    if (GameManager.gameManager.PlayerDataPool.PartnerGuid <= 0L)
    {
      this.m_TimeLabel.text = StrDictionary.GetClientDictionaryString(2030380);
      if (this.m_My_Time.gameObject.activeSelf)
        this.m_My_Time.gameObject.SetActive(false);
    }
    else
    {
      // PartnerDate is read as milliseconds: times 10000 gives 100-nanosecond ticks counted from
      // 0001-01-01, which DateTime then formats as yyyy-MM-dd.
      DateTime dateTime = new DateTime(GameManager.gameManager.PlayerDataPool.PartnerDate * 10000L);
      this.m_TimeLabel.text = dateTime.ToString("yyyy-MM-dd");
    }
    if (this.m_FakeObj1 == null)
      this.m_FakeObj1 = new FakeObject();
    if (GameManager.gameManager.PlayerDataPool.AttrData.Sex == 1)
    {
      this.m_Label_1.text = GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.RoleName;
      this.m_Label_2.text = GameManager.gameManager.PlayerDataPool.PartnerName;
      if (GameManager.gameManager.PlayerDataPool.PartnerGuid > 0L)
      {
        // The fake object id comes from the partner's MenPai, for example 20 gives (2 - 1) * 2 + 2
        // + 92000 - 1 = 92003.
        this.m_FakeObj1.initFakeObject((GameManager.gameManager.MarryManager.GetParnetMenPai() / 10 - 1) * 2 + 2 + 92000 - 1, GameManager.gameManager.ActiveScene.FakeObjTrans, GameDefine_Globe.EFakeObjType.MarryModel, nMenPai: GameManager.gameManager.MarryManager.GetParnetMenPai(), kneadfaceData: GameManager.Instance.PlayerDataPool.PartnerKneadfaceData, haidId: GameManager.Instance.PlayerDataPool.PartnerHairId);
        this.m_Texture1.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;
        if (!this.m_Texture1.gameObject.activeSelf)
          this.m_Texture1.gameObject.SetActive(true);
      }
      else
      {
        // Without a partner, m_Go_2 is shown and label 2 gets a placeholder text instead of a
        // name; the Sex-other branch does the same with m_Go_1 and label 1.
        if (!this.m_Go_2.activeSelf)
          this.m_Go_2.SetActive(true);
        this.m_Label_2.text = StrDictionary.GetClientDictionaryString(2030381);
      }
      // MenPai is rounded down to a multiple of ten for the occupation lookup, so 23 becomes 20,
      // and the UI model id uses the same tens digit, so 23 gives 9101 + 2 + 1 = 9104.
      if (FB_OccupationBaseProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 * 10) is FB_OccupationBase dataById2)
      {
        FB_CharModel dataById3 = null;
        dataById3 = FB_CharModelProvider.Instance.GetDataById(dataById2.DefaultModel);
        FB_UIModel dataById4 = null;
        dataById4 = FB_UIModelProvider.Instance.GetDataById(9101 + (GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 - 1) * 2 + 1);
        if (dataById3 != null && dataById4 != null)
        {
          this.m_Model.ShowMainPlayerUIModel(dataById3.ResPath, dataById4.Id, TipsPreviewType.Fit, dataById4.Id, true);
          return;
        }
      }
    }
    else
    {
      this.m_Label_2.text = GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.RoleName;
      this.m_Label_1.text = GameManager.gameManager.PlayerDataPool.PartnerName;
      if (GameManager.gameManager.PlayerDataPool.PartnerGuid > 0L)
      {
        // The UI model id follows the same formula as the Sex 1 branch, but the partner's MenPai
        // goes to the occupation lookup unrounded.
        if (FB_OccupationBaseProvider.Instance.GetDataById(GameManager.gameManager.MarryManager.GetParnetMenPai()) is FB_OccupationBase dataById1)
        {
          FB_CharModel dataById5 = null;
          dataById5 = FB_CharModelProvider.Instance.GetDataById(dataById1.DefaultModel);
          FB_UIModel dataById6 = null;
          dataById6 = FB_UIModelProvider.Instance.GetDataById(9101 + (GameManager.gameManager.MarryManager.GetParnetMenPai() / 10 - 1) * 2 + 1);
          if (dataById5 != null && dataById6 != null)
          {
            this.m_Model.ShowParnerUIModel(dataById5.ResPath, dataById6.Id, TipsPreviewType.Fit, dataById6.Id);
          }
        }
      }
      else
      {
        this.m_Label_1.text = StrDictionary.GetClientDictionaryString(2030381);
        if (!this.m_Go_1.activeSelf)
          this.m_Go_1.SetActive(true);
      }
      // The player's FakeObject is only built when the equipped hair id has a skin row; that row's
      // ModelID is passed as the hair id.
      if (FB_PlayerSkinBaseProvider.Instance.GetDataById(GameManager.Instance.PlayerDataPool.AvatarData.EquipHairId) is FB_PlayerSkinBase playerSkinBase)
        this.m_FakeObj1.initFakeObject((GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 - 1) * 2 + 2 + 92000 - 1, GameManager.gameManager.ActiveScene.FakeObjTrans, GameDefine_Globe.EFakeObjType.MarryModel, nMenPai: GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 * 10, kneadfaceData: GameManager.Instance.PlayerDataPool.KneadFaceData.m_KneadfaceFinalData, haidId: playerSkinBase.ModelID);
      // The texture is assigned and shown even when no FakeObject was built above.
      this.m_Texture1.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;
      if (this.m_Texture1.gameObject.activeSelf)
        return;
      this.m_Texture1.gameObject.SetActive(true);
    }
  }

  /// <summary>
  /// Expects param2 as a List&lt;object&gt; holding the knead face data, a body int and a hair id
  /// int in that order; they are applied only when the loaded object carries an AttributeList, and
  /// InitFace then Init run either way.
  /// </summary>
  private void LoadModelFinish(
    string modelName,
    GameObject resObj,
    object param1,
    object param2,
    object param3 = null)
  {
    if ((UnityEngine.Object) resObj == (UnityEngine.Object) null)
      return;
    List<object> objList = param2 as List<object>;
    CombineSmrMgr combineSmrMgr = this.CheckAndAddComp<CombineSmrMgr>(resObj);
    if ((UnityEngine.Object) resObj.GetComponent<AttributeList>() != (UnityEngine.Object) null)
    {
      combineSmrMgr.ObjType = GameDefine_Globe.OBJ_TYPE.OBJ_OTHER_PLAYER;
      combineSmrMgr.m_OtherPlayerKneadFaceData = (SMDKneadFaceFinalData) objList[0];
      combineSmrMgr.m_OtherBody = (int) objList[1];
      combineSmrMgr.m_OtherFaceId = combineSmrMgr.m_OtherPlayerKneadFaceData.FacePrefabId;
      combineSmrMgr.m_OtherHairId = (int) objList[2];
    }
    combineSmrMgr.InitFace();
    combineSmrMgr.Init();
  }

  public void OnClickBtn()
  {
    GameManager.gameManager.SoundManager.PlaySoundEffect(21042, 1f);
    // With no scene NPC row for this id, the click only plays the sound.
    if (!(FB_SceneNpcProvider.Instance.GetDataById(100064) is FB_SceneNpc dataById))
      return;
    AutoSearchPoint destination = new AutoSearchPoint(dataById.SceneID, (float) dataById.PosX, (float) dataById.PosZ);
    destination.ChangeSenceType = 2;
    // Builds a path to the NPC's scene and X/Z position, with OnSelectNPC as the callback and
    // 1008037 as the extra argument.
    GameManager.gameManager.AutoSearch.BuildPath(destination, true, true, 2f, new AutoSearch.PathSearchDelegate(this.OnSelectNPC), (object) 1008037);
  }

  /// <summary>
  /// Reads its first parameter as an int role base id and selects that character as the target if
  /// it is in the scene; UI 158 is closed whether or not one was found.
  /// </summary>
  private void OnSelectNPC(object[] vParams)
  {
    int roleBaseId = (int) vParams[0];
    Obj_Character characterInSceneByRoleBaseId = (Obj_Character) Singleton<ObjManager>.Instance.FindObjCharacterInSceneByRoleBaseId(roleBaseId);
    if (characterInSceneByRoleBaseId != null)
      Singleton<ObjManager>.Instance.MainPlayer.OnSelectTarget(characterInSceneByRoleBaseId);
    UIManager.CloseUI(158);
  }

  public void OnClickJieHunLiuCheng()
  {
    UIManager.ShowUI(405);
    GameManager.gameManager.SoundManager.PlaySoundEffect(21042, 1f);
  }

  public void OnClickJiNianRi()
  {
    GameManager.gameManager.SoundManager.PlaySoundEffect(21042, 1f);
    UIManager.ShowUI(406);
  }
}
