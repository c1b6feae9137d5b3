using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Money, stage points, crystals, cannon upgrades and purchases. Sits on the "Dinheiro" text, which
/// shows the money.
/// </summary>
public class Pontos : MonoBehaviour {

	public static float Dinheiro;
	public static float PontosFase;
	public static int Cristais;
	public static int[] UpgradeCP = new int[10];
	public static bool[] Compras = new bool[10];

	private Text TextoDinheiro;

	void Start () {
		TextoDinheiro = GetComponent<Text>();
	}

	void Update () {
		TextoDinheiro.text = "" + Dinheiro;
	}

	public void SomaDinheiro(float valor){
		Dinheiro += valor;
	}

	public void SomaPontosFase(float valor){
		PontosFase += valor;
	}

	public void SomaCristais(int valor){
		Cristais += valor;
	}
}
