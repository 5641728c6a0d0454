/// <summary>A row of the level table: the exp the level needs and its score bonus (0.05 = 5 %).</summary>
public class Exp
{
	public int exp;
	public double effect;
}
