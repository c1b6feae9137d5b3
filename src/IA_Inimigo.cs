/*
 * Moves an enemy through the waypoints "Cam1" to "CamN", where N is the child count of "Caminhos".
 * Each frame it turns step by step toward the angle to the current waypoint and moves along its
 * local X axis. Paralisa slows both movement and turning for a time.
 */
using UnityEngine;

public class IA_Inimigo : MonoBehaviour
{
	public GameObject[] Caminho;
	public Vector3 Distancia;
	private float DistanciaM; 
	private float _ditanciaAnterior;
	public int index;
	public int NumeroPontos;
	private float AngleRad;
	private float AngleDeg; 
	private float SuavisaRotacao;
	private float AjusteRotacao; 	
	public float velocidade;  
	public float veloRotacao;
	private float veloTemporaria;
	private float veloRotTemp;
	private float tempoParalisado;
	private bool Paralisado;
	private SpriteRenderer SpriteInimigo;	
	public float t;
	public Quaternion q;
	
	void Start () 
	{	
		SpriteInimigo = GetComponentInChildren<SpriteRenderer>();		
		index = 0;					
		veloTemporaria = velocidade;
		veloRotTemp = veloRotacao;
		ProcuraCaminhos();		
	}
	
	void Update ()
	{	
		 if(!Pause.Pausado){
			Distancia = (transform.position - Caminho[index].transform.position);
			DistanciaM = Vector3.Distance(transform.position, Caminho[index] .transform.position);	
			// AngleDeg is the direction from the current waypoint to the enemy. A waypoint counts
			// as reached within 0.3 units, and the index stops at the last one.
			AngleRad = Mathf.Atan2(transform .position.y - Caminho[index].transform.position.y , transform.position.x - Caminho[index].transform.position.x);	
			AngleDeg = Mathf.Rad2Deg * AngleRad;			
			if(DistanciaM<0.3f && index < Caminho.Length-1){			
				index++;
			}				
			// The angle gap is brought into 0 to 360. For example, z 30 and AngleDeg 90 give -60,
			// which becomes 300 and turns z upward at veloRotacao degrees per second. A gap within
			// 10 degrees of zero snaps straight to AngleDeg.
			SuavisaRotacao = transform.rotation.eulerAngles.z  - AngleDeg ;
			if(SuavisaRotacao<0){
				SuavisaRotacao+=360;
			}
			if(SuavisaRotacao > 360){
				SuavisaRotacao-= 360;
			}
			
			if(SuavisaRotacao >180 && SuavisaRotacao < 350){
				transform.eulerAngles = new Vector3(0, 0, transform.rotation.eulerAngles.z + veloRotacao * Time.deltaTime);		
				}
			if(SuavisaRotacao  < 180 && SuavisaRotacao >10){
				transform.eulerAngles = new Vector3(0, 0, transform.rotation.eulerAngles.z - veloRotacao * Time.deltaTime);		
			}
			if(SuavisaRotacao <10 || SuavisaRotacao >350){			
				transform .rotation= Quaternion.Euler (new Vector3(0, 0, AngleDeg));						
			}						
			
			transform .Translate(velocidade * Time.deltaTime, 0 , 0);	
			if(Paralisado){
				tempoParalisado -= Time.deltaTime;
				if(tempoParalisado < 0){
					// Restores the speeds stored in Start and clears the green tint.
					velocidade = veloTemporaria;
					veloRotacao = veloRotTemp;
					Paralisado = false;
					SpriteInimigo.material.color = Color.white;
					}
				}
		}
	}
	
	public void Paralisa(float tempo){
		if(tempoParalisado <= 0){	
			// Applies only when no slow is active, so a second hit neither stacks nor extends it;
			// a speed of 2 becomes 0.4 for tempo seconds.
			velocidade = velocidade/5;
			veloRotacao = veloRotacao/5;
			tempoParalisado = tempo;
			Paralisado = true;
			SpriteInimigo.material.color = Color.green;		
			}
	}	
		
	private void ProcuraCaminhos()
	{
		// Points are found by global name, so the scene needs one object named "Cam1" to "CamN"
		// for each child of "Caminhos".
		NumeroPontos = GameObject.Find("Caminhos").transform.childCount; 		
		Caminho = new GameObject[NumeroPontos];
		for(int i = 0; i < NumeroPontos; i++){
			int index = i+1;
			Caminho[i]=GameObject.Find("Cam"+index);
		}
	}
}
