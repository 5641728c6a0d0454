// Grade of a character or pet: the same grades as ItemGrade (S is the best, so a lower value is better),
// plus "no grade" (NIL, also spelt NONE).
public enum CHAR_GRADE
{
    S = ItemGrade.S,
    A = ItemGrade.A,
    B = ItemGrade.B,
    C = ItemGrade.C,
    NIL,
    NONE = NIL
}
