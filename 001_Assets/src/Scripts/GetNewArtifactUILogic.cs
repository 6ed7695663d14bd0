/*
 * Announces a newly obtained artifact or destiny entry. Awake reads the pending id from the
 * player's shared ArtifactData, checking the destiny id before the artifact id, and fills the
 * title sprite, name and passive-skill description. It points the icon texture at the fake-object
 * camera's render target and resets the pending id to -1, so the item is shown once. The panel
 * then waits for a button click or for Update to count past five seconds; either path runs
 * PlayTween, which aims the position tween at a slot in another open UI and plays the position,
 * alpha and scale tweens together. When the position tween finishes the icon is hidden, and when
 * the alpha tween finishes ExistUI closes the panel and hides the fake object.
 */
using System.Collections.Generic;
using System.Text;
using Games.FakeObject;
using Shark;
using UnityEngine;

internal class GetNewArtifactUILogic : ComponentBase
{
      private UITexture ArtifactIcon;
      private UILabel ArtifactName;
      private UILabel ArtifactDesc;
      private Transform DestinyEndPosition;
      private Transform ArtifactEndPosition;
      private TweenPosition vTweenPos;
      private Transform vTweenPosTran;
      private TweenAlpha vTweenAlpha;
      private FakeObject FakeObj;
      private AttributeList list;
      private TweenScale vTweenScale;
      private GameObject m_Hide;
      private GameObject m_effectRoot;
      private GameObject m_iconBg;
      private UISprite m_titleIcon;
      /// <summary>
      /// True for an artifact and false for a destiny entry; it picks the flight target in
      /// PlayTween and decides whether ExistUI fires the effect event.
      /// </summary>
      private bool m_isArtifact;
      private Transform m_FakeObjRoot;
      private GameObject m_ShowGetEffect;
      private TweenPosition m_IconTween;
      private float m_Time;
      /// <summary>
      /// bClick and isPlayTweenByTime each stop Update from counting once the fly-away tween has
      /// been started, by a click or by the timer.
      /// </summary>
      private bool bClick;
      private bool isPlayTweenByTime;

      /// <summary>
      /// Shared player data whose GetNew ids pass the pending item into this panel.
      /// </summary>
      private ArtifactData ArtifactData {
            get {
                  return GameManager.gameManager.PlayerDataPool.ArtifactData;
            }
      }

      public override void Awake()
      {
            InitAttr();
            FakeObj = new FakeObject();
            // Only one item is shown per opening. A positive destiny id takes precedence, and a
            // pending artifact id is left untouched in that case.
            if (this.ArtifactData.GetNewDestinyId > 0)
            {
                  m_isArtifact = false;
                  InitDestiny(this.ArtifactData.GetNewDestinyId);
                  // Setting -1 marks the id as consumed, so a later Awake won't show the same item
                  // again.
                  this.ArtifactData.GetNewDestinyId = -1;
            }
            else if (this.ArtifactData.GetNewArtifactId > 0)
            {
                  m_isArtifact = true;
                  CEventManager.Instance.FireEvent(EEventType.Event_Update_Common_FunctionOpen);
                  InitArtifact(this.ArtifactData.GetNewArtifactId);
                  this.ArtifactData.GetNewArtifactId = -1;
            }
            CreateUpdateTimer(UpdateTimerType.FRAME);
      }

      /// <summary>
      /// Closing step, reached from the alpha tween's finish callback or early from InitDestiny
      /// when the scene has no usable camera or TransformOff child. Destiny items fire the
      /// artifact-UI effect event before the panel closes, and the fake object is hidden after
      /// CloseUI.
      /// </summary>
      public void ExistUI()
      {
            if(!m_isArtifact)
                  CEventManager.Instance.FireEvent(EEventType.Event_ShowArtifactUIEffect, true);
            UIManager.CloseUI(UIInfo.FateBreakGetNew, true, false, null);
            if (FakeObj != null)
            {
                  FakeObj.HideFakeObj(true);
            }
            GameManager.gameManager.MissionManager.OnMainMissionPathSearch(false);
      }

      /// <summary>
      /// Finish callback of the position tween: the icon texture is hidden once the flight reaches
      /// its target.
      /// </summary>
      public void ShowGetEffect()
      {
            ArtifactIcon.enabled = false;
      }

      /// <summary>
      /// Button handler; setting bClick stops the Update countdown, so the timer won't start the
      /// tween a second time.
      /// </summary>
      private void OnClickPlayTween()
      {
            bClick = true;
            PlayTween();
      }

      private void PlayTween()
      {
            // The flight target comes from function-base row 516 for artifacts and row 519 for
            // destiny entries. If the lookup fails, vTweenPos.to keeps whatever value it already
            // had.
            if (m_isArtifact)
            {
                  GetTargetPositionForMove(FB_FunctionBaseProvider.Instance.GetDataById(516), true);
            }
            else
            {
                  GetTargetPositionForMove(FB_FunctionBaseProvider.Instance.GetDataById(519), false);
            }
            m_effectRoot.SetActive(false);
            m_Hide.SetActive(false);
            // The icon's own tween is stopped and its position reset to zero, so the fly-away
            // starts from a still, centered icon.
            m_IconTween.enabled = false;
            m_IconTween.transform.localPosition = Vector3.zero;
            // The three tweens start together. The position tween's finish hides the icon, and the
            // alpha tween's finish closes the panel.
            vTweenPos.PlayForward();
            vTweenAlpha.PlayForward();
            vTweenScale.PlayForward();
      }

      /// <summary>
      /// Auto-play countdown: m_Time sums frame times, and the first frame on which it exceeds 5
      /// seconds starts the tween. At 60 frames per second that is roughly frame 300.
      /// </summary>
      public override void Update()
      {
            if (bClick || isPlayTweenByTime)
            {
                  return;
            }
            m_Time += Time.deltaTime;
            if (m_Time > 5f)
            {
                  isPlayTweenByTime = true;
                  PlayTween();
            }
      }

      /// <summary>
      /// Binds widgets by slot index in the attribute list, so the prefab's slot order must match
      /// these indices. The null check makes repeated calls do nothing.
      /// </summary>
      private void InitAttr()
      {
            if (list != null)
            {
                  return;
            }
            list = GetAttrList();
            ArtifactIcon = list.m_lstTexture[0];
            ArtifactName = list.m_lstLabel[0];
            ArtifactDesc = list.m_lstLabel[1];

            DestinyEndPosition = list.m_lstGameObj[0].transform;

            vTweenPos = list.m_lstGameObj[1].GetComponent<TweenPosition>();
            vTweenPosTran = vTweenPos.transform;
            vTweenScale = list.m_lstGameObj[1].GetComponent<TweenScale>();
            vTweenAlpha = list.m_lstGameObj[1].GetComponent<TweenAlpha>();
            // These callbacks tie the end of the animation to the panel's lifecycle: icon hidden,
            // then panel closed.
            vTweenPos.SetOnFinished(ShowGetEffect);
            vTweenAlpha.SetOnFinished(ExistUI);
            list.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickPlayTween));

            m_Hide = list.m_lstGameObj[2];
            m_effectRoot = list.m_lstGameObj[3];
            m_iconBg = list.m_lstGameObj[4];
            ArtifactEndPosition = list.m_lstGameObj[5].transform;
            m_FakeObjRoot = list.m_lstGameObj[6].transform;
            m_ShowGetEffect = list.m_lstGameObj[7];
            // The get effect object starts hidden.
            m_ShowGetEffect.SetActive(false);
            m_IconTween = ArtifactIcon.GetComponent<TweenPosition>();
            m_titleIcon = list.m_lstSprite[0];
      }

      /// <summary>
      /// Fills the panel for an artifact. An unknown id returns early, leaving the labels as they
      /// were and the fly tween's start and scale unset.
      /// </summary>
      private void InitArtifact(int nId)
      {
            m_IconTween.enabled = false;
            var nData = FB_ArtifactBaseProvider.Instance.GetDataById(nId);

            if (nData == null)
            {
                  return;
            }
            m_titleIcon.spriteName = "fuben_003";
            UIManager.SetLabel(ArtifactName, nData.Name);

            m_iconBg.SetActive(true);
            m_effectRoot.SetActive(false);

            // The description comes only from the artifact's first passive skill; without that
            // passive row the description label is not touched.
            var nPassiveData = FB_PassiveSkillBaseProvider.Instance.GetDataById(nData.GetPassiveSkillList(0));
            if (nPassiveData != null)
            {
                  string nDesc = UITool.GetPassiveDesc(nPassiveData);
                  UIManager.SetLabel(ArtifactDesc, nDesc);
            }

            m_FakeObjRoot.localPosition = Vector3.zero;
            vTweenPos.transform.localScale = new Vector3(1, 1, 1);

            // The icon shows the render texture of the scene's fake-object camera, so the model
            // created on the next line appears inside the UI.
            ArtifactIcon.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;
            FakeObj.initFakeObject(nData.FakeobjID, GameManager.gameManager.ActiveScene.FakeObjTrans, Games.GlobeDefine.GameDefine_Globe.EFakeObjType.MainPlayer, -1, -1, -1, -1, -1, -1, -1, Games.GlobeDefine.EFakeObjActivityAvatarType.Type_UIShow, null, null, -1, -1);

            // The current position becomes the tween's start, and the icon shrinks toward 0.3
            // scale while flying.
            vTweenPos.from = vTweenPos.transform.localPosition;
            vTweenScale.to = new Vector3(0.3f, 0.3f, 0.3f);
      }

      private void InitDestiny(int nId)
      {
            var nData = FB_DestinyBaseProvider.Instance.GetDataById(nId);

            if (nData == null)
            {
                  return;
            }
            // Class 2 gets one title sprite and every other class gets the other.
            m_titleIcon.spriteName = nData.Class == 2 ? "fuben_005" : "fuben_004";
            UIManager.SetLabel(ArtifactName, nData.Name);

            m_iconBg.SetActive(false);
            
            bool isShowIconTween = false;
            if (nData.Class == 1)
            {
                  isShowIconTween = true;
            }

            if (!m_effectRoot.activeSelf)
            {
                  m_effectRoot.SetActive(true);
            }
            // After this step the icon's idle tween is disabled for class 1 and enabled for every
            // other class. For example, Class 2 leaves isShowIconTween false, so enabled ends up
            // true.
            if (m_IconTween.enabled == isShowIconTween)
            {
                  m_IconTween.enabled = !isShowIconTween;
            }

            var nSkillData = FB_DestinySkillProvider.Instance.GetDataById(nData.GetPassiveSkillList(0));
            if (nSkillData == null)
            {
                  return;
            }
            var nDataPassiveSkill = FB_PassiveSkillBaseProvider.Instance.GetDataById(nSkillData.PassiveSkillId);
            if (nDataPassiveSkill != null)
            {
                  string nDesc = UITool.GetPassiveDesc(nDataPassiveSkill);
                  StringBuilder strBuilder = MyStrBuilder.Get();
                  // Prefixes the description with a bracketed color tag. The pooled builder is
                  // recycled before the label is set.
                  strBuilder.Append("[FBFFFFFF]");
                  strBuilder.Append(nDesc);
                  string last = strBuilder.ToString();
                  MyStrBuilder.Recycle(strBuilder);
                  UIManager.SetLabel(ArtifactDesc, last);
            }

            vTweenPos.transform.localScale = new Vector3(0.95f, 0.95f, 1.5f);

            // Without an active scene the method returns here, without setting the tween start or
            // the end scale.
            if (GameManager.gameManager.ActiveScene == null)
            {
                  return;
            }
            // With no fake-object root, or no camera on it, ExistUI closes the panel because
            // nothing can render into the icon. In the missing-camera case execution still
            // continues to the lookup below.
            if (GameManager.gameManager.ActiveScene.FakeObjRoot == null)
            {
                  ExistUI();
                  return;
            }
            if (GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>() == null)
            {
                  ExistUI();
            }
            else
            {
                  ArtifactIcon.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;
            }

            // Model handling happens only when the fake-object root has a child named
            // "TransformOff"; otherwise the panel is closed.
            if (GameManager.gameManager.ActiveScene.FakeObjRoot.transform.Find("TransformOff") != null)
            {
                  // An existing model is found by using FakeobjID as the child name. If one exists
                  // but is inactive, it is reactivated rather than created again.
                  Transform nFakeObjTran = GameManager.gameManager.ActiveScene.FakeObjTrans.transform.Find(nData.FakeobjID.ToString());

                  if (nFakeObjTran == null)
                  {
                        bool nIsInit = FakeObj.initFakeObject(nData.FakeobjID, GameManager.gameManager.ActiveScene.FakeObjTrans, Games.GlobeDefine.GameDefine_Globe.EFakeObjType.MainPlayer, -1, -1, -1, -1, -1, -1, -1, Games.GlobeDefine.EFakeObjActivityAvatarType.Type_UIShow, null, null, -1, -1);
                        // Clears earlier effects in this group before a new one may be added for
                        // Class 2.
                        EffectManager.Instance.RemoveByGroupName("GetNewArtifactUIEffect");
                        if (nData.Class == 2)
                        {
                              if (nIsInit)
                              {
                                    nFakeObjTran = GameManager.gameManager.ActiveScene.FakeObjTrans.transform.Find(nData.FakeobjID.ToString());
                                    if (nFakeObjTran != null)
                                    {
                                          Transform effectTran = nFakeObjTran.Find("EffectPoint");
                                          if (effectTran != null)
                                          {
                                                StringBuilder strBuilder = MyStrBuilder.Get();
                                                strBuilder.Append("WSScene/2_tianming_xinghun_qi_cz_0");
                                                // The effect path ends with the id's last two
                                                // digits; for example, Id 1203 appends 3. The effect
                                                // is attached only when the model was created and
                                                // has an EffectPoint child.
                                                strBuilder.Append(nData.Id % 100);
                                                string last = strBuilder.ToString();
                                                MyStrBuilder.Recycle(strBuilder);
                                                EffectManager.Instance.CreateEffect(last, effectTran.gameObject, 0, "GetNewArtifactUIEffect");
                                          }
                                    }
                              }
                        }
                  }
                  else if (!nFakeObjTran.gameObject.activeSelf)
                  {
                        nFakeObjTran.gameObject.SetActive(true);
                  }
            }
            else
            {
                  ExistUI();
            }
            // Same tween setup as for artifacts: start at the current position and shrink to 0.3.
            vTweenPos.from = vTweenPos.transform.localPosition;
            vTweenScale.to = new Vector3(0.3f, 0.3f, 0.3f);
      }

      /// <summary>
      /// Sets vTweenPos.to to the slot position in the UI named by the row. If the row, the UI or
      /// the path is missing, it logs an error where that check exists and returns with the target
      /// unchanged.
      /// </summary>
      private void GetTargetPositionForMove(FB_FunctionBase vData, bool isArtifact)
      {
            if (vData == null)
            {
                  return;
            }

            var UIObject = UIManager.GetUIByName(vData.UIName);
            if (UIObject != null)
            {

                  Transform nMovePath = UIObject.transform.Find(vData.MovePath);
                  if (nMovePath == null)
                  {
                        LogModule.ErrorLog(string.Concat("表 FB_FunctionBase ID 為 ", vData.ID, " ", vData.FunctionName, " 功能的數據飛行目標 ", vData.UIName, "/", vData.MovePath, " 路徑配置錯誤!"));
                        return;
                  }
                  if (isArtifact)
                  {
                        // Artifact target: the child of MovePath at the index this function has
                        // among the open menu entries, in SortId order.
                        List<FB_BottomRightMenu> ListSort = new List<FB_BottomRightMenu>();
                        List<FB_BottomRightMenu> nAllData = FB_BottomRightMenuProvider.Instance.ListData;
                        for (int i = 0; i < nAllData.Count; i++)
                        {
                              ListSort.Add(nAllData[i]);
                        }
                        // Sorts ascending by SortId: comparing 3 with 7 gives -4, so 3 comes
                        // first. A copy is sorted, so the provider's list keeps its own order.
                        ListSort.Sort((FB_BottomRightMenu left, FB_BottomRightMenu right) =>
                        {
                              return left.SortId - right.SortId;
                        });

                        List<FB_BottomRightMenu> TempList = new List<FB_BottomRightMenu>();
                        for (int i = 0; i < ListSort.Count; i++)
                        {
                              FB_BottomRightMenu data = ListSort[i];
                              // Entries with FunctionBaseID -1 always count as open; the others
                              // count only if their bit is set in the player's FunctionOpen flags.
                              if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, data.FunctionBaseID) || data.FunctionBaseID == -1)
                              {
                                    TempList.Add(data);
                              }
                        }
                        // If the function isn't among the open entries, NowIndex stays 0 and the
                        // first child is used. For example, open entries with ids 5, 12 and 20 and
                        // vData.ID 12 select child 1.
                        int NowIndex = 0;
                        for (int i = 0; i < TempList.Count; i++)
                        {
                              if (TempList[i].FunctionBaseID == vData.ID)
                              {
                                    NowIndex = i;
                                    break;
                              }
                        }
                        GameObject target = nMovePath.transform.GetChild(NowIndex).gameObject;
                        if (target != null)
                        {

                              // The tween's local position is mapped through the target's
                              // transform into world space, then back into the tween transform's
                              // own local space.
                              Vector3 currTargetPos = target.transform.TransformPoint(this.vTweenPosTran.localPosition);
                              Vector3 newTargetPos = this.vTweenPosTran.InverseTransformPoint(currTargetPos);

                              this.vTweenPos.to = newTargetPos;
                        }
                        else
                        {
                              LogModule.ErrorLog("FB_FunctionBase MovePath is Error");
                              return;
                        }
                  }
                  else
                  {
                        // Destiny entries fly to the MovePath object itself.
                        GameObject target = nMovePath.gameObject;

                        if (target != null)
                        {

                              Vector3 currTargetPos = target.transform.TransformPoint(this.vTweenPosTran.localPosition);
                              Vector3 newTargetPos = this.vTweenPosTran.InverseTransformPoint(currTargetPos);

                              this.vTweenPos.to = newTargetPos;
                        }
                        else
                        {
                              LogModule.ErrorLog("FB_FunctionBase MovePath is Error");
                              return;
                        }
                  }
            }
            else
            {
                  LogModule.ErrorLog("FB_FunctionBase UIName is Error");
                  return;
            }
      }

      /// <summary>
      /// Callback for opening the UI. It forwards param[0], which must hold a boxed int or the cast
      /// throws, as the event argument; bSuccess is not checked.
      /// </summary>
      public static void OnOpenUI(bool bSuccess, object[] param)
      {
            CEventManager.Instance.FireEvent<int>(EEventType.Event_ShowGetNewArtifactUI, (int)param[0]);
      }
}
