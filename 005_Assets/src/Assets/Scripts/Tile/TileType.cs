/// <summary>
/// Tile kinds backed by int: Floor 0, Obstruction 1, Empty 2.
/// </summary>
public enum TileType : int {
    Floor,
	Obstruction,
	Empty
}
