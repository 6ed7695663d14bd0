/*
 * Shows a preview tip for function-unlock entries from the FunctionPrepare table, with
 * descriptions, an unlock condition and either a 3D model or a texture, plus a scrollable history
 * list of all entries. The Event_InitFuncPerTip event opens it, which records the entry as current
 * and rebuilds the history. The arrow buttons call InitFuncPerTip again with isClickArrow set,
 * browsing earlier entries up to the current one without changing it. UpdatePlayAnim starts model
 * idle animations only while the tip panel is visible and once per shown entry, guarded by
 * m_IsSetAni.
 */
using System.Collections.Generic;
using UnityEngine;
using Games.LogicObj;
using Shark;
using Framework;
using Games.GlobeDefine;
using Games.UI;
using Shark.Net.Command;
using Shark;
using Lidgren.Network;
using FlatBuffers;
using Analytics;
using Framework.EventSystem;
using Games.Item;
using Games.Event;
using Shark.Import;
using GameMain;
using Framework.FileSystem;

public class TipFuncPer : ComponentBase
{
    private UISprite m_FuncIcon;
    private UILabel m_FuncDesc;
    private UIModel m_UIModel;
    private UILabel m_LimitLabel;
    private UITexture m_FuncTex;
    private UITexture m_FakeObjTex;
    private UILabel m_Desc2;
    private UILabel m_Desc3;
    /// <summary>
    /// ID of the entry the tip was opened for, -1 until the first event; arrow browsing never moves
    /// past it.
    /// </summary>
    private int m_CurFuncPerId = -1;
    private FB_FunctionPrepare m_Data;
    private Games.FakeObject.FakeObject m_FakeObject;
    /// <summary>
    /// Set once an idle animation has started for the shown entry, so UpdatePlayAnim does not
    /// restart it.
    /// </summary>
    private bool m_IsSetAni = false;
    private string WingIdleClipName = "ui_show_01";
    private string ShenQiClipName = "chujidaiji";
    private string ShenQiClipName2 = "zhandoudaiji";
    GameObject m_LeftArrow;
    GameObject m_RightArrow;
    GameObject m_FuncPerPanel;
    GameObject m_HistoryPanel;
    UIGrid m_Grid;
    GameObject m_Pref;
    UIPanel m_ScrollViewPanel;
    /// <summary>
    /// Node passed to NGUITools.HideChildren and GetChild when the history list is rebuilt; Awake
    /// creates it once.
    /// </summary>
    GameObject itemRoot01;
    private Animation ShenQiAnim;
    private Animation WingAnim;
    private Animation[] m_CharacterAnims;
    /// <summary>
    /// ID of the entry on screen, which differs from m_CurFuncPerId while browsing with the arrows.
    /// </summary>
    private int m_showFuncPerId = 0;
    public override void Awake()
    {

		// The node must exist before InitInspector and any history rebuild.
		if (itemRoot01 == null)
		{
			itemRoot01 = UIManager.CreateEmptyNode(gameObject);
		}

		InitInspector();
		// Registers the tip event from Awake; OnDestroy removes it through OnDisable.
		OnEnable();
	}

    public override void OnDestroy()
    {
        this.OnDisable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<Shark.FB_FunctionPrepare, bool>(EEventType.Event_InitFuncPerTip, InitFuncPerTip);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<Shark.FB_FunctionPrepare, bool>(EEventType.Event_InitFuncPerTip, InitFuncPerTip);
    }

	/// <summary>
	/// Binds widgets and buttons by fixed index, so the AttributeList order must match: button 0
	/// closes the tip, 1 and 2 browse, 3 opens the history and 4 closes it.
	/// </summary>
	void InitInspector()
	{

		AttributeList tAttributeList = transform.GetComponent<AttributeList>();

		List<GameObject> componentList = tAttributeList.m_lstGameObj;
		m_FuncIcon = componentList[0].GetComponent<UISprite>();
		m_FuncDesc = componentList[1].GetComponent<UILabel>();
		m_UIModel = CheckAndAddComp<UIModel>(componentList[2]);
		m_LimitLabel = componentList[3].GetComponent<UILabel>();

        m_FuncTex = componentList[4].GetComponent<UITexture>();
        m_FakeObjTex = componentList[5].GetComponent<UITexture>();
        m_Desc2 = componentList[6].GetComponent<UILabel>();
        m_Desc3 = componentList[7].GetComponent<UILabel>();
        m_LeftArrow = componentList[8];
        m_RightArrow = componentList[9];
        m_FuncPerPanel = componentList[10];
        m_HistoryPanel = componentList[11];
        m_Grid = componentList[12].GetComponent<UIGrid>();
        m_Pref = componentList[13];
        m_ScrollViewPanel = componentList[14].GetComponent<UIPanel>();

        List<UIButton> componentList2 = tAttributeList.m_lstUIButton;
        componentList2[0].onClick.Add(new EventDelegate(this.CloseUiBtnOnClick));
        componentList2[1].onClick.Add(new EventDelegate(this.LeftBtnOnClick));
        componentList2[2].onClick.Add(new EventDelegate(this.RightBtnOnClick));
        componentList2[3].onClick.Add(new EventDelegate(this.ShowUiBtnOnClick));
        componentList2[4].onClick.Add(new EventDelegate(this.CloseHistoryBtnOnClick));

    }

    /// <summary>
    /// Chooses the animation routine by the shown entry's PassIndex; nothing happens while the tip
    /// panel is hidden, once an animation has started, or without data.
    /// </summary>
    void UpdatePlayAnim()
    {
        if (!m_FuncPerPanel.activeSelf)
        {
            return;
        }

        if (m_UIModel != null && m_UIModel.gameObject != null && m_IsSetAni == false && m_Data != null)
        {
            if (m_Data.PassIndex == 800)
            {
                PlayWingAnim();
            }
            else if (m_Data.PassIndex == 802 || m_Data.PassIndex == 803 || m_Data.PassIndex == 809)
            {
                PlayShenQiAnim();
            }
            else
            {
                if (m_UIModel.transform.childCount > 0)
                {
                    var res = m_UIModel.transform.GetChild(0);
                    if (res != null)
                    {
                        PlayCharacterAnim(res);
                    }
                }
            }
        }
    }

    void PlayWingAnim()
    {
        // The Animation is looked up once per entry from the first child's hierarchy;
        // InitFuncPerTip clears the cache when the entry changes.
        if (WingAnim == null && m_UIModel.transform.childCount > 0)
        {
            var res = m_UIModel.transform.GetChild(0);
            WingAnim = res.GetComponentInChildren<Animation>();
                                                              
        }

        // The flag is set only when the clip is started, so a later call can retry if no Animation
        // was found yet.
        if (WingAnim != null && WingAnim.isPlaying == false)
        {
            m_IsSetAni = true;
            WingAnim.Play(WingIdleClipName);
        }
    }

    void PlayShenQiAnim()
    {
        if (ShenQiAnim == null && m_UIModel.transform.childCount > 0)
        {
            var res = m_UIModel.transform.GetChild(0);
            ShenQiAnim = res.GetComponent<Animation>();
                                                               
        }

        if (ShenQiAnim != null && ShenQiAnim.isPlaying == false)
        {
            m_IsSetAni = true;
            // Tries the first clip and falls back to the second; the flag is set even if neither
            // clip exists.
            if (ShenQiAnim.GetClip(ShenQiClipName) != null)
            {
                ShenQiAnim.Play(ShenQiClipName);
                
            }
            else if (ShenQiAnim.GetClip(ShenQiClipName2) != null)
            {
                ShenQiAnim.Play(ShenQiClipName2);
            }
        }
    }

    /// <summary>
    /// Gathers every Animation under the model and needs at least three. For each one holding the
    /// "chujidaiji" clip, that clip is restarted on it and on the first Animation, unless the first
    /// is playing "xiuxian_01".
    /// </summary>
    void PlayCharacterAnim(Transform res)
    {
        if (m_UIModel.transform.childCount > 0 && m_CharacterAnims == null)
        {
            m_CharacterAnims = res.GetComponentsInChildren<Animation>();

        }

        if (m_CharacterAnims != null && m_CharacterAnims.Length >= 3)
        {
            for(int index = 0; index < m_CharacterAnims.Length; index++)
            {
                if ( !m_CharacterAnims[0].IsPlaying("xiuxian_01") &&  m_CharacterAnims[index]["chujidaiji"] != null)
                {
                    m_IsSetAni = true;

                    m_CharacterAnims[0].Stop("chujidaiji");
                    m_CharacterAnims[0].Play("chujidaiji");
                    m_CharacterAnims[index].Stop("chujidaiji");
                    m_CharacterAnims[index].Play("chujidaiji");
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds one item per table row, each marked against the current entry, then scrolls so the
    /// current entry sits at the left.
    /// </summary>
    void InitHistoryPanel()
    {
        NGUITools.HideChildren(m_Grid, itemRoot01);
        List<FB_FunctionPrepare> data = FB_FunctionPrepareProvider.Instance.ListData;
        for(int i = 0; i < data.Count; i++)
        {
            var itemObj = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_Pref);

            var item = CheckAndAddComp<FuncPerItem>(itemObj);
            item.InitItem(data[i], m_CurFuncPerId);
        }


        m_Grid.Reposition();
        m_ScrollViewPanel.gameObject.GetComponent<UIScrollView>().ResetPosition();

        // The content shifts 220 units per entry from a base of 52; e.g. 20 entries with current
        // ID 10 give deltaNum 9, position x 52 − 1980 = −1928 and clip offset x 1928. From ID 16
        // on, deltaNum stays at 16, so the list never scrolls past its last four items.
        int deltaNum = m_CurFuncPerId - 1;
        if(m_CurFuncPerId >= data.Count - 4)
        {
            deltaNum = data.Count - 4;
        }
        m_ScrollViewPanel.gameObject.transform.localPosition = new Vector2(52 - (deltaNum * 220), 0);
        // Position and clip offset change by opposite amounts, which moves the content while the
        // clipping window stays where it is.
        m_ScrollViewPanel.clipOffset = new Vector3(-52 + (deltaNum * 220), -10, 0f);
    }

    void InitFuncPerTip(FB_FunctionPrepare vData, bool isClickArrow = false)
    {
        m_showFuncPerId = vData.ID;

        // Only a fresh open moves the current entry and rebuilds the history; arrow browsing keeps
        // both.
        if (!isClickArrow)
        {
            m_CurFuncPerId = vData.ID;
            InitHistoryPanel();
        }
        
        // Left shows for any entry above ID 1; right shows only while viewing an entry before the
        // current one.
        m_LeftArrow.SetActive(m_CurFuncPerId > 1 && vData.ID > 1);
        m_RightArrow.SetActive(m_CurFuncPerId > 1 && vData.ID < m_CurFuncPerId);

        m_Data = vData;
        // Cached animations belong to the previous entry's model, so they are dropped.
        m_IsSetAni = false;
        WingAnim = null;
        ShenQiAnim = null;
        m_CharacterAnims = null;

        var self = Singleton<ObjManager>.Instance.MainPlayer;
        if (self != null)
        {
            // Text lists are indexed by MenPai / 10 − 1, e.g. MenPai 20 gives index 1. Without a
            // main player the description labels keep their previous text.
            int nindex = self.MenPai / 10 - 1;
            m_FuncDesc.text = StrDictionary.GetClientDictionaryString(vData.GetFuncIntroduceList(nindex));

            // A second or third description that is empty or contains "Nil" hides its label.
            if (!string.IsNullOrEmpty(m_Data.GetDescTwoFuncList(nindex)) && !m_Data.GetDescTwoFuncList(nindex).Contains("Nil"))
            {
                m_Desc2.gameObject.SetActive(true);
                m_Desc2.text = m_Data.GetDescTwoFuncList(nindex);
            }
            else
            {
                m_Desc2.gameObject.SetActive(false);
            }
            if(!string.IsNullOrEmpty(m_Data.GetDescThreeFuncList(nindex)) && !m_Data.GetDescThreeFuncList(nindex).Contains("Nil"))
            {
                m_Desc3.gameObject.SetActive(true);
                m_Desc3.text = m_Data.GetDescThreeFuncList(nindex);
            }
            else
            {
                m_Desc3.gameObject.SetActive(false);
            }
        }

        m_FuncIcon.spriteName = m_Data.FuncName;
        m_LimitLabel.gameObject.SetActive(true);
        string title = Utils.GetLvlString(vData.FuncClass, true);
        string content = string.Empty;
        // Only the current entry shows its unlock condition; earlier entries browsed with the
        // arrows get a colored dictionary text instead.
        if (m_CurFuncPerId == vData.ID)
        {
            // When MissionID is not -1 the text names the mission, choosing between two texts by
            // UnlockType; a mission ID absent from the table shows "-1".
            if (vData.MissionID != -1)
            {
                var missionData = FB_MissionDictionaryProvider.Instance.GetDataById(vData.MissionID);
                if (missionData == null)
                {
                    content = "-1";
                }
                else if (vData.UnlockType == 1)
                {
                    content = StrDictionary.GetClientDictionaryString(1662306, title, missionData.MissionName);
                }
                else
                {
                    content = StrDictionary.GetClientDictionaryString(1662307, title, missionData.MissionName);
                }
            }
            else if (vData.ID == 999)
            {
                content = StrDictionary.GetClientDictionaryString(194302);
            }
            else
            {
                content = title + StrDictionary.GetClientDictionaryString(1662021);
            }
        }
        else
        {
            content = "[5fffb9]" + StrDictionary.GetClientDictionaryString(2040450);
        }

        m_LimitLabel.text = content;

        int nMenPai = GameManager.gameManager.PlayerDataPool.ChangeJobId / 10;
        int nsex = GameManager.gameManager.PlayerDataPool.AttrData.Sex;
        // Model lists are indexed per job and sex, e.g. ChangeJobId 30 and Sex 2 give (3 − 1) * 2
        // + 2 − 1 = 5. A model ID of -1 makes the entry load its FuncSpeaker texture instead.
        int index = (nMenPai - 1) * 2 + nsex - 1;
        if(m_Data.GetFakeObjIDList(index) != -1)
        {
            m_FuncTex.gameObject.SetActive(false);
            m_UIModel.gameObject.SetActive(true);
            FB_CharModel charmodelData = FB_CharModelProvider.Instance.GetDataById(m_Data.GetFakeObjIDList(index));
            if (charmodelData != null)
            {
                m_UIModel.ShowUIModel(charmodelData.ResPath, charmodelData.Id);
            }

            UpdatePlayAnim();
        }
        else
        {
            m_FuncTex.gameObject.SetActive(true);
            m_UIModel.gameObject.SetActive(false);
            GameManager.gameManager.ABManager.AddLoadTask(new TexutrueLoadTask(m_Data.FuncSpeaker, m_FuncTex));
        }
    }

    public void CloseUiBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(EUISoundId.CLICK);
        UIManager.CloseUI(EResUI.FUNCTION_PREVIEW);
    }

    /// <summary>
    /// Steps one ID back from the entry on screen, stopping at 1 and ignoring IDs absent from the
    /// table.
    /// </summary>
    public void LeftBtnOnClick()
    {
        if(m_showFuncPerId <= 1)
        {
            return;
        }
        int showID = m_showFuncPerId - 1;
        
        var data = FB_FunctionPrepareProvider.Instance.GetDataById(showID);
        if(data == null)
        {
            return;
        }

        InitFuncPerTip(data, true);
    }

    public void RightBtnOnClick()
    {
        // Steps one ID forward from the entry on screen, never past the current entry.
        if (m_CurFuncPerId <= 1 || m_Data.ID + 1 > m_CurFuncPerId)
        {
            return;
        }
        int showId = m_Data.ID + 1;
        var data = FB_FunctionPrepareProvider.Instance.GetDataById(showId);
        if (data == null)
        {
            return;
        }
        InitFuncPerTip(data, true);
    }

    /// <summary>
    /// Hides the tip and model and clears m_IsSetAni, so the idle animation restarts when the
    /// history closes; UpdatePlayAnim returns at once here because the tip panel is already hidden.
    /// </summary>
    public void ShowUiBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(EUISoundId.CLICK);
        m_FuncPerPanel.SetActive(false);
        UIAnimationUtil.AddPopUIAnimation(1, m_HistoryPanel);
        UIAnimationUtil.AddPopUIAnimation(1, m_ScrollViewPanel.gameObject);
        if (m_UIModel.gameObject != null)
        {
            m_UIModel.gameObject.SetActive(false);
        }

        m_IsSetAni = false;
        UpdatePlayAnim();

        InitHistoryPanel();

    }

    public void CloseHistoryBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(EUISoundId.CLICK);

        m_FuncPerPanel.SetActive(true);
        m_HistoryPanel.SetActive(false);
        m_ScrollViewPanel.gameObject.SetActive(false);
        if (m_UIModel.gameObject != null)
        {
            // The model is shown exactly when the texture is not, restoring whichever one
            // InitFuncPerTip chose.
            m_UIModel.gameObject.SetActive(!m_FuncTex.gameObject.activeSelf);
        }
        UpdatePlayAnim();
    }
}
