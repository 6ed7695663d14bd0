/*
 * Stores the score, money and experience the question activity awarded in the shared question
 * manager, then fires the question-end event with the rank percentage as a float.
 */
using Shark;
using UnityEngine;
using Games.LogicObj;
using Games.Scene;
using Games;
using MessageSvrDefine_Imp_Client;

public class GC_ActivityQuestionEndHandler
{
	public static void Execute(object msg)
	{
        
		GC_ActivityQuestionEnd message = msg as Shark.GC_ActivityQuestionEnd;

		if (message == null)
			return;
        GameManager.gameManager.QuestionManagers.GainScore = message.GainScore;
        GameManager.gameManager.QuestionManagers.GainMoney = message.GainMoney;
        GameManager.gameManager.QuestionManagers.GainExp = message.GainExp;
        CEventManager.Instance.FireEvent<float>(EEventType.Event_QuestionEnd, message.RankPer);

	}
}
