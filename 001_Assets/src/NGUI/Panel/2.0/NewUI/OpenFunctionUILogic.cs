/*
 * Plays the unlock sequence for a new function. An Event_OpenFuncInit event hands in a function
 * record, the main UI is restored, popups are closed, and a copy of the function's icon, name and
 * description is shown. Tween finish callbacks then chain the steps. The intro fade on attribute
 * object 1 runs CallBack_First, which replays the collected tweens and starts the hide fade. The
 * end of that fade, or an earlier click on the mask, flies m_MoveObj toward the function's button
 * in another panel, and arrival runs CallBack_Second. m_Data, set by OpenFuncInit, is read by the
 * move and closing steps, so the event must come first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Shark;
using UnityEngine;

public class OpenFunctionUILogic : ComponentBase
{
    private GameObject m_HideObj;
    private GameObject m_MoveObj;
    private GameObject m_EffectRoot;
    private UISprite m_FuncIconCopy;
    private UILabel m_FuncNameCopy;
    private UILabel m_FuncDescCopy;
    private GameObject m_MoveEffectRoot;
    private FB_FunctionBase m_Data;
    /// <summary>
    /// Tweens gathered in InitAttr and replayed together by CallBack_First; the three lists end up
    /// holding 2 position, 4 scale and 6 alpha tweens.
    /// </summary>
    private List<TweenPosition> m_TweenPos = new List<TweenPosition>();
    private List<TweenScale> m_TweenScale = new List<TweenScale>();
    private List<TweenAlpha> m_TweenAlpha = new List<TweenAlpha>();

    /// <summary>
    /// PlayMove clears this when the hide fade ends, so a later mask click is ignored; before that,
    /// a click starts the fly early.
    /// </summary>
    private bool bCanClick = true;
    /// <summary>
    /// Function ids whose fly target is a child of the bottom-right menu container rather than the
    /// MovePath object itself; InitMove checks m_Data.ID against this list.
    /// </summary>
    private List<int> m_BottomRightFuncIds;
    private GameObject m_Effect5;
    private GameObject m_Mask;

    public override void Awake()
    {
        // InitAttr runs before the id list is built; it only wires components and does not read
        // the list.
        InitAttr();
        m_BottomRightFuncIds = new List<int>();
        m_BottomRightFuncIds.Add(10);//任务

        m_BottomRightFuncIds.Add(17);//角色
        
        m_BottomRightFuncIds.Add(1);//背包
        
        m_BottomRightFuncIds.Add(28);//宠物
        
        m_BottomRightFuncIds.Add(136);//坐骑
        
        m_BottomRightFuncIds.Add(69);//灵羽
        
        m_BottomRightFuncIds.Add(13);//好友
        
        m_BottomRightFuncIds.Add(35);//公会
        
        m_BottomRightFuncIds.Add(34);//传送石
        
        m_BottomRightFuncIds.Add(48);//原神
        
        m_BottomRightFuncIds.Add(27);//宠物仓库
        
        m_BottomRightFuncIds.Add(32);//玩法
        
        m_BottomRightFuncIds.Add(147);//角色转生
        
        m_BottomRightFuncIds.Add(149);//锻造
        
        m_BottomRightFuncIds.Add(154);//命轮
        
        m_BottomRightFuncIds.Add(163);//图鉴
        
        m_BottomRightFuncIds.Add(173);//商会
        
        m_BottomRightFuncIds.Add(195);//轮回

        m_BottomRightFuncIds.Add(516);//造化龙魄
        
        m_BottomRightFuncIds.Add(206);//寄售
        // Registers the OpenFuncInit handler as part of waking.
        OnEnable();
    }

    private void InitAttr()
    {

        // lst1 and attrList.m_lstGameObj are the same list, so the entries read below by either
        // name come from one set of objects.
        AttributeList attrList = GetAttrList();
        List<GameObject> lst1 = attrList.m_lstGameObj;
        this.m_FuncIconCopy = attrList.m_lstSprite[0];
        this.m_FuncNameCopy = attrList.m_lstLabel[0];
        this.m_FuncDescCopy = attrList.m_lstLabel[1];

        m_Effect5 = lst1[0];
        // When this intro fade ends, CallBack_First starts the second stage of the animation.
        lst1[1].GetComponent<TweenAlpha>().onFinished.Add(new EventDelegate(CallBack_First));


        m_MoveObj = attrList.m_lstGameObj[2];
        // Clearing first leaves CallBack_Second as the only handler for the end of the fly tween.
        m_MoveObj.GetComponent<TweenPosition>().onFinished.Clear();
        m_MoveObj.GetComponent<TweenPosition>().onFinished.Add(new EventDelegate(CallBack_Second));

        m_HideObj = attrList.m_lstGameObj[3];
        m_EffectRoot = attrList.m_lstGameObj[4];
        m_MoveEffectRoot = attrList.m_lstGameObj[5];
        // SetOnFinished makes PlayMove the handler for the hide fade, which CallBack_First
        // enables; when the fade ends, the fly starts without a click.
        m_HideObj.GetComponent<TweenAlpha>().SetOnFinished(PlayMove);
        // The closing effect stays off until HideUI turns it on after arrival.
        this.m_Effect5.SetActive(false);
        // The button object is kept as m_Mask so PlayMoveAnim can hide it; clicking it before the
        // hide fade ends starts the fly early.
        m_Mask = attrList.m_lstUIButton[0].gameObject;
        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickPlayMove));


        // Tweens come from attribute objects 7 to 12 and from the description and name labels;
        // object 10 gives only an alpha tween, and objects 11 and 12 give only scale tweens.
        this.m_TweenAlpha.Add(lst1[7].GetComponent<TweenAlpha>());
        this.m_TweenPos.Add(lst1[7].GetComponent<TweenPosition>());
        this.m_TweenAlpha.Add(lst1[8].GetComponent<TweenAlpha>());
        this.m_TweenScale.Add(lst1[8].GetComponent<TweenScale>());
        this.m_TweenAlpha.Add(lst1[9].GetComponent<TweenAlpha>());
        this.m_TweenScale.Add(lst1[9].GetComponent<TweenScale>());
        this.m_TweenAlpha.Add(lst1[10].GetComponent<TweenAlpha>());
        this.m_TweenScale.Add(lst1[11].GetComponent<TweenScale>());
        this.m_TweenScale.Add(lst1[12].GetComponent<TweenScale>());
        this.m_TweenAlpha.Add(this.m_FuncDescCopy.GetComponent<TweenAlpha>());
        this.m_TweenPos.Add(this.m_FuncDescCopy.GetComponent<TweenPosition>());
        this.m_TweenAlpha.Add(this.m_FuncNameCopy.GetComponent<TweenAlpha>());
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<FB_FunctionBase>(EEventType.Event_OpenFuncInit, OpenFuncInit);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<FB_FunctionBase>(EEventType.Event_OpenFuncInit, OpenFuncInit);
        //这样处理是因为仙界开启过场结束可能会点击寻路按钮找王送果子，但是点击界面过场之后会将任务寻路按钮弹出，故特殊处理
        if (m_Data.ID != 10)
        {
            // HideUI makes the same call for function 10, about 9 seconds after the icon arrives.
            GameManager.gameManager.MissionManager.OnMainMissionPathSearch(false);
        }
    }

   

    public override void OnDestroy()
    {
        this.m_FuncIconCopy = null;
        this.m_FuncNameCopy = null;
        this.m_MoveEffectRoot = null;
        // Indices 2 and 3 and button 0 match the entries InitAttr wired for the fly tween, the
        // hide fade and the mask.
        AttributeList attrList = base.transform.GetComponent<AttributeList>();
        attrList.m_lstGameObj[2].GetComponents<TweenPosition>()[0].onFinished.Clear();
        attrList.m_lstGameObj[3].GetComponents<TweenAlpha>()[0].onFinished.Clear();
        attrList.m_lstUIButton[0].onClick.Clear();
    }

    private void OpenFuncInit(FB_FunctionBase vData)
    {
        // Stored for the whole sequence; InitMove, CallBack_Second, HideUI and OnDisable read it
        // later.
        m_Data = vData;
        
        //开启功能隐藏那些UI
        CEventManager.Instance.FireEvent(EEventType.Event_OnMenuOpen);

        // MovePath decides which host menus are refreshed: a top-right target gets a bubble event
        // with the function id, a bottom-right one gets a function-open update, and a path
        // containing neither fires neither.
        if (vData.MovePath.Contains("TopRight"))
        {
            CEventManager.Instance.FireEvent(EEventType.Event_ShowFunctionQiPao, m_Data.ID);

        }

        if (vData.MovePath.Contains("BottomRightMenu"))
        {
            CEventManager.Instance.FireEvent(EEventType.Event_Update_Common_FunctionOpen);
        }
        // Restores the main UI and closes popups and tips; 182, passed to CloseAllTipUI, is also
        // the id HideUI closes at the end.
        UIManager.ShowMainUI();
        UIManager.Instance().CloseAllPopUI();
        UIManager.CloseAllTipUI(182);
        // An icon name containing "Nil" skips the icon, name, description and move effect, so the
        // copies keep whatever they showed before.
        if (!vData.FuncIcon.Contains("Nil"))
        {
            m_FuncIconCopy.enabled = true;
            m_FuncIconCopy.spriteName = vData.FuncIcon;
            m_FuncIconCopy.MakePixelPerfect();

            m_FuncNameCopy.text = vData.FunctionName;
            m_FuncDescCopy.text = StrDictionary.GetClientDictionaryString(vData.FuncDescId);
            if (m_MoveEffectRoot != null && !m_MoveEffectRoot.activeSelf)
            {
                m_MoveEffectRoot.SetActive(true);
            }
        }

        // Showing m_HideObj starts the visible intro; the steps after it are driven by the tween
        // callbacks wired in InitAttr.
        m_HideObj.SetActive(true);

        GameManager.gameManager.SoundManager.PlaySoundEffect(22014);
    }


    /// <summary>
    /// Sets the end point of m_MoveObj's position tween to the function's button, found under the
    /// UI named by UIName at MovePath; a missing UI or path logs an error and leaves the previous
    /// end point in place.
    /// </summary>
    private void InitMove(FB_FunctionBase vData)
    {
        if (vData == null)
        {
            return;
        }

        GameObject MoveObj_ = UIManager.GetUIByName(vData.UIName);

        if (MoveObj_ != null)
        {
            Transform t = MoveObj_.transform.Find(vData.MovePath);
            if (t == null)
            {
                LogModule.ErrorLog("表 FB_FunctionBase ID 為 " + vData.ID + " " + vData.FunctionName + " 功能的數據飛行目標 " + vData.UIName + "/" + vData.MovePath + " 路徑配置錯誤!");
                return;
            }

            if (vData.IsSunFunc)
            {
                GameObject targetObj = t.gameObject;
                if (targetObj != null)
                {
                    // The mover's current local offset is read as a point in the target's space,
                    // converted to world space, then expressed in the mover's own local space as
                    // the tween's end.
                    Vector3 worldPos = targetObj.transform.TransformPoint(m_MoveObj.transform.localPosition);

                    Vector3 localPos = m_MoveObj.transform.InverseTransformPoint(worldPos);
                    m_MoveObj.GetComponent<TweenPosition>().to = localPos;
                }
                else
                {
                    LogModule.ErrorLog("FB_FunctionBase MovePath is Error");
                }
            }
            else
            {
                // Checks m_Data, which PlayMoveAnim also passes in as vData.
                if (m_BottomRightFuncIds.Contains(m_Data.ID))
                {
                    List<FB_BottomRightMenu> data_list;
                    // Copied before sorting so the provider's own list keeps its order.
                    List<FB_BottomRightMenu> sortData = new List<FB_BottomRightMenu>();
                    data_list = FB_BottomRightMenuProvider.Instance.ListData;
                    for (int i = 0; i < data_list.Count; i++)
                    {
                        sortData.Add(data_list[i]);
                    }
                    // Ascending SortId.
                    sortData.Sort((FB_BottomRightMenu left, FB_BottomRightMenu right) =>
                    {
                        return left.SortId - right.SortId;
                    });
                    List<FB_BottomRightMenu> fliter = new List<FB_BottomRightMenu>();
                    for (int i = 0; i < sortData.Count; i++)
                    {
                        var __r = sortData[i];
                        // Keeps entries whose function bit is set in FunctionOpen, plus every
                        // entry with id -1.
                        if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, __r.FunctionBaseID) || __r.FunctionBaseID == -1)
                        {
                            fliter.Add(__r);
                        }
                    }
                    // If the id is not in the filtered list, child stays 0 and the first button is
                    // used. Example: filtered ids [-1, 10, 17] with m_Data.ID 17 give child 2, the
                    // third child of t.
                    int child = 0;

                    for (int i = 0; i < fliter.Count; i++)
                    {
                        if (fliter[i].FunctionBaseID == this.m_Data.ID)
                        {
                            child = i;
                            break;
                        }
                    }
                    GameObject targetObj = t.transform.GetChild(child).gameObject;
                    if (targetObj != null)
                    {
                        Vector3 worldPos = targetObj.transform.TransformPoint(m_MoveObj.transform.localPosition);

                        Vector3 localPos = m_MoveObj.transform.InverseTransformPoint(worldPos);
                        m_MoveObj.GetComponent<TweenPosition>().to = localPos;
                    }
                    else
                    {
                        LogModule.ErrorLog("FB_FunctionBase MovePath is Error");
                    }

                }
                else
                {
                    GameObject targetObj = t.gameObject;
                    if (targetObj != null)
                    {
                        Vector3 worldPos = targetObj.transform.TransformPoint(m_MoveObj.transform.localPosition);

                        Vector3 localPos = m_MoveObj.transform.InverseTransformPoint(worldPos);
                        m_MoveObj.GetComponent<TweenPosition>().to = localPos;
                    }
                    else
                    {
                        LogModule.ErrorLog("FB_FunctionBase MovePath is Error");
                    }
                }
            }
         
        }
        else
        {
            LogModule.ErrorLog("FB_FunctionBase UIName is Error" + vData.ID);
        }

    }

    //UI飞入播放
    public void CallBack_First()
    {
        // Each tween is reset before PlayForward so a repeated unlock plays from the start instead
        // of sitting at its end state.
        for (int i = 0; i < this.m_TweenScale.Count; i++)
        {
            this.m_TweenScale[i].ResetToBeginning();
            this.m_TweenScale[i].PlayForward();
        }
        for (int j = 0; j < this.m_TweenAlpha.Count; j++)
        {
            this.m_TweenAlpha[j].ResetToBeginning();
            this.m_TweenAlpha[j].PlayForward();
        }
        for (int k = 0; k < this.m_TweenPos.Count; k++)
        {
            this.m_TweenPos[k].ResetToBeginning();
            this.m_TweenPos[k].PlayForward();
        }
        // Enabling the hide fade starts it; its end calls PlayMove, which begins the fly.
        m_HideObj.GetComponent<TweenAlpha>().enabled = true;
    }

    private void PlayMove()
    {
        bCanClick = false;

        PlayMoveAnim();
    }

    private void OnClickPlayMove()
    {
        if (bCanClick == false)
        {
            return;
        }

        PlayMoveAnim();
        
    }

    private void PlayMoveAnim()
    {
        // Hides the intro and the mask, aims the tween, then enables it, so the tween runs toward
        // the freshly set end point.
        m_HideObj.SetActive(false);
        m_Mask.SetActive(false);
        InitMove(m_Data);

        m_MoveObj.GetComponent<TweenPosition>().enabled = true;
    }


    //UI飞向目标播放
    public void CallBack_Second()
    {
        // Runs on the shared coroutine runner rather than on this component.
        StartCoroutineManager.inst.StartCoroutine(HideUI());

        if (m_Data.ID == 10)
        {
            // Function 10 also plays story 101 with the main UI closed; OnMOVEnd brings the main
            // UI back when the story ends.
            int nStoryId = 101;

            if (nStoryId != -1)
            {
                UIManager.CloseMainUI();
                Singleton<StoryManager>.Instance.Play(nStoryId, OnMOVEnd);
            }
        }
    }


    void OnMOVEnd(object vDataObj, int nSelectNum = 1)
    {
        UIManager.ShowMainUI(1000);

    }

    IEnumerator ShowAvatarPaoPao()
    {
        // This delay follows HideUI's one-second wait, so the avatar bubble event fires about 1.2
        // seconds after arrival.
        yield return new WaitForSeconds(0.2f);
        CEventManager.Instance.FireEvent(EEventType.Event_AvatarPaoPao);
    }

    /// <summary>
    /// Timeline after arrival: at once the closing effect shows and the icon copy and move effect
    /// hide; after 1 second UI 182 closes and function 48 starts the avatar bubble; for function 10
    /// the mission path search call follows 8 seconds later.
    /// </summary>
    IEnumerator HideUI()
    {
        m_Effect5.SetActive(true);

        m_FuncIconCopy.enabled = false;
        if (m_MoveEffectRoot != null && m_MoveEffectRoot.activeSelf)
        {
            m_MoveEffectRoot.SetActive(false);
        }

        yield return new WaitForSeconds(1.0f);

        if(m_Data.ID == 48)
        {
            StartCoroutineManager.inst.StartCoroutine(ShowAvatarPaoPao());
        }

        UIManager.CloseUI(182);
        if (m_Data.ID == 10)
        {
            yield return new WaitForSeconds(8.0f);
            GameManager.gameManager.MissionManager.OnMainMissionPathSearch(false);
        }

    }
}
