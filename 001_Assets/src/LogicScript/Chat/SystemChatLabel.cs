/*
 * Renders one system or announcement chat line: a channel tag, coloured text with clickable links,
 * and at most one inline emotion sprite. SetChatInfo clears the link list and hides old sprites.
 * It rewrites the text so each link from ChatInfo.UrlData becomes full link markup, cuts the
 * sprite name out of the text, and sets the label. It then places a sprite under the Emotion root
 * where the marker prints. OnClickLabel resolves the link under the pointer, records its position
 * for popups and hands it to ChatTool. Clicks outside links reopen the chat UI when the row
 * belongs to the in-game window.
 */
using System;
using DataTable;
using Shark;

//    **********************************************************
//    Filename :  SystemChatLabel.cs
//    描述：系统,世界,场景公告, 显示内容. Shark C#
//    **********************************************************

using UnityEngine;



public class SystemChatLabel : ComponentBase
{
    /// <summary>
    /// Small x nudge added to each sprite's position.
    /// </summary>
    private const int OFFSET = 2;

    /// <summary>
    /// Marks the emotion's slot in the text; the sprite name follows it up to the next ']'.
    /// </summary>
    private string SPACE = "　";

    //NGUI专用的Label
    public int LabelPosX = 60;
    /// <summary>
    /// These three defaults are overwritten in Awake from the AttributeList int values.
    /// </summary>
    public int HEIGHT = 23;
    public int SPRITEHEIGHT = 25;
    public UILabel m_Channal;
    public UILabel m_Label;

    //GAMEOBJECT
    public GameObject m_SpriteRoot;
    public Transform m_SpriteRootTr;
    //图集
    public UIAtlas m_Atlas;
    public UISprite mChannelBg;
    private System.Collections.Generic.List<string> m_SpriteList = new System.Collections.Generic.List<string>();

    private UISprite m_DaWanKaIcon;



    private ChatWindow m_ChatWindow = null;
    private System.Collections.Generic.List<UrlData> m_UrlData;



    /// <summary>
    /// Uses fixed slots 0-3 and three int values without checks, so the prefab must supply all of
    /// them.
    /// </summary>
    public override void Awake()
    {
        m_SpriteRoot = transform.Find("chat/Emotion").gameObject;
        m_SpriteRootTr = m_SpriteRoot.transform;
        AttributeList list = transform.GetComponent<AttributeList>();
        m_Channal = list.m_lstGameObj[0].GetComponent<UILabel>();
        m_Label = list.m_lstGameObj[1].GetComponent<UILabel>();
        m_Atlas = list.m_lstGameObj[2].GetComponent<UIAtlas>();
        mChannelBg = list.m_lstGameObj[3].GetComponent<UISprite>();

        LabelPosX = list.m_lstIntValue[0];
        HEIGHT = list.m_lstIntValue[1];
        SPRITEHEIGHT = list.m_lstIntValue[2];

        if (list.m_lstSprite.Count > 0)
        {
            m_DaWanKaIcon = list.m_lstSprite[0];
        }
    }

    public void SetChatInfo(ChatInfo chatInfo, ChatWindow chatWindow)
    {
        // The list is cleared per message because SetSystemUrlData appends copies to it.
        if (m_UrlData == null)
        {
            m_UrlData = new System.Collections.Generic.List<UrlData>();
        }

        m_UrlData.Clear();
        SetCharWindow(chatWindow);
        InitSprite();
        string strChannel = ChatTool.GetChannelLabel(chatInfo.Channal);

        int channalType = 0;

        if (m_ChatWindow != null)//游戏内的聊天窗口
        {
            channalType = 1;
        }

        bool myWorld = chatInfo.Guid > 0;
        // Bit 1 is set when Guid > 0 and bit 0 when shown in the in-game window, so an own line in
        // the window gets index 3.
        int channalIndex = (myWorld ? 1 : 0) << 1 | channalType;
        string channalColor = ChatTool.GetChannalColor(chatInfo.Channal, channalIndex);

        m_Channal.text = ChatTool.SetTextColor("[FBFFFFff]", strChannel);
        mChannelBg.spriteName = ChatTool.GetChannalSprite(chatInfo.Channal);

        string labelText = chatInfo.Contents;
        // Links are wrapped before the sprite text is removed, because their StartPos values refer
        // to the raw content.
        labelText = SetSystemUrlData(labelText, chatInfo.UrlData);
        labelText = GetSprite(labelText);

        if (m_ChatWindow != null)
        {
            // A zero-alpha colour tag makes the prefix invisible while it still takes up space at
            // the start of the line.
            labelText = "[00000000]*****[-]" + labelText;
        }

        labelText = ChatTool.SetTextColor(channalColor, labelText);
        UIManager.SetLabel(m_Label, labelText);
        // Runs on the final markup, because sprite positions are measured from the printed text.
        AddSprite(labelText);
        // The collider lets the label receive the click handled by OnClickLabel.
        NGUITools.AddWidgetCollider(m_Label.gameObject);
        UIEventListener.Get(m_Label.gameObject).onClick = OnClickLabel;

        Vector3 pos = m_Label.transform.localPosition;
        pos.x = LabelPosX;
        m_Label.transform.localPosition = pos;

        GameManager.gameManager.PlayerDataPool.QQGameData.SetDaWanKaIcon(m_DaWanKaIcon, chatInfo.QQDataWanKaInfo);
    }

    /// <summary>
    /// Inside the in-game window, the label's drag-scroll is turned off.
    /// </summary>
    private void SetCharWindow(ChatWindow window)
    {
        m_ChatWindow = window;

        if (window != null)
        {
            UIDragScrollView dragScrollView = m_Label.GetComponent<UIDragScrollView>();
            if (dragScrollView != null)
            {
                dragScrollView.enabled = false;
            }
        }

    }

    public void OnClickLabel(GameObject go)
    {
        Vector3 worldPosition = UICamera.lastWorldPosition;

        // If no UrlData matches the link, the position stays zero before conversion into the first
        // UIRoot's space.
        string urlstr = m_Label.GetUrlAtPosition(worldPosition);

        if (!string.IsNullOrEmpty(urlstr))
        {
            Vector3 position = Vector3.zero;
            UrlData urlData = ChatTool.GetUrlDataByUrlstr(m_UrlData, urlstr);
            if (urlData != null)
            {
                string fullUrlstr = ChatTool.GetFullUrlString(urlData);
                ChatTool.GetUrlPositionInLabel(m_Label, fullUrlstr, out position, true);
            }

            position = UIRoot.list[0].transform.InverseTransformPoint(m_Label.cachedTransform.TransformPoint(position));
            GameManager.gameManager.PlayerDataPool.ChatUrlPosition = position;
            ChatTool.OnClickLink(urlstr, true, false);
        }
        else
        {
            if (m_ChatWindow != null)
            {
                m_ChatWindow.OnShowChatUIBtnOnClick();
            }
        }
    }


    /// <summary>
    /// Copies each UrlData, then for each link collects the printed span starting at StartPos.
    /// Characters that do not match ShowStr are kept in the span but do not advance the match.
    /// Example: text "xa-by", StartPos 1 and ShowStr "ab" collect "a-b". The span is replaced with
    /// the full link string, and later links shift by the growth. Exceptions are logged only in
    /// editor or development builds, and the partly rewritten text is returned.
    /// </summary>
    private string SetSystemUrlData(string strText, System.Collections.Generic.List<UrlData> urlData)
    {
        if (string.IsNullOrEmpty(strText))
        {
            return strText;
        }
        try
        {
            for (int i = 0; i < urlData.Count; i++)
            {
                m_UrlData.Add(ChatTool.CloneUrlData(urlData[i]));
            }

            for (int i = 0; i < m_UrlData.Count; i++)
            {                
                //如果有下一条url, 并连续上一条url, 则增加空格
                string strSpace = "";
                // Adjacency is checked with the link's original ShowStr length, before it is
                // replaced below.
                if (m_UrlData.Count > (i + 1))
                {
                    if (m_UrlData[i].StartPos + m_UrlData[i].ShowStr.Length == m_UrlData[i + 1].StartPos)
                    {
                        strSpace = " ";
                    }
                }

                //查找对应的URL的内容
                string strShowText = "";
                int nstrTextLength;
                int dataLength;
                int len = 0;

                nstrTextLength = m_UrlData[i].StartPos;

                for (int j = 0; j < m_UrlData[i].ShowStr.Length; j++)
                {
                    if ((nstrTextLength + len) >= strText.Length)
                    {
                        break;
                    }

                    strShowText += strText[nstrTextLength + len];

                    if (strText[nstrTextLength + len] != m_UrlData[i].ShowStr[j])
                    {
                        j--;
                    }

                    len++;
                }

                // Keeps the length before replacement, so the shift passed to later links equals
                // how much the text grew.
                dataLength = strText.Length;
                m_UrlData[i].ShowStr = strShowText;

                //设定url颜色
                string urlStr = ChatTool.GetUrlString(m_UrlData[i]);
                strText = strText.Remove(m_UrlData[i].StartPos, m_UrlData[i].ShowStr.Length);
                strShowText = ChatTool.SetURLColor(urlStr, strShowText);
                m_UrlData[i].ShowStr = strShowText;

                //插入URL的内容
                strText = strText.Insert(m_UrlData[i].StartPos, ChatTool.GetFullUrlString(m_UrlData[i]) + strSpace);

                //填入之后，重置后面的URL的起始位置信息
                ChatTool.ResetUrlDataStartPosition(m_UrlData, i + 1, m_UrlData[i].StartPos, strText.Length - dataLength);
            }
        }
        catch (Exception e)
        {
            if (EnvUtils.IsUnity_Editor() || EnvUtils.IsDEVELOPMENT_BUILD())
            {
                LogModule.DebugLog(string.Format("{0} {1}", strText, e));
            }
        }
        

        return strText;
    }
    /// <summary>
    /// Hides every existing emotion child; CreateSprite reuses them by index.
    /// </summary>
    private void InitSprite()
    {
        m_SpriteList.Clear();
        Transform pTr = m_SpriteRootTr;

        for (int i = 0; i < pTr.childCount; i++)
        {
            pTr.GetChild(i).gameObject.SetActive(false);
        }
    }

    //将"[name EMOTION_...]"中的图片分离出来
    private string GetSprite(string nFullstring)
    {
        int nIndexOfSpace = nFullstring.IndexOf(SPACE);
        if (nIndexOfSpace >= 0)
        {
            int length = nFullstring.Substring(nIndexOfSpace + SPACE.Length).IndexOf("]");
            if (length >= 0)
            {
                string nSpriteText = nFullstring.Substring(nIndexOfSpace + SPACE.Length, length);
                m_SpriteList.Add(nSpriteText);

                nFullstring = nFullstring.Remove(nIndexOfSpace + SPACE.Length, nSpriteText.Length + 1);
            }
        }
        return nFullstring;
    }

    private void AddSprite(string nFullstring)
    {
        if (this.m_SpriteList.Count <= 0)
            return;

        Vector2 position = Vector2.zero;

        // Symbols are stripped so the walk below measures printed characters, and NGUIText is set
        // up from the label before any measuring.
        string strText = NGUIText.StripSymbols(nFullstring);
        //解析文字之前，先初始化NGUIText参数
        ChatTool.SetUpNGUIText(m_Label);

        int nCount = m_SpriteList.Count;

        for (int i = 0; i < nCount; i++)
        {
            position = GetSpritePosition(strText);

            CreateSprite(position, i);

            // Cuts the text past the current marker so the next search finds the following one.
            strText = strText.Substring(strText.IndexOf(SPACE) + 1);
        }
    }

    //获取图片偏移
    private Vector2 GetSpritePosition(string nText)
    {
        // Walks the text up to the marker, measuring the current line. When the height exceeds
        // HEIGHT, a wrap is assumed: y grows by HEIGHT and the line restarts. At the marker, x is
        // the width before it, or 0 if the marker itself would wrap. A final HEIGHT puts y at the
        // line's bottom, matching the BottomLeft pivot; with no wraps, y is HEIGHT.
        Vector2 position = Vector2.zero;

        int nIndex = nText.IndexOf(SPACE);
        //记录end的位置，截所需字符串
        int nLengthToEnd = 0;

        for (int i = 0; i <= nIndex; i++)
        {
            string nHeadText = nText.Substring(nLengthToEnd, i + 1 - nLengthToEnd); //strText从0-i的字符串
            string nNextText = nHeadText + SPACE;                                   //strText从0-(i+1)的字符串
            float nHeadTextHeight = NGUIText.CalculatePrintedSize(nHeadText).y;
            if (i == nIndex)
            {
                if (nHeadTextHeight > HEIGHT)
                {
                    position.y += this.HEIGHT;
                    nLengthToEnd = i;
                    position.x = NGUIText.CalculatePrintedSize(nText.Substring(nLengthToEnd, i - nLengthToEnd)).x;
                }
                else if (NGUIText.CalculatePrintedSize(nNextText).y > HEIGHT)
                {
                    position.y += this.HEIGHT;
                    position.x = 0;
                }
                else
                {
                    position.x = NGUIText.CalculatePrintedSize(nText.Substring(nLengthToEnd, i - nLengthToEnd)).x;
                }

                position.y += this.HEIGHT;

            }
            else if (nHeadTextHeight > HEIGHT)
            {
                position.y += this.HEIGHT;
                nLengthToEnd = i + 1;
            }
        }
        return position;
    }

    //创建图片
    private void CreateSprite(Vector2 nPosition, int nIndex)
    {
        // Reuses the child at nIndex when it has a UISprite, and otherwise adds one to the Emotion
        // root. The y value is negated because later lines lie lower.
        Transform pTrTemp = null;
        UISprite pSpriteTemp = null;
        if (m_SpriteRootTr.childCount > nIndex)
        {
            pTrTemp = m_SpriteRootTr.GetChild(nIndex);
        }

        if (pTrTemp != null && pTrTemp.GetComponent<UISprite>() != null)
        {
            pSpriteTemp = pTrTemp.GetComponent<UISprite>();
            pSpriteTemp.atlas = this.m_Atlas;
            pSpriteTemp.spriteName = m_SpriteList[nIndex];
        }

        if (pSpriteTemp == null)
        {
            pSpriteTemp = NGUITools.AddSprite(m_SpriteRoot, m_Atlas, m_SpriteList[nIndex], 23);
        }

        if (pSpriteTemp != null)
        {
            pSpriteTemp.pivot = UIWidget.Pivot.BottomLeft;
            pSpriteTemp.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnHeight;
            pSpriteTemp.height = SPRITEHEIGHT;

            pSpriteTemp.transform.localPosition = new Vector3(nPosition.x + OFFSET, -nPosition.y, 0);
            pSpriteTemp.transform.localRotation = Quaternion.identity;
            pSpriteTemp.transform.localScale = Vector3.one;
            pSpriteTemp.gameObject.SetActive(true);
        }
    }
}
