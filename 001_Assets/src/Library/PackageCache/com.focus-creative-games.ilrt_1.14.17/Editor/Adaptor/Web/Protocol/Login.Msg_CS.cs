/*
 * Defines protobuf-net message contracts for ping and pong timestamps, a login request, a
 * suggestion, a drop effect and a character list, each class tagged with a Message attribute
 * carrying an EMessageCode value. Every non-list member follows one pattern: a public property
 * whose setter stores into a public backing field and raises a private HasVal flag, and a
 * read-only Specified property that reports presence from that flag. List members are plain fields
 * initialised to empty lists. GC_CharList holds CharListUnit entries, and each entry in turn holds
 * SMDEquipItem, AvatarColorInfo and SMDKneadFaceFinalData values.
 */
using System.Collections.Generic;

namespace Shark
{
    /// <summary>
    /// The Message attribute pairs this class with the Msg_Ping code, and ProtoContract lets
    /// protobuf-net map its ProtoMember-tagged properties.
    /// </summary>
    [Message((ushort)EMessageCode.Msg_Ping)]
    [ProtoBuf.ProtoContract]
    public class Msg_Ping
    {//请求心跳包

    	/// <summary>
    	/// Tag 1 identifies this field on the wire, so the number, not the property name, must
    	/// match what the other side uses.
    	/// </summary>
    	[ProtoBuf.ProtoMember(1, IsRequired = true)]
		public long send_ping_time
		{
  			get { return _send_ping_time;}
  			set 
  			{ 
    			_send_ping_time = value;
    			send_ping_timeHasVal = true;
  			}
		}
  		public bool send_ping_timeSpecified
  		{
    		// long is a value type, so the null test is always true and the result equals the
    		// flag: true after any set, including a set to 0.
    		get { return send_ping_time != null && send_ping_timeHasVal; }
  		}

		private bool send_ping_timeHasVal = false;
		public long _send_ping_time;

		
    }

	[Message((ushort)EMessageCode.Msg_Pong)]
    [ProtoBuf.ProtoContract]
    public class Msg_Pong
    {//请求心跳包

    	[ProtoBuf.ProtoMember(1, IsRequired = true)]
		public long send_ping_time
		{
  			get { return _send_ping_time;}
  			set 
  			{ 
    			_send_ping_time = value;
    			send_ping_timeHasVal = true;
  			}
		}
  		/// <summary>
  		/// A freshly constructed Msg_Pong reports both timestamps unspecified until each setter has
  		/// run.
  		/// </summary>
  		public bool send_ping_timeSpecified
  		{
    		get { return send_ping_time != null && send_ping_timeHasVal; }
  		}

		private bool send_ping_timeHasVal = false;
		public long _send_ping_time;

		    		
	
		/// <summary>
		/// Required like tag 1; protobuf-net writes required members even when they hold the
		/// default 0.
		/// </summary>
		[ProtoBuf.ProtoMember(2, IsRequired = true)]
		public long send_pong_time
		{
  			get { return _send_pong_time;}
  			set 
  			{ 
    			_send_pong_time = value;
    			send_pong_timeHasVal = true;
  			}
		}
  		public bool send_pong_timeSpecified
  		{
    		get { return send_pong_time != null && send_pong_timeHasVal; }
  		}

		private bool send_pong_timeHasVal = false;
		public long _send_pong_time;
		
    }

	/// <summary>
	/// Login request of 37 tagged members. Tags 1 to 29 are required and 30 to 37 are optional. All
	/// are strings except the ints channelId, ysdkLoginType, UnderAge, ustp and aosARMType and the
	/// bool isYSDK.
	/// </summary>
	[Message((ushort)EMessageCode.Msg_CS_Ask_Login)]
    [ProtoBuf.ProtoContract]
    public class Msg_CS_Ask_Login
    {//客户端发起登陆请求

		[ProtoBuf.ProtoMember(1, IsRequired = true)]
		public string strAccount
		{
  			get { return _strAccount;}
  			set 
  			{ 
    			// Assigning null still raises strAccountHasVal, but strAccountSpecified then
    			// reports false because it also requires a non-null value.
    			_strAccount = value;
    			strAccountHasVal = true;
  			}
		}
  		public bool strAccountSpecified
  		{
    		// True only when the setter has run and the current value is not null, so a set to any
    		// string followed by a set to null gives false.
    		get { return strAccount != null && strAccountHasVal; }
  		}

		private bool strAccountHasVal = false;
		public string _strAccount;
		    		
	
		/// <summary>
		/// sessionId has its own flag, separate from strAccount's, so each must be set on its own
		/// to count as specified.
		/// </summary>
		[ProtoBuf.ProtoMember(2, IsRequired = true)]
		public string sessionId
		{
  			get { return _sessionId;}
  			set 
  			{ 
    			_sessionId = value;
    			sessionIdHasVal = true;
  			}
		}
  		public bool sessionIdSpecified
  		{
    		get { return sessionId != null && sessionIdHasVal; }
  		}

		private bool sessionIdHasVal = false;
		public string _sessionId;
		    		
	
		/// <summary>
		/// Numeric channel id at tag 3; channelId2 at tag 11 is a separate string field, so setting
		/// one does not fill the other.
		/// </summary>
		[ProtoBuf.ProtoMember(3, IsRequired = true)]
		public int channelId
		{
  			get { return _channelId;}
  			set 
  			{ 
    			_channelId = value;
    			channelIdHasVal = true;
  			}
		}
  		public bool channelIdSpecified
  		{
    		// An int is never null, so this is the flag alone, and an explicit channelId = 0
    		// reports true.
    		get { return channelId != null && channelIdHasVal; }
  		}

		private bool channelIdHasVal = false;
		public int _channelId;
		    		
	
		/// <summary>
		/// channelData is carried as a plain string; this class neither parses nor checks its
		/// contents.
		/// </summary>
		[ProtoBuf.ProtoMember(4, IsRequired = true)]
		public string channelData
		{
  			get { return _channelData;}
  			set 
  			{ 
    			_channelData = value;
    			channelDataHasVal = true;
  			}
		}
  		public bool channelDataSpecified
  		{
    		get { return channelData != null && channelDataHasVal; }
  		}

		private bool channelDataHasVal = false;
		public string _channelData;
		    		
	
		[ProtoBuf.ProtoMember(5, IsRequired = true)]
		public string strSign
		{
  			get { return _strSign;}
  			set 
  			{ 
    			_strSign = value;
    			strSignHasVal = true;
  			}
		}
  		public bool strSignSpecified
  		{
    		get { return strSign != null && strSignHasVal; }
  		}

		private bool strSignHasVal = false;
		public string _strSign;
		    		
	
		[ProtoBuf.ProtoMember(6, IsRequired = true)]
		public string strGameId
		{
  			get { return _strGameId;}
  			set 
  			{ 
    			_strGameId = value;
    			strGameIdHasVal = true;
  			}
		}
  		public bool strGameIdSpecified
  		{
    		get { return strGameId != null && strGameIdHasVal; }
  		}

		private bool strGameIdHasVal = false;
		public string _strGameId;
		    		
	
		[ProtoBuf.ProtoMember(7, IsRequired = true)]
		public string strGameKey
		{
  			get { return _strGameKey;}
  			set 
  			{ 
    			_strGameKey = value;
    			strGameKeyHasVal = true;
  			}
		}
  		public bool strGameKeySpecified
  		{
    		get { return strGameKey != null && strGameKeyHasVal; }
  		}

		private bool strGameKeyHasVal = false;
		public string _strGameKey;
		    		
	
		/// <summary>
		/// strPlatform at tag 8 and platformId at tag 9 are separate members with separate flags.
		/// </summary>
		[ProtoBuf.ProtoMember(8, IsRequired = true)]
		public string strPlatform
		{
  			get { return _strPlatform;}
  			set 
  			{ 
    			_strPlatform = value;
    			strPlatformHasVal = true;
  			}
		}
  		public bool strPlatformSpecified
  		{
    		get { return strPlatform != null && strPlatformHasVal; }
  		}

		private bool strPlatformHasVal = false;
		public string _strPlatform;
		    		
	
		[ProtoBuf.ProtoMember(9, IsRequired = true)]
		public string platformId
		{
  			get { return _platformId;}
  			set 
  			{ 
    			_platformId = value;
    			platformIdHasVal = true;
  			}
		}
  		public bool platformIdSpecified
  		{
    		get { return platformId != null && platformIdHasVal; }
  		}

		private bool platformIdHasVal = false;
		public string _platformId;
		    		
	
		[ProtoBuf.ProtoMember(10, IsRequired = true)]
		public string platformName
		{
  			get { return _platformName;}
  			set 
  			{ 
    			_platformName = value;
    			platformNameHasVal = true;
  			}
		}
  		public bool platformNameSpecified
  		{
    		get { return platformName != null && platformNameHasVal; }
  		}

		private bool platformNameHasVal = false;
		public string _platformName;
		    		
	
		[ProtoBuf.ProtoMember(11, IsRequired = true)]
		public string channelId2
		{
  			get { return _channelId2;}
  			set 
  			{ 
    			_channelId2 = value;
    			channelId2HasVal = true;
  			}
		}
  		public bool channelId2Specified
  		{
    		get { return channelId2 != null && channelId2HasVal; }
  		}

		private bool channelId2HasVal = false;
		public string _channelId2;
		    		
	
		[ProtoBuf.ProtoMember(12, IsRequired = true)]
		public string channelName
		{
  			get { return _channelName;}
  			set 
  			{ 
    			_channelName = value;
    			channelNameHasVal = true;
  			}
		}
  		public bool channelNameSpecified
  		{
    		get { return channelName != null && channelNameHasVal; }
  		}

		private bool channelNameHasVal = false;
		public string _channelName;
		    		
	
		/// <summary>
		/// deviceId and deviceName take tags 13 and 14. MacAddress, IMEI, DeviceSN and IDFA follow
		/// later at tags 25 to 28, and OAID at tag 32.
		/// </summary>
		[ProtoBuf.ProtoMember(13, IsRequired = true)]
		public string deviceId
		{
  			get { return _deviceId;}
  			set 
  			{ 
    			_deviceId = value;
    			deviceIdHasVal = true;
  			}
		}
  		public bool deviceIdSpecified
  		{
    		get { return deviceId != null && deviceIdHasVal; }
  		}

		private bool deviceIdHasVal = false;
		public string _deviceId;
		    		
	
		[ProtoBuf.ProtoMember(14, IsRequired = true)]
		public string deviceName
		{
  			get { return _deviceName;}
  			set 
  			{ 
    			_deviceName = value;
    			deviceNameHasVal = true;
  			}
		}
  		public bool deviceNameSpecified
  		{
    		get { return deviceName != null && deviceNameHasVal; }
  		}

		private bool deviceNameHasVal = false;
		public string _deviceName;
		    		
	
		/// <summary>
		/// Province and city members fill tags 15 to 18 as two id-and-name pairs of strings.
		/// </summary>
		[ProtoBuf.ProtoMember(15, IsRequired = true)]
		public string provinceId
		{
  			get { return _provinceId;}
  			set 
  			{ 
    			_provinceId = value;
    			provinceIdHasVal = true;
  			}
		}
  		public bool provinceIdSpecified
  		{
    		get { return provinceId != null && provinceIdHasVal; }
  		}

		private bool provinceIdHasVal = false;
		public string _provinceId;
		    		
	
		[ProtoBuf.ProtoMember(16, IsRequired = true)]
		public string provinceName
		{
  			get { return _provinceName;}
  			set 
  			{ 
    			_provinceName = value;
    			provinceNameHasVal = true;
  			}
		}
  		public bool provinceNameSpecified
  		{
    		get { return provinceName != null && provinceNameHasVal; }
  		}

		private bool provinceNameHasVal = false;
		public string _provinceName;
		    		
	
		[ProtoBuf.ProtoMember(17, IsRequired = true)]
		public string cityId
		{
  			get { return _cityId;}
  			set 
  			{ 
    			_cityId = value;
    			cityIdHasVal = true;
  			}
		}
  		public bool cityIdSpecified
  		{
    		get { return cityId != null && cityIdHasVal; }
  		}

		private bool cityIdHasVal = false;
		public string _cityId;
		    		
	
		[ProtoBuf.ProtoMember(18, IsRequired = true)]
		public string cityName
		{
  			get { return _cityName;}
  			set 
  			{ 
    			_cityName = value;
    			cityNameHasVal = true;
  			}
		}
  		public bool cityNameSpecified
  		{
    		get { return cityName != null && cityNameHasVal; }
  		}

		private bool cityNameHasVal = false;
		public string _cityName;
		    		
	
		/// <summary>
		/// token at tag 19 and accessToken at tag 29 are distinct required strings, so setting one
		/// leaves the other unspecified.
		/// </summary>
		[ProtoBuf.ProtoMember(19, IsRequired = true)]
		public string token
		{
  			get { return _token;}
  			set 
  			{ 
    			_token = value;
    			tokenHasVal = true;
  			}
		}
  		public bool tokenSpecified
  		{
    		get { return token != null && tokenHasVal; }
  		}

		private bool tokenHasVal = false;
		public string _token;
		    		
	
		[ProtoBuf.ProtoMember(20, IsRequired = true)]
		public string verifyUrl
		{
  			get { return _verifyUrl;}
  			set 
  			{ 
    			_verifyUrl = value;
    			verifyUrlHasVal = true;
  			}
		}
  		public bool verifyUrlSpecified
  		{
    		get { return verifyUrl != null && verifyUrlHasVal; }
  		}

		private bool verifyUrlHasVal = false;
		public string _verifyUrl;
		    		
	
		/// <summary>
		/// The only bool member. isYSDKSpecified skips the null test and reads the flag alone, so
		/// isYSDK = false still counts as specified once assigned.
		/// </summary>
		[ProtoBuf.ProtoMember(21, IsRequired = true)]
		public bool isYSDK
		{
  			get { return _isYSDK;}
  			set 
  			{ 
    			_isYSDK = value;
    			isYSDKHasVal = true;
  			}
		}
  		public bool isYSDKSpecified
  		{
    		get { return isYSDKHasVal; }
  		}

		private bool isYSDKHasVal = false;
		public bool _isYSDK;
		    		
	
		[ProtoBuf.ProtoMember(22, IsRequired = true)]
		public string pf
		{
  			get { return _pf;}
  			set 
  			{ 
    			_pf = value;
    			pfHasVal = true;
  			}
		}
  		public bool pfSpecified
  		{
    		get { return pf != null && pfHasVal; }
  		}

		private bool pfHasVal = false;
		public string _pf;
		    		
	
		[ProtoBuf.ProtoMember(23, IsRequired = true)]
		public string pfKey
		{
  			get { return _pfKey;}
  			set 
  			{ 
    			_pfKey = value;
    			pfKeyHasVal = true;
  			}
		}
  		public bool pfKeySpecified
  		{
    		get { return pfKey != null && pfKeyHasVal; }
  		}

		private bool pfKeyHasVal = false;
		public string _pfKey;
		    		
	
		/// <summary>
		/// Required int at tag 24. A fresh instance holds 0 with ysdkLoginTypeSpecified false,
		/// which tells a default 0 apart from an assigned 0.
		/// </summary>
		[ProtoBuf.ProtoMember(24, IsRequired = true)]
		public int ysdkLoginType
		{
  			get { return _ysdkLoginType;}
  			set 
  			{ 
    			_ysdkLoginType = value;
    			ysdkLoginTypeHasVal = true;
  			}
		}
  		public bool ysdkLoginTypeSpecified
  		{
    		get { return ysdkLoginType != null && ysdkLoginTypeHasVal; }
  		}

		private bool ysdkLoginTypeHasVal = false;
		public int _ysdkLoginType;
		    		
	
		[ProtoBuf.ProtoMember(25, IsRequired = true)]
		public string MacAddress
		{
  			get { return _MacAddress;}
  			set 
  			{ 
    			_MacAddress = value;
    			MacAddressHasVal = true;
  			}
		}
  		public bool MacAddressSpecified
  		{
    		get { return MacAddress != null && MacAddressHasVal; }
  		}

		private bool MacAddressHasVal = false;
		public string _MacAddress;
		    		
	
		[ProtoBuf.ProtoMember(26, IsRequired = true)]
		public string IMEI
		{
  			get { return _IMEI;}
  			set 
  			{ 
    			_IMEI = value;
    			IMEIHasVal = true;
  			}
		}
  		public bool IMEISpecified
  		{
    		get { return IMEI != null && IMEIHasVal; }
  		}

		private bool IMEIHasVal = false;
		public string _IMEI;
		    		
	
		[ProtoBuf.ProtoMember(27, IsRequired = true)]
		public string DeviceSN
		{
  			get { return _DeviceSN;}
  			set 
  			{ 
    			_DeviceSN = value;
    			DeviceSNHasVal = true;
  			}
		}
  		public bool DeviceSNSpecified
  		{
    		get { return DeviceSN != null && DeviceSNHasVal; }
  		}

		private bool DeviceSNHasVal = false;
		public string _DeviceSN;
		    		
	
		[ProtoBuf.ProtoMember(28, IsRequired = true)]
		public string IDFA
		{
  			get { return _IDFA;}
  			set 
  			{ 
    			_IDFA = value;
    			IDFAHasVal = true;
  			}
		}
  		public bool IDFASpecified
  		{
    		get { return IDFA != null && IDFAHasVal; }
  		}

		private bool IDFAHasVal = false;
		public string _IDFA;
		    		
	
		[ProtoBuf.ProtoMember(29, IsRequired = true)]
		public string accessToken
		{
  			get { return _accessToken;}
  			set 
  			{ 
    			_accessToken = value;
    			accessTokenHasVal = true;
  			}
		}
  		public bool accessTokenSpecified
  		{
    		get { return accessToken != null && accessTokenHasVal; }
  		}

		private bool accessTokenHasVal = false;
		public string _accessToken;
		    		
	
		/// <summary>
		/// First optional member: every member from tag 30 up to 37 has IsRequired = false. time is
		/// held as a string, not a number.
		/// </summary>
		[ProtoBuf.ProtoMember(30, IsRequired = false)]
		public string time
		{
  			get { return _time;}
  			set 
  			{ 
    			_time = value;
    			timeHasVal = true;
  			}
		}
  		public bool timeSpecified
  		{
    		get { return time != null && timeHasVal; }
  		}

		private bool timeHasVal = false;
		public string _time;
		    		
	
		[ProtoBuf.ProtoMember(31, IsRequired = false)]
		public string sdkUserId
		{
  			get { return _sdkUserId;}
  			set 
  			{ 
    			_sdkUserId = value;
    			sdkUserIdHasVal = true;
  			}
		}
  		public bool sdkUserIdSpecified
  		{
    		get { return sdkUserId != null && sdkUserIdHasVal; }
  		}

		private bool sdkUserIdHasVal = false;
		public string _sdkUserId;
		    		
	
		[ProtoBuf.ProtoMember(32, IsRequired = false)]
		public string OAID
		{
  			get { return _OAID;}
  			set 
  			{ 
    			_OAID = value;
    			OAIDHasVal = true;
  			}
		}
  		public bool OAIDSpecified
  		{
    		get { return OAID != null && OAIDHasVal; }
  		}

		private bool OAIDHasVal = false;
		public string _OAID;
		    		
	
		/// <summary>
		/// Optional int; as with every int in this class, its Specified check reduces to the flag.
		/// </summary>
		[ProtoBuf.ProtoMember(33, IsRequired = false)]
		public int UnderAge
		{
  			get { return _UnderAge;}
  			set 
  			{ 
    			_UnderAge = value;
    			UnderAgeHasVal = true;
  			}
		}
  		public bool UnderAgeSpecified
  		{
    		get { return UnderAge != null && UnderAgeHasVal; }
  		}

		private bool UnderAgeHasVal = false;
		public int _UnderAge;
		    		
	
		[ProtoBuf.ProtoMember(34, IsRequired = false)]
		public string Umid
		{
  			get { return _Umid;}
  			set 
  			{ 
    			_Umid = value;
    			UmidHasVal = true;
  			}
		}
  		public bool UmidSpecified
  		{
    		get { return Umid != null && UmidHasVal; }
  		}

		private bool UmidHasVal = false;
		public string _Umid;
		    		
	
		[ProtoBuf.ProtoMember(35, IsRequired = false)]
		public string zxpi
		{
  			get { return _zxpi;}
  			set 
  			{ 
    			_zxpi = value;
    			zxpiHasVal = true;
  			}
		}
  		public bool zxpiSpecified
  		{
    		get { return zxpi != null && zxpiHasVal; }
  		}

		private bool zxpiHasVal = false;
		public string _zxpi;
		    		
	
		[ProtoBuf.ProtoMember(36, IsRequired = false)]
		public int ustp
		{
  			get { return _ustp;}
  			set 
  			{ 
    			_ustp = value;
    			ustpHasVal = true;
  			}
		}
  		public bool ustpSpecified
  		{
    		get { return ustp != null && ustpHasVal; }
  		}

		private bool ustpHasVal = false;
		public int _ustp;
		    		
	
		/// <summary>
		/// Tag 37 is the highest in this message, so a new member needs tag 38 or above to avoid
		/// reusing a number.
		/// </summary>
		[ProtoBuf.ProtoMember(37, IsRequired = false)]
		public int aosARMType
		{
  			get { return _aosARMType;}
  			set 
  			{ 
    			_aosARMType = value;
    			aosARMTypeHasVal = true;
  			}
		}
  		public bool aosARMTypeSpecified
  		{
    		get { return aosARMType != null && aosARMTypeHasVal; }
  		}

		private bool aosARMTypeHasVal = false;
		public int _aosARMType;
    }

	/// <summary>
	/// Two int members, tag 1 required and tag 2 optional; both Specified checks read only the
	/// flag, with no null test.
	/// </summary>
	[Message((ushort)EMessageCode.GC_PlayDropEff)]
    [ProtoBuf.ProtoContract]
    public class GC_PlayDropEff
    {//RpcFuncSceneClient

		[ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int MonObjId
		{
  			get { return _MonObjId;}
  			set 
  			{ 
    			_MonObjId = value;
    			MonObjIdHasVal = true;
  			}
		}
  		public bool MonObjIdSpecified
  		{
    		get { return MonObjIdHasVal; }
  		}

		private bool MonObjIdHasVal = false;
		public int _MonObjId;
		    		
	
		/// <summary>
		/// Until EffId is set, EffId reads 0 and EffIdSpecified is false.
		/// </summary>
		[ProtoBuf.ProtoMember(2, IsRequired = false)]
		public int EffId
		{
  			get { return _EffId;}
  			set 
  			{ 
    			_EffId = value;
    			EffIdHasVal = true;
  			}
		}
  		public bool EffIdSpecified
  		{
    		get { return EffIdHasVal; }
  		}

		private bool EffIdHasVal = false;
		public int _EffId;
    }

	/// <summary>
	/// Seven required strings at tags 1 to 7, ending with the Suggestion text. ChannelId here is a
	/// string, whereas the login request's channelId is an int.
	/// </summary>
	[Message((ushort)EMessageCode.CG_Suggest)]
    [ProtoBuf.ProtoContract]
    public class CG_Suggest
    {

		[ProtoBuf.ProtoMember(1, IsRequired = true)]
		public string PlatformId
		{
  			get { return _PlatformId;}
  			set 
  			{ 
    			_PlatformId = value;
    			PlatformIdHasVal = true;
  			}
		}
  		public bool PlatformIdSpecified
  		{
    		// A PlatformId set to null counts as unspecified, as with every string member in this
    		// file.
    		get { return PlatformId != null && PlatformIdHasVal; }
  		}

		private bool PlatformIdHasVal = false;
		public string _PlatformId;
		    		
	
		[ProtoBuf.ProtoMember(2, IsRequired = true)]
		public string PlatformName
		{
  			get { return _PlatformName;}
  			set 
  			{ 
    			_PlatformName = value;
    			PlatformNameHasVal = true;
  			}
		}
  		public bool PlatformNameSpecified
  		{
    		get { return PlatformName != null && PlatformNameHasVal; }
  		}

		private bool PlatformNameHasVal = false;
		public string _PlatformName;
		    		
	
		[ProtoBuf.ProtoMember(3, IsRequired = true)]
		public string ChannelId
		{
  			get { return _ChannelId;}
  			set 
  			{ 
    			_ChannelId = value;
    			ChannelIdHasVal = true;
  			}
		}
  		public bool ChannelIdSpecified
  		{
    		get { return ChannelId != null && ChannelIdHasVal; }
  		}

		private bool ChannelIdHasVal = false;
		public string _ChannelId;
		    		
	
		[ProtoBuf.ProtoMember(4, IsRequired = true)]
		public string ChannelName
		{
  			get { return _ChannelName;}
  			set 
  			{ 
    			_ChannelName = value;
    			ChannelNameHasVal = true;
  			}
		}
  		public bool ChannelNameSpecified
  		{
    		get { return ChannelName != null && ChannelNameHasVal; }
  		}

		private bool ChannelNameHasVal = false;
		public string _ChannelName;
		    		
	
		[ProtoBuf.ProtoMember(5, IsRequired = true)]
		public string DeviceId
		{
  			get { return _DeviceId;}
  			set 
  			{ 
    			_DeviceId = value;
    			DeviceIdHasVal = true;
  			}
		}
  		public bool DeviceIdSpecified
  		{
    		get { return DeviceId != null && DeviceIdHasVal; }
  		}

		private bool DeviceIdHasVal = false;
		public string _DeviceId;
		    		
	
		[ProtoBuf.ProtoMember(6, IsRequired = true)]
		public string DeviceName
		{
  			get { return _DeviceName;}
  			set 
  			{ 
    			_DeviceName = value;
    			DeviceNameHasVal = true;
  			}
		}
  		public bool DeviceNameSpecified
  		{
    		get { return DeviceName != null && DeviceNameHasVal; }
  		}

		private bool DeviceNameHasVal = false;
		public string _DeviceName;
		    		
	
		[ProtoBuf.ProtoMember(7, IsRequired = true)]
		public string Suggestion
		{
  			get { return _Suggestion;}
  			set 
  			{ 
    			_Suggestion = value;
    			SuggestionHasVal = true;
  			}
		}
  		public bool SuggestionSpecified
  		{
    		get { return Suggestion != null && SuggestionHasVal; }
  		}

		private bool SuggestionHasVal = false;
		public string _Suggestion;
    }

	/// <summary>
	/// Character list reply with IsNoChar at tag 1, the CharListUnit entries at tag 2 and ServerId
	/// at tag 3. The list is declared first, but tags, not declaration order, identify fields on
	/// the wire.
	/// </summary>
	[Message((ushort)EMessageCode.GC_CharList)]
    [ProtoBuf.ProtoContract]
    public class GC_CharList
    {//角色列表

    	/// <summary>
    	/// Initialised to an empty list, so a new instance never holds null here. Lists have no
    	/// HasVal flag or Specified property, so having no entries shows up as an empty list.
    	/// </summary>
    	[ProtoBuf.ProtoMember(2, TypeName = "Shark.CharListUnit")]
		public List<CharListUnit> CharLst = new List<CharListUnit>();

		/// <summary>
		/// IsNoChar and CharLst are independent; nothing here keeps IsNoChar in line with whether
		/// CharLst has entries.
		/// </summary>
		[ProtoBuf.ProtoMember(1, IsRequired = true)]
		public bool IsNoChar
		{
  			get { return _IsNoChar;}
  			set 
  			{ 
    			_IsNoChar = value;
    			IsNoCharHasVal = true;
  			}
		}
  		public bool IsNoCharSpecified
  		{
    		get { return IsNoCharHasVal; }
  		}

		private bool IsNoCharHasVal = false;
		public bool _IsNoChar;
		    		
	
		[ProtoBuf.ProtoMember(3, IsRequired = true)]
		public int ServerId
		{
  			get { return _ServerId;}
  			set 
  			{ 
    			_ServerId = value;
    			ServerIdHasVal = true;
  			}
		}
  		public bool ServerIdSpecified
  		{
    		get { return ServerIdHasVal; }
  		}

		private bool ServerIdHasVal = false;
		public int _ServerId;
    }

    /// <summary>
    /// One character entry with 20 tags. Equip (tag 5) and AvatarColorInfos (tag 8) are lists, and
    /// KneadFaceFinalData (tag 15) is a single nested message. Tags 15, 17, 19 and 20 are optional;
    /// the other non-list members are required.
    /// </summary>
    [Message((ushort)EMessageCode.CharListUnit)]
    [ProtoBuf.ProtoContract]
    public class CharListUnit
    {//玩家角色数据

		/// <summary>
		/// 64-bit id whose Specified check reads only the flag, like every value-type member in
		/// this class.
		/// </summary>
		[ProtoBuf.ProtoMember(1, IsRequired = true)]
		public long CharGuid
		{
  			get { return _CharGuid;}
  			set 
  			{ 
    			_CharGuid = value;
    			CharGuidHasVal = true;
  			}
		}
  		public bool CharGuidSpecified
  		{
    		get { return CharGuidHasVal; }
  		}

		private bool CharGuidHasVal = false;
		public long _CharGuid;
		    		
	
		/// <summary>
		/// CharName and KneadFaceFinalData are the only reference-type members here, and the only
		/// ones whose Specified check also requires a non-null value.
		/// </summary>
		[ProtoBuf.ProtoMember(2, IsRequired = true)]
		public string CharName
		{
  			get { return _CharName;}
  			set 
  			{ 
    			_CharName = value;
    			CharNameHasVal = true;
  			}
		}
  		public bool CharNameSpecified
  		{
    		get { return CharName != null && CharNameHasVal; }
  		}

		private bool CharNameHasVal = false;
		public string _CharName;
		    		
	
		[ProtoBuf.ProtoMember(3, IsRequired = true)]
		public int CharLvl
		{
  			get { return _CharLvl;}
  			set 
  			{ 
    			_CharLvl = value;
    			CharLvlHasVal = true;
  			}
		}
  		public bool CharLvlSpecified
  		{
    		get { return CharLvlHasVal; }
  		}

		private bool CharLvlHasVal = false;
		public int _CharLvl;
		    		
	
		[ProtoBuf.ProtoMember(4, IsRequired = true)]
		public int CharMenPai
		{
  			get { return _CharMenPai;}
  			set 
  			{ 
    			_CharMenPai = value;
    			CharMenPaiHasVal = true;
  			}
		}
  		public bool CharMenPaiSpecified
  		{
    		get { return CharMenPaiHasVal; }
  		}

		private bool CharMenPaiHasVal = false;
		public int _CharMenPai;
		    		
	
		/// <summary>
		/// Starts as an empty list like CharLst and has no presence flag.
		/// </summary>
		[ProtoBuf.ProtoMember(5, TypeName = "Shark.SMDEquipItem")]
		public List<SMDEquipItem> Equip = new List<SMDEquipItem>();
	
		/// <summary>
		/// AvatarCloth, AvatarWeapon and AvatarHair (tags 6, 7 and 16) are required ints with
		/// separate flags, so each must be set for its own Specified check to be true.
		/// </summary>
		[ProtoBuf.ProtoMember(6, IsRequired = true)]
		public int AvatarCloth
		{
  			get { return _AvatarCloth;}
  			set 
  			{ 
    			_AvatarCloth = value;
    			AvatarClothHasVal = true;
  			}
		}
  		public bool AvatarClothSpecified
  		{
    		get { return AvatarClothHasVal; }
  		}

		private bool AvatarClothHasVal = false;
		public int _AvatarCloth;
		    		
	
		[ProtoBuf.ProtoMember(7, IsRequired = true)]
		public int AvatarWeapon
		{
  			get { return _AvatarWeapon;}
  			set 
  			{ 
    			_AvatarWeapon = value;
    			AvatarWeaponHasVal = true;
  			}
		}
  		public bool AvatarWeaponSpecified
  		{
    		get { return AvatarWeaponHasVal; }
  		}

		private bool AvatarWeaponHasVal = false;
		public int _AvatarWeapon;
		    		
	
		/// <summary>
		/// A third list, initialised empty in the same way; it sits between required tags 7 and 9.
		/// </summary>
		[ProtoBuf.ProtoMember(8, TypeName = "Shark.AvatarColorInfo")]
		public List<AvatarColorInfo> AvatarColorInfos = new List<AvatarColorInfo>();
	
		[ProtoBuf.ProtoMember(9, IsRequired = true)]
		public int ShowStarSoulIndex
		{
  			get { return _ShowStarSoulIndex;}
  			set 
  			{ 
    			_ShowStarSoulIndex = value;
    			ShowStarSoulIndexHasVal = true;
  			}
		}
  		public bool ShowStarSoulIndexSpecified
  		{
    		get { return ShowStarSoulIndexHasVal; }
  		}

		private bool ShowStarSoulIndexHasVal = false;
		public int _ShowStarSoulIndex;
		    		
	
		[ProtoBuf.ProtoMember(10, IsRequired = true)]
		public int WingId
		{
  			get { return _WingId;}
  			set 
  			{ 
    			_WingId = value;
    			WingIdHasVal = true;
  			}
		}
  		public bool WingIdSpecified
  		{
    		get { return WingIdHasVal; }
  		}

		private bool WingIdHasVal = false;
		public int _WingId;
		    		
	
		/// <summary>
		/// long value whose unit this class does not define; BanTimeSpecified tells an explicit 0
		/// apart from one never set.
		/// </summary>
		[ProtoBuf.ProtoMember(11, IsRequired = true)]
		public long BanTime
		{
  			get { return _BanTime;}
  			set 
  			{ 
    			_BanTime = value;
    			BanTimeHasVal = true;
  			}
		}
  		public bool BanTimeSpecified
  		{
    		get { return BanTimeHasVal; }
  		}

		private bool BanTimeHasVal = false;
		public long _BanTime;
		    		
	
		[ProtoBuf.ProtoMember(12, IsRequired = true)]
		public int ChangeJobLevel
		{
  			get { return _ChangeJobLevel;}
  			set 
  			{ 
    			_ChangeJobLevel = value;
    			ChangeJobLevelHasVal = true;
  			}
		}
  		public bool ChangeJobLevelSpecified
  		{
    		get { return ChangeJobLevelHasVal; }
  		}

		private bool ChangeJobLevelHasVal = false;
		public int _ChangeJobLevel;
		    		
	
		[ProtoBuf.ProtoMember(13, IsRequired = true)]
		public int PetSelectId
		{
  			get { return _PetSelectId;}
  			set 
  			{ 
    			_PetSelectId = value;
    			PetSelectIdHasVal = true;
  			}
		}
  		public bool PetSelectIdSpecified
  		{
    		get { return PetSelectIdHasVal; }
  		}

		private bool PetSelectIdHasVal = false;
		public int _PetSelectId;
		    		
	
		[ProtoBuf.ProtoMember(14, IsRequired = true)]
		public int ActivityAvatarId
		{
  			get { return _ActivityAvatarId;}
  			set 
  			{ 
    			_ActivityAvatarId = value;
    			ActivityAvatarIdHasVal = true;
  			}
		}
  		public bool ActivityAvatarIdSpecified
  		{
    		get { return ActivityAvatarIdHasVal; }
  		}

		private bool ActivityAvatarIdHasVal = false;
		public int _ActivityAvatarId;
		    		
	
		/// <summary>
		/// The only single nested message. Assigning null raises the flag, but
		/// KneadFaceFinalDataSpecified stays false because it also needs a non-null reference.
		/// </summary>
		[ProtoBuf.ProtoMember(15, IsRequired = false)]
		public SMDKneadFaceFinalData KneadFaceFinalData
		{
  			get { return _KneadFaceFinalData;}
  			set 
  			{ 
    			_KneadFaceFinalData = value;
    			KneadFaceFinalDataHasVal = true;
  			}
		}
  		public bool KneadFaceFinalDataSpecified
  		{
    		get { return KneadFaceFinalData != null && KneadFaceFinalDataHasVal; }
  		}

		private bool KneadFaceFinalDataHasVal = false;
		public SMDKneadFaceFinalData _KneadFaceFinalData;
		    		
	
		[ProtoBuf.ProtoMember(16, IsRequired = true)]
		public int AvatarHair
		{
  			get { return _AvatarHair;}
  			set 
  			{ 
    			_AvatarHair = value;
    			AvatarHairHasVal = true;
  			}
		}
  		public bool AvatarHairSpecified
  		{
    		get { return AvatarHairHasVal; }
  		}

		private bool AvatarHairHasVal = false;
		public int _AvatarHair;
		    		
	
		/// <summary>
		/// Optional tag 17 sits between required tags 16 and 18, because requiredness is set per
		/// tag, not by position.
		/// </summary>
		[ProtoBuf.ProtoMember(17, IsRequired = false)]
		public int CharSex
		{
  			get { return _CharSex;}
  			set 
  			{ 
    			_CharSex = value;
    			CharSexHasVal = true;
  			}
		}
  		public bool CharSexSpecified
  		{
    		get { return CharSexHasVal; }
  		}

		private bool CharSexHasVal = false;
		public int _CharSex;
		    		
	
		/// <summary>
		/// Held as a long, unlike the int level fields around it.
		/// </summary>
		[ProtoBuf.ProtoMember(18, IsRequired = true)]
		public long CharCombatPower
		{
  			get { return _CharCombatPower;}
  			set 
  			{ 
    			_CharCombatPower = value;
    			CharCombatPowerHasVal = true;
  			}
		}
  		public bool CharCombatPowerSpecified
  		{
    		get { return CharCombatPowerHasVal; }
  		}

		private bool CharCombatPowerHasVal = false;
		public long _CharCombatPower;
		    		
	
		/// <summary>
		/// Optional at tag 19, like CharSex; checking WarPetTabIdSpecified separates a received 0
		/// from a member never set.
		/// </summary>
		[ProtoBuf.ProtoMember(19, IsRequired = false)]
		public int WarPetTabId
		{
  			get { return _WarPetTabId;}
  			set 
  			{ 
    			_WarPetTabId = value;
    			WarPetTabIdHasVal = true;
  			}
		}
  		public bool WarPetTabIdSpecified
  		{
    		get { return WarPetTabIdHasVal; }
  		}

		private bool WarPetTabIdHasVal = false;
		public int _WarPetTabId;
		    		
	
		/// <summary>
		/// Tag 20 is the highest in this contract, so a new member needs tag 21 or above.
		/// </summary>
		[ProtoBuf.ProtoMember(20, IsRequired = false)]
		public int YuanShenLevel
		{
  			get { return _YuanShenLevel;}
  			set 
  			{ 
    			_YuanShenLevel = value;
    			YuanShenLevelHasVal = true;
  			}
		}
  		public bool YuanShenLevelSpecified
  		{
    		get { return YuanShenLevelHasVal; }
  		}

		private bool YuanShenLevelHasVal = false;
		public int _YuanShenLevel;
    }

	
}
