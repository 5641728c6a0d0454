/*
 * Holds serializable chase-mode settings: runner counts, four front AI action values, front and
 * rear regen min/max ranges, a surprise value and a flag. The constructor copies its twelve
 * arguments into the fields of the same names. FrontAIAction0 gives whatever is left of 100 after
 * the four action values.
 */
using UnityEngine;

[System.Serializable]
public class ChaseModeData 
{
    [SerializeField]
    public float FontRunnerCnt;
    [SerializeField]
    public float BackRunnerCnt;
    [SerializeField]
    public float FrontAIAction1;
    [SerializeField]
    public float FrontAIAction2;
    [SerializeField]
    public float FrontAIAction3;
    [SerializeField]
    public float FrontAIAction4;
    [SerializeField]
    public float FrontRegenMin;
    [SerializeField]
    public float FrontRegenMax;
    [SerializeField]
    public float Surprised;
    [SerializeField]
    public float RearRegenMin;
    [SerializeField]
    public float RearRegenMax;
	[SerializeField]
	public bool Other;

    public ChaseModeData(float _FontRunnerCnt, float _BackRunnerCnt,float _FrontAIAction1, float _FrontAIAction2,
        float _FrontAIAction3,float _FrontAIAction4, float _FrontRegenMin, float _FrontRegenMax,float _Surprised, float _RearRegenMin, float _RearRegenMax,bool _Other )
	{
		FontRunnerCnt=_FontRunnerCnt;
		BackRunnerCnt=_BackRunnerCnt;
		FrontAIAction1=_FrontAIAction1;
	    FrontAIAction2=_FrontAIAction2;
        FrontAIAction3=_FrontAIAction3;
	    FrontAIAction4=_FrontAIAction4;
	    FrontRegenMin=_FrontRegenMin;
	    FrontRegenMax=_FrontRegenMax;
        Surprised=_Surprised;
	    RearRegenMin=_RearRegenMin;
	    RearRegenMax=_RearRegenMax;
		Other = _Other;
	}

    public float FrontAIAction0()
    {
        // E.g. actions 10, 20, 30 and 15 leave 100 - 75 = 25; if the four add up to more than 100
        // the result is negative.
        return 100 - (FrontAIAction1 + FrontAIAction2 + FrontAIAction3 + FrontAIAction4);
    }

}
