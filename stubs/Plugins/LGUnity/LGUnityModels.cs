// Stand-in for the LINE game SDK Unity plugin (LGUnity): the request, response and data models, as JSON through Newtonsoft.Json.
using System.Collections;
using Newtonsoft.Json;

namespace LGUnity
{
	public class LGUnityRequestDataModel
	{
		public int serviceID;
		public string transactionID;
		public string request;
		public string lineChannelID;
	}

	public class LGUnityResponseModel
	{
		public int status;
		public string RstMsg;
		public string transactionID;
		public int serviceID;
	}

	public class LGUnityPurchaseModel
	{
		public string productID;
		public string location;
		public string currency;
		public string price;
		public string orderID;
		public string cpID;

		public string ToJson()
		{
			return JsonConvert.SerializeObject(this);
		}
	}

	public class LGUnityLanModel
	{
		public string category;
		public string termsId;
		public string documentId;

		public string ToJson()
		{
			return JsonConvert.SerializeObject(this);
		}
	}

	public class LGUnityNelo2Model
	{
		public string userId;
		public string key;
		public string value;
		public string level;
		public string stabilityCode;
		public string location;
		public string errorCode;
		public string message;

		public string ToJson()
		{
			return JsonConvert.SerializeObject(this);
		}
	}

	public class LGUnityChannelModel
	{
		public string userIDs;
		public int index;
		public int count;
		public string templateID;
		public ArrayList message;
		public ArrayList subMsg;
		public ArrayList altMsg;
		public ArrayList linkMsg;
		public string toChannelID;
		public string messageEventType;

		public string ToJson()
		{
			return JsonConvert.SerializeObject(this);
		}
	}

	public class LGUnitySendMsgModel
	{
		public string name;
		public string valueStr;
	}

	public class LGUnityRankingModel
	{
		public string requestId;
		public ArrayList rankingDataWithFactor;
		public string factorList;
		public string isPrev;
		public int factor;
		public int index;
		public int count;
		public ArrayList scores;
		public string myProfile;
		public ArrayList friendes;

		public string ToJson()
		{
			return JsonConvert.SerializeObject(this);
		}
	}

	public class LGUnityRankingDataWithFactorModel
	{
		public int factor;
		public int factorType;
		public string score;
	}

	public class LGUnityScoreModel
	{
		public string mid;
		public string score;
	}

	public class LGUnityFriendModel
	{
		public string mid;
		public string displayName;
		public string pictureUrl;
	}

	public class LGUnityPresentModel
	{
		public string itemId;
		public string toMID;
		public string presentId;
		public int index;
		public int count;
		public string receivedPresentId;

		public string ToJson()
		{
			return JsonConvert.SerializeObject(this);
		}
	}

	public class LGUnityLoginResult
	{
		public string encryptedInfo;
	}

	public class LGUnityLoginVerificationModel
	{
		public string gameToken;
	}

	public class LGUnityLANAppInfoModel
	{
		public string version;
		public string versionCode;
		public string marketBrowserLink;
		public string marketShortUrl;
		public string extras;
	}

	public class LGUnityBoardNewCountModel
	{
		public int newCount;
	}

	public class LGUnitySystemInfoModel
	{
		public string language;
		public string country;
	}

	public class LGUnityProfileModel
	{
		public string displayName;
		public string mid;

		public string ToJson()
		{
			return JsonConvert.SerializeObject(this);
		}
	}
}
