/*
 * Keeps a fixed pool of ten font effect objects and starts the first inactive one on each
 * StartEffect call. The chosen object is placed higher when the player is giant, activated, and
 * given the sprite name and the score cast to int. If all ten are active, the call does nothing.
 * An object becomes available again when CharFontEffect deactivates it.
 */
using UnityEngine;
using common.util;

public class CharFontEffectPool : MonoBehaviour
{
    public static CharFontEffectPool Instance
    {
        get
        {
            return Singleton<CharFontEffectPool>.Instance;
        }
    }

    void OnEnable()
    {
        Singleton<CharFontEffectPool>.OnEnable(this);
    }

    void OnDisable()
    {
        Singleton<CharFontEffectPool>.OnDisable(this);
    }

	private const int poolsize = 10;
	public GameObject[] Effect = new GameObject[poolsize];

	void Start ()
    {
	
	}
	
	void Update ()
    {

	}

    public void StartEffect(string strEffect, float score)
    {
        for (int i = 0; i < poolsize; i++)
        {
            if (!Effect[i].activeSelf)
            {
                if (GameInfo.GetInstance().player.Giant == true)
                    Effect[i].transform.localPosition = new Vector3(160.0f, 160.0f, 0.0f);
                else
                    Effect[i].transform.localPosition = new Vector3(100.0f, 80.0f, 0.0f);

                Effect[i].SetActive(true);
                // The cast truncates toward zero, so 12.9 becomes 12. A score of -1 still selects
                // the text-only layout.
                Effect[i].GetComponent<CharFontEffect>().StartEffect(strEffect, (int)score);
                break;
            }
        }
    }
}
