/// <summary>
/// Defines enums for character and effect display: body-part slot indices, collision, direction and
/// emitter shapes, colour gradient modes, damage kinds, and how effects attach, position, aim,
/// blend and play. It also covers the effect lifecycle (born, live, dead), effect type and buff
/// kinds. Most of these enums start at zero and count up in declared order. CHAR_PART sets explicit
/// values instead, with PART_BASE at -1, and ERenderQueue holds the two consecutive numbers 2460
/// and 2461.
/// </summary>
public enum CHAR_PART
{
    PART_BASE = -1,
    PART_FACE = 0,
    PART_WEAPON = 8,
    PART_HAIR = 11,
    PART_BODY = 9,
    PART_HAND = 16,
    PART_FOOT = 10,
    PART_SHADOW = 11,
    PART_MAX_NUM = 12,
}

public enum COLLITION_TYPE
{
    Sphere = 0,
    CollisionLayer,
}

public enum COLOR_GRADUAL_TYPE
{
    CLAMP = 0,
    LOOP,
    REVERSE,
}

public enum DAMAGE_TYPE
{
    NORMAL = 0,
    BAOJI,
    PUDU,
    MIAOYIN,
    JINGTIAN,
    JIYUN,
    MIAOSHA,
    GANGTI,
}

public enum DIRECTION_TYPE
{
    One = 0,
    Cone,
    Sphere,
    Cylindrical,
}

public enum EFFECT_ATTACH_TYPE
{
    NONE = 0,
    PARENT,
    SLOT,
    BILLBOARD,
}

public enum EFFECT_BLEND_TYPE
{
    ALPHA_BLEND = 0,
    ADD,
}

public enum EFFECT_CALCULATE_POS_TYPE
{
    NONE = 0,
    START,
    CREATE,
}

public enum EFFECT_DIRECTION_TYPE
{
    NONE = 0,
    GROUND,
    PLAYER,
    SLOT,
}

public enum EFFECT_POS_TYPE
{
    FOOT = 0,
    FOOT_OFFSET,
    CENTER,
    CENTER_OFFSET,
    SLOT,
    SLOT_OFFSET,
    NAME_BOARD,
}

public enum EMITTYPE
{
    POINT = 0,
    BOX,
    SPHERE,
    CIRCLE,
    LINE,
    Mesh,
}

public enum ERenderQueue
{
    PC_QUEUE = 2460,
    NPC_QUEUE = 2461,
}

public enum EffectPlayType
{
    PLAY_ONCE = 0,
    PLAY_LOOP,
}

public enum EffectState
{
    STATE_BORN = 0,
    STATE_LIVE,
    STATE_DEAD,
}

public enum EffectType
{
    TYPE_POS = 0,
    TYPE_FLY,
}

public enum EMBUFFDISWHENDIE
{
    DISAPPEAR_NO = 0,
    DISAPPEAR_YES,
}

public enum EMBUFFTYPE
{
    BUFFTYPE_NONE = 0,
    BUFFTYPE_BUFF,
    BUFFTYPE_DEBUFF,
    BUFFTYPE_NOTVISIBLE,
}
