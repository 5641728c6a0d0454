/*
 * Keeps one HttpClient as a singleton component and calls its Process method every frame, so
 * client processing runs only while this component's Update runs.
 */
using UnityEngine;

using DaldaRo;
using common.util;

public class WebPacketController : MonoBehaviour
{
    public const int RETRY_COUNT = 1;

    [HideInInspector]
	public HttpClient Client = new HttpClient();
    
	protected void OnEnable()
	{
		Singleton<WebPacketController>.OnEnable( this );
	}
	protected void OnDisable()
	{
		Singleton<WebPacketController>.OnDisable( this );
	}

	public static WebPacketController Instance
	{
		get
		{
			return Singleton<WebPacketController>.Instance;
		}
	}

	
	void Update()
	{
		Client.Process( true );
    }
}
