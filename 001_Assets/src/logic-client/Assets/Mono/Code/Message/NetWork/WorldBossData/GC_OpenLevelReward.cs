/*
 * Server-to-client message with two required bools, ShowOfflineUI at tag 1 and ShowPanel at tag 2.
 * Each has a private flag that its setter raises and its Specified property returns, so a received
 * false can be told apart from an unset one.
 */
namespace Shark
{
    using System;
    using ProtoBuf;

    [MessageAttribute((UInt16)665)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_OpenLevelReward
    {
        public GC_OpenLevelReward() {}
        
        /// <summary>
        /// Both bools default to false, so this flag is the only sign that ShowOfflineUI was
        /// actually assigned.
        /// </summary>
        private bool ShowOfflineUIHasVal = false;
        public bool _ShowOfflineUI = default(bool);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public bool ShowOfflineUI
        {
            get { return _ShowOfflineUI; }
            set {
                  _ShowOfflineUI = value;
                  ShowOfflineUIHasVal = true;
            }
        }
        
        public bool ShowOfflineUISpecified
        {
            get { var dummy = ShowOfflineUI; return ShowOfflineUIHasVal; }
        }
        /// <summary>
        /// ShowPanel is independent of ShowOfflineUI, with its own flag at tag 2.
        /// </summary>
        private bool ShowPanelHasVal = false;
        public bool _ShowPanel = default(bool);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public bool ShowPanel
        {
            get { return _ShowPanel; }
            set {
                  _ShowPanel = value;
                  ShowPanelHasVal = true;
            }
        }
        
        public bool ShowPanelSpecified
        {
            get { var dummy = ShowPanel; return ShowPanelHasVal; }
        }
    }
}
