/*
 * Keeps its object alive across scene loads. It initialises the TCP packet controller, assigns a
 * fixed member number, and after 0.2 s runs a login chain. The chain is login, then game data and
 * ranking, then the item list. Each response is loaded into UserAccount before the next request.
 * The chain ends by refreshing the currency panel's energy and currency slots.
 */
using UnityEngine;
using DaldaRo;

public class DummyDontDestroyBehaviour : MonoBehaviour {
	void Awake() {
		DontDestroyOnLoad(gameObject);
	}

	// Use this for initialization
	void Start () {
		TCPPacketController.Instance.Init();
		UserAccount.memberNo = 4105000000074582;
		// Invoke looks the method up by name, so Start_Login must keep its name.
		Invoke("Start_Login", 0.2f);
	}

	private void Start_Login() {
		WPLogin.Request(null, Recv_Login);
	}

	private void Recv_Login(AsyncHttpCommand<ReqLogin, ResLogin> cmd) {
		// Each step stops the chain when PreCheck returns false; the next request is sent only
		// after the current response has been loaded.
		if (!WPLogin.PreCheck(cmd, Recv_Login)) return;
		UserAccount.LoadDataWithCMD(cmd);
		WPGetGameDataNRanking.Request(Recv_GetGameDataNRanking);
	}

	private void Recv_GetGameDataNRanking(AsyncHttpCommand<ReqGetGameDataNRanking, ResGetGameDataNRanking> cmd) {
		if (!WPGetGameDataNRanking.PreCheck(cmd, Recv_GetGameDataNRanking)) return;
		UserAccount.LoadDataWithCMD(cmd);
		WPGetItemList.Request(Recv_GetItemList);
	}

	private void Recv_GetItemList(AsyncHttpCommand<ReqGetItemList, ResGetItemList> cmd) {
		if (!WPGetItemList.PreCheck(cmd, Recv_GetItemList)) return;
		UserAccount.LoadDataWithCMD(cmd);
		CurrencyPanel.Instance.RefreshEnergySlot();
		CurrencyPanel.Instance.RefreshCurrencySlot();
	}
}
