using UnityEngine;

/// <summary>
/// An enemy ship's controller, on each object tagged "enemy". uimanager turns it off when time is
/// up; the firing itself is not part of these scripts.
/// </summary>
public class ShipControllerenemy : MonoBehaviour {
}
