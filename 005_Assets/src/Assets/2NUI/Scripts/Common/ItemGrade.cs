/// <summary>
/// Four item grades; S has value 0, so default(ItemGrade) is S, not C.
/// </summary>
public enum ItemGrade
{
    S,
    A,
    B,
    C
}
