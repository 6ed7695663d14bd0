/*
 * Holds one mission's client-side state, built from an SMDMissionUnit record, a bare id or a
 * branch id list, and keeps the server time of the last SetDirty call for GetTime.
 */
using System.Collections.Generic;
using Common;

namespace Shark
{
    public class MissionUnit
    {
        public EMission_State State;
        private int m_nFlag;
        public List<int> Param;
        private long m_lTime;
        public bool Select;
        public int MissionId = -1;
        public int Flag { get { return m_nFlag; } set { m_nFlag = value; } }
        public List<int> m_BranchList = new List<int>();
        public List<int> BranchList { get { return m_BranchList; } }
        public int CommonTipStrId = -1;//按钮类型的任务要默认显示的面板

        public MissionUnit(SMDMissionUnit smdUnit)
        {
            MissionId = smdUnit.MissionId;
            State = (EMission_State)(smdUnit.State);
            m_nFlag = smdUnit.Flag;
            // The list is shared with smdUnit, not copied, so changes made through either
            // reference show on both.
            Param = smdUnit.Param;
            Select = false;

        }
        public MissionUnit(int missionId)
        {
            MissionId = missionId;
        }
        public MissionUnit(List<int>branchList)
		{
            // The id is the list's last element: [101, 205, 307] gives 307, and an empty list
            // throws.
            MissionId = branchList[branchList.Count - 1];
            m_BranchList = branchList;
		}
        public void SetDirty()
        {
            m_lTime = ServerTimeHelper.CurServerTime;
        }
        /// <summary>
        /// Returns 0 until SetDirty has run.
        /// </summary>
        public long GetTime()
        {
            return m_lTime;
        }
    }
}
