using UnityEngine;

/// <summary>
/// The cannon's upgrade panel ("EvoluiCanhaoP"). LiberaRay lets the cannon be touched once the
/// opening panel is dismissed.
/// </summary>
public class RayCastCanhao : MonoBehaviour {

	public static bool LiberaRay;

	public void FechaMenu(){
		GetComponent<CanvasGroup>().alpha = 0;
		GetComponent<CanvasGroup>().blocksRaycasts = false;
		GetComponent<CanvasGroup>().interactable = false;
	}
}
