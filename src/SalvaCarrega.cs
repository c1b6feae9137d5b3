using UnityEngine;
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

/// <summary>
/// Saves and loads the progress in playerInfo_rev1.dat. On "Gerenciador" in every scene, so each
/// scene opens with the saved progress.
/// </summary>
public class SalvaCarrega : MonoBehaviour {

	void Start () {
		CarregaProgresso();
	}

	/// <summary>
	/// The progress as it stands, ready to be serialized.
	/// </summary>
	public static PlayerData DadosAtuais(){
		PlayerData data = new PlayerData();
		data.Cristais = Pontos.Cristais;
		data.NivelLiberado = Gerenciador.NivelLiberado;
		data.ads = Gerenciador.no_ads;
		data.Compras = Pontos.Compras;
		data.UpgradeCP = Pontos.UpgradeCP;
		data.Libarafases = GerenciadorFases.instance.FaseLiberada;
		data.NEstrelas = GerenciadorFases.instance.NEstrelas;
		data.NEstrelasHard = GerenciadorFases.instance.NEstrelasHard;
		data.NEstrelasNightmare = GerenciadorFases.instance.NEstrelasNigthmare;
		return data;
	}

	public void SalvaProgresso(){
		BinaryFormatter bf = new BinaryFormatter();
		using (FileStream file = File.Create(Application.persistentDataPath + "/playerInfo_rev1.dat")) {
			bf.Serialize(file, DadosAtuais());
		}
	}

	/// <summary>
	/// Reads the file back, where there is one, then refreshes the stage buttons.
	/// </summary>
	public void CarregaProgresso(){
		if(File.Exists(Application.persistentDataPath + "/playerInfo_rev1.dat")){
			BinaryFormatter bf = new BinaryFormatter();
			PlayerData data;
			using (FileStream file = File.Open(Application.persistentDataPath + "/playerInfo_rev1.dat", FileMode.Open)) {
				data = (PlayerData)bf.Deserialize(file);
			}
			Pontos.Cristais = data.Cristais;
			Gerenciador.NivelLiberado = data.NivelLiberado;
			Gerenciador.no_ads = data.ads;
			Pontos.Compras = data.Compras;
			Pontos.UpgradeCP = data.UpgradeCP;
			GerenciadorFases.instance.FaseLiberada = data.Libarafases;
			GerenciadorFases.instance.NEstrelas = data.NEstrelas;
			GerenciadorFases.instance.NEstrelasHard = data.NEstrelasHard;
			GerenciadorFases.instance.NEstrelasNigthmare = data.NEstrelasNightmare;
		}
		GerenciadorFases.instance.FasesBloquiadas();
	}
}

[Serializable]
public class PlayerData {
	public int Cristais;
	public int NivelLiberado;
	public bool ads;
	public bool[] Compras;
	public int[] UpgradeCP;
	public bool[] Libarafases;
	public int[] NEstrelas;
	public int[] NEstrelasHard;
	public int[] NEstrelasNightmare;
}
