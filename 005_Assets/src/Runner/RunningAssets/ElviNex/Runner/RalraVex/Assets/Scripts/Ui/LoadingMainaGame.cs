/*
 * Drives the loading screen. On start it resets the shared preloaded pool and subscribes to its
 * progress callback. After a two-second wait it starts the asset load, and each progress report
 * moves the slider and percent label forward.
 */
using UnityEngine;
using System.Collections;
using System.Text;

public class LoadingMainaGame : MonoBehaviour
{
	public UISlider slider;
	public UILabel countLabel;

	public StringBuilder sb;
    
    /// <summary>
    /// Start this instance.
    /// </summary>
    void Start()
    {
        PreloadedPool.Instance.Init();
        PreloadedPool.Instance.onProgress = OnProgress;
        
        StartCoroutine(LazyLoading());
    }

    /// <summary>
    /// Lazies the loading.
    /// </summary>
    /// <returns>The loading.</returns>
    private IEnumerator LazyLoading()
    {
        yield return new WaitForSeconds(2f);
        PreloadedPool.Instance.LoadAsset();
    }

    private void OnProgress(int curCount, int totalCount, float progress)
	{
		float sliderProgress = 0;
		if (totalCount == 0)
		{
			sliderProgress = progress;
		}
		else
		{
			// The pool passes summed download progress, so dividing by the file count brings it
			// into the slider's range. Max keeps the slider from moving backwards.
			sliderProgress = progress / totalCount;
		}

		slider.sliderValue = Mathf.Max (slider.sliderValue,sliderProgress);
		
		float tempProgress = slider.sliderValue * 100;
		sb = new StringBuilder ();
		sb.Append (tempProgress.ToString ("##"));
		sb.Append ("%");
		countLabel.text = sb.ToString ();
    }
}
