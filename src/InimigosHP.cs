/*
 * Tracks an enemy's health, scaled by the manager's current level, and ends the enemy one of two
 * ways. At zero HP it pays money and points, spawns drop text and an explosion. On reaching the
 * Muro layer it damages the headquarters instead. Both paths lower the wave's alive counter before
 * destroying the object.
 */
using UnityEngine;

public class InimigosHP : MonoBehaviour {
	public bool		entrou;
	
	public int		Nivel = 1;
	
	public float 	HP = 10;
	public float	HP_max = 10;
	
	public float 	DropaDinheiro = 2;
	public float	DropaPontos = 2;
	
	public float	ForcaExplosao = 20;
	 	
	public bool		terrestre;
	
	public GameObject Explosao;
	
	public GameObject	BarraHP;
	private SpriteRenderer SpriteDaBarra;
	private Pontos 	ScriptPontos;
	private Gerenciador ScriptGerenciador;
	private GerenciadorWaves  ScriptGerenciadorWaves;
	
	//Droparei texto de Dinheiro/Pontos
	public GameObject TxtDorpado;
	private GameObject TxtDorpadoInstanciado;
	
	void Start () {
		
		Nivel = GameObject.Find ("Gerenciador").GetComponent<Gerenciador>().NivelAtual;
		
		HP_max = HP_max * Nivel;
		HP = HP_max;
		
		// Integer division: levels 1 to 3 keep the multiplier at 1 and levels 4 to 7 double it, so
		// level 5 gives 2 * 2 = 4 points.
		DropaPontos = DropaPontos * (1 + (Nivel/4));
		
		BarraHP.GetComponent<SpriteRenderer>().material.color = Color.green;
		
		ScriptPontos			= GameObject.Find ("Dinheiro").GetComponent<Pontos>();
		ScriptGerenciador 		= GameObject.Find ("Gerenciador").GetComponent<Gerenciador>();
		ScriptGerenciadorWaves 	= GameObject.FindWithTag ("Wave").GetComponent<GerenciadorWaves>();
		SpriteDaBarra			= BarraHP.GetComponent<SpriteRenderer>();
		
	}
	
	void Update () {
		
		 // Damage from ExcluirHP is acted on only here, on the next frame; the return skips the
		 // wall check for a destroyed enemy.
		 if(HP <= 0){
			//Drop do Txt ao morrer
			TxtDorpadoInstanciado = Instantiate (TxtDorpado, transform.position, TxtDorpado.transform.rotation) as GameObject;
			TxtDorpadoInstanciado.GetComponent<TextosDropados>().DropDinheiro = DropaDinheiro;
			TxtDorpadoInstanciado.GetComponent<TextosDropados>().DropPontos = DropaPontos;
			
			 ScriptPontos.SomaDinheiro (DropaDinheiro);
			 ScriptPontos.SomaPontosFase (DropaPontos);
			 
			 ScriptGerenciador.SomaDestruidos (terrestre);
			 ScriptGerenciadorWaves.QntInimVivos--;
			 
			 Instantiate (Explosao,transform.position,Explosao.transform.rotation);
			 
			 Destroy (gameObject);
			 return;
		 }
		
		// The probe sits half a unit to the right with radius 0.3; this path gives no rewards.
		entrou = Physics2D.OverlapCircle (transform.position + new Vector3(0.5f, 0, 0), 0.3f, 1 << LayerMask.NameToLayer ("Muro") );
		
		if (entrou) {
			ScriptGerenciadorWaves.QntInimVivos--;
			
			GameObject.FindGameObjectWithTag ("Muro").GetComponent<QuartelGeneral_Rev0> ().ExcluirHpPorExplosao (ForcaExplosao);
			Instantiate (Explosao, transform.position, Explosao.transform.rotation);
			Destroy(this.gameObject);			
		}
		
	}

	public void ExcluirHP(float _HP){
		HP -= _HP;
		UpDateBarraHP ();
	}
	
	//atualiza a barra de HP
	void UpDateBarraHP(){
		// Bar width is the HP fraction. Above half it blends green to red, otherwise yellow to
		// red; for example, 20 of 50 HP gives width 0.4 and 60% red.
		SpriteDaBarra.transform.localScale = new Vector3(HP/HP_max, 1, 1);
		if (SpriteDaBarra.transform.localScale.x > 0.5) {
			SpriteDaBarra.material.color = Color.Lerp (Color.green, Color.red, 1 - (HP / HP_max));
		}else {
			SpriteDaBarra.material.color = Color.Lerp (Color.yellow, Color.red, 1 - (HP / HP_max));
		}
	}
}
