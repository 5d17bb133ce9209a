using UnityEngine;

/// <summary>
/// The player's ship controller, on the object tagged "player". uimanager turns it off when time
/// is up; the steering itself is not part of these scripts.
/// </summary>
public class ShipController : MonoBehaviour {
}
