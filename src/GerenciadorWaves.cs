/*
 * Spawns enemy waves at this object's position while play isn't paused. An ordinary wave spawns
 * one enemy per second until its quota is out, and a boss wave spawns a single boss. It then waits
 * for QntInimVivos to reach zero and for a countdown before starting the next wave. Each wave adds
 * one enemy up to NumMaxInimigos and shifts the enemy pool. Clearing the last wave calls
 * Gerenciador.PassaDeFase once.
 */
using UnityEngine;

public class GerenciadorWaves : MonoBehaviour 
{

	public GameObject[] Inimigos;
	public GameObject[] Chefe;
	public int index;
	public int indexChefe;
	public bool ChamaChefe;
	public int HordaAtual;
	public int NumeroDeHordas;
	public int QntInimHorda;
	public int NumMaxInimigos;
	private int QntInimGerados;
	public int QntInimVivos;
	public float TempoInimigos;
	public float TempoNovaHorda;
	public float ContaTempoNovaHorda;
	public bool NovaHorda;
	private bool oneTime;
	private Gerenciador ScriptGerenciador;	
	
	void Start ()
	{		
		oneTime = false;
		TempoInimigos = 0;
		HordaAtual = 1;		
		NovaHorda = true;		
		ContaTempoNovaHorda = TempoNovaHorda;		
		index = 0;
		ScriptGerenciador = GameObject.Find("Gerenciador").GetComponent<Gerenciador>();
	}

	void Update () 
	{	
		if(!Pause.Pausado){
			// The spawn timer keeps running between waves, so a new wave's first enemy can appear
			// on its first frame.
			TempoInimigos += Time.deltaTime;
			
			if(HordaAtual <=NumeroDeHordas){
				if (NovaHorda){
					if(!ChamaChefe){
						if(QntInimGerados < QntInimHorda){
							if(TempoInimigos > 1){						
								Instantiate(Inimigos[index], transform.position, transform.rotation);
								TempoInimigos = 0;
								QntInimGerados++;
								QntInimVivos++;	
								
							}
						}else
						{
							NovaHorda = false;
						}
					}else
					{					
						Instantiate(Chefe[indexChefe], transform.position, transform.rotation);
						// A boss wave sets the live count to 3 outright, so QntInimVivos must drop
						// by 3 before that wave counts as cleared.
						QntInimVivos = 3;
						ChamaChefe = false;
						NovaHorda = false;
					}	
					}
					
					// The countdown runs only after the wave is fully spawned and nothing counts
					// as alive; after the final wave, the else branch ends the level instead.
					if(!NovaHorda && QntInimVivos<=0){					
						if(HordaAtual < NumeroDeHordas)
						{
							ContaTempoNovaHorda -= Time.deltaTime;
							if(ContaTempoNovaHorda < 0){					
								NovaHorda = true;
								ContaTempoNovaHorda = TempoNovaHorda;							
								if(QntInimHorda < NumMaxInimigos)
								{
									QntInimHorda++;	
								}
								HordaAtual++;
								QntInimGerados = 0;
								
								// Random.Range with ints excludes the upper bound: wave 2 draws
								// index 0 or 1, waves 3 and 4 draw 0 to 2, and waves 11 to 14 draw
								// 1 to 4. Every fifth wave sets ChamaChefe and keeps the previous
								// enemy index. From wave 46, Inimigos needs 12 entries, and from
								// wave 50, Chefe needs 5.
								if(HordaAtual < 2){
									index = 0;
								}
								
								if(HordaAtual == 2){
									index = Random.Range(0, 2);
								}
								
								if(HordaAtual >= 3 && HordaAtual < 5)
								{
									index = Random.Range(0, 3);
								}
								
								if(HordaAtual == 5){
									ChamaChefe = true;
									indexChefe = 0;							
								}
								
								if(HordaAtual >= 6	&& HordaAtual < 10)
								{
									index = Random.Range(0, 4);
								}
								if(HordaAtual == 10){
									ChamaChefe = true;
									indexChefe = Random.Range(0, 2);						
								}
								
								if(HordaAtual >= 11	&& HordaAtual < 15)
								{
									index = Random.Range(1, 5);
								}
								
								if(HordaAtual == 15){
									ChamaChefe = true;
									indexChefe = 1;		
																
								}
								
								if(HordaAtual >= 16	&& HordaAtual < 20)
								{
									index = Random.Range(2, 6);
								}
								
								if(HordaAtual == 20){
									ChamaChefe = true;
									indexChefe = Random.Range(1, 3);								
								}
								
								if(HordaAtual >= 21	&& HordaAtual < 25)
								{
									index = Random.Range(3, 7);
								}
								
								if(HordaAtual == 25){
									ChamaChefe = true;
									indexChefe = 2;	
																
								}
								
								if(HordaAtual >= 26	&& HordaAtual < 30)
								{
									index = Random.Range(4, 8);
								}
								
								if(HordaAtual == 30){
									ChamaChefe = true;
									indexChefe = Random.Range(2, 4);								
								}
								
								if(HordaAtual >= 31	&& HordaAtual < 35)
								{
									index = Random.Range(5, 9);
								}
								
								if(HordaAtual == 35){
									ChamaChefe = true;
									indexChefe = Random.Range(2, 4);								
								}
								
								if(HordaAtual >= 36	&& HordaAtual < 40)
								{
									index = Random.Range(6, 10);
								}
								
								if(HordaAtual == 40){
									ChamaChefe = true;
									indexChefe = 3;
																
								}
								
								if(HordaAtual >= 41	&& HordaAtual < 45)
								{
									index = Random.Range(7, 11);
								}
								
								if(HordaAtual == 45){
									ChamaChefe = true;
									indexChefe = Random.Range(3, 5);								
								}
								
								if(HordaAtual >= 46	&& HordaAtual < 50)
								{
									index = Random.Range(8, 12);
								}
								
								if(HordaAtual == 50){
									ChamaChefe = true;
									indexChefe = 4;								
								}
							}
						}else
							if(!oneTime)
							{
							// oneTime stops later frames from starting the result coroutine again.
							oneTime = true;
							ScriptGerenciador.PassaDeFase();
							}
					}
					
				}
		}
	}
}
