using UnityEngine;

/// <summary>
/// Plain player shot: flies along its own +x, damages the first enemy it touches and is gone.
/// </summary>
public class Tiro : MonoBehaviour {

	public float VeloTiro = 10.0f;		//Velocidade do tiro
	public float Forca = 1.0f;			//Quanto de dano o tiro faz na HP do inimigo
	private bool Acertou;

	void Update () {

		if (Pause.Pausado == false) {
			transform.Translate(Vector2.right * VeloTiro * Time.deltaTime);

			//Destruir tiro quando atingir limites da tela
			var screenSW = Camera.main.WorldToScreenPoint(transform.position);
			var screenNE = Camera.main.WorldToScreenPoint(Camera.main.transform.position);

			if (screenSW.x < screenNE.x - Screen.width / 2 || screenSW.x > screenNE.x + Screen.width / 2 || screenSW.y < screenNE.y - Screen.height / 2 || screenSW.y > screenNE.y + Screen.height / 2) {
				Destroy(this.gameObject);
			}
		}
	}

	void OnTriggerEnter2D(Collider2D other) {

		// Destroy waits for the frame's end, so Acertou keeps a second enemy from being hit.
		if (other.gameObject.tag == "Inimigo" && !Acertou) {
			Acertou = true;
			other.gameObject.GetComponent<InimigosHP>().ExcluirHP(Forca);
			Destroy(this.gameObject);
		}

		if (other.gameObject.tag == "Limite") {
			Destroy(this.gameObject);
		}
	}
}
