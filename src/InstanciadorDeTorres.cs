using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Draggable placement ghost: a button press arms it, dragging moves it, releasing builds a tower
/// if the spot is free.
/// </summary>
public class InstanciadorDeTorres : MonoBehaviour {

	//Camera, posições colisor etc
	public Camera 	CameraP;
	public Vector3 	ColisorPonto;

	//Sprite e audio da torre		
	public GameObject 	TorrePrefab;
	public AudioClip	SomConstrucao;

	//Variaveis Gerais	
	public float	DeslocamentoY;
	private bool 	PodeCriar;
	private bool 	ClicouNaTorre;
	public Vector3 	PosInicial;
	public float 	CustoTorre;
	private float	DinheiroAtual;

	//Circulo Colisor e alcance da torre, public é o alcance visual
	public float	Raio;
	public GameObject SpriteAlcance;
	public float	Alcance;

	//Referencia o botão
	public GameObject botao;
	public string	 nomeBotao;

	//Referencia dos compenentes do botão
	private Image 	ImagemBotao;
	private Image	ImagemTorre;
	private Text 	TextoBotao;

	void Start () {
		CameraP			= Camera.main;
		PosInicial		= transform.position;
		botao			= GameObject.Find (nomeBotao);
		ImagemBotao		= botao.GetComponent<Image> ();
		TextoBotao		= botao.GetComponentInChildren<Text> ();
		// Index 1 assumes the button's own Image is first and the tower icon is the next child
		// Image.
		ImagemTorre		= botao.GetComponentsInChildren<Image>()[1];

		SomouDinheiro ();	
		
		botao.GetComponent<btnInstanciarTorres>().instanciador = this;
	}

	void Update () {
		
		// Recolours the button every frame so affordability follows money changes from any source.
		SomouDinheiro ();
		
		//Caso tenha pressionado o botão para posicionar a torre
		if (ClicouNaTorre) {

			//Sprite da área de alcance
			SpriteAlcance.transform.localScale = new Vector3 (2*Alcance, 2*Alcance, 0);
			//Não deixa sobrepor com outra instanciadorDeTorre
			PodeCriar = !Physics2D.OverlapCircle (transform.position, Raio, 1 << LayerMask.NameToLayer ("LocalTorre") );
			//Mover o dedo na tela para posicona a torre de acordo com sua posição
			ColisorPonto = CameraP.ScreenToWorldPoint (Input.mousePosition);

			//Da alguns pixels para cima para não ficar imbaixo do dedo, ou o deslocamento diminui próximo ao o 0 do eixo Y
			if(Input.mousePosition.y < 100f){
				// Near the screen bottom the lift scales down: at y = 50 pixels only half of
				// DeslocamentoY is added.
				transform.position = new Vector3 (ColisorPonto.x, ColisorPonto.y + (DeslocamentoY*Input.mousePosition.y/100), 0);
			}else {
				transform.position = new Vector3(ColisorPonto.x, ColisorPonto.y + DeslocamentoY, 0);
			}

			//Pode criar e largou o dedo da tela, crie uma torre 
			if (PodeCriar) {
				SpriteAlcance.GetComponent<SpriteRenderer> ().color = Color.green;
				if (Input.GetMouseButtonUp (0)) {	  
                    Instantiate (TorrePrefab, transform.position, TorrePrefab.transform.rotation);
					ClicouNaTorre = false;
                    MoveBotoesTorres.clicou = false;
					// Cost is charged as a negative sum only after the tower is actually
					// instantiated.
					GameObject.Find ("Dinheiro").GetComponent<Pontos> ().SomaDinheiro (-CustoTorre);
					
					AudioSource.PlayClipAtPoint(SomConstrucao, transform.position, 1f);
				}
			} else {
				// Releasing over a blocked spot cancels placement without charging.
				if(Input.GetMouseButtonUp(0)){
					ClicouNaTorre 				= false;
					MoveBotoesTorres.clicou 	= false;
				}
				
				SpriteAlcance.GetComponent<SpriteRenderer>().color = Color.red;
				
			}
		} else {
			
			// While idle the ghost is parked off-screen.
			transform.position = new Vector3(-2,-8,0);
		
		}
	}

	public void SomouDinheiro(){

		DinheiroAtual = Pontos.Dinheiro;

		if (Pontos.Dinheiro < CustoTorre) {
			ImagemBotao.color = Color.black;
			TextoBotao.color  = Color.red;
			ImagemTorre.color = Color.black;
		} else {
			ImagemBotao.color = Color.green;
			TextoBotao.color  = Color.black;
			ImagemTorre.color = Color.white;
		}
	}


	//Ativa o clique, pressione o botão
	public void ClicouBotao(){
		// Uses the cached value from SomouDinheiro, refreshed once per frame.
		if (DinheiroAtual >= CustoTorre) {
			ClicouNaTorre 				= true;
			MoveBotoesTorres.clicou 	= true;
		}
	}
}
