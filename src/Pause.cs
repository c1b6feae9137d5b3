using UnityEngine;

/// <summary>
/// While Pausado is set, the moving scripts stand still.
/// </summary>
public class Pause : MonoBehaviour {

	public static bool Pausado;
}
