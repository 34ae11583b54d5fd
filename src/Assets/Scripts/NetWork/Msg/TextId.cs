// Dictionary ids. Nothing fixes this one: a free id among the arena's 34003-34011.
public enum TextId
{
    CHALLENGE_JINGJISINGLE = 34012,
}
