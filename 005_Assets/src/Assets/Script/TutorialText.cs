/// <summary>A tutorial line shown at a run distance, by Sally on the left (Sally) or the right.</summary>
public class TutorialText
{
	public readonly int Area;
	public readonly bool Sally;
	private readonly Translator script;

	public TutorialText(int area, bool sally, Translator script)
	{
		Area = area;
		Sally = sally;
		this.script = script;
	}

	/// <summary>The line in the current language.</summary>
	public string txt
	{
		get { return script.GetString(); }
	}
}
