/*
 * Aims a helper cannon at the first "Inimigo"-tagged object within Alcance and keeps that target
 * until it leaves range or is destroyed. It fires from a random muzzle whenever the cooldown has
 * run out.
 */
using UnityEngine;

public class IA_CanhaoAuxiliar : MonoBehaviour {
	
	public GameObject TiroPrefab;
	public GameObject TiroInstanciado;
	public Transform[] PosTiro;
	public int indexTiro;
	public float TempoDisparo;
	public float AtrasoDisparo = 0.4f;	
	public float MelhoraForca;
	public AudioClip SomDisparo;
	public float Alcance;
	public float Distancia;
	public bool OlhandoInimigo;
	public GameObject[] InimigoObjeto;
	public GameObject InimigoMarcado;
	public Vector3 PosInimigo;	
	public bool InimigoEncontrado;		
	public float Angulo;		

	void DisparaTiro()
	{			
		// Shots spawn at z 0 with the cannon's current rotation. MelhoraForca multiplies Forca or
		// TempoParalisa, depending on which shot component the prefab carries.
		if (TempoDisparo < 0) {	
			indexTiro = Random.Range(0, PosTiro.Length);	
			AudioSource.PlayClipAtPoint(SomDisparo, transform.position, MusicaFase.instance.efxVolume);
			TiroInstanciado = Instantiate(TiroPrefab,new Vector3(PosTiro[indexTiro].transform.position.x, PosTiro[indexTiro].transform.position.y, 0), transform.rotation) as GameObject;	
			if(TiroPrefab.GetComponent<Tiro>()!=null){
				TiroInstanciado.GetComponent<Tiro>().Forca *= MelhoraForca;
			}
			if(TiroPrefab.GetComponent<TiroParalisa>()!=null){
				TiroInstanciado.GetComponent<TiroParalisa>().TempoParalisa *= MelhoraForca;
			}
			if(TiroPrefab.GetComponent<Tiro_missil>()!=null){
				TiroInstanciado.GetComponent<Tiro_missil>().Forca *= MelhoraForca;
			}
			TempoDisparo = AtrasoDisparo;
		}
	}
	
	void Start ()
	{			
		
	}
	
	void Update ()
	{	
		if(!Pause.Pausado){
			// The cooldown keeps falling while no target is held, so a newly found target is shot
			// at once.
			TempoDisparo -= Time.deltaTime;
			InimigoObjeto = GameObject.FindGameObjectsWithTag("Inimigo") ;	
	
			for(int i = 0 ; i < InimigoObjeto.Length ; i++ ){
				// While locked, every pass tests the held target again, so the loop ends on its
				// first iteration; a destroyed target compares equal to null and ends the lock.
				if(!OlhandoInimigo){
					InimigoMarcado = InimigoObjeto[i];				
				}
				if(InimigoMarcado == null){
					break;
				}
				Distancia = Vector3.Distance(InimigoMarcado.transform.position, transform.position);
				if(Distancia<Alcance){
					OlhandoInimigo = true;		
					break;			
				}
			}
			
			if(Distancia>Alcance){
				InimigoMarcado = null;
			}
			
			if(InimigoMarcado ==null){
				OlhandoInimigo = false;		
			}
			
			if(OlhandoInimigo){
				PosInimigo= InimigoMarcado.transform.position;
				// Atan2 of the offset gives the angle at which the local X axis points at the
				// target. It is set before firing so the shot takes the fresh aim.
				Angulo = Mathf.Atan2(PosInimigo.y - transform.position.y, PosInimigo.x - transform.position.x) * Mathf.Rad2Deg;
				transform.rotation = Quaternion.Euler(0,0,Angulo);	
				DisparaTiro();		
			}	
		}
	}
}
