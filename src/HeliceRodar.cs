/*
 * Spins the propeller sprite and its shadow about the negative Z axis at VeloGiro degrees per
 * second while play isn't paused.
 */
using UnityEngine;

public class HeliceRodar : MonoBehaviour 
{
	
	public GameObject SpriteHelice;
	public GameObject Sombra;
	public float VeloGiro;

	
	void Start () 
	{
	
	}
	
	void Update () 
	{
		if(!Pause.Pausado){
			SpriteHelice.transform.Rotate(Vector3.back * VeloGiro * Time.deltaTime);		
			Sombra.transform.Rotate(Vector3.back * VeloGiro * Time.deltaTime);
		}
	}
}
