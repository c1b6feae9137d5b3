/*
 * Keeps per-level unlock flags and star counts for three difficulties in a singleton set in Awake.
 * On the level-menu scene it paints each "FaseN" button from them. Level 1 is unlocked from Awake
 * on.
 */
using UnityEngine;
using UnityEngine.UI;

public class GerenciadorFases : MonoBehaviour {
	
	public static GerenciadorFases instance;
	public int index;
	public Sprite[] imagem;
	public bool[] FaseLiberada = new bool[100];
	public int[] NEstrelas = new int[100];
	public int[] NEstrelasHard = new int[100];
	public int[] NEstrelasNigthmare = new int[100];
	
	
	void Awake () {

		instance = this;
		FaseLiberada[0]=true;

	}
	public void FasesBloquiadas()
	{
		// Runs only in "Menu_fases". Button i+1 reads FaseLiberada[i], and buttons absent from the
		// scene are skipped.
		if(Application.loadedLevelName.Equals("Menu_fases"))
		{
			FaseLiberada[0] = true;				
			for(int i =0; i < FaseLiberada.Length; i++)
			{			
				int index = i + 1;
					if(GameObject.Find("Fase" + index) != null){
						// Locked levels get a disabled button, black text and hidden stars. An
						// unlocked level whose next level is also unlocked gets green text and the
						// normal-difficulty sprite imagem[NEstrelas[i]], so imagem needs entries 0
						// to 3. The newest unlocked level gets red text and no stars.
						if(FaseLiberada[i] == false){					
							GameObject.Find("Fase"+index).GetComponent<UnityEngine.UI.Button>().interactable = false;
							GameObject.Find("Fase"+index + "/Text").GetComponent<Text>().color = Color.black;
							if(GameObject.Find("Fase"+index + "/Estrelas") != null)	{
						GameObject.Find("Fase"+ index + "/Estrelas").GetComponent<UnityEngine.UI.Image>().color = new Color(0,0,0,0);
					}				
				}
				
				if(FaseLiberada[i] == true && FaseLiberada[i+1] == true){
					GameObject.Find("Fase"+index).GetComponent<UnityEngine.UI.Button>().interactable = true;
					GameObject.Find("Fase"+index + "/Text").GetComponent<Text>().color = Color.green;
					if(GameObject.Find("Fase"+index + "/Estrelas") != null){
						GameObject.Find("Fase"+index + "/Estrelas").GetComponent<UnityEngine.UI.Image>().sprite = imagem[NEstrelas[i]];					
						GameObject.Find("Fase"+index + "/Estrelas").GetComponent<UnityEngine.UI.Image>().color = Color.white;
					}
				}
				
				if(FaseLiberada[i] == true && FaseLiberada[i+1] == false){
					GameObject.Find("Fase"+index).GetComponent<UnityEngine.UI.Button>().interactable = true;
					GameObject.Find("Fase"+index + "/Text").GetComponent<Text>().color = Color.red;
					
					if(GameObject.Find("Fase"+index + "/Estrelas") != null){	
						GameObject.Find("Fase"+ index + "/Estrelas").GetComponent<UnityEngine.UI.Image>().color = new Color(0,0,0,0);
					}					
				}	
			}
		}
	}
	}
	
	public void LiberarTodasFases()
	{
		// Unlocks all 100 entries, then repaints the menu buttons.
		for(int i = 0; i <FaseLiberada.Length; i++)
		{
			FaseLiberada[i] = true;
		}
		
		FasesBloquiadas();
	}
}
