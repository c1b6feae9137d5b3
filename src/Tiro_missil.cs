using UnityEngine;

/// <summary>
/// Homing missile: locks onto the first enemy found within Alcance, then turns toward it every
/// frame while flying forward.
/// </summary>
public class Tiro_missil : MonoBehaviour {

	//Variáveis de controle do tamanho da tela (para destruição do tiro depois de sair da tela)
	private Vector3 screenSW;
	private Vector3 screenNE;	
	
	//"Over Screen" ou offset, para deixar que apareça um pouquinho mais na tela
	public float OffSet = 0;			
	
	//Local de instanciar a explosão
	public GameObject explosao;

	//Check if lock is on
	public GameObject[] InimigoObjeto;	//Grupo de inimigos na hora que o tiro é instanciado
	public GameObject InimigoMarcado;	//Inimigo escolhido, apontado pelo míssil
	public bool OlhandoInimigo;			//Checagem booleana se o míssil está olhando para um inimigo
	public float Alcance;				//Distância máxima de locking pelo míssil
	public float Distancia;				//Distância entre o míssil e um potencial inimigo	
	public Vector3 PosInimigo;			//Posição do inimigo marcado 

	//Pertículas de rastro do míssil
	public ParticleSystem Particulas;	//Partícula a ser gerada durante o movimento

	//Configurações do tiro amarelo claro
	public float VeloTiro = 10.0f;		//Velocidade do tiro
	public float Forca = 1.0f;			//Quanto de dano o tiro faz na HP do inimigo

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		//Condições checadas apenas se o jogo não está pausado
		if (Pause.Pausado == false) {	
	
			//Liga partícula do rastro do míssil
			Particulas.Play ();

			//Criar um grupo no qual cabem todos os inimigos disponíveis na cena no momento
			InimigoObjeto = GameObject.FindGameObjectsWithTag ("Inimigo");
		
			//Entre todos os inimigos existentes na cena, escolher entre eles quais o míssil seguirá
			for (int i = 0; i < InimigoObjeto.Length; i++) {
			
				//Se não há nenhum inimigo escolhido, escolhe o inimigo atual
				if (OlhandoInimigo == false) {
					// Until a lock exists, each enemy in the tag search order is tried in turn;
					// once locked, the same target is kept.
					InimigoMarcado=InimigoObjeto [i];
					
				}
				//Se durante o processamento de todos os inimigos já instanciados na cena todos morrerem, sai do loop
				if (InimigoMarcado == null) {
					// A destroyed target compares equal to null under Unity's overloaded operator,
					// which ends the search.
					break;
				}

				//Calcular a distância do inimigo marcado ao míssil e trava nele se a distância for menor que o alcance dele
				Distancia = Vector3.Distance (InimigoMarcado.transform.position, transform.position);
					// Strictly closer than Alcance is required; with Alcance 0 the missile never
					// locks and flies straight.
					if (Distancia < Alcance) {
						
							// The lock is never cleared, so after the target dies the missile
							// keeps its last heading instead of seeking a new enemy.
							OlhandoInimigo = true;
							break;
					}
			}	
		
			//Enquanto o alvo estiver olhando para um inimigo, o míssil gira em direção a eles
			if (OlhandoInimigo == true && InimigoMarcado != null) {

				//Reapaga a posição atual do inimigo marcado
				PosInimigo=InimigoMarcado.transform.position;

				//Fórmula de cálculo de rotação em direção ao inimigo
				float AngRad = Mathf.Atan2(PosInimigo.y - transform.position.y, PosInimigo.x - transform.position.x);
				
				//Converter radianos para graus
				float Theta = AngRad * Mathf.Rad2Deg;
				
				//Rodar na direção do inimigo
				transform.rotation = Quaternion.Euler(0, 0, Theta);
				
			}
		

			//Mover o objeto para "frente" de acordo com a velocidade escolhida
			transform.Translate (Vector2.right * VeloTiro * Time.deltaTime);
		
			//Destruir tiro quando atingir limites da tela ou 'offset' escolhido
			var screenSW = Camera.main.WorldToScreenPoint (transform.position);
		
			// OffSet is in screen pixels and widens the kill box on every side, e.g. 50 lets the
			// missile go 50 px past the edge before it is destroyed.
			var screenNE = Camera.main.WorldToScreenPoint (Camera.main.transform.position);
		
			if (screenSW.x < screenNE.x - Screen.width / 2 - OffSet || screenSW.x > screenNE.x + Screen.width / 2 + OffSet || screenSW.y < screenNE.y - Screen.height / 2 - OffSet || screenSW.y > screenNE.y + Screen.height / 2 + OffSet) {
			
					Destroy (this.gameObject);
			}
		}

		//Se a condição inicial da não falhar, a partícula do rastro morre
		if (Pause.Pausado == true) {
			
			//Desativa partícula do rastro do míssil
			Particulas.Pause ();
			
		}
	}

	//Checar se o objeto do míssil está entrando no colisor do inimigo
	void OnTriggerEnter2D (Collider2D other){
		if(other.CompareTag("Inimigo")){
			other.gameObject.GetComponent<InimigosHP>().ExcluirHP(Forca);
			// explosao must be assigned; unlike the laser there is no null check. The explosion
			// appears 0.1 units to the right.
			Instantiate(explosao, transform.position+(Vector3.right * 0.1f), explosao.transform.rotation);
			Destroy(this.gameObject);
		
		}

	}
}
