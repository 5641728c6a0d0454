/*
 * Floating score text shown through a Unity Animation on AnimationHandle. OnMiniScoreEffect writes
 * the score at full opacity into one of two tk2d text meshes, using the second for critical hits,
 * and FixedUpdate despawns the effect once the animation stops. After PostEffect is called,
 * LateUpdate forces both meshes to 30% alpha every frame until the next OnMiniScoreEffect clears
 * the flag.
 */
using UnityEngine;

/// <summary>
/// 레인보우로 적을 닿았을때 생기는 점수표시 글자!
/// </summary>
public class Effect_MiniScore : BaseEffect
{
    public Effect_MiniScore() : base()
    {
        TypeObj = (int)BaseGameManager.GOBJ_TYPE.EFFECT_MINISCORE;
    }
    public GameObject AnimationHandle;
    tk2dTextMesh Tk2dTextMesh1;
    tk2dTextMesh Tk2dTextMesh2;
	GameObject TextMesh1;
	GameObject TextMesh2;
    GameObject handleObj=null;
    public override void Start()
    {
        base.Start();

    }
    public override void OnRemoveObject()
    {
        if (!AnimationHandle.animation.isPlaying)
        {
            ActiveFalse();
        }
    }

    bool postEffect = false;

    public void PostEffect() { postEffect=true; }

	public void LateUpdate ()
	{
        if (!postEffect) return;

		// Both meshes are null until OnMiniScoreEffect first runs, so a PostEffect before then
		// dims nothing.
		if (Tk2dTextMesh1 != null)
		{
			var c = Tk2dTextMesh1.color;
			c.a = 0.3f;
			Tk2dTextMesh1.color = c;
			Tk2dTextMesh1.Commit();
		}

		if (Tk2dTextMesh2 != null)
		{
			var c = Tk2dTextMesh2.color;
			c.a = 0.3f;
			Tk2dTextMesh2.color = c;
			Tk2dTextMesh2.Commit();
		}
	}

	public void OnMiniScoreEffect(float Score, bool Cri_ck) {
        postEffect = false;
        // The child lookups by name happen only on the first call, and handleObj caches the
        // result. AnimationHandle, TextMesh1 and TextMesh2 must exist as named children by then.
        if (handleObj == null)
        {
            handleObj = gameObject.transform.FindChild("AnimationHandle").gameObject;
            TextMesh1 = handleObj.transform.FindChild("TextMesh1").gameObject;
            TextMesh2 = handleObj.transform.FindChild("TextMesh2").gameObject;

            Tk2dTextMesh1 = TextMesh1.GetComponent<tk2dTextMesh>();
            Tk2dTextMesh2 = TextMesh2.GetComponent<tk2dTextMesh>();
			// A speed of 1.5 plays the DamegeEffect clip half again as fast.
			AnimationHandle.animation["DamegeEffect"].speed = 1.5f;
}

        if (Cri_ck)
        {
            TextMesh1.SetActive(false);
            TextMesh2.SetActive(true);
            Tk2dTextMesh2.text = Score.ToString();

            var c = Tk2dTextMesh2.color;
            c.a = 1f;
            Tk2dTextMesh2.color = c;
            Tk2dTextMesh2.Commit();
        }
        else
        {
            TextMesh1.SetActive(true);
            TextMesh2.SetActive(false);
            Tk2dTextMesh1.text = Score.ToString();

            var c = Tk2dTextMesh1.color;
            c.a = 1f;
            Tk2dTextMesh1.color = c;
            Tk2dTextMesh1.Commit();
        }
    }

}
