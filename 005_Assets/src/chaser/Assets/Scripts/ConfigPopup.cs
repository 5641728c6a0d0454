/*
 * Settings popup that keeps sound, message, push and high-spec switches in GamePrefs. The static
 * Is readers return each stored value with a default, and Init copies them into the switches. Each
 * click handler toggles its switch, saves the new state and applies it to sound, the server or the
 * platform manager. It also opens help, notice and tutorial screens, and shows the member number
 * after ten title taps.
 */
using System;
using common.config;
using common.log;
using DaldaRo;
using UnityEngine;

public class ConfigPopup : PopupBehaviour {
    const String SFX = "config_soundfx";
    const String BGM = "config_bgm";
    const String MESSAGE = "config_message";
    const String PUSH = "config_push";
    const String HIGH_SPEC = "config_highSpec";

	public GameObjectSwitch sfx;
	public GameObjectSwitch bgm;
	public GameObjectSwitch message;
	public GameObjectSwitch push;
	public GameObjectSwitch highSpec;
    public Popup purchaseInfoPopup;

    int titleClick = 0;

    /// <summary>
    /// Every setting defaults to on except high spec, which defaults to off.
    /// </summary>
    public static Boolean IsSfx() {
        return GamePrefs.GetBool(SFX, true);
    }

    public static Boolean IsBgm() {
        return GamePrefs.GetBool(BGM, true);
    }

    public static Boolean IsMessage()
	{
        return GamePrefs.GetBool(MESSAGE, true);
    }

	public static Boolean IsPush() {
		return GamePrefs.GetBool(PUSH, true);
	}

    public static Boolean IsHighSpec() {
        return GamePrefs.GetBool(HIGH_SPEC, false);
    }

	public override void Init () {
		sfx.Set(IsSfx());
		bgm.Set(IsBgm());
		message.Set(IsMessage());
		push.Set(IsPush());
		highSpec.Set(IsHighSpec());
	}

	private void OnClickSFX() {
		sfx.Toggle();
        GamePrefs.SetBool(SFX, sfx.IsOn());
        GameSoundBehaviour.Instance.SetSfxMute(!sfx.IsOn());
	}

	private void OnClickBGM() {
		bgm.Toggle();
        GamePrefs.SetBool(BGM, bgm.IsOn());
        GameSoundBehaviour.Instance.SetBgmMute(!bgm.IsOn());
	}

	/// <summary>
	/// The value is saved locally before the server request. Res_Message only runs PreCheck, so a
	/// failed request leaves the switch as toggled.
	/// </summary>
	private void OnClickMessage() {
		message.Toggle();
		GamePrefs.SetBool(MESSAGE, message.IsOn());
		WPLineMessageReceive.Request(message.IsOn(), Res_Message);
	}

	private void OnClickPush() {
		push.Toggle();
		GamePrefs.SetBool(PUSH, push.IsOn());
		LineManager.Instance.RequestPush(push.IsOn(), Res_Push);
	}

    void Res_Message(DaldaRo.AsyncHttpCommand<ReqLineMessageReceive, ResLineMessageReceive> cmd) {
        if (!WPLineMessageReceive.PreCheck(cmd, Res_Message)) return;

    }

	void Res_Push(String str) {
		log.Info("LinePlatform Push Response: {0}", str);
	}

	/// <summary>
	/// Turning high spec on calls SetVSync(false), which stores HIGH_SPEC as true.
	/// </summary>
	private void OnClickHighSpec() {
		highSpec.Toggle();
		SetVSync(!highSpec.IsOn());
	}

	public static void SetVSync(Boolean sync) {
        GamePrefs.SetBool(HIGH_SPEC, !sync);

        sync = false;

		if (sync) {
			QualitySettings.vSyncCount = BootStrapBehaviour.IsLowGeneration() ? 2 : 1;
		}
		else {
			QualitySettings.vSyncCount = 0;
		}
	}

	private void OnClickNotice() {
		LineManager.Instance.RequestNotice();
	}

	private void OnClickHelp() {
		LineManager.Instance.RequestHelp();
	}

	private void OnClickContact() {
		// The page uses Japanese only for a Japanese device language and English otherwise.
		if(BootStrapBehaviour.Instance.lang == SystemLanguage.Japanese) {
			Application.OpenURL("http://help.example/LGCHASER/ios/categoryId/5670/sp?lang=ja");
		} else {
			Application.OpenURL("http://help.example/LGCHASER/ios/categoryId/5670/sp?lang=en");
		}
	}

	private void OnClickPurchaseInfo() {
		purchaseInfoPopup.Open();
	}

    private void OnClickTutorial() {
        // With downloaded assets, the target scene name is stored on PreloadedPool before the
        // loading scene opens.
        if (GameConfig.DOWNLOAD_ASSET) {
            PreloadedPool.Instance.sceneName = Scene.tutorial.ToString();
            Application.LoadLevelAsync(Scene.LoadingMainGame.ToString());
        } else {
            Application.LoadLevelAsync("tutorial");
        }
	}

    protected override void OnShowBegin() {
        titleClick = 0;
    }

    /// <summary>
    /// The counter resets each time the popup is shown and after the tenth tap, so the number
    /// appears on every tenth tap within one showing.
    /// </summary>
    void OnClickTitle() {
        titleClick++;
        if (titleClick == 10) {
            MessagePopup.ShowMessage("" + UserAccount.memberNo);
            titleClick = 0;
        }
    }
}
