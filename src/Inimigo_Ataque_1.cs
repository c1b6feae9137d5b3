/*
 * While the game is not paused, a turret checks for the Muro layer within AlcanceTiro. It turns
 * toward the object tagged Muro and fires one copy of TiroPrefab from each spawn point every
 * AtrasoTiro seconds.
 */
using UnityEngine;

public class Inimigo_Ataque_1 : MonoBehaviour {

	public	float 		AtrasoTiro = 0.5f;
	private float 		ContaTempoTiro;
	public	float 		AlcanceTiro = 2;
		
	public	GameObject	TiroPrefab;
	
	public	Transform[]	PosTiro;
	
	public	bool		Olhou;
	
	public	Vector3 	PosMuro;
	
	void	Start	()	{		
	}
	void	Update	()	{
		
		if(!Pause.Pausado){
		
			Olhou = Physics2D.OverlapCircle (transform.position, AlcanceTiro, 1 << LayerMask.NameToLayer ("Muro"));
			
			Vector3 fwd = transform.TransformDirection (Vector3.forward) * 10;
			Debug.DrawRay (transform.position,fwd,Color.green);
		
			if (Olhou){
				
			   PosMuro = GameObject.FindGameObjectWithTag ("Muro").transform.position;
				
			   float angle = Mathf.Atan2 (PosMuro.y - transform.position.y, PosMuro.x - transform.position.x) * Mathf.Rad2Deg;
			   // The 180 offset points the local right axis away from the wall: a wall straight to
			   // the right gives angle 0 and rotation 180.
			   transform.rotation = Quaternion.Euler (0, 0, angle + 180);
			
				ContaTempoTiro -= Time.deltaTime;
				
				if(ContaTempoTiro < 0){
					
					for(int e=0; e < PosTiro.Length; e++){
						Instantiate (TiroPrefab, new Vector3(PosTiro[e].transform.position.x,PosTiro[e].transform.position.y,0), transform.rotation);
						ContaTempoTiro = AtrasoTiro;
					}
				
				}
			}
		}
	}
}
