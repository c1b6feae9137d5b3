/*
 * Holds a button prefab reference; its Start and Update do nothing.
 */
using UnityEngine;

public class LarguraPainelFases : MonoBehaviour {


	public	GameObject botaoFase;


	private GameObject botaoInstanciado;


	void Start () {
	
	}
	
	void Update () {

	}


}
