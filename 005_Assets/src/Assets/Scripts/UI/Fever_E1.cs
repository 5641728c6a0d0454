/// <summary>
/// Uses FeverUI behaviour unchanged and adds no members of its own.
/// </summary>
public class Fever_E1 : FeverUI {

}
