using UnityEngine;

public class MathDefine
{
    // Turns a transform to Euler angles given in degrees (the objects' and effects' m_Rotation).
    public static void SetEnlerAngles(Transform trans, Vector3 angles)
    {
        trans.eulerAngles = angles;
    }
}
