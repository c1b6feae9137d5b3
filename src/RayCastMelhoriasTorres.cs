using UnityEngine;

/// <summary>
/// LiberaRay lets the towers be touched for upgrades once the opening panel is dismissed.
/// </summary>
public class RayCastMelhoriasTorres : MonoBehaviour {

	public static bool LiberaRay;
}
