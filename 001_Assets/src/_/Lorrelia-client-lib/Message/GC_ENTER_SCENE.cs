/*
 * Protobuf-net contract, marked with MessageAttribute 65, that carries thirteen scalar members at
 * tags 1 to 9 and 11 to 14, plus the repeated int list CopySceneParam at tag 10. The required
 * members are sceneclass, sceneinst, mainplayerserverid, posX, posZ, sceneeffecttype and isFlying.
 * defaultpkmode, allowpkchange, pkvalue, CopySceneId, posY and Hp are optional. Each scalar keeps
 * a public backing field plus a private flag that only its setter raises, and the matching
 * Specified property returns that flag.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute(65)]
    [ProtoBuf.ProtoContract()]
    public class GC_ENTER_SCENE {
        private bool sceneclassHasVal = false;
        public int _sceneclass = default(int);
        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int sceneclass
        {
            get { return _sceneclass; }
            set {
                _sceneclass = value;
                sceneclassHasVal = true;
            }
        }
        public bool sceneclassSpecified { get { { var _ = sceneclass; } return sceneclassHasVal;} }
        private bool sceneinstHasVal = false;
        public int _sceneinst = default(int);
        [ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int sceneinst
        {
            get { return _sceneinst; }
            set {
                _sceneinst = value;
                sceneinstHasVal = true;
            }
        }
        public bool sceneinstSpecified { get { { var _ = sceneinst; } return sceneinstHasVal;} }
        private bool mainplayerserveridHasVal = false;
        public int _mainplayerserverid = default(int);
        [ProtoBuf.ProtoMember(3, IsRequired = true)]
        public int mainplayerserverid
        {
            get { return _mainplayerserverid; }
            set {
                _mainplayerserverid = value;
                mainplayerserveridHasVal = true;
            }
        }
        public bool mainplayerserveridSpecified { get { { var _ = mainplayerserverid; } return mainplayerserveridHasVal;} }
        /// <summary>
        /// posX and posZ are required, but posY at tag 13 is optional. On an instance where posY
        /// was never set, it reads 0f with posYSpecified false, so check that flag before using
        /// posY as a height.
        /// </summary>
        private bool posXHasVal = false;
        public float _posX = default(float);
        [ProtoBuf.ProtoMember(4, IsRequired = true)]
        public float posX
        {
            get { return _posX; }
            set {
                _posX = value;
                posXHasVal = true;
            }
        }
        public bool posXSpecified { get { { var _ = posX; } return posXHasVal;} }
        private bool posZHasVal = false;
        public float _posZ = default(float);
        [ProtoBuf.ProtoMember(5, IsRequired = true)]
        public float posZ
        {
            get { return _posZ; }
            set {
                _posZ = value;
                posZHasVal = true;
            }
        }
        public bool posZSpecified { get { { var _ = posZ; } return posZHasVal;} }
        /// <summary>
        /// This member is optional. On an instance where the setter never ran, defaultpkmode reads
        /// 0 and defaultpkmodeSpecified is false, which lets a reader tell an absent mode from an
        /// explicit 0.
        /// </summary>
        private bool defaultpkmodeHasVal = false;
        public int _defaultpkmode = default(int);
        [ProtoBuf.ProtoMember(6, IsRequired = false)]
        public int defaultpkmode
        {
            get { return _defaultpkmode; }
            set {
                _defaultpkmode = value;
                defaultpkmodeHasVal = true;
            }
        }
        public bool defaultpkmodeSpecified { get { { var _ = defaultpkmode; } return defaultpkmodeHasVal;} }
        private bool allowpkchangeHasVal = false;
        public bool _allowpkchange = default(bool);
        [ProtoBuf.ProtoMember(7, IsRequired = false)]
        public bool allowpkchange
        {
            get { return _allowpkchange; }
            set {
                _allowpkchange = value;
                allowpkchangeHasVal = true;
            }
        }
        public bool allowpkchangeSpecified { get { { var _ = allowpkchange; } return allowpkchangeHasVal;} }
        /// <summary>
        /// pkvalue is an int with no range enforced here, so negative values pass through the
        /// setter unchanged.
        /// </summary>
        private bool pkvalueHasVal = false;
        public int _pkvalue = default(int);
        [ProtoBuf.ProtoMember(8, IsRequired = false)]
        public int pkvalue
        {
            get { return _pkvalue; }
            set {
                _pkvalue = value;
                pkvalueHasVal = true;
            }
        }
        public bool pkvalueSpecified { get { { var _ = pkvalue; } return pkvalueHasVal;} }
        private bool CopySceneIdHasVal = false;
        public int _CopySceneId = default(int);
        [ProtoBuf.ProtoMember(9, IsRequired = false)]
        public int CopySceneId
        {
            get { return _CopySceneId; }
            set {
                _CopySceneId = value;
                CopySceneIdHasVal = true;
            }
        }
        public bool CopySceneIdSpecified { get { { var _ = CopySceneId; } return CopySceneIdHasVal;} }
        /// <summary>
        /// CopySceneParam starts as an empty list and has no Specified flag, so whether it is
        /// empty, not a flag, shows that nothing was added.
        /// </summary>
        [ProtoBuf.ProtoMember(10, TypeName = "Shark.int")]
        public List<int> CopySceneParam = new List<int>();
        /// <summary>
        /// sceneeffecttype is required even though it is declared after several optional members.
        /// Its tag 11 follows the list's tag 10.
        /// </summary>
        private bool sceneeffecttypeHasVal = false;
        public int _sceneeffecttype = default(int);
        [ProtoBuf.ProtoMember(11, IsRequired = true)]
        public int sceneeffecttype
        {
            get { return _sceneeffecttype; }
            set {
                _sceneeffecttype = value;
                sceneeffecttypeHasVal = true;
            }
        }
        public bool sceneeffecttypeSpecified { get { { var _ = sceneeffecttype; } return sceneeffecttypeHasVal;} }
        /// <summary>
        /// isFlying is required, and its flag rises on any assignment, so isFlying set to false
        /// still reports isFlyingSpecified true.
        /// </summary>
        private bool isFlyingHasVal = false;
        public bool _isFlying = default(bool);
        [ProtoBuf.ProtoMember(12, IsRequired = true)]
        public bool isFlying
        {
            get { return _isFlying; }
            set {
                _isFlying = value;
                isFlyingHasVal = true;
            }
        }
        public bool isFlyingSpecified { get { { var _ = isFlying; } return isFlyingHasVal;} }
        private bool posYHasVal = false;
        public float _posY = default(float);
        [ProtoBuf.ProtoMember(13, IsRequired = false)]
        public float posY
        {
            get { return _posY; }
            set {
                _posY = value;
                posYHasVal = true;
            }
        }
        public bool posYSpecified { get { { var _ = posY; } return posYHasVal;} }
        /// <summary>
        /// Hp is a long while the other numeric members here are int or float, so copying it into
        /// an int needs an explicit cast, and values beyond int range would not fit.
        /// </summary>
        private bool HpHasVal = false;
        public long _Hp = default(long);
        [ProtoBuf.ProtoMember(14, IsRequired = false)]
        public long Hp
        {
            get { return _Hp; }
            set {
                _Hp = value;
                HpHasVal = true;
            }
        }
        public bool HpSpecified { get { { var _ = Hp; } return HpHasVal;} }
    }
}
