using UnityEngine;

/// <summary>
/// Plays one victory or defeat sound per level and mutes the level music.
/// </summary>
public class MusicaFase : MonoBehaviour {
	
	
	//Audios vitoria e derrota
	public AudioClip	musicaDerrota;
	public	AudioClip	musicaVitoria;
	
	//Codição para realizar a ação de vitoria e derrota
	public	bool		ganhou;
	public	bool		perdeu;
	
	//Faz uma unica ação de vitoria/derrota
	private	bool		FazUmaVez;
	
	//Referencia do hp e Gerenciado wave 
	public	float		HP;
	private QuartelGeneral_Rev0 	ReferenciaQuarte;
	private GerenciadorWaves	ScriptGerenciadorWaves;

    //Musica e efeito de fase
    public AudioSource musicasFase;

    //Efeitos sonoros em geral da fase
    public AudioSource efxFase;

    //Volume efeitos
    public float efxVolume;



    /// <summary>
    /// Overwritten by each new level's Start; it points at the latest instance.
    /// </summary>
    public static MusicaFase instance = null;

	void Start () {
		
		ScriptGerenciadorWaves = GameObject.FindWithTag ("Wave").GetComponent<GerenciadorWaves> ();

        instance = this;		
	}
	
	void Update () {
		
		//Pega o script "QuartelGeneral_Rev0" 
		if (ReferenciaQuarte == null) {
			// Re-queried only while the reference is null.
			ReferenciaQuarte = GameObject.FindWithTag ("Muro").GetComponent<QuartelGeneral_Rev0>();
		}
		
		//Pega o Hp do scrip "QuartelGeneral_Rev0"
		HP = ReferenciaQuarte.HP;
		
		//Qnd acaba as hordas e não tem nenhum inimigo vivo ativa ganhou
		if (ScriptGerenciadorWaves.HordaAtual == ScriptGerenciadorWaves.NumeroDeHordas && ScriptGerenciadorWaves.QntInimVivos == 0 && !ScriptGerenciadorWaves.NovaHorda){
			ganhou = true;
		}
		
		//Qnd hp chegar a 0 ativa o perdeu
		if(HP <= 0){
			
			perdeu = true;
			
		}
		
		//Uma unica vez determina os efeitos
		if (FazUmaVez == false) {
			
			if (perdeu) {
                musicasFase.mute = true;
				
				//Cria efeito de derrota
				AudioSource.PlayClipAtPoint(musicaDerrota, transform.position);
				
				//Desabilita o perdeu
				perdeu    = false;
				
				//Desabilita FazUmaVez
				FazUmaVez = true;

			}
			
			if (ganhou) {	

                musicasFase.mute = true;
				//Cria efeito de vitoria
				AudioSource.PlayClipAtPoint(musicaVitoria, transform.position);
				
				//Desabilita o ganhou
				ganhou    = false;
				
				//Desabilita FazuMaVez
				FazUmaVez = true;

			}
		}
				
	}

    //Toca o efeito da fase 
    public void TocaEfeito(AudioClip clip)
    {      
        efxFase.clip = clip;
        efxFase.Play();
        
    }
}
