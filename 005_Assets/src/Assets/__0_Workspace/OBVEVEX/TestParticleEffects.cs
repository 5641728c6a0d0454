/*
 * On start, plays a test movie from the persistent data folder, downloading and saving it first if
 * the file is absent. The Test method registers timed callbacks and an end callback on a particle
 * effect, and each callback logs the time it is given.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class TestParticleEffects : MonoBehaviour
{
	public ParticleEffect particleEffect;

	// Use this for initialization
	void Start ()
	{
		StartCoroutine (DownloadMovieFile());
	}

	private IEnumerator DownloadMovieFile ()
	{
		string path = Application.persistentDataPath + "/TestMovie.mp4";
		
		// A saved file is reused, so the download happens only once per device.
		if (File.Exists (path)) {
			Debug.Log("Play video.");
			StartCoroutine(PlayVideo(path));
		} else {
			string url = "http://download.wavetlan.com/SVV/Media/HTTP/MP4/ConvertedFiles/MediaCoder/MediaCoder_test1_1m9s_AVC_VBR_256kbps_640x480_24fps_MPEG2Layer3_CBR_160kbps_Stereo_22050Hz.mp4";
			Debug.Log("downloading movie file.");
			WWW www = new WWW (url);
			yield return www;
			// On error nothing is written and no playback starts.
			if (www.error != null) {
				Debug.LogError (www.error);
				yield break;
			}
			
			File.WriteAllBytes (path, www.bytes);

			Debug.Log("downloading done.");
			StartCoroutine(PlayVideo(path));
		}
	}

	private IEnumerator PlayVideo (string path)
	{
		// Playback waits until the end of the frame before taking over the screen.
		yield return new WaitForEndOfFrame ();

		Debug.Log("playing path is : file://" + path);
		Handheld.PlayFullScreenMovie (path, Color.black, FullScreenMovieControlMode.CancelOnInput);
	}

	private void Test ()
	{
		// 파티클 이펙트에 이벤트를 추가.
		particleEffect.AddEvent(TestEffect, transform, 1f);
		particleEffect.AddEvent(TestEffect, transform, 2f);
		particleEffect.AddEvent(TestEffect, transform, 3f);
		particleEffect.AddEvent(TestEffect, transform, 4f);
		// 파티클 이펙트 종료시 호출될 이벤트를 지정.
		particleEffect.SetOnEndEvent(TestOnEndEvent, transform);
	}

	// 이펙트 호출시 동작.
	private void TestEffect(Transform t, float time)
	{
		Debug.Log("Test : " + time);
	}
	// 이펙트 종료시 동작.
	private void TestOnEndEvent(Transform t, float time)
	{
		Debug.Log("Test OnEnd : " + time);
	}
}
