using UnityEngine;
using UnityEngine.UI;

public class addDebugLog : MonoBehaviour {

	public static addDebugLog instance;

	// Use this for initialization
	void Awake () {
		instance = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Each entry adds a line and raises the top edge by 40 units so the text rect grows with the
	/// log.
	/// </summary>
	public void AddText(string txt){
		Text tx = GetComponent<Text>();
		tx.text = tx.text+ "\n- " + txt;
		GetComponent<RectTransform>().offsetMax += new Vector2(0,40);
	}

}
