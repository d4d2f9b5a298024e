using UnityEngine;

/// <summary>
/// The vehicle's rotation component; Detection2 switches it off once the vehicle is parked.
/// </summary>
public class Rotation : MonoBehaviour {
}
