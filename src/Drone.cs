/*
 * Returns the drone's world position and forward direction, both read from its transform.
 */
using UnityEngine;

public class Drone : MonoBehaviour
{
    public Vector3 GetPosition()
    {
        return transform.position;
    }

    public Vector3 GetForward()
    {
        return transform.forward;
    }
}
