/*
 * Runs one level's session. Start resets the shared score, shows the level-select menu, pauses
 * play and spawns the cannon, wall and dialog. Kills are then counted as they arrive. When the
 * last wave is cleared, PassaDeFase scores crystals and stars, unlocks the next level, saves,
 * reports achievements and opens the result menu before an ad. GameOver shows the loss menu and an
 * ad the same way. Level records live in the GerenciadorFases singleton and the pause state in the
 * static Pause.Pausado.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using System;

public class Gerenciador : MonoBehaviour 
{	
	public enum DificuldadeEscolhida
	{
		normal,
		hard,
		nightmare
	};
	public GameObject dialogoObj;
	/// <summary>
	/// Static, so the setting outlives a scene; when true, ChamaPropaganda shows no ad of either
	/// kind.
	/// </summary>
	public static bool no_ads=false;
	public GameObject[] Canhao;
	public GameObject[] Muro;
	public int NumeroCanhao;
	public int NumeroMuro;
	public int ContaDestruidos=0;
	int numEstrelas=0;
	public static int NivelLiberado=1;
	public int NivelAtual=1;
	public int PontoCristais=0;
	public GameObject MenuPassou;
	Text txtCristais;
	private int LiberarProxFase;
	private int indexFaseAtual;
	public bool ChamouPropaganda=false;
	public float ContadorTempoProp=0;
	public int numProp=-1;
	public bool ApareceTela=false;
	public GUIStyle btnSair; 
	public GUIStyle btnDownload; 
	public GUISkin marinadandoCu; 
	public GameObject painelPropInterna;
	public GameObject canvasRef;	
	public int numIngAr=0;
	public int numIngTerr=0;
	public DificuldadeEscolhida dificuldade;
	
	void Start()
	{	
		Pontos.Dinheiro = 0;
		Pontos.PontosFase = 0;		
		MenuPassou = GameObject.Find("PassouFase");
		GameObject.Find("MenuSelectNivel").GetComponent<CanvasGroup>().alpha = 1;
		GameObject.Find("MenuSelectNivel").GetComponent<CanvasGroup>().blocksRaycasts = true;
		GameObject.Find("MenuSelectNivel").GetComponent<CanvasGroup>().interactable = true;		
		GameObject.Find("PassouFase").GetComponent<CanvasGroup>().alpha = 0;
		GameObject.Find("PassouFase").GetComponent<CanvasGroup>().interactable = false;
		GameObject.Find("PassouFase").GetComponent<CanvasGroup>().blocksRaycasts = false;
		NivelAtual = 1;
		PausaJogo(true);		
		// The cannon prefab is picked by Pontos.UpgradeCP[0], so Canhao needs an entry for each
		// value that index can take; cannon and wall both spawn at (-4, 0, 0).
		Instantiate(Canhao[Pontos.UpgradeCP[0]], new Vector3( -4, 0, 0), Canhao[0].transform.rotation);
		Instantiate(Muro[0], new Vector3( -4, 0, 0), Muro[0].transform.rotation);
		
		Instantiate (dialogoObj, dialogoObj.transform.position, dialogoObj.transform.rotation);
		
		
		
	}
	public void SomaDestruidos(bool _terr)
	{		
		ContaDestruidos++;
		// Every 20 kills raise NivelAtual by one and restart the count, so from 1 the 20th kill
		// gives level 2 and the 40th level 3; the static NivelLiberado is then raised to match.
		if(ContaDestruidos >= 20){
			NivelAtual++;
			ContaDestruidos = 0;			
		}
		
		if(NivelAtual > NivelLiberado){
			NivelLiberado = NivelAtual;
		}
		if(_terr){
			numIngTerr++;
		}else{
			numIngAr++;
		}
	}
		
	public void PausaJogo(bool pauseStatus)
	{
		Pause.Pausado = pauseStatus;		
	}
	
	public void PassaDeFase()
	{		
		StartCoroutine(PassouAFase());
	}
	
	IEnumerator PassouAFase()
	{
		// Turns off both raycast flags and closes the cannon upgrade menu before scoring starts.
		RayCastMelhoriasTorres.LiberaRay = false;
		RayCastCanhao.LiberaRay = false;
		GameObject.Find("EvoluiCanhaoP").GetComponent<RayCastCanhao>().FechaMenu();
		// Crystals are Dinheiro*0.01 + PontosFase*0.002 + wall HP*0.02*NivelAtual, truncated to
		// int. For example, Dinheiro 500, PontosFase 1000, HP 100 and level 2 give 5 + 2 + 4 = 11.
		PontoCristais = (int)(Pontos.Dinheiro * 0.01f + Pontos.PontosFase * 0.002f + GameObject.FindWithTag("Muro").GetComponent<QuartelGeneral_Rev0>().HP*0.02f * NivelAtual);		
		txtCristais = GameObject.Find("TextoPontosPassou").GetComponent<Text>();		
		txtCristais.text = "+" +PontoCristais;
		GameObject.Find("Dinheiro").GetComponent<Pontos>().SomaCristais(PontoCristais);
		float HP = GameObject.FindGameObjectWithTag("Muro").GetComponent<QuartelGeneral_Rev0>().HP;
		float HP_max = GameObject.FindGameObjectWithTag("Muro").GetComponent<QuartelGeneral_Rev0>().HP_max;
		
		// Scene names "1_fase" to "20_fase" map to indexes 0 to 19; under any other name
		// indexFaseAtual keeps its previous value.
		for (int i = 1; i <= 20; i++) {	
			if(Application.loadedLevelName == "" + i + "_fase"){
				indexFaseAtual = i-1;
			}
		}

		// Finishing "3_fase" gives index 2 and sets FaseLiberada[3], unlocking the fourth level.
		LiberarProxFase = indexFaseAtual + 1;
		GerenciadorFases.instance.FaseLiberada[LiberarProxFase] = true;
		
		// Stars come from the remaining share of wall HP: full gives 3, at least 75% gives 2, at
		// least 50% gives 1, and below that numEstrelas keeps its old value. For example, 80 of
		// 100 HP gives 2.
		if(HP/HP_max == 1)
			numEstrelas = 3;
		else
			if(HP/HP_max >= 0.75f){
				numEstrelas = 2;
			}else
				if(HP/HP_max >= 0.50f){
					numEstrelas = 1;
				}
		// Each difficulty has its own star table, and only a better result overwrites the stored
		// count.
		switch(dificuldade)
		{
			case DificuldadeEscolhida.normal:
				if(numEstrelas > GerenciadorFases.instance.NEstrelas[indexFaseAtual]){
					GerenciadorFases.instance.NEstrelas[indexFaseAtual] = numEstrelas;
				}
			  	break;
			case DificuldadeEscolhida.hard:
				if(numEstrelas > GerenciadorFases.instance.NEstrelasHard[indexFaseAtual]){
					GerenciadorFases.instance.NEstrelasHard[indexFaseAtual] = numEstrelas;
				}
				break;
			case DificuldadeEscolhida.nightmare:
				if(numEstrelas > GerenciadorFases.instance.NEstrelasNigthmare[indexFaseAtual]){
					GerenciadorFases.instance.NEstrelasNigthmare[indexFaseAtual] = numEstrelas;
				}
				break;
    		
    	}
		
		// The star display, SalvaProgresso and b_salva run after the tables change, so they see
		// the new values.
		GameObject.Find("Canvas/PassouFase/Estrelas").GetComponent<ESTRELAS>().CalculaEstrelas();		
		GetComponent<SalvaCarrega>().SalvaProgresso();
		GP_holder.instance.b_salva();
		
		SystemJogo.instance.mLoadedTime= DateTime.Now;
		PausaJogo(true);
		
		CheckAchievements();
		
		// The result menu appears 2.5 seconds after scoring, and the ad 0.3 seconds after the
		// menu.
		yield return new WaitForSeconds(2.5f);
		MenuPassou.GetComponent<CanvasGroup>().alpha = 1;		
		MenuPassou.GetComponent<CanvasGroup>().interactable = true;
		MenuPassou.GetComponent<CanvasGroup>().blocksRaycasts = true;	
		yield return new WaitForSeconds(0.3f);	
		ChamaPropaganda();
	}
	
	/// <summary>
	/// ignoreParentGroups keeps the loss menu's own alpha and interaction settings even if a parent
	/// CanvasGroup turns them off.
	/// </summary>
	public void GameOver()
	{
		Pause.Pausado = true;
		GameObject.Find("MenuPerdeu").GetComponent<CanvasGroup>().alpha =1;
		GameObject.Find("MenuPerdeu").GetComponent<CanvasGroup>().blocksRaycasts = true;
		GameObject.Find("MenuPerdeu").GetComponent<CanvasGroup>().interactable = true;
		GameObject.Find("MenuPerdeu").GetComponent<CanvasGroup>().ignoreParentGroups = true;
		
		ChamaPropaganda();
	}
	
	public void AumentaNivel()
	{
		if(NivelAtual < NivelLiberado){
			NivelAtual++;		
		}
	}
	
	public void DiminuiNivel()
	{
		if(NivelAtual > 1){
			NivelAtual--;		
		}
	}
	
	Rect janelaPropaganda = new Rect(0,0,Screen.width, Screen.height);	
	
	public void ChamaPropaganda()
	{		
		// With int bounds the upper one is excluded, so numProp is 0 to 5. A 0 shows the internal
		// panel and 1 to 5 show a Unity Ads ad.
		numProp = UnityEngine.Random.Range(0, 6);
		if(!no_ads){
			switch(numProp){
				
			case 0:
				ChamaPropagandaInterna();
			break;
			case 1:
				ChamaPropagandaUnityAds();
			break;
			case 2:
				ChamaPropagandaUnityAds();
			break;
			default:
				ChamaPropagandaUnityAds();
			break;
			}
			
			// When ChamouPropaganda is set, the internal panel appears as well as whatever the
			// switch chose.
			if(ChamouPropaganda){			
				ChamaPropagandaInterna();
			}
		}		
	}
	
	public void ChamaPropagandaUnityAds()
	{
		var options = new ShowOptions{resultCallback = HandleShowResult};		
        Advertisement.Show(null, options);
	}
		
	void HandleShowResult(ShowResult result)
	{
		Debug.Log(result.ToString());
		// On a failed ad, Range(0, 2) yields 0 or 1, so the internal panel replaces it about half
		// the time; finished or skipped ads lead to nothing more.
		if (result == ShowResult.Failed){			
            numProp = UnityEngine.Random.Range(0, 2);
			if(numProp==1){
				ChamaPropagandaInterna();
			}
		}
	}
	
	public void ChamaPropagandaInterna()
	{		
		// The panel goes under the object named "Canvas", and a zero offsetMax puts its
		// upper-right corner on its upper-right anchor.
		canvasRef = GameObject.Find("Canvas");
		GameObject PainelInstanciado = Instantiate(painelPropInterna, painelPropInterna.transform.position, painelPropInterna.transform.rotation) as GameObject;		
		PainelInstanciado.transform.SetParent(canvasRef.transform);
		PainelInstanciado.GetComponent<RectTransform>().offsetMax = new Vector2(0,0);
	}
	
	public void CheckAchievements()
	{
		
		// Every clear adds one step to the walls achievement, and nightmare clears also step the
		// nightmare one.
		GooglePlayGames.PlayGamesPlatform.Instance.IncrementAchievement(achievement_powerful_walls, 1, (bool success) => {});
		if(dificuldade == DificuldadeEscolhida.nightmare)
		{
			GooglePlayGames.PlayGamesPlatform.Instance.IncrementAchievement(achievement_nightmare, 1, (bool success) => {});
		}
		if(Application.loadedLevelName == "20_fase")
		{
			Social.ReportProgress(achievement_the_end, 100.0, (bool success) => {});
		}
		GooglePlayGames.PlayGamesPlatform.Instance.IncrementAchievement(achievement_destroyer_of_tanks, numIngTerr, (bool success) => {});
		GooglePlayGames.PlayGamesPlatform.Instance.IncrementAchievement(achievement_destroyer_of_ships, numIngAr, (bool success) => {});
		
		// With 20 levels per table and at most 3 stars each, the sum tops out at 180, the last
		// threshold.
		int starCount = SumArray(GerenciadorFases.instance.NEstrelas) + SumArray(GerenciadorFases.instance.NEstrelasHard) + SumArray(GerenciadorFases.instance.NEstrelasNigthmare);
		if(starCount>=60)
		{
			Social.ReportProgress(achievement_nice_gamer, 100.0, (bool success) => {});
		}
		if(starCount>=120)
		{
			Social.ReportProgress(achievement_great_gamer, 100.0, (bool success) => {});
		}
		if(starCount>=180)
		{
			Social.ReportProgress(achievement_master_gamer, 100.0, (bool success) => {});
		}	
		
		Social.ReportScore (PontoCristais, leaderboard_max_score, (bool success) => {});
		
	}
	
	/// <summary>
	/// Reads indexes 0 to 19 only, so the array needs at least 20 entries; the star tables have
	/// 100.
	/// </summary>
	public int SumArray(int[] toBeSummed)
	{
	  int sum = 0;
	  for(int i = 0; i<20; i++)
	  {
	  		sum += toBeSummed[i];
	  }
	  return sum;
	}
	
	// Achievement IDs
	private string achievement_nice_gamer = "ACHIEVEMENT_NICE_GAMER_ID";
	private string achievement_great_gamer = "ACHIEVEMENT_GREAT_GAMER_ID";
	private string achievement_master_gamer = "ACHIEVEMENT_MASTER_GAMER_ID";
	private string achievement_destroyer_of_tanks = "ACHIEVEMENT_DESTROYER_OF_TANKS_ID";
	private string achievement_destroyer_of_ships = "ACHIEVEMENT_DESTROYER_OF_SHIPS_ID";
	private string achievement_nightmare = "ACHIEVEMENT_NIGHTMARE_ID";
	private string achievement_powerful_walls = "ACHIEVEMENT_POWERFUL_WALLS_ID";
	private string achievement_the_end = "ACHIEVEMENT_THE_END_ID";
	// Leaderboard IDs
	private string leaderboard_max_score = "LEADERBOARD_MAX_SCORE_ID";
}
