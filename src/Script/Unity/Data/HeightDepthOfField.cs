using UnityEngine;

// Depth-of-field effect on the scene's main camera; it keeps the player in focus (ETile, ECharModel set it).
public class HeightDepthOfField : MonoBehaviour
{
    public Transform objectFocus;
}
