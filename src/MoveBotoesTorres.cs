using UnityEngine;

/// <summary>
/// Slides the tower buttons left while a tower is being placed and snaps them back otherwise.
/// </summary>
public class MoveBotoesTorres : MonoBehaviour {

	//Mede deslocamneto vertical e velocidade
	public	float	 Deslocamento;
	public	float	 velocidade;
	public	float	 medeDeslocamento;

	//Pos incial do botão
	public	Vector3	 PosInicial;
	
	//Se foi clicado, se o botão correspondente não foi clicado retorna a pos inicial
	public static bool clicou;	

	void Start () {
	
		PosInicial  = transform.position;
				
	}
	
	void Update () {
		
		if (clicou) {
			// Speed scales with screen width, a 1000-pixel screen giving 5 times velocidade, to
			// look alike across devices.
			transform.Translate(Vector2.right * ((float)Screen.width/200) * -velocidade * Time.deltaTime);
		}else {
			transform.position = PosInicial;
		}
		
	}

}
