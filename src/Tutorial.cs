/*
 * Shows a sequence of tutorial images on this object's Image, paged with Next and Back. Stepping
 * past either end, or calling Fecha, hides the panel through its CanvasGroup and rewinds to the
 * first image. Start needs at least one sprite in the array.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tutorial : MonoBehaviour {

	public Sprite[] ImagensTutorial;
	public int index = 0;

	// Use this for initialization
	void Start () {
		GetComponent<Image>().sprite = ImagensTutorial[index];
	}

	// Update is called once per frame
	void Update () {

	}

	public void Next(){
		if(index<ImagensTutorial.Length-1){
			index+=1;
			GetComponent<Image>().sprite = ImagensTutorial[index];
		}else{ 
			// Alpha 0 alone would leave the panel catching clicks, so raycasts and interaction are
			// turned off as well.
			GetComponent<CanvasGroup>().alpha = 0;
			GetComponent<CanvasGroup>().blocksRaycasts = false;
			GetComponent<CanvasGroup>().interactable = false;
			index = 0;
			GetComponent<Image>().sprite = ImagensTutorial[0];
		}
	}

	public void Back(){
		if(index>0){
			index-=1;
			GetComponent<Image>().sprite = ImagensTutorial[index];
		}else{ 
			GetComponent<CanvasGroup>().alpha = 0;
			GetComponent<CanvasGroup>().blocksRaycasts = false;
			GetComponent<CanvasGroup>().interactable = false;
			index = 0;
			GetComponent<Image>().sprite = ImagensTutorial[0];
		}
	}

	public void Fecha(){
		GetComponent<CanvasGroup>().alpha = 0;
		GetComponent<CanvasGroup>().blocksRaycasts = false;
		GetComponent<CanvasGroup>().interactable = false;
		index = 0;
		GetComponent<Image>().sprite = ImagensTutorial[0];
	}

	

}
