/*
 * A Unity component that holds an EDrawObj reference in TheObj and a touch flag. It receives
 * Unity's collision and trigger enter, stay and exit messages for its GameObject.
 */
using UnityEngine;

public class ObjColliderEvent : MonoBehaviour
{
    public EDrawObj TheObj;
    public bool m_Is_Touch = false;
    public ObjColliderEvent()
    {

    }

    void OnCollisionEnter(Collision collision)
    {
        
    }

    void OnCollisionStay(Collision collision)
    {

    }

    void OnCollisionExit(Collision collision)
    {
        
    }

    void OnTriggerEnter(Collider collision)
    {
        
    }

    void OnTriggerStay(Collider collision)
    {

    }

    void OnTriggerExit(Collider collision)
    {
        
    }

}
