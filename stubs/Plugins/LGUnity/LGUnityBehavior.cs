// Stand-in for the LINE game SDK Unity plugin (LGUnity): the SDK is not rebuilt; callNative answers at once, as the
// SDK would for a logged-in test user. Billing answers unpaid (cancelled) unless a test sets TestPurchaseResult.
using System;
using Newtonsoft.Json;
using UnityEngine;

namespace LGUnity
{
	public class LGUnityBehavior : MonoBehaviour
	{
		// The name of the GameObject the native side sends its answers to.
		public static string gGameObjectName = "LGUnityBehavior";

		// The status a purchase answers with: cancelled (not 0) unless a test's own call sets it (0 is paid).
		public static int TestPurchaseResult = 1;

		public Action<string> appInnerLinkCallback;
		public Action<string> showBannerCallback;
		public Action<string> goBackgroundCallback;
		public Action<string> goForgroundCallback;

		public void callNative(Action<string> callback, LGUnityRequestDataModel request)
		{
			LGUnityResponseModel response = new LGUnityResponseModel();
			response.transactionID = request.transactionID;
			response.serviceID = request.serviceID;
			response.RstMsg = Answer((LGUnityServiceType)request.serviceID, request.request);
			if (request.serviceID == (int)LGUnityServiceType.LGUnityServiceItemPurchase)
			{
				response.status = TestPurchaseResult;
				if (TestPurchaseResult != 0)
					response.RstMsg = "{\"message\":\"cancelled\"}";
			}
			callback(JsonConvert.SerializeObject(response));
		}

		// What the service returns for the test user.
		private static string Answer(LGUnityServiceType service, string request)
		{
			switch (service)
			{
			case LGUnityServiceType.LGUnityLogin:
			case LGUnityServiceType.LGUnityIsAuthorized:
				LGUnityLoginResult login = new LGUnityLoginResult();
				login.encryptedInfo = "test-encrypted-info";
				return JsonConvert.SerializeObject(login);
			case LGUnityServiceType.LGUnityVerify:
				LGUnityLoginVerificationModel verification = new LGUnityLoginVerificationModel();
				verification.gameToken = "test-game-token";
				return JsonConvert.SerializeObject(verification);
			case LGUnityServiceType.LGUnityChannelGetMyProfile:
			case LGUnityServiceType.LGUnityChannelGetMyProfile2:
				LGUnityProfileModel profile = new LGUnityProfileModel();
				profile.mid = "u_test";
				profile.displayName = "Tester";
				return profile.ToJson();
			case LGUnityServiceType.LGUnityServiceGetSystemInfo:
				LGUnitySystemInfoModel system = new LGUnitySystemInfoModel();
				system.language = "ja";
				system.country = "JP";
				return JsonConvert.SerializeObject(system);
			case LGUnityServiceType.LGUnityLanGetAppInfoData:
				LGUnityLANAppInfoModel app = new LGUnityLANAppInfoModel();
				app.version = "1.0.0";
				app.versionCode = "1";
				app.marketBrowserLink = string.Empty;
				app.marketShortUrl = string.Empty;
				app.extras = string.Empty;
				return JsonConvert.SerializeObject(app);
			case LGUnityServiceType.LGUnityLanGetBoardNewArticleCount:
				return JsonConvert.SerializeObject(new LGUnityBoardNewCountModel());
			case LGUnityServiceType.LGUnityChannelGetMyFriends:
			case LGUnityServiceType.LGUnityChannelGetGameFriends:
			case LGUnityServiceType.LGUnityRankingGetScore:
			case LGUnityServiceType.LGUnityRankingGetSortedScores:
			case LGUnityServiceType.LGUnityPresentGetPendingList:
				return "[]";
			case LGUnityServiceType.LGUnityServiceItemPurchase:
				return request;
			default:
				return "{}";
			}
		}
	}
}
