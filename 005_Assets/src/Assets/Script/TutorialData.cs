/// <summary>
/// A tutorial step at a run distance: whether it is a screen step ("S"), which finger is shown ("T" at the text,
/// "C" at the centre, "G" at the gauge, none otherwise) and whether the game pauses there.
/// </summary>
public class TutorialData
{
	public readonly int Area;
	public readonly bool screen;
	public readonly string finger;
	public bool Stop;

	public TutorialData(int area, bool screen, string finger, bool stop = false)
	{
		Area = area;
		this.screen = screen;
		this.finger = finger;
		Stop = stop;
	}
}
