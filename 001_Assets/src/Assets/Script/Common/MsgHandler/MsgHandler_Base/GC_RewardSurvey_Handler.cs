/*
 * Stores the survey state from the server in the player data pool. It then raises the answer-reply
 * event when Type is 1 and the get-reward event when RewardStatu is 2; one message can raise both.
 */
using Common;

namespace Shark
{
	public class GC_RewardSurvey_Handler
	{
		public static void Execute(object msg)
		{
			GC_RewardSurvey tGC_RewardSurvey = msg as GC_RewardSurvey;
			if (tGC_RewardSurvey == null)
			{
				// This handler alone logs a wrong-type message as an error before returning.
				LogModule.ErrorLog("GC_RewardSurvey is null");
				return;
			}
			GameManager.gameManager.PlayerDataPool.SurveyCurId = tGC_RewardSurvey.CcurAnswerId;
			GameManager.gameManager.PlayerDataPool.SurveyAnswerNum = tGC_RewardSurvey.AnswerNum;
			GameManager.gameManager.PlayerDataPool.SurveyRewardState = tGC_RewardSurvey.RewardStatu;
			// Pool fields are set first so listeners of both events below read the new values.
			if (tGC_RewardSurvey.Type == 1)
			{
				CEventManager.Instance.FireEvent(EEventType.Event_SurveyAnswerReply, tGC_RewardSurvey.CcurAnswerId, tGC_RewardSurvey.AnswerNum);
			}
			if (tGC_RewardSurvey.RewardStatu == 2)
			{
				CEventManager.Instance.FireEvent(EEventType.Event_SurveyGetReward);
			}
		}
	}
}
