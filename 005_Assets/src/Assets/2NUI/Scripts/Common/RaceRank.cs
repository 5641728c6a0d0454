/// <summary>
/// Value type holding four ints; its default has every field at zero.
/// </summary>
public struct RaceRank
{
    public int curRank;
    public int preRank;
    public int destPos;
    public int speed;
}
