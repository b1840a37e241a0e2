using UnityEngine;

/// <summary>
/// Holds the round's timer; Waypoints and Waypoints_Ultay record its seconds when a criminal escapes.
/// </summary>
public class Explosion_Manager : MonoBehaviour
{
    public contDownTimer tm;
}
