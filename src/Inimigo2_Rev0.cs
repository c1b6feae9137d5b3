/*
 * Moves an enemy along its local right axis until a circle around it touches the Muro layer. It
 * then stops and fires two separately timed volleys, with one prefab copy per spawn point.
 */
using UnityEngine;

public class Inimigo2_Rev0 : MonoBehaviour {

    public	bool		Olhou;
	public	float		TempoTiroP;
	public	float		TempoTiroS;
	
	public	float		veloInimigo = 3;
	public	float		RaioAlcance = 2;
	public	float		AtrasoTiroP = 0.5f;
	public  float 		AtrasoTiroS = 0.5f;
	
	public	GameObject	TiroPrincipal;
	public	GameObject	TiroSecundario;
	
	public	Transform[]	PosTiroPrincipal;
	public	Transform[]	PosTiroSecundario;
	
	void	Start	()	{
	}
	void	Update	()	{
		
		// With a zero direction, the cast works as an overlap test of radius RaioAlcance around
		// the current position, checking only the Muro layer.
		Olhou = Physics2D.CircleCast (transform.position, RaioAlcance, Vector2.zero, 1, 1 << LayerMask.NameToLayer ("Muro"));
		
		if (!Olhou){
			transform.Translate (Vector2.right * veloInimigo * Time.deltaTime);
		}
		
		if(Olhou){
			
			TempoTiroP -= Time.deltaTime;
			TempoTiroS -= Time.deltaTime;
			
			if (TempoTiroP < 0){
				
				for(int i = 0; i < PosTiroPrincipal.Length; i++){
					Instantiate (TiroPrincipal, new Vector3(PosTiroPrincipal[i].transform.position.x,PosTiroPrincipal[i].transform.position.y,0), transform.rotation);
				}
				
				// The reset sets the volley rate: with AtrasoTiroP 0.5 a volley leaves about every
				// half second while the wall is in range.
				TempoTiroP = AtrasoTiroP;
				
			}
			
			if (TempoTiroS < 0){
				
				for(int e = 0; e < PosTiroSecundario.Length; e++){
					Instantiate (TiroSecundario, new Vector3(PosTiroSecundario[e].transform.position.x,PosTiroSecundario[e].transform.position.y,0), transform.rotation);
				}
				
				TempoTiroS = AtrasoTiroS;
				
			}
			
		}
			
	}


	void	OnTriggerEnter2D(Collider2D	other)	{
		
	}
}
