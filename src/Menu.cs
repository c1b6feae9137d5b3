using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Scene navigation with a fade, the back-key pause toggle, and save or load calls on scene
/// changes.
/// </summary>
public class Menu : MonoBehaviour {
	
	//Paineis dos Menu Popup in game
	public	GameObject	MenuPassou;
	public	GameObject	MenuPerde;
	public	GameObject	MenuSelect;
	
	//Razão para carregar o proximo level, analise o Scripg MusicaFase
	public bool			carregando = false;
	public string		nomeFasePub;
	
	//Pega o indice da fase que o jogador está
	private int ProxFase;
	
	void Start () {
		
		//Pega os componentes e acha os paineis Popup
		MenuPassou	= GameObject.Find ("PassouFase");
		MenuPerde	= GameObject.Find ("MenuPerdeu");
		MenuSelect  = GameObject.Find ("MenuSelectNivel");
		
	}
	
	void Update () {
		
		//Botão Voltar
		if (Input.GetKeyDown(KeyCode.Escape)){
			
			//Sai das Cenas que não tem função
			if(Application.loadedLevelName == "Menu_fases" || Application.loadedLevelName == "Menu_Creditos" || Application.loadedLevelName == "Menu_Loja")
			{
				Application.LoadLevel("Menu");
			}
			
			//Caso esta cena seja uma fase e nenhum painel Popup esteja ativo ...
			if(MenuPassou != null && MenuPerde != null && MenuSelect != null && Application.loadedLevel > 4 && Application.loadedLevelName != "Zeramento" 
			   ){
			   
			// Pause only toggles when no end-of-level or level-select popup is visible, detected
			// by alpha 0.
			if (MenuPassou.GetComponent<CanvasGroup>().alpha == 0 && MenuPerde.GetComponent<CanvasGroup>().alpha  == 0  && MenuSelect.GetComponent<CanvasGroup>().alpha  == 0) {
					
					//Coloca o painel de menu de pause em um estado
					if(GameObject.Find ("MenuPause").GetComponent<CanvasGroup>().alpha == 0){
						Pause.Pausado = true;
						GameObject.Find ("MenuPause").GetComponent<CanvasGroup>().alpha				= 1;
						GameObject.Find ("MenuPause").GetComponent<CanvasGroup>().blocksRaycasts 	= true;
						GameObject.Find ("MenuPause").GetComponent<CanvasGroup>().interactable   	= true;
						
					}else {//Tira o menu de pause
						Pause.Pausado   = false;
						GameObject.Find ("MenuPause").GetComponent<CanvasGroup>().alpha				= 0;
						GameObject.Find ("MenuPause").GetComponent<CanvasGroup>().blocksRaycasts 	= false;
						GameObject.Find ("MenuPause").GetComponent<CanvasGroup>().interactable   	= false;
					}
						
				}
			}
		  }
		
		/// Carrega o level
		if (carregando) {
			carregando = false;
			StartCoroutine(CarregaComFade(nomeFasePub));
		}		
	}

	//Sai do jogo
	public void Sair(){
		Application.Quit();
	} 

	//Volta para o menu principal
	public void VoltaMenu(){
		
		// Reset timeScale so the fade's WaitForSeconds runs even when the game was frozen.
		Time.timeScale = 1;
		StartCoroutine (CarregaComFade ("Menu"));
		
		//Salva Dinheiro, pontos etc 
		GameObject.Find ("Gerenciador").GetComponent<SalvaCarrega>().SalvaProgresso ();
	}
		
	//Vai para a loja
	public void VaiLoja(){
		
		Time.timeScale = 1;
		StartCoroutine (CarregaComFade ("Menu_Loja"));
		
	}
	
	//Abre o menu de fases
	private void VaiMenuFases(){
		
		Time.timeScale = 1;
		StartCoroutine (CarregaComFade ("Menu_fases"));

			
	}
	
	//Abre os creditos
	public void VaiCreditos(){
		
		Time.timeScale = 1;
		StartCoroutine (CarregaComFade ("Menu_Creditos"));
		
	}
	
	//Abre o painel de pause
	public void AbreMenuPause(){
		Pause.Pausado   = true;
		GameObject.Find ("MenuPause").GetComponent<CanvasGroup>().alpha				= 1;
		GameObject.Find ("MenuPause").GetComponent<CanvasGroup>().blocksRaycasts 	= true;
		GameObject.Find ("MenuPause").GetComponent<CanvasGroup>().interactable   	= true;
		
	}
	
	//Carrega a fase clicada no Menu_fases
	public void CarregaFase(int Fase){

		StartCoroutine(CarregaComFade(Fase.ToString()+"_fase"));
		
		// Loading progress starts immediately, while the fade coroutine is still running.
		GameObject.Find("Gerenciador").GetComponent<SalvaCarrega>().CarregaProgresso ();		
	}
	
	public void ProximaFase(){

		//de fase a fase, pega o indice atual da fase
		for (int i = 1; i < 21; i++){
			if (Application.loadedLevelName == i.ToString()+"_fase"){
				ProxFase = i + 1;
			}
		}

		//Carrega proxima fase
		StartCoroutine(CarregaComFade(ProxFase.ToString()+"_fase"));	
		
		GameObject.Find("Gerenciador").GetComponent<SalvaCarrega>().CarregaProgresso ();
	}
	
	//Restart a codigo	
	public void Restart(){
		Time.timeScale = 1;
		StartCoroutine (CarregaComFade (Application.loadedLevelName));
	}
	
	//ok das cenas
	public void OKdoComeco(){
		Pause.Pausado = false;
		gameObject.GetComponent<CanvasGroup>().alpha			= 0;
		gameObject.GetComponent<CanvasGroup>().blocksRaycasts 	= false;
		gameObject.GetComponent<CanvasGroup>().interactable   	= false;
		
		// Ray input for towers and the cannon stays blocked until the opening panel is dismissed.
		RayCastMelhoriasTorres.LiberaRay = true;
		RayCastCanhao.LiberaRay = true;
	}
	
	public void LiberarTodasFases()
	{
		for(int i = 0; i < GerenciadorFases.instance.FaseLiberada.Length; i++)
		{
			GerenciadorFases.instance.FaseLiberada[i] = true;	
				
		}
		// FasesBloquiadas is called after every flag is set, so it sees them all unlocked.
		GerenciadorFases.instance.FasesBloquiadas();
	}
	
	//Final do Jogo
	public void Zeramento(){
		Pause.Pausado = false;
		Time.timeScale = 1;
		
		StartCoroutine (CarregaComFade ("Zeramento"));
		
		GameObject.Find("Gerenciador").GetComponent<SalvaCarrega>().CarregaProgresso ();
	}
	
	//Ultimo msg tela Zeramento
	public void ZeraCanhao(){
		
		// Replaces the static upgrade and purchase arrays with fresh ones of ten zero or false
		// entries.
		Pontos.UpgradeCP 	   = new int[10];
		Pontos.Compras 		   = new bool[10];	

	}
	
	public  void AbreJogoPago(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.WelnoTia.LaserDefense");
	}
	
	public  void AbreFace(){
		Application.OpenURL("https://www.facebook.com/welnotia?fref=ts");
	}
	public void AbreDragonRings()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.WelnoTia.DragonRings");
	}
	
	//Carrega cena com fade
	IEnumerator CarregaComFade(string _NomeFase){
		
		// The fade duration is the inverse of the speed: a fadeSpeed of 2 waits 0.5 seconds.
		Time.timeScale = 1;
		
		GameObject.Find ("System").GetComponent<FadeLoadLevel> ().BeginFade (1);
		
		float	 	 fadeTime = 1f / GameObject.Find ("System").GetComponent<FadeLoadLevel> ().fadeSpeed;
		yield return new WaitForSeconds (fadeTime);
		
		// Requires a GameObject named "System" with FadeLoadLevel in the current scene.
		Application.LoadLevel (_NomeFase);
		
	}
	
	public void CarregaQqrCena(string _NomeCena){
		
		Pause.Pausado = false;
		Time.timeScale = 1;
		
		StartCoroutine (CarregaComFade (_NomeCena));
		
		GameObject.Find("Gerenciador").GetComponent<SalvaCarrega>().CarregaProgresso ();
		
	}
}
