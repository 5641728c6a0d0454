/*
 * Loading panel registered with Singleton<LoadGameLevel> while enabled. ShowPanel(string) records
 * the target scene before showing, and showing stops the music and picks a random tip. When
 * loadLevelOnShowEnd is set, the end of showing starts an asynchronous load of that scene;
 * LoadLevel_One loads it synchronously instead.
 */
using System;

using UnityEngine;
using common.util;

public class LoadGameLevel : BasePanel
{

    private AsyncOperation async;

    public GameObject loadingGroup;
    public GameObject tip;
    public GameObject popupBg;
    public UISysFontLabel labelTip;
	
	public string sceneName = "MainGame";
    public bool loadLevelOnShowEnd = true;

    protected override void OnEnable0()
    {
        Singleton<LoadGameLevel>.OnEnable(this);
    }

    protected override void OnDisable0()
    {
        Singleton<LoadGameLevel>.OnDisable(this);
    }

    public static LoadGameLevel Instance
    {
        get
        {
            return Singleton<LoadGameLevel>.Instance;
        }
    }

    public override void Init()
    {
        common.util.TimerControl tc = common.util.TimerControl.CreateTimer(gameObject, RefreshTip, 5f);
        tc.repeat = true;
        tc.StartTimer();
		
    }

    public void SetActiveContents(bool active)
    {
        loadingGroup.SetActive(active);
        tip.SetActive(active);
        popupBg.SetActive(active);
    }

    void RefreshTip()
    {
    }

    public void ShowPanel(string sceneName)
    {
        // The name must be stored before ShowPanel, since OnShowEnd reads it when loading.
        this.sceneName = sceneName;
        ShowPanel();
    }
	
	protected override void OnShowBegin()
    {
		GameSoundBehaviour.Instance.StopBGM();
        
        // The integer Random.Range excludes its upper bound, so the keys tip0 through tip32 are
        // used.
        labelTip.text = MessagePool.Get("tip" + UnityEngine.Random.Range(0, 33));;
	}

    protected override void OnShowEnd()
    {
        if (loadLevelOnShowEnd)
        {
            LoadScene();
        }
    }

	protected override void OnHideBegin()
	{
		
	}
	
	protected override void OnHideEnd()
	{
	}

    public void LoadScene()
    {
        Application.LoadLevelAsync(sceneName);
    }

    public void LoadLevel_One()
    {
        Application.LoadLevel(sceneName);
    }
}
