/*
 * Protobuf message 2186 holding a current stage number, a list of per-stage entries and a
 * completion flag, where each scalar setter records that its field was assigned.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	[Message(2186)]
	[ProtoContract]
	public class SMDVipHaoliData
	{
		private bool CurrentStageHasVal;

		public int _CurrentStage;

		private bool CompletedHasVal;

		public bool _Completed;

		[ProtoMember(1, IsRequired = true)]
		public int CurrentStage
		{
			get
			{
				return this._CurrentStage;
			}
			set
			{
				this._CurrentStage = value;
				// Set even when the value is 0, so an explicit zero can be told apart from never
				// assigned.
				this.CurrentStageHasVal = true;
			}
		}

		public bool CurrentStageSpecified
		{
			get
			{
				int currentStage = CurrentStage;
				// Only the flag decides the result; the value read above is unused.
				return this.CurrentStageHasVal;
			}
		}

		[ProtoMember(2, TypeName = "Shark.SMDVipHaoliStageData")]
		public List<SMDVipHaoliStageData> Data = new List<SMDVipHaoliStageData>();

		[ProtoMember(3, IsRequired = true)]
		public bool Completed
		{
			get
			{
				return this._Completed;
			}
			set
			{
				this._Completed = value;
				this.CompletedHasVal = true;
			}
		}

		public bool CompletedSpecified
		{
			get
			{
				bool completed = Completed;
				return this.CompletedHasVal;
			}
		}
	}
}
