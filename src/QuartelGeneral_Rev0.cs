using UnityEngine;

/// <summary>
/// The base on the "Muro" prefab. Shots and exploding enemies take HP off; the hit that brings HP
/// to 0 ends the game, once.
/// </summary>
public class QuartelGeneral_Rev0 : MonoBehaviour {

	public float HP = 100;
	public float HP_max = 100;
	private bool Destruido;

	void Start () {
		HP = HP_max;
	}

	public void ExcluirHpPorTiro(float dano){
		ExcluirHP(dano);
	}

	public void ExcluirHpPorExplosao(float dano){
		ExcluirHP(dano);
	}

	void ExcluirHP(float dano){
		HP -= dano;
		if(HP <= 0 && !Destruido){
			Destruido = true;
			GameObject.Find("Gerenciador").GetComponent<Gerenciador>().GameOver();
		}
	}
}
