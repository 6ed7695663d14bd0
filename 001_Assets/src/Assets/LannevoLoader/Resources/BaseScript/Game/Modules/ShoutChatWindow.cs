/*
 * Runs a horizontal scrolling marquee for player shout messages. Each frame, it first moves the
 * current shout left. When no player or system shout is showing, it takes the next shout from
 * ChatManager. The shout text is built as a coloured "[name]" followed by the content. Emoticon
 * tags are replaced with blank space, and animated sprites are placed at the measured positions.
 * Short URLs are coloured. The label then starts just past the panel's right edge.
 * ChatManager.IsPlayerShout is the shared flag: it is set when a shout starts and cleared once the
 * label's right end passes the panel's left edge.
 */
using System;
using System.Collections.Generic;
using Shark;
using UnityEngine;
using System.Text;

public class ShoutChatWindow : ComponentBase
{
    private ChatManager ChatManager
    {
        get
        {
            return GameManager.gameManager.ChatManager;
        }
    }

    GameObject m_Main;
    UIPanel m_Panel;
    UILabel m_Label;
    UIAtlas m_Atlas;
   
    GameObject m_EmotionRoot;
    Transform m_EmotionRootTr;
    GameObject m_EmotionPrefab;

    /// <summary>
    /// Extra horizontal units added to each emoticon's measured x position.
    /// </summary>
    private int OFFSET = 3;
    /// <summary>
    /// Width and height, in pixels, that every emoticon sprite is forced to.
    /// </summary>
    private int EMOTIONSIZE = 30;
    
    /// <summary>
    /// Scroll speed in units per second.
    /// </summary>
    private float Speed = 90f;
    /// <summary>
    /// Two full-width spaces that take the place of each emoticon tag in the text, leaving room for
    /// the sprite drawn over it.
    /// </summary>
    private string SPACE_STRING = "　　";

    /// <summary>
    /// Left edge of the panel's visible area, set in Clear; the shout ends once the label's right
    /// end passes it.
    /// </summary>
    private float m_LeftPosX;

    private List<UrlData> m_UrlDataList = new List<UrlData>();

    //存储文本属性结构
    AttributeList m_AttriList;

    /// <summary>
    /// 数值初始化
    /// </summary>
    private void InitAttr()
    {
        // The null check makes repeated calls cheap, because both Awake and ReSetShoutMessage call
        // this.
        if (m_AttriList == null)
        {
            m_AttriList = GetAttrList();
            m_Main = m_AttriList.m_lstGameObj[0];
            m_Panel = m_AttriList.m_lstGameObj[1].GetComponent<UIPanel>();
            m_Label = m_AttriList.m_lstLabel[0];
            m_Atlas = m_AttriList.m_lstGameObj[2].GetComponent<UIAtlas>();
            m_EmotionRoot = m_AttriList.m_lstGameObj[3];
            m_EmotionRootTr = m_EmotionRoot.transform;
            m_EmotionPrefab = m_AttriList.m_lstGameObj[4];
        }
    }

    /// <summary>
    /// 重设聊天内容
    /// </summary>
    public void ReSetShoutMessage(ChatInfo chatinfo)
    {
        InitAttr();

        Clear();

        // The URL list is filled after Clear has emptied it, so it only holds this shout's URLs.
        SetUrlData(chatinfo.UrlData);//拿到UrlData

        //玩家姓名
        StringBuilder nameBuilder = MyStrBuilder.Get();
        nameBuilder.Append("[");
        nameBuilder.Append(chatinfo.Name);
        nameBuilder.Append("]");
        string content1 = nameBuilder.ToString();
        MyStrBuilder.Recycle(nameBuilder);

        //聊天信息
        StringBuilder contentBuilder = MyStrBuilder.Get();
        contentBuilder.Append(ChatTool.SetTextColor(ChatTool.GetChannalColor(EChannalType.Channal_World, 0), content1));
        contentBuilder.Append(" [2D303CFF]");
        contentBuilder.Append(chatinfo.Contents);
        string content2 = contentBuilder.ToString();
        MyStrBuilder.Recycle(contentBuilder);

        // Emoticon positions are measured before URL colour markup is inserted and before newlines
        // are removed; removing newlines keeps the label on a single line.
        content2 = SetEmotionSpace(content2);

        content2 = UpdateShortUrlItem(content2, chatinfo);

        content2 = content2.Replace("\n", "");

        UIManager.SetLabel(m_Label, content2);
    }

    private string SetEmotionSpace(string fulltext)
    {
        int startindex = 0;
        int lastindex = 0;
        string emotionText = "";
        string lastText = fulltext;
        string inputText = fulltext;
        int childcount = 0;
        // lastText is the text after the last replaced tag and inputText is the full text
        // rewritten so far; each pass replaces one tag with SPACE_STRING and places one sprite.
        while (ChatTool.IsContainEmotion(inputText, lastText, out startindex, out lastindex, out emotionText))
        {
            //重置Bitmap文字的宽度
            ChatTool.SetUpNGUIText(m_Label);
            // The x position is measured up to the first remaining occurrence of the tag, which is
            // the one this pass replaces.
            float position = GetEmotionPositionX(inputText, emotionText);
            startindex = inputText.IndexOf(emotionText);
            lastindex = startindex + inputText.Substring(inputText.IndexOf(emotionText)).IndexOf("]");

            // The id is whatever follows the first two characters of the tag, with ']' removed; if
            // that text is "12]", the id is 12. Text that does not parse gives -1.
            string emotionId = emotionText.Substring(2).Replace("]", "");
            int id = -1;
            if (!int.TryParse(emotionId, out id))
            {
                id = -1;
            }
            Shark.FB_ChatExpression config = Shark.FB_ChatExpressionProvider.Instance.GetDataById(id);

            // An unknown id still gets its space but no sprite, and childcount does not advance,
            // so the next emoticon reuses the same pooled child.
            if (config == null)
            {
                LogModule.ErrorLog("Emotion Id Is Not Find !");
                lastText = inputText.Substring(lastindex + 1);
                inputText = inputText.Substring(0, startindex) + SPACE_STRING + inputText.Substring(lastindex + 1);
                continue;
            }
            GameObject emotion = null;
            // Reuses the pooled child at the same index; Clear hid them all, so children beyond
            // the last one used stay hidden.
            if (m_EmotionRootTr.childCount > childcount)
            {
                emotion = m_EmotionRootTr.GetChild(childcount).gameObject;
                emotion.SetActive(true);
            }
            if (emotion == null)
            {
                emotion = GameObject.Instantiate(m_EmotionPrefab);
            }
            emotion.name = id.ToString();

            UISpriteAnimation spriteAni = emotion.GetComponent<UISpriteAnimation>();
            if (spriteAni == null)
            {
                spriteAni = emotion.AddComponent<UISpriteAnimation>();
            }
            spriteAni.framesPerSecond = config.Frames;
            spriteAni.namePrefix = config.Icon;
            spriteAni.ResetToBeginning();

            UISprite Sprite = emotion.GetComponent<UISprite>();
            if (Sprite == null)
            {
                LogModule.ErrorLog("UISprite is not Find !");
            }

            // Shows the first frame, named Icon plus "01", while the animation cycles through
            // names with the Icon prefix.
            Sprite.spriteName = config.Icon + "01";
            Sprite.pivot = UIWidget.Pivot.Left;
            Sprite.MakePixelPerfect();
            Sprite.keepAspectRatio = UIWidget.AspectRatioSource.Free;
            Sprite.width = EMOTIONSIZE;
            Sprite.height = EMOTIONSIZE;

            UIDragScrollView dragScrollView = emotion.GetComponent<UIDragScrollView>();
            // Turns off drag, button and collider components on the emoticon, so it ignores input.
            if (dragScrollView != null)
            {
                dragScrollView.enabled = false;
            }
            UIButton btn = emotion.GetComponent<UIButton>();
            if (btn != null)
            {
                btn.enabled = false;
            }
            BoxCollider boxCol = emotion.GetComponent<BoxCollider>();
            if (boxCol != null)
            {
                boxCol.enabled = false;
            }
            emotion.transform.parent = m_EmotionRoot.gameObject.transform;
            emotion.transform.localPosition = new Vector3(position + OFFSET, 0, 0);
            emotion.transform.localRotation = Quaternion.identity;
            emotion.transform.localScale = new Vector3(1, 1, 1);

            lastText = inputText.Substring(lastindex + 1);
            inputText = inputText.Substring(0, startindex) + SPACE_STRING + inputText.Substring(lastindex + 1);
            childcount++;
        }
        return inputText;
    }

    /// <summary>
    /// 获得目标字符处的位置
    /// <param name="text">总句</param>
    /// <param name="system">目标子字符串</param>
    /// </summary>
    private float GetEmotionPositionX(string inputText, string system)
    {
        // Huge widths stop NGUI wrapping, so the measured width is that of a single line.
        NGUIText.rectWidth = 1000000;
        NGUIText.regionWidth = 1000000;
        int startindex = inputText.IndexOf(system);
        return NGUIText.CalculatePrintedSize(inputText.Substring(0, startindex)).x;
    }

    /// <summary>
    /// 清空模块
    /// </summary>
    private void Clear()
    {
        //文本减去可视界面的一半 
        float wide = m_Panel.GetViewSize().x;
        float panelPosX = m_Panel.transform.localPosition.x;
        m_LeftPosX = panelPosX - wide / 2;
        //根据可视界面宽度 重置标题Label的位置在右侧的边界外
        m_Label.transform.localPosition = new Vector3(wide / 2 + panelPosX, 0, 0);
        //删除表情
        for (int i = 0; i < m_EmotionRootTr.childCount; i++)
        {
            m_EmotionRootTr.GetChild(i).gameObject.SetActive(false);
        }

        m_UrlDataList.Clear();
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public override void Awake()
    {
        InitAttr();

        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    /// <summary>
    /// 开始时清空
    /// </summary>
    void Start()
    {
        Clear();
    }
    /// <summary>
    /// 帧更新
    /// </summary>
    public override void Update()
    {
        // Moving runs before spawning, so a shout that ends this frame lets the next one start in
        // the same frame.
        UpdateShoutMoving();
        UpdateShoutMessage();
    }

    /// <summary>
    /// 弹出内容
    /// </summary>
    private void UpdateShoutMessage()
    {
        //读图过程中不飘人话
        if (LoadingWindow.IsLoading)
        {
            return;
        }
        //如果已经在显示中 就不弹出内容
        if (ChatManager.IsPlayerShout)
        {
            return;
        }
        //如果已经在显示中 就不弹出内容
        if (ChatManager.IsSystemShout)
        {
            return;
        }
        //如果包含系统消息中
        if (ChatManager.SystemShoutContainCache())
        {
            return;
        }

        //如果队列没有信息 就不弹出内容
        ChatInfo chat = ChatManager.GetShoutMessage();
        if (chat == null)
        {
            return;
        }

        ReSetShoutMessage(chat);
        ChatManager.IsPlayerShout = true;
        m_Main.SetActive(ChatManager.IsPlayerShout);

        // The label text and the cloned URL data have already been taken from the chat, so it goes
        // back to its pool.
        chat.Recycle();
    }

    /// <summary>
    /// 弹出事件 通过调整位置实现与结束事件申明周期
    /// </summary>
    private void UpdateShoutMoving()
    {
        //不在显示中
        if (!ChatManager.IsPlayerShout)
        {
            return;
        }
        //调整Label的位置
        Vector3 pos = m_Label.transform.localPosition;
        pos += Vector3.left * Speed * Time.deltaTime;
        m_Label.transform.localPosition = pos;

        // Example: at Speed 90, a 600-wide label starting at 400 with a left bound of -400 ends
        // once x drops below -1000, about 15.6 seconds later.
        if (pos.x + m_Label.width < m_LeftPosX)
        {
            ChatManager.IsPlayerShout = false;
            m_Main.SetActive(ChatManager.IsPlayerShout);
        }
    }

    /// <summary>
    /// 处理文字中的短网址
    /// </summary>
    private string UpdateShortUrlItem(string content, ChatInfo chat)
    {
        if (chat.UrlData == null)
        {
            return content;
        }

        int startIndex = 0;
        for (int i = 0; i < chat.UrlData.Count; i++)
        {
            string url = chat.UrlData[i].ShowStr;

            int index = content.IndexOf(url, startIndex);
            // Each URL is searched only after the previous replacement, so URLs are coloured in
            // list order and repeated text is matched once per entry; a URL not found after
            // startIndex is skipped.
            if (index < 0 || index < startIndex)
            {
                continue;
            }

            content = content.Remove(index, url.Length);
            url = ChatTool.SetURLColor(chat.UrlData[i], url);
            content = content.Insert(index, url);

            // Moves past the coloured markup so that later searches cannot match inside it.
            startIndex = index + url.Length;
        }
        return content;
    }

    private void SetUrlData(List<UrlData> url)
    {
        if (url == null)
        {
            return;
        }
        for (int i = 0; i < url.Count; i++)
        {
            // Stores the results of ChatTool.CloneUrlData rather than the chat's own entries,
            // since the chat is recycled after display.
            m_UrlDataList.Add(ChatTool.CloneUrlData(url[i]));
        }
    }
}
