/// <summary>
/// Nine payment kinds; RUBY has value 0, so it is the default.
/// </summary>
public enum PayType
{
    RUBY,
    GAME_MONEY,
    CASH,
    CHARACTER_EXP,
    FREE,
    PAID,
    FREE_RUBY,
    PAID_RUBY,
    ACTIVE_POINT

}
