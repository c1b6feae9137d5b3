using UnityEngine;

/// <summary>
/// Stun shot: deals no damage, only freezes the first enemy it touches for TempoParalisa seconds.
/// </summary>
public class TiroParalisa : MonoBehaviour {
	
	//Variáveis de controle do tamanho da tela (para destruição do tiro depois de sair da tela)
	private Vector3 screenSW;
	private Vector3 screenNE;
	
	//Configurações do tiro laser
	public float VeloTiro = 10.0f;			//Velocidade do tiro
	public float TempoParalisa = 1.0f;		//Tempo em que o inimigo é paralisado
	public AudioClip SomTiro;				//Som do laser ao ser disparado
	
	void Start () {
		//Tocar som do tiro
		AudioSource.PlayClipAtPoint(SomTiro, transform.position);
	}
	
	// Update is called once per frame
	void Update () {
		
		//Se o jogo não estiver pausado, tiro se move com velocidade escolhida
		if (Pause.Pausado == false) {		
			// Moves along local +x, the player's firing direction; nothing moves while
			// Pause.Pausado is set.
			transform.Translate(Vector2.right * VeloTiro * Time.deltaTime);
			
			//Destruir tiro quando atingir limites da tela
			var screenSW = Camera.main.WorldToScreenPoint(transform.position);
			var screenNE = Camera.main.WorldToScreenPoint (Camera.main.transform.position);
			
			// Same off-screen rule as the other shots: half a screen width or height away from the
			// camera's screen position.
			if (screenSW.x < screenNE.x - Screen.width / 2 || screenSW.x > screenNE.x + Screen.width / 2 || screenSW.y < screenNE.y - Screen.height / 2 || screenSW.y > screenNE.y + Screen.height / 2) {
				Destroy(this.gameObject);
			}
		}
		
	}
	
	//Checar quais gameObjects estão em trigger com o tiro para paralisar o inimigo quando for o caso
	void OnTriggerEnter2D(Collider2D other) {
		
		//Checar se está colidindo com inimigo, se sim, paralisa o inimigo
		if (other.gameObject.tag == "Inimigo") {
			// Every object tagged "Inimigo" must carry IA_Inimigo, otherwise this throws a
			// NullReferenceException.
			other.gameObject.GetComponent<IA_Inimigo>().Paralisa(TempoParalisa);
			Destroy (this.gameObject);
		}
		
		//Checar se está colidindo com o limite da tela de jogo, se sim, elimina tiro
		if (other.gameObject.tag == "Limite") {
			Destroy (this.gameObject);
		}
	}
}
