/// <summary>
/// Item event tags; Null has value 0 and is the default, so it stands for no tag.
/// </summary>
public enum ItemEventType
{
    Null,
    icon_free,
    icon_new,
    icon_hot,
    icon_coin_summon,
    icon_ruby_summon
}
