/*
 * Builds every scene in code for the headless player. Lista gives the scene order. Inicia hands
 * Constroi to Jogador as the builder, and Constroi is called with a scene name. Every scene gets a
 * camera, "System" (fade, sign-in, clock), "Gerenciador" (save and stage state) and a Canvas.
 * Constroi then adds the objects for menus, shop or stages, and Fase builds a whole playable
 * stage. The small helpers at the end create named objects and register prefabs with Jogador.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What the scene files would hold: the build list, and each scene's objects and prefabs built in
/// code, with the names the scripts find them by and the inspector values that make a stage
/// playable. Art and sound are blank placeholders.
/// </summary>
public static class Cenas
{
	/// <summary>
	/// Indices: Menu 0, Menu_fases 1, Menu_Loja 2, Menu_Creditos 3, TesteTower 4. Stage N
	/// ("N_fase") is N+4, so "20_fase" is 24 and "Zeramento" is 25, 26 scenes in all.
	/// </summary>
	public static readonly string[] Lista = new[] { "Menu", "Menu_fases", "Menu_Loja", "Menu_Creditos", "TesteTower" }
		.Concat(Enumerable.Range(1, 20).Select(i => i + "_fase")).Concat(new[] { "Zeramento" }).ToArray();

	/// <summary>
	/// The scene named by primeira must be in Lista. Constroi is passed along, to be called when a
	/// scene needs building.
	/// </summary>
	public static void Inicia(string primeira = "Menu") { Jogador.Inicia(Lista, Constroi, primeira); }

	public static void Constroi(string nome)
	{
		Obj("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
		GameObject sistema = Obj("System");
		// With blocksRaycasts off, the fade group is left out of the status line's panel list even
		// while its alpha is above 0.
		CanvasGroup fade = sistema.AddComponent<CanvasGroup>();
		fade.blocksRaycasts = fade.interactable = false;
		sistema.AddComponent<FadeLoadLevel>();
		sistema.AddComponent<SystemJogo>();
		sistema.AddComponent<GP_holder>();
		GameObject gerenciador = Obj("Gerenciador");
		gerenciador.AddComponent<SalvaCarrega>();
		// Four sprites, one for each star count from 0 to 3.
		gerenciador.AddComponent<GerenciadorFases>().imagem = Sprites("Estrelas", 4);
		Transform canvas = Ui("Canvas", null).transform;
		// On stages and TesteTower the Menu script lives on a "MenuSelectNivel" child, which Fase
		// later fills with the difficulty buttons. Elsewhere it sits on the Canvas itself.
		Menu menu = (nome.EndsWith("_fase") || nome == "TesteTower" ? Ui("MenuSelectNivel", canvas) : canvas.gameObject).AddComponent<Menu>();
		// Menu, Menu_fases, Menu_Loja and Menu_Creditos all get menu music. Zeramento and stages
		// do not.
		if (nome.StartsWith("Menu"))
		{
			GameObject musica = Obj("MusicaMenu");
			musica.AddComponent<AudioSource>().clip = Som("MusicaMenu");
			musica.AddComponent<MusicaMenu>();
		}
		switch (nome)
		{
			case "Menu":
				// Two columns for four buttons gives two rows.
				LayoutGridAurora grade = Ui("Botoes", canvas).AddComponent<LayoutGridAurora>();
				grade.colunas = 2;
				grade.espacoX = grade.espacoY = 0.1f;
				foreach (string b in new[] { "BotaoLoja", "BotaoFases", "BotaoCreditos", "BotaoSair" }) Ui(b, grade.transform).AddComponent<Image>();
				Ui("BotaoTutorial", canvas).AddComponent<LiberaTutorial>();
				GameObject tutorial = Ui("Tutorial", canvas);
				Esconde(tutorial.AddComponent<CanvasGroup>());
				tutorial.AddComponent<Image>();
				tutorial.AddComponent<Tutorial>().ImagensTutorial = Sprites("Tutorial", 3);
				GameObject log = Ui("DebugLog", canvas);
				log.AddComponent<Text>();
				log.AddComponent<addDebugLog>();
				GameObject rapido = Ui("SalvaRapido", canvas);
				// The script's Text is the one added to the same object.
				rapido.AddComponent<TexteRapidoStringClass>().t = rapido.AddComponent<Text>();
				break;
			case "Menu_fases":
				GameObject fases = Ui("Fases", canvas);
				// Five columns for twenty buttons gives four rows.
				fases.AddComponent<LayoutGridAurora2>().colunas = 5;
				// Each button is named "Fase1" to "Fase20" and holds a Text with its number and an
				// "Estrelas" image.
				for (int i = 1; i <= 20; i++)
				{
					GameObject fase = Ui("Fase" + i, fases.transform);
					fase.AddComponent<Image>();
					fase.AddComponent<Button>();
					Ui("Text", fase.transform).AddComponent<Text>().text = "" + i;
					Ui("Estrelas", fase.transform).AddComponent<Image>();
				}
				break;
			case "Menu_Loja":
				GameObject painel = Ui("PainelCristais", canvas);
				Esconde(painel.AddComponent<CanvasGroup>());
				painel.AddComponent<CompraCristaisPainel>();
				InAppPurchaserLD loja = Obj("InAppPurchaserLD").AddComponent<InAppPurchaserLD>();
				// These two arrays are parallel and must have the same length. ProcessPurchase
				// adds CristaisProdutos[i] for the id at IdProdutos[i], so "cristais_500" gives
				// 500.
				loja.IdProdutos = new[] { "cristais_100", "cristais_500", "cristais_1200" };
				loja.CristaisProdutos = new[] { 100, 500, 1200 };
				break;
			case "Menu_Creditos":
			// Credits and ending scenes get only the shared objects.
			case "Zeramento":
				break;
			// Reached by TesteTower and every "N_fase".
			default:
				Fase(canvas, gerenciador, menu);
				break;
		}
	}

	static void Fase(Transform canvas, GameObject gerenciador, Menu menu)
	{
		int muro = LayerMask.NameToLayer("Muro"), localTorre = LayerMask.NameToLayer("LocalTorre");
		GameObject explosao = Prefab(Obj("Explosao"));
		GameObject texto = Obj("TextoDropado");
		texto.AddComponent<Text>();
		texto.AddComponent<TextosDropados>();
		Prefab(texto);
		// Enemy shot with a 0.1 trigger radius. One prefab is shared by all three enemy kinds.
		TiroInimigo tiroInimigo = Projetil<TiroInimigo>("TiroInimigo", 0.1f);
		tiroInimigo.VeloTiro = 6;
		tiroInimigo.Forca = 2;
		tiroInimigo.SomTiro = Som("TiroInimigo");

		GameObject tanque = Inimigo("Tanque", true, explosao, texto);
		Inimigo_Ataque_1 ataque = tanque.AddComponent<Inimigo_Ataque_1>();
		ataque.TiroPrefab = tiroInimigo.gameObject;
		ataque.AtrasoTiro = 1;
		// The tank sits at the origin, so the muzzle ends up at (-0.5, 0), ahead of a sprite
		// facing -x.
		ataque.PosTiro = new[] { Obj("Cano", tanque.transform, -0.5f, 0).transform };
		GameObject helicoptero = Inimigo("Helicoptero", false, explosao, texto);
		HeliceRodar helice = helicoptero.AddComponent<HeliceRodar>();
		helice.SpriteHelice = Obj("Helice", helicoptero.transform, 0, 0);
		helice.Sombra = Obj("Sombra", helicoptero.transform, 0.2f, -0.2f);
		helice.VeloGiro = 720;
		Inimigo1_Rev0 armas1 = helicoptero.AddComponent<Inimigo1_Rev0>();
		armas1.veloInimigo = 0;
		armas1.AtrasoTiro = 1;
		armas1.TiroPrefab = tiroInimigo.gameObject;
		armas1.PosTiro = new[] { Obj("Cano1", helicoptero.transform, -0.5f, 0.2f).transform, Obj("Cano2", helicoptero.transform, -0.5f, -0.2f).transform };
		GameObject navio = Inimigo("Navio", false, explosao, texto);
		Inimigo2_Rev0 armas2 = navio.AddComponent<Inimigo2_Rev0>();
		armas2.veloInimigo = 0;
		armas2.AtrasoTiroP = 1;
		armas2.AtrasoTiroS = 1.5f;
		armas2.TiroPrincipal = armas2.TiroSecundario = tiroInimigo.gameObject;
		armas2.PosTiroPrincipal = new[] { Obj("CanoP", navio.transform, -0.5f, 0).transform };
		armas2.PosTiroSecundario = new[] { Obj("CanoS", navio.transform, 0.3f, 0).transform };
		// A boss is three enemies, so its wave counts three alive.
		GameObject chefe = Obj("Chefe");
		for (int i = 0; i < 3; i++)
		{
			GameObject parte = Inimigo("Chefe" + i, true, explosao, texto);
			// Each of the three parts has its own HP.
			parte.GetComponent<InimigosHP>().HP_max = 30;
			parte.transform.SetParent(chefe.transform);
			// The parts sit on a diagonal: (0,-0.6), (0.8,0), (1.6,0.6).
			parte.transform.position = new Vector3(i * 0.8f, (i - 1) * 0.6f, 0);
		}
		// Only the "Chefe" parent is passed to Prefab, not its three parts.
		foreach (GameObject p in new[] { tanque, helicoptero, navio, chefe }) Prefab(p);

		GameObject canhao = Torre("Canhao", Projetil<Tiro_missil>("Missil", 0.15f).gameObject, 6, 0.5f, localTorre);
		// The missile is fetched through the tower's TiroPrefab. It is the same object Projetil
		// built, so the settings below land on the tower's shot.
		Tiro_missil missil = canhao.GetComponent<IA_CanhaoAuxiliar>().TiroPrefab.GetComponent<Tiro_missil>();
		missil.VeloTiro = 8;
		missil.Forca = 10;
		missil.Alcance = 6;
		missil.explosao = explosao;
		missil.Particulas = Obj("Rastro", missil.transform, 0, 0).AddComponent<ParticleSystem>();
		Prefab(missil.gameObject);
		Tiro_laser laser = Projetil<Tiro_laser>("Laser", 1.2f);
		laser.forca = 4;
		laser.explosao = explosao;
		// The offset equals the radius, 1.2, so the laser's circle covers x from 0 to 2.4 ahead of
		// its origin.
		laser.GetComponent<Collider2D>().offset = new Vector2(1.2f, 0);
		TiroParalisa paralisa = Projetil<TiroParalisa>("TiroParalisa", 0.15f);
		paralisa.TempoParalisa = 2;
		paralisa.SomTiro = Som("Paralisa");
		Tiro tiro = Projetil<Tiro>("Tiro", 0.15f);
		tiro.Forca = 5;
		GameObject[] torres = {
			Torre("TorreTiro", tiro.gameObject, 3, 0.4f, localTorre),
			Torre("TorreLaser", laser.gameObject, 2.5f, 0.6f, localTorre),
			Torre("TorreParalisa", paralisa.gameObject, 3, 1, localTorre) };
		// The "Muro" tag is what Estado searches for to print the base HP.
		GameObject quartel = Obj("Muro");
		quartel.tag = "Muro";
		quartel.layer = muro;
		quartel.AddComponent<Collider2D>().radius = 1;
		quartel.AddComponent<QuartelGeneral_Rev0>();
		GameObject propaganda = Ui("PropInterna", null);
		propaganda.AddComponent<CanvasGroup>();
		propaganda.AddComponent<AdsInterno>();
		Gerenciador jogo = gerenciador.AddComponent<Gerenciador>();
		jogo.Canhao = new[] { canhao };
		jogo.Muro = new[] { Prefab(quartel) };
		jogo.dialogoObj = Prefab(Obj("Dialogo"));
		jogo.painelPropInterna = Prefab(propaganda);

		GameObject passou = Ui("PassouFase", canvas);
		passou.AddComponent<CanvasGroup>();
		Ui("TextoPontosPassou", passou.transform).AddComponent<Text>();
		GameObject estrelas = Ui("Estrelas", passou.transform);
		estrelas.AddComponent<Image>();
		estrelas.AddComponent<ESTRELAS>().imagem = Sprites("Estrelas", 4);
		Esconde(Ui("MenuPerdeu", canvas).AddComponent<CanvasGroup>());
		menu.gameObject.AddComponent<CanvasGroup>();
		menuSelectLevel selecao = menu.gameObject.AddComponent<menuSelectLevel>();
		selecao.txt = Ui("Texto", menu.transform).AddComponent<Text>();
		selecao.butNormal = Ui("Normal", menu.transform);
		selecao.butHard = Ui("Hard", menu.transform);
		selecao.butNigthmare = Ui("Nigthmare", menu.transform);
		foreach (GameObject b in new[] { selecao.butNormal, selecao.butHard, selecao.butNigthmare }) b.AddComponent<Image>();
		// Two sprites per difficulty, in order: 0-1 normal, 2-3 hard, 4-5 nightmare.
		Sprite[] dificuldades = Sprites("Dificuldade", 6);
		selecao.sprNormal1 = dificuldades[0]; selecao.sprNormal2 = dificuldades[1];
		selecao.sprHard1 = dificuldades[2]; selecao.sprHard2 = dificuldades[3];
		selecao.sprNigthmare1 = dificuldades[4]; selecao.sprNigthmare2 = dificuldades[5];
		GameObject pausa = Ui("MenuPause", canvas);
		MenuPause menuPausa = pausa.AddComponent<MenuPause>();
		Esconde(menuPausa.menucanvas = pausa.AddComponent<CanvasGroup>());
		menuPausa.BotaoAudio = Ui("BotaoAudio", pausa.transform);
		menuPausa.BotaoAudio.AddComponent<Image>();
		menuPausa.ScrollMusica = Ui("Volume", pausa.transform).AddComponent<Scrollbar>();
		menuPausa.BotComMusica = Sprites("ComMusica", 1)[0];
		menuPausa.BotSemMusica = Sprites("SemMusica", 1)[0];
		GameObject dinheiro = Ui("Dinheiro", canvas);
		dinheiro.AddComponent<Text>();
		dinheiro.AddComponent<Pontos>();
		GameObject evolui = Ui("EvoluiCanhaoP", canvas);
		Esconde(evolui.AddComponent<CanvasGroup>());
		evolui.AddComponent<RayCastCanhao>();
		// One button per tower. i=0 gives "BotaoTorre1" at (700,400) with cost 50, i=1 gives
		// (700,320) and 70, i=2 gives (700,240) and 90. The label and CustoTorre use the same
		// formula, so they stay equal.
		for (int i = 0; i < torres.Length; i++)
		{
			GameObject botao = Ui("BotaoTorre" + (i + 1), canvas);
			botao.transform.position = new Vector3(700, 400 - 80 * i, 0);
			botao.AddComponent<Image>();
			botao.AddComponent<btnInstanciarTorres>();
			botao.AddComponent<MoveBotoesTorres>().velocidade = 20;
			Ui("Texto", botao.transform).AddComponent<Text>().text = "" + (50 + 20 * i);
			Ui("Icone", botao.transform).AddComponent<Image>();
			GameObject fantasma = Obj("InstanciadorTorre" + (i + 1));
			InstanciadorDeTorres instanciador = fantasma.AddComponent<InstanciadorDeTorres>();
			instanciador.TorrePrefab = torres[i];
			instanciador.SomConstrucao = Som("Construcao");
			instanciador.DeslocamentoY = 1;
			instanciador.CustoTorre = 50 + 20 * i;
			instanciador.Raio = 0.5f;
			// The preview range is copied from the built tower: 3, 2.5 and 3.
			instanciador.Alcance = torres[i].GetComponent<IA_CanhaoAuxiliar>().Alcance;
			instanciador.SpriteAlcance = Obj("Alcance", fantasma.transform, 0, 0);
			instanciador.SpriteAlcance.AddComponent<SpriteRenderer>();
			// The placer is linked to its button only by this name.
			instanciador.nomeBotao = botao.name;
		}

		GameObject caminhos = Obj("Caminhos");
		// Pairs (x,y): Cam1 (5,2.5), Cam2 (2,-2.5), Cam3 (-1,2), Cam4 (-4,0). "Caminhos" is at the
		// origin, so these are world positions.
		float[] pontos = { 5, 2.5f, 2, -2.5f, -1, 2, -4, 0 };
		for (int i = 0; i < pontos.Length / 2; i++) Obj("Cam" + (i + 1), caminhos.transform, pontos[2 * i], pontos[2 * i + 1]);
		// Placed at (8,0), right of Cam1. The "Wave" tag lets Estado find it.
		GameObject ondas = Obj("GerenciadorWaves", null, 8, 0);
		ondas.tag = "Wave";
		GerenciadorWaves waves = ondas.AddComponent<GerenciadorWaves>();
		waves.Inimigos = new[] { tanque, helicoptero, navio };
		waves.Chefe = new[] { chefe };
		waves.NumeroDeHordas = 5;
		waves.QntInimHorda = 5;
		waves.NumMaxInimigos = 30;
		waves.TempoNovaHorda = 2;
		GameObject musica = Obj("MusicaFase");
		MusicaFase musicaFase = musica.AddComponent<MusicaFase>();
		musicaFase.musicasFase = musica.AddComponent<AudioSource>();
		musicaFase.musicasFase.clip = Som("MusicaFase");
		musicaFase.efxFase = Obj("Efeitos", musica.transform, 0, 0).AddComponent<AudioSource>();
		musicaFase.efxVolume = 1;
		musicaFase.musicaDerrota = Som("Derrota");
		musicaFase.musicaVitoria = Som("Vitoria");
	}

	static GameObject Inimigo(string nome, bool terrestre, GameObject explosao, GameObject texto)
	{
		GameObject inimigo = Obj(nome);
		// Tiro's trigger only hurts objects with this tag.
		inimigo.tag = "Inimigo";
		inimigo.AddComponent<Collider2D>().radius = 0.4f;
		IA_Inimigo ia = inimigo.AddComponent<IA_Inimigo>();
		// The sprite faces -x, so a negative speed walks toward the next point.
		ia.velocidade = -1.5f;
		ia.veloRotacao = 360;
		InimigosHP hp = inimigo.AddComponent<InimigosHP>();
		hp.terrestre = terrestre;
		hp.DropaDinheiro = 10;
		hp.Explosao = explosao;
		hp.TxtDorpado = texto;
		Obj("Sprite", inimigo.transform, 0, 0).AddComponent<SpriteRenderer>();
		// The health bar sits 0.5 above the enemy's origin.
		hp.BarraHP = Obj("BarraHP", inimigo.transform, 0, 0.5f);
		hp.BarraHP.AddComponent<SpriteRenderer>();
		return inimigo;
	}

	static GameObject Torre(string nome, GameObject tiro, float alcance, float atraso, int camada)
	{
		GameObject torre = Obj(nome);
		// Towers go on the "LocalTorre" layer looked up in Fase.
		torre.layer = camada;
		torre.AddComponent<Collider2D>().radius = 0.5f;
		IA_CanhaoAuxiliar ia = torre.AddComponent<IA_CanhaoAuxiliar>();
		ia.TiroPrefab = tiro;
		// Every tower fires from a muzzle 0.5 along +x.
		ia.PosTiro = new[] { Obj("Cano", torre.transform, 0.5f, 0).transform };
		ia.Alcance = alcance;
		ia.AtrasoDisparo = atraso;
		ia.MelhoraForca = 1;
		ia.SomDisparo = Som("Disparo");
		return Prefab(torre);
	}

	/// <summary>
	/// The returned script is already on a registered prefab, so settings made on it afterwards
	/// land on that prefab.
	/// </summary>
	static T Projetil<T>(string nome, float raio) where T : MonoBehaviour
	{
		GameObject tiro = Obj(nome);
		Collider2D colisor = tiro.AddComponent<Collider2D>();
		colisor.radius = raio;
		// A trigger collider makes contacts arrive as OnTriggerEnter2D, which is how Tiro detects
		// hits.
		colisor.isTrigger = true;
		T script = tiro.AddComponent<T>();
		Prefab(tiro);
		return script;
	}

	/// <summary>
	/// The position is set after parenting and is world space: parent's position plus (x,y). For
	/// example, "Cano" on a tank at the origin with x=-0.5 ends at (-0.5,0,0).
	/// </summary>
	static GameObject Obj(string nome, Transform pai = null, float x = 0, float y = 0)
	{
		GameObject go = new GameObject(nome);
		go.transform.SetParent(pai);
		go.transform.position = (pai == null ? Vector3.zero : pai.position) + new Vector3(x, y, 0);
		return go;
	}

	static GameObject Ui(string nome, Transform pai)
	{
		// UI objects get a RectTransform at creation. Unlike Obj, no position is set.
		GameObject go = new GameObject(nome, typeof(RectTransform));
		go.transform.SetParent(pai);
		return go;
	}

	static GameObject Prefab(GameObject go)
	{
		Jogador.Prefab(go);
		return go;
	}

	static void Esconde(CanvasGroup grupo)
	{
		grupo.alpha = 0;
		// Alpha 0 with raycasts off keeps the panel out of Estado's list until a script shows it.
		grupo.blocksRaycasts = grupo.interactable = false;
	}

	/// <summary>
	/// Names run from nome+0 up. Sprites("Estrelas",4) gives "Estrelas0" to "Estrelas3".
	/// </summary>
	static Sprite[] Sprites(string nome, int n) { return Enumerable.Range(0, n).Select(i => new Sprite { name = nome + i }).ToArray(); }
	static AudioClip Som(string nome) { return new AudioClip { name = nome }; }
}
