using UnityEngine;

// The cooldown sweep drawn over a partner head or a shortcut: a filled sprite whose fillAmount runs down.
public class UINewFilledSprite : UIFilledSprite
{
}
