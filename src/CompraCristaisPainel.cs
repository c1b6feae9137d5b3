/*
 * Shows or hides a panel through its CanvasGroup and passes a chosen id to the in-app purchaser
 * singleton.
 */
using UnityEngine;

public class CompraCristaisPainel : MonoBehaviour {

    private CanvasGroup canvasG;

    // Use this for initialization
    void Start () {
        // AbrePainel and FechaPainel need this cached reference, so they must run only after
        // Start.
        canvasG = GetComponent<CanvasGroup>();
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void FechaPainel() {
        // The panel stays active but becomes invisible and lets clicks pass through.
        canvasG.alpha = 0f;
        canvasG.blocksRaycasts = false;
        canvasG.interactable = false;
    }

    public void AbrePainel() {
        canvasG.alpha = 1f;
        canvasG.blocksRaycasts = true;
        canvasG.interactable = true;
    }

    public void CompraCristais(string id) {
        InAppPurchaserLD.instance.CompraMaisCristais(id);
        
    }
}
