/*
 * Finds the panel named Tutorial at start; Libera later shows it and lets it receive clicks
 * through its CanvasGroup.
 */
using UnityEngine;


public class LiberaTutorial : MonoBehaviour {

	public GameObject painelTutorial;

	// Use this for initialization
	void Start () {
	
		painelTutorial = GameObject.Find("Tutorial");

	}

	public void Libera(){

		painelTutorial.GetComponent<CanvasGroup>().alpha			 = 1;
		painelTutorial.GetComponent<CanvasGroup>().blocksRaycasts 	 = true;
		painelTutorial.GetComponent<CanvasGroup>().interactable   	 = true;
	}



}
