/*
 * Chooses which function-preview entry to show. InitFuncPerManager must run first to build an
 * ordered list with entry 999 at the front. CheckFuncPerpare then walks that list and announces,
 * through CEventManager events, the first entry whose mission data is neither 1 nor -1.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;
using Games.Events;
using Games.GlobeDefine;
using Games.LogicObj;

//玩法前置控制。
public class FuncPerManager
{
    #region [   Private Property.   ]

    private List<FB_FunctionPrepare> m_SortList;
    private const int FuncPredictionID = 999; //首小结的ID
    #endregion

    //初始化
    public void InitFuncPerManager()
    {
        // Entries are kept only when the provider list is non-empty; entry 999 goes first, so it
        // is checked before the rest.
        m_SortList = new List<FB_FunctionPrepare>();
        List<FB_FunctionPrepare> vShowFuncList = FB_FunctionPrepareProvider.Instance.ListData;
        FB_FunctionPrepare vShouXiao = FB_FunctionPrepareProvider.Instance.GetDataById(FuncPredictionID);
        if (vShowFuncList != null && vShowFuncList.Count > 0)
        {
            if(vShouXiao != null)
            {
                m_SortList.Add(vShouXiao);//把首小结的数据加入
            }
            for (int i = 0; i < vShowFuncList.Count; i++)
            {
                m_SortList.Add(vShowFuncList[i]);
            }
        }
    }

    /// <summary>
    /// 检测玩法前置控制；
    /// </summary>
    public void CheckFuncPerpare()
    {
        if (m_SortList != null && m_SortList.Count > 0)
        {
            for (int i = 0; i < m_SortList.Count; i++)
            {
                FB_FunctionPrepare vData = m_SortList[i];
                if(m_SortList[i].UnlockType == 2) //（状态为0时可触发，状态为1时已开放不触发,状态为2禁用提示1次
                {
                    continue;
                }
                // PassIndex names the mission data slot that holds each entry's state.
                int vDataId = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vData.PassIndex);
                if(vDataId == -1) //如果任务关闭了。  返回给客户单的值是－1
                {
                     CEventManager.Instance.FireEvent(EEventType.Event_CloseFuncPer);//关闭所有显示进度
                    return;
                }

                if(vDataId == 1)
                {
                    continue;//表示玩法已经开放了
                }

                // The first qualifying entry is initialised, and it is shown only outside field
                // scenes and scenes 101 and 100; the method then stops.
                CEventManager.Instance.FireEvent(EEventType.Event_InitFuncPer, vData);          
                FB_SceneClass vScene = FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.RunningScene);
                if(vScene != null && vScene.Type != (int)ESceneType.yewaitu && vScene.SceneID != 101 && vScene.SceneID != 100)
                {
                    CEventManager.Instance.FireEvent(EEventType.Event_ShowFuncPer);      
                }

                return;//优先级最高的一个显示；
            }
            // Reached only when every entry was skipped, so any shown progress is closed.
            CEventManager.Instance.FireEvent(EEventType.Event_CloseFuncPer);//关闭所有显示进度
        }
    }
}
