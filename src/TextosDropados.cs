using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Money and points dropped by a killed enemy, shown for a short while.
/// </summary>
public class TextosDropados : MonoBehaviour {

	public float DropDinheiro;
	public float DropPontos;
	public float TempoVida = 1f;

	void Start () {
		GetComponent<Text>().text = "+$" + DropDinheiro + " +" + DropPontos;
		Destroy(gameObject, TempoVida);
	}
}
