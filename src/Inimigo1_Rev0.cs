/*
 * Drives an enemy to the right until a wall comes within RaioAlcance, then stops and fires from
 * all muzzles every AtrasoTiro seconds.
 */
using UnityEngine;

public class Inimigo1_Rev0 : MonoBehaviour {
	
	public float veloInimigo = 3;
	public float RaioAlcance = 2;
	public float AtrasoTiro = 0.5f;
	public bool Olhou;
	public float TempoTiro;
	public GameObject TiroPrefab;
	public Transform[] PosTiro;
	
	void Start () {
		TempoTiro = AtrasoTiro;
	}
	
	void Update () {		
		
		// With a zero direction, the cast only finds "Muro"-layer colliders the circle already
		// overlaps, and the hit converts to true when one is found.
		Olhou = Physics2D.CircleCast(transform.position, RaioAlcance, Vector2.zero, 1,1<<LayerMask.NameToLayer("Muro"));

		if(!Olhou)
		{
			transform.Translate(Vector2.right* veloInimigo *Time.deltaTime);
		}
		
		if(Olhou){
			TempoTiro -= Time.deltaTime;	
			// Each cycle fires one shot from every muzzle, then the timer is reset.
			for(int i = 0; i < PosTiro.Length; i++){
				if(TempoTiro<0){

					Instantiate(TiroPrefab,new Vector3(PosTiro[i].transform.position.x, PosTiro[i].transform.position.y, 0), transform.rotation);
				}	
			}
			if(TempoTiro<0){
				TempoTiro = AtrasoTiro;
			}
		}		
	}
}
