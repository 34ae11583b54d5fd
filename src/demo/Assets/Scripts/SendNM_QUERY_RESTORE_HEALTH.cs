/*
 * A Unity MonoBehaviour whose Start and Update methods have empty bodies.
 */
using UnityEngine;

public class SendNM_QUERY_RESTORE_HEALTH : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
    }
}
