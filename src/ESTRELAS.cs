using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Star panel of the stage clear ("Canvas/PassouFase/Estrelas"): shows the stars recorded for this
/// stage at the chosen difficulty. imagem[n] is the sprite for n stars.
/// </summary>
public class ESTRELAS : MonoBehaviour {

	public Sprite[] imagem;

	public void CalculaEstrelas(){
		// Stage N is build index N+4, so index 0 is stage 1, as menuSelectLevel counts.
		int indexFase = Application.loadedLevel - 5;
		int estrelas = GerenciadorFases.instance.NEstrelas[indexFase];
		switch(GameObject.Find("Gerenciador").GetComponent<Gerenciador>().dificuldade)
		{
			case Gerenciador.DificuldadeEscolhida.hard:
				estrelas = GerenciadorFases.instance.NEstrelasHard[indexFase];
				break;
			case Gerenciador.DificuldadeEscolhida.nightmare:
				estrelas = GerenciadorFases.instance.NEstrelasNigthmare[indexFase];
				break;
		}
		GetComponent<Image>().sprite = imagem[estrelas];
	}
}
