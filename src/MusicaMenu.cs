using UnityEngine;

/// <summary>
/// Menu music singleton kept across menu scenes and removed on entering a level.
/// </summary>
public class MusicaMenu : MonoBehaviour {

	public static MusicaMenu Musica;
	
	//Guarda o indice da fase atual
	public int NumFase;
	
	void Awake () {
		
		//Faz o audio n destruir entre os levels
		if(Musica == null){
			
			DontDestroyOnLoad(this.gameObject);
			
			Musica = this;
		}else if (Musica != this){
			
			Destroy(this.gameObject);
			
		}		
		
	}

	void OnLevelWasLoaded () {
		
		NumFase = 0;
		
		//Toca aqui destroi independente do Menu atual
		while(NumFase <= 20){
			if (Application.loadedLevelName.Equals (NumFase.ToString() + "_fase")) {
				Destroy (this.gameObject);
			}
			NumFase ++;
		}
		
		//Destroi tbm no Sandbox
		if (Application.loadedLevelName.Equals ("TesteTower")) {
			Destroy (this.gameObject);
		}
				
	}
	
}
