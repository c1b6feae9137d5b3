using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MenuPause : MonoBehaviour {
	
	//Controla a barra do Volume e o CanvasGroup do menu
	public float			VolumeMusicas;
	public Scrollbar		ScrollMusica;
	public CanvasGroup 		menucanvas;
	
   //Controla os botão bot. Sons
    public Sprite BotComMusica;
    public Sprite BotSemMusica;
	public GameObject BotaoAudio;

    //Controle o botão do audio entre fases
    public static bool ComMusica = true;

	void Start () {
		
        if (ComMusica == true)
        {
            BotaoAudio.GetComponent<Image>().sprite = BotComMusica;
        }
        else
        {
            BotaoAudio.GetComponent<Image>().sprite = BotSemMusica;
        }
		
	}
	
	//Continua o jogo
	public void	Resume () {

		menucanvas.alpha = 0;
		menucanvas.blocksRaycasts = false;
		menucanvas.interactable = false;
		Pause.Pausado = false;
		
	}
	
	//Restart level
	public void Restart () {
		Time.timeScale = 1;
		
		StartCoroutine (CarregaComFade (Application.loadedLevelName));
		
	}
	
	//Desabilita pause e vai para o Menu_fases
	public void	VoltaMenu () {

		Time.timeScale = 1;	
		StartCoroutine (CarregaComFade ("Menu_fases"));
		
		GameObject.Find("Gerenciador").GetComponent<SalvaCarrega>().CarregaProgresso ();
	}
	
	//Botão musica ligado/desligado 
	public void funcaoAudio(){

        if (ComMusica == true){
            BotaoAudio.GetComponent<Image>().sprite = BotSemMusica;
            // Mutes through the global listener volume, so every source, music and effects, goes
            // silent.
            AudioListener.volume = 0; //Mute 
            ComMusica = false;
            
        }else{
            BotaoAudio.GetComponent<Image>().sprite = BotComMusica;
            AudioListener.volume = 1; //Desmute 
            ComMusica = true;
        }
    }

	
	//Carrega cena com fade
	IEnumerator CarregaComFade(string _NomeFase){
		
		Time.timeScale = 1;
		
		// Here BeginFade itself returns the wait time, unlike Menu, which derives it from
		// fadeSpeed.
		float	 	 fadeTime = GameObject.Find ("System").GetComponent<FadeLoadLevel> ().BeginFade (1);
		yield return new WaitForSeconds (fadeTime);
		
		Application.LoadLevel (_NomeFase);
		
	}
}
