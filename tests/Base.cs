using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using Xunit;

// The scripts share static state and one scene: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a clean engine and game state, with its own save folder and a fixed seed.
/// </summary>
public abstract class Base : IDisposable
{
	protected readonly StringWriter log = new StringWriter();
	readonly string pasta = Directory.CreateTempSubdirectory("save").FullName;

	protected Base()
	{
		Application.persistentDataPath = pasta;
		Jogador.saida = log;
		UnityEngine.Random.InitState(7);
		Pontos.Dinheiro = Pontos.PontosFase = 0;
		Pontos.Cristais = 0;
		Pontos.UpgradeCP = new int[10];
		Pontos.Compras = new bool[10];
		Gerenciador.NivelLiberado = 1;
		Gerenciador.no_ads = Pause.Pausado = MoveBotoesTorres.clicou = false;
		MenuPause.ComMusica = true;
		Advertisement.resultado = ShowResult.Failed;
		StoreController.pagaCompras = false;
	}

	public void Dispose() { Directory.Delete(pasta, true); }

	protected string Save { get { return pasta + "/playerInfo_rev1.dat"; } }

	protected static void Cena(string nome)
	{
		Cenas.Inicia(nome);
		Roda(Anfitriao.Passo);
	}

	protected static void Roda(float segundos)
	{
		for (int i = Math.Max(1, (int)Math.Round(segundos / Anfitriao.Passo)); i > 0; i--) Jogador.Quadro(Anfitriao.Passo);
	}

	protected static void Toca(string caminho, string metodo, object arg = null) { GameObject.Find(caminho).SendMessageUpwards(metodo, arg); }

	protected static T Em<T>(string caminho) { return GameObject.Find(caminho).GetComponent<T>(); }

	protected static int Quantos(string nome) { return Jogador.Objetos.Count(go => go.name == nome); }

	protected static int Conta(string texto, string trecho) { return texto.Split('\n').Count(l => l.Contains(trecho)); }

	/// <summary>Starts a stage and plays it past the level-select panel, as OK does.</summary>
	protected static void Joga(string fase = "1_fase")
	{
		Cena(fase);
		Toca("MenuSelectNivel", "OKdoComeco");
		Roda(Anfitriao.Passo);
	}

	protected static GerenciadorWaves Ondas { get { return Em<GerenciadorWaves>("GerenciadorWaves"); } }
	protected static QuartelGeneral_Rev0 Quartel { get { return GameObject.FindWithTag("Muro").GetComponent<QuartelGeneral_Rev0>(); } }

	/// <summary>A stage in play with no waves and no cannon, for one enemy or tower at a time.</summary>
	protected static void Calmo()
	{
		Joga();
		Ondas.NumeroDeHordas = 0;
		UnityEngine.Object.Destroy(GameObject.Find("Canhao(Clone)"));
		Roda(Anfitriao.Passo);
	}

	protected static GameObject Parado(GameObject prefab, float x, float y)
	{
		GameObject inimigo = Coloca(prefab, x, y);
		inimigo.GetComponent<IA_Inimigo>().velocidade = 0;
		return inimigo;
	}

	/// <summary>Puts a copy of the prefab in the scene, as the scene's spawner does.</summary>
	protected static GameObject Coloca(GameObject prefab, float x, float y)
	{
		return UnityEngine.Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.Euler(0, 0, 0));
	}
}
