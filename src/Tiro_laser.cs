using UnityEngine;

/// <summary>
/// Short-lived laser segment: it never moves, expires after duracao seconds and damages the first
/// enemy it overlaps.
/// </summary>
public class Tiro_laser : MonoBehaviour {

	//Configurações do tiro laser
	public GameObject explosao;
	public float DeslocExp = 0;
	public float forca = 1.0f;
	public float duracao = 0.3f;
	// Destroy waits for the frame's end and the engine sends Exit on it, so Acertou keeps the laser to one hit.
	private bool Acertou;


	// Use this for initialization
	void Start () {
	
	}

	
	// Update is called once per frame
	void Update () {
	
		//Se o jogo não está pausado, duração é reduzida com o tempo e, quando ela chega a 0, tiro é destruído
		if(Pause.Pausado==false)
		{
			// The countdown is frozen while paused, so a 0.3 s laser stays on screen through a
			// pause.
			duracao -= Time.deltaTime;

			if(duracao<0){
			
				Destroy(this.gameObject);
			
			}
		}
	}

	//Checar quais gameObjects estão em trigger com o tiro do laser para o cálculo de dano / remover vida quando for o caso
	void OnTriggerEnter2D (Collider2D other){
		//Checar se está colidindo com inimigo, se sim, aplica o dano no inimigo
		if(other.CompareTag("Inimigo") && !Acertou){
			Acertou = true;
			// Objects tagged "Inimigo" must have InimigosHP. The explosion is offset along world x
			// by DeslocExp, e.g. 0.5 puts it half a unit to the right.
			other.gameObject.GetComponent<InimigosHP>().ExcluirHP(forca);
			if(explosao!=null)
			{
				Instantiate(explosao,transform.position + (Vector3.right * DeslocExp), explosao.transform.rotation);
			}
			Destroy(this.gameObject);
		}


	}


		
	//Checar quais gameObjects estão em trigger com o tiro laser para o cálculo de dano / remover vida quando for o caso
	void OnTriggerStay2D (Collider2D other){

		if(other.CompareTag("Inimigo") && !Acertou){
			Acertou = true;
			other.gameObject.GetComponent<InimigosHP>().ExcluirHP(forca);	
			if(explosao!=null)
			{
				Instantiate(explosao,transform.position + (Vector3.right * DeslocExp), explosao.transform.rotation);
			}
			Destroy(this.gameObject);
		}

	}

	//Checar quais gameObjects estão em trigger com o tiro do laser para o cálculo de dano / remover vida quando for o caso
	void OnTriggerExit2D (Collider2D other){
		
		if(other.gameObject.tag=="Inimigo" && !Acertou){

			other.gameObject.GetComponent<InimigosHP>().ExcluirHP(forca);
			
			Destroy(this.gameObject);

		}
		//Checar se está colidindo com o limite da tela de jogo, se sim, elimina tiro
		if(other.gameObject.tag=="Limite"){
			Destroy(this.gameObject);
		}
		
	}
}
