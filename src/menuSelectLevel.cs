/*
 * Drives a difficulty picker for a stage. Start shows the stage number taken from the loaded scene
 * index. The Normal, Hard and Nigthmare handlers write the chosen tier's level, wave settings and
 * difficulty into the Gerenciador and wave manager objects, then highlight the matching button.
 * NivelMais and NivelMenos pass level changes on to Gerenciador.
 */
using UnityEngine;
using UnityEngine.UI;

public class menuSelectLevel : MonoBehaviour {

	public Text txt;
	private int NumFase;
	public GameObject butNormal;
	public GameObject butHard;
	public GameObject butNigthmare;
	public Sprite sprNormal1,sprNormal2,sprHard1,sprHard2,sprNigthmare1,sprNigthmare2;
	/// <summary>
	/// The values 0, 1 and 2 select the Normal, Hard and Nigthmare highlighting in UpdateLevel; any
	/// other value leaves the buttons as they are.
	/// </summary>
	private int indexNivel = 0;
	
	// Use this for initialization
	void Start () {
		// Stage numbers follow the build index minus four, so the scene at index 5 shows STAGE 1.
		NumFase = Application.loadedLevel - 4;
		txt.text = "STAGE "+NumFase;
		UpdateLevel();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void UpdateLevel(){
		// The selected button gets its second sprite and a scale of 1.2, and the other two get
		// their first sprite and a scale of 1.
		switch (indexNivel){
		case 0:
			butNormal.GetComponent<Image>().sprite = sprNormal2;
			butHard.GetComponent<Image>().sprite = sprHard1;
			butNigthmare.GetComponent<Image>().sprite = sprNigthmare1;
			butNormal.GetComponent<RectTransform>().localScale = new Vector3(1.2f,1.2f,1);
			butHard.GetComponent<RectTransform>().localScale = new Vector3(1,1,1);
			butNigthmare.GetComponent<RectTransform>().localScale = new Vector3(1,1,1);
			break;
		case 1:
			butNormal.GetComponent<Image>().sprite = sprNormal1;
			butHard.GetComponent<Image>().sprite = sprHard2;
			butNigthmare.GetComponent<Image>().sprite = sprNigthmare1;
			butNormal.GetComponent<RectTransform>().localScale = new Vector3(1,1,1);
			butHard.GetComponent<RectTransform>().localScale = new Vector3(1.2f,1.2f,1);
			butNigthmare.GetComponent<RectTransform>().localScale = new Vector3(1,1,1);
			break;
		case 2:
			butNormal.GetComponent<Image>().sprite = sprNormal1;
			butHard.GetComponent<Image>().sprite = sprHard1;
			butNigthmare.GetComponent<Image>().sprite = sprNigthmare2;
			butNormal.GetComponent<RectTransform>().localScale = new Vector3(1,1,1);
			butHard.GetComponent<RectTransform>().localScale = new Vector3(1,1,1);
			butNigthmare.GetComponent<RectTransform>().localScale = new Vector3(1.2f,1.2f,1);
			break;
		}
	}

	public void NivelMais(){
		// Time scale is put back to 1 before Gerenciador changes the level.
		Time.timeScale = 1;
		GameObject.Find("Gerenciador").GetComponent<Gerenciador>().AumentaNivel();
	}
	public void NivelMenos(){
		Time.timeScale = 1;
		GameObject.Find("Gerenciador").GetComponent<Gerenciador>().DiminuiNivel();
	}
	public void Normal(){
		// Tier settings: Normal sets NivelAtual 1, NumMaxInimigos 30 and QntInimHorda 5; Hard uses
		// 3, 40 and 7; Nigthmare uses 6, 50 and 10. Each lookup finds its object by name or tag at
		// call time.
		GameObject.Find("Gerenciador").GetComponent<Gerenciador>().NivelAtual = 1;
		GameObject.FindWithTag("Wave").GetComponent<GerenciadorWaves>().NumMaxInimigos = 30;
		GameObject.FindWithTag("Wave").GetComponent<GerenciadorWaves>().QntInimHorda = 5;
		GameObject.Find("Gerenciador").GetComponent<Gerenciador>().dificuldade = Gerenciador.DificuldadeEscolhida.normal;
		indexNivel = 0;
		UpdateLevel();
	}
	public void Hard(){
		GameObject.Find("Gerenciador").GetComponent<Gerenciador>().NivelAtual = 3;
		GameObject.FindWithTag("Wave").GetComponent<GerenciadorWaves>().NumMaxInimigos = 40;
		GameObject.FindWithTag("Wave").GetComponent<GerenciadorWaves>().QntInimHorda = 7;
		GameObject.Find("Gerenciador").GetComponent<Gerenciador>().dificuldade = Gerenciador.DificuldadeEscolhida.hard;
		indexNivel = 1;
		UpdateLevel();
	}
	public void Nigthmare(){
		GameObject.Find("Gerenciador").GetComponent<Gerenciador>().NivelAtual = 6;
		GameObject.FindWithTag("Wave").GetComponent<GerenciadorWaves>().NumMaxInimigos = 50;
		GameObject.FindWithTag("Wave").GetComponent<GerenciadorWaves>().QntInimHorda = 10;
		GameObject.Find("Gerenciador").GetComponent<Gerenciador>().dificuldade = Gerenciador.DificuldadeEscolhida.nightmare;
		indexNivel = 2;
		UpdateLevel();
	}
}
