// Stand-in for the Xffect effects plug-in's XffectComponent: the effect object is shown and hidden; nothing is drawn.
using UnityEngine;

public class XffectComponent : MonoBehaviour
{
    public void Active()
    {
        gameObject.SetActive(true);
    }

    public void DeActive()
    {
        gameObject.SetActive(false);
    }

    // Rewinds the effect's layers; with nothing drawn there is nothing to rewind.
    public void Reset()
    {
    }
}
