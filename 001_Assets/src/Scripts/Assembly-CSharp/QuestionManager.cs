/// <summary>
/// Holds the state of a question round: the current question id, stage and count, the answer
/// counts, correct answers, two timestamps and a tick, and the money, experience and score gained.
/// Every property is a plain read/write pass-through to its backing field with no checks or derived
/// values. AnswerNum is the one exception: it is read-only and is filled through RefreshAnswerNum.
/// </summary>
public class QuestionManager
{
    /// <summary>
    /// Returns the owned list itself, not a copy, so a caller's changes show up here.
    /// RefreshAnswerNum replaces its contents in place.
    /// </summary>
    public System.Collections.Generic.List<int> AnswerNum
    {
        get
        {
            return this.m_AnswerNum;
        }
    }
    /// <summary>
    /// Clears and refills the existing list element by element, so the stored values don't follow
    /// later changes to the argument, and references obtained from AnswerNum stay valid. A null
    /// argument throws after the clear, leaving the list empty; duplicates are kept.
    /// </summary>
    public void RefreshAnswerNum(System.Collections.Generic.List<int> AnswerNum)
    {
        this.m_AnswerNum.Clear();
        for (int i = 0; i < AnswerNum.Count; i++)
        {
            this.m_AnswerNum.Add(AnswerNum[i]);
        }
    }
    public long GainScore
    {
        get
        {
            return this.m_GainScore;
        }
        set
        {
            this.m_GainScore = value;
        }
    }
    public int QuestionId
    {
        get
        {
            return this.m_QuestionId;
        }
        set
        {
            this.m_QuestionId = value;
        }
    }
    public long LastBackwordTime
    {
        get
        {
            return this.m_LastBackwordTime;
        }
        set
        {
            this.m_LastBackwordTime = value;
        }
    }
    public long LastQuestionChangeTime
    {
        get
        {
            return this.m_LastQuestionChangeTime;
        }
        set
        {
            this.m_LastQuestionChangeTime = value;
        }
    }
    public long NowTick
    {
        get
        {
            return this.m_NowTick;
        }
        set
        {
            this.m_NowTick = value;
        }
    }
    public long GainMoney
    {
        get
        {
            return this.m_GainMoney;
        }
        set
        {
            this.m_GainMoney = value;
        }
    }
    public long GainExp
    {
        get
        {
            return this.m_GainExp;
        }
        set
        {
            this.m_GainExp = value;
        }
    }
    public int CorrectAnswerNum
    {
        get
        {
            return this.m_CorrectAnswerNum;
        }
        set
        {
            this.m_CorrectAnswerNum = value;
        }
    }
    public int QuestionStage
    {
        get
        {
            return this.m_QuestionStage;
        }
        set
        {
            this.m_QuestionStage = value;
        }
    }
    public int QuestionNum
    {
        get
        {
            return this.m_QuestionNum;
        }
        set
        {
            this.m_QuestionNum = value;
        }
    }
    /// <summary>
    /// Created once and never replaced; only its contents change.
    /// </summary>
    private System.Collections.Generic.List<int> m_AnswerNum = new System.Collections.Generic.List<int>();
    /// <summary>
    /// Public as well as exposed through NowTick, so it can be written either way.
    /// </summary>
    public long m_NowTick;
    private long m_LastQuestionChangeTime;
    private long m_LastBackwordTime;
    private int m_QuestionStage;
    private int m_QuestionNum;
    private int m_QuestionId;
    private long m_GainMoney;
    private long m_GainExp;
    private long m_GainScore;
    private int m_CorrectAnswerNum;
}
