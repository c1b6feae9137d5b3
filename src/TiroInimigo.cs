using UnityEngine;

/// <summary>
/// Enemy shot: flies leftward, damages bases tagged "Muro" and disappears on leaving the screen or
/// touching a "Limite" object.
/// </summary>
public class TiroInimigo : MonoBehaviour {

	//Configurações do tiro amarelo claro
	public float VeloTiro = 10.0f;		//Velocidade do tiro
	public float Forca = 1.0f;			//Quanto de dano o tiro faz na HP das paredes
	public AudioClip SomTiro;			//Som do tiro
	private bool Acertou;

	void Start () {
		//Tocar som do tiro
		AudioSource.PlayClipAtPoint(SomTiro, transform.position, MusicaFase.instance.efxVolume + 0.2f);



	}
	
	// Update is called once per frame
	void Update () {

		//Se o jogo não estiver pausado, tiro se move com velocidade escolhida
		if (Pause.Pausado == false) {		
			// The negated speed makes the shot travel along local -x, the opposite way to the
			// player's shots.
			transform.Translate(Vector2.right * -VeloTiro * Time.deltaTime);
			
			//Destruir tiro quando atingir limites da tela
			var screenSW = Camera.main.WorldToScreenPoint(transform.position);
			var screenNE = Camera.main.WorldToScreenPoint (Camera.main.transform.position);
			
			// The shot is removed once its screen point is more than half a screen width or height
			// from the camera's screen point, i.e. off the visible area.
			if (screenSW.x < screenNE.x - Screen.width / 2 || screenSW.x > screenNE.x + Screen.width / 2 || screenSW.y < screenNE.y - Screen.height / 2 || screenSW.y > screenNE.y + Screen.height / 2) {
				Destroy(this.gameObject);
			}
		}



	}

	//Checar quais gameObjects estão em trigger com os tiros para o cálculo de dano / remover vida quando for o caso
	void OnTriggerEnter2D(Collider2D other) {

		//Se colidir com "Muro" (qualquer base inimiga), remove força na pw da base atingida
		if (other.gameObject.tag == "Muro" && !Acertou) {
			// Enter and Stay both apply damage, so a shot spawned already overlapping a wall still
			// hits; Destroy only takes effect at frame end, so Acertou keeps the shot to one hit.
			Acertou = true;
			other.gameObject.GetComponent<QuartelGeneral_Rev0>().ExcluirHpPorTiro(Forca);
			Destroy(this.gameObject);
		}
		
		// This check is independent of the wall check, so Destroy may be called twice in one
		// callback; Unity tolerates repeated Destroy on the same object.
		if (other.gameObject.tag == "Limite") {
			Destroy(this.gameObject);
		}
		
		
	}


	
	//Checar quais gameObjects estão em trigger com os tiros para o cálculo de dano / remover vida quando for o caso
	void OnTriggerStay2D(Collider2D other) {
		
		//Se colidir com "Muro" (qualquer base inimiga), remove força na pw da base atingida
		if (other.gameObject.tag == "Muro" && !Acertou) {
			Acertou = true;
			other.gameObject.GetComponent<QuartelGeneral_Rev0>().ExcluirHpPorTiro(Forca);
			Destroy(this.gameObject);
		}
		
		if (other.gameObject.tag == "Limite") {
			Destroy(this.gameObject);
		}
		
		
	}
}
