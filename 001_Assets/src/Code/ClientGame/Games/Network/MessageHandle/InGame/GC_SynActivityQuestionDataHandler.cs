/*
 * Copies the question activity's progress fields from the server into the shared question manager,
 * then fires the stage-update event with the score gained since the last sync.
 */
using Shark;
using UnityEngine;
using Games.LogicObj;
using Games.Scene;
using Games;
using MessageSvrDefine_Imp_Client;

public class GC_SynActivityQuestionDataHandler
{
	public static void Execute(object msg)
	{
        GC_SynActivityQuestionData message = msg as GC_SynActivityQuestionData;

		if(message == null)
			return;
        int gainScore=0;
        GameManager.gameManager.QuestionManagers.CorrectAnswerNum = message.CorrectAnswerNum;
        GameManager.gameManager.QuestionManagers.GainMoney = message.GainMoney;
        GameManager.gameManager.QuestionManagers.GainExp = message.GainExp;
        GameManager.gameManager.QuestionManagers.LastQuestionChangeTime = message.LastQuestionChangeTime;
        GameManager.gameManager.QuestionManagers.QuestionNum = message.QuestionNum;
        GameManager.gameManager.QuestionManagers.QuestionStage = message.QuestionStage;
        GameManager.gameManager.QuestionManagers.QuestionId = message.QuestionId;
        // gainScore stays 0 unless the new score exceeds the stored one, so an equal or lower
        // score reports no gain; e.g. stored 40 and message 55 give 15. The comparison must run
        // before the stored score is overwritten.
        if (message.GainScore > GameManager.gameManager.QuestionManagers.GainScore)
        {
            gainScore = message.GainScore - (int)GameManager.gameManager.QuestionManagers.GainScore;
        }
        GameManager.gameManager.QuestionManagers.GainScore = message.GainScore;
        GameManager.gameManager.QuestionManagers.RefreshAnswerNum(message.AnswerNum);
        GameManager.gameManager.QuestionManagers.LastBackwordTime = message.LastBackwordTime;
        CEventManager.Instance.FireEvent<int>(EEventType.Event_UpdateQuestionStage, gainScore);
        if (EnvUtils.IsDEVELOPMENT_BUILD() || EnvUtils.IsUnity_Editor())
            LogModule.DebugLog("UpdateQuestion! :" + message.GainScore);
	}
}
