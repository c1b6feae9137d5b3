using UnityEngine;

/// <summary>
/// Screen fade on "System", shown through its CanvasGroup: 1 is black. A new level fades back in.
/// </summary>
public class FadeLoadLevel : MonoBehaviour {

	public float fadeSpeed = 2f;
	private float alpha = 1f;
	private int fadeDir = -1;

	void Update () {
		alpha = Mathf.Clamp01(alpha + fadeDir * fadeSpeed * Time.deltaTime);
		GetComponent<CanvasGroup>().alpha = alpha;
	}

	/// <summary>
	/// 1 fades to black, -1 back in. Returns how long the fade takes.
	/// </summary>
	public float BeginFade(int direction){
		fadeDir = direction;
		return 1f / fadeSpeed;
	}

	void OnLevelWasLoaded(){
		BeginFade(-1);
	}
}
