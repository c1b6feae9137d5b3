/*
 * Builds a save record from static game counters and from the stage manager's unlocked stages and
 * star counts, then writes it with BinaryFormatter to a fixed file under the persistent data path.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using UnityEngine.UI;

public class TexteRapidoStringClass : MonoBehaviour {

	public Text t;
	private byte[] bytes;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void botao(){
		BinaryFormatter bf = new BinaryFormatter();
		// File.Create overwrites any earlier save at this path on every call.
		FileStream file = File.Create (Application.persistentDataPath + "/playerInfo_rev1.dat"); //you can call it anything you want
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
		bf.Serialize(file, data);
		file.Close();
		
		// The same record is serialized a second time into memory, and the resulting bytes are
		// kept in the field.
		using (var ms = new MemoryStream())
		{
			bf.Serialize(ms, data);
			bytes = ms.ToArray();
		}
	}
}
