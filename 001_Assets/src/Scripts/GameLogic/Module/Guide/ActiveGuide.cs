/*
 * Holds one running guide step: the guide type that started it, the current step row, a state that
 * starts as State_Inviald, and the id of the mission that owns it.
 */
using Shark;

    public class ActiveGuide
    {
        public enum GuideState
        {
            State_Inviald   = 0,
            State_Active    = 1,
            State_Completed = 2
        }

        public int GuideId
        {
            // Reads the id from the current step row, so this throws if GuideBase is null.
            get { return GuideBase.Id; }
        }

        public ActiveGuide.GuideState State { get; set; }

        public FB_GuideBase GuideBase { get; set; }

        public FB_GuideType GuideType { get; set; }

        public int MissionId { get; set; }

        public ActiveGuide(FB_GuideType vGuideType, FB_GuideBase vGuideBase)
        {
            State = ActiveGuide.GuideState.State_Inviald;
            GuideBase = vGuideBase;
            GuideType = vGuideType;

            // -1 means no owning mission; DisposeMissionGuide clears the current guide only when
            // this id matches.
            MissionId = -1;
        }

        public ActiveGuide(FB_GuideType vGuideType, FB_GuideBase vGuideBase, int nMissionId)
        {
            State = ActiveGuide.GuideState.State_Inviald;
            GuideBase = vGuideBase;
            GuideType = vGuideType;

            MissionId = nMissionId;
        }
    }
