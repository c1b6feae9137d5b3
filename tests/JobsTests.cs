/*
 * Drives whole scenes through the test host and checks what the player would see: menus and fades,
 * saved progress, stage start and difficulty, waves, enemies, towers, payouts, pause, store,
 * tutorial and layout. Each test loads a scene with Cena or Joga, acts through Toca (a message
 * sent up the hierarchy, as a button would), Jogador key and pointer calls or direct field writes,
 * then advances simulated time with Roda and reads components, static counters or the shared log.
 * Because Base resets the statics, the seed and the save folder for every test, each test can
 * assume an empty save and zero money and crystals.
 */
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

/// <summary>A test for each thing the game does, through the scripts as the example's scenes join them.</summary>
public class JobsTests : Base
{
	[Fact]
	public void Exemplo_joga_as_linhas_digitadas()
	{
		StringWriter saida = new StringWriter();
		// The script mixes object-message lines with wait lines, and the host writes one status
		// line per step, so the asserts pick lines by index: the menu scene, a disabled button
		// note for stage 2, the stage opened paused on its level panel, and then the stage running
		// with one enemy alive after OK and 1.1 seconds.
		Anfitriao.Executa(new StringReader("Canvas VaiMenuFases\nwait 1\nFase2 CarregaFase 2\nFase1 CarregaFase 1\nwait 1\nMenuSelectNivel/Hard Hard\nMenuSelectNivel OKdoComeco\nwait 1.1\nSair\nCanvas VaiLoja\n"), saida);
		string[] linhas = saida.ToString().Split('\n');
		Assert.Equal("[Menu_fases] pausado=não dinheiro=0 cristais=0 painéis=", linhas[2]);
		Assert.Equal("  Fase2 está desligado", linhas[3]);
		Assert.Equal("[1_fase] pausado=sim dinheiro=0 cristais=0 base=100/100 onda=1/5 vivos=0 painéis=MenuSelectNivel", linhas[6]);
		Assert.Equal("[1_fase] pausado=não dinheiro=0 cristais=0 base=100/100 onda=1/5 vivos=1 painéis=", linhas[9]);
		// Ten lines plus the empty piece after the last newline, so no step prints more than
		// expected.
		Assert.Equal(10, linhas.Length - 1);
	}

	[Fact]
	public void Menu_vai_as_cenas_com_fade_e_volta_com_esc()
	{
		Cena("Menu");
		// After 0.6 seconds the menu's fade overlay is fully transparent.
		Roda(0.6f);
		Assert.Equal(0, Em<CanvasGroup>("System").alpha);
		foreach (string[] ida in new[] { new[] { "VaiLoja", "Menu_Loja" }, new[] { "VaiCreditos", "Menu_Creditos" }, new[] { "VaiMenuFases", "Menu_fases" } })
		{
			Toca("Canvas", ida[0]);
			// Halfway through a fade the old scene is still loaded and the overlay is already over
			// 0.3 opaque; the new scene only replaces it after the further 0.4 seconds.
			Roda(0.2f);
			Assert.Equal("Menu", Application.loadedLevelName);
			Assert.True(Em<CanvasGroup>("System").alpha > 0.3f);
			Roda(0.4f);
			Assert.Equal(ida[1], Application.loadedLevelName);
			// Escape in each of the three sub-scenes leads straight back to the menu within one
			// frame.
			Jogador.Aperta(KeyCode.Escape);
			Roda(Anfitriao.Passo);
			Assert.Equal("Menu", Application.loadedLevelName);
		}
		Toca("Canvas", "CarregaQqrCena", "3_fase");
		Roda(0.6f);
		Assert.Equal("3_fase", Application.loadedLevelName);
		Cena("Menu");
		Menu menu = Em<Menu>("Canvas");
		// Setting the target name and the loading flag by hand starts the same fade and load as
		// the buttons do.
		menu.nomeFasePub = "Menu_Creditos";
		menu.carregando = true;
		Roda(0.6f);
		Assert.Equal("Menu_Creditos", Application.loadedLevelName);
		Cena("Menu");
		foreach (string link in new[] { "AbreJogoPago", "AbreFace", "AbreDragonRings" }) Toca("Canvas", link);
		Assert.Equal(3, Conta(log.ToString(), "abre https://"));
		Toca("Canvas", "Sair");
		Assert.True(Jogador.saiu);
	}

	[Fact]
	public void Musica_do_menu_fica_uma_so_e_sai_na_fase()
	{
		Cena("Menu");
		GameObject musica = GameObject.Find("MusicaMenu");
		Toca("Canvas", "VaiMenuFases");
		Roda(0.6f);
		Assert.Equal("Menu_fases", Application.loadedLevelName);
		// Going from the menu to the stage list keeps exactly one music object, and it is the same
		// instance, so the music survives the load without a duplicate.
		Assert.Equal(1, Quantos("MusicaMenu"));
		Assert.True(GameObject.Find("MusicaMenu") == musica);
		Toca("Fase1", "CarregaFase", 1);
		Roda(0.6f);
		// Loading a stage removes it entirely.
		Assert.Equal(0, Quantos("MusicaMenu"));
	}

	[Fact]
	public void Menu_de_fases_mostra_o_progresso_salvo()
	{
		Cena("Menu");
		GerenciadorFases.instance.FaseLiberada[1] = true;
		GerenciadorFases.instance.NEstrelas[0] = 2;
		// Saving from the menu writes stage 2 as unlocked and stage 1 with two stars, which the
		// stage list then reads on load.
		Em<SalvaCarrega>("Gerenciador").SalvaProgresso();
		Cena("Menu_fases");
		// Green marks a stage with stars, red an unlocked stage without stars (its star image
		// fully transparent), black a locked one that cannot be pressed.
		Assert.Equal(Color.green, Em<Text>("Fase1/Text").color);
		Assert.Equal("Estrelas2", Em<Image>("Fase1/Estrelas").sprite.name);
		Assert.Equal(Color.red, Em<Text>("Fase2/Text").color);
		Assert.Equal(new Color(0, 0, 0, 0), Em<Image>("Fase2/Estrelas").color);
		Assert.True(Em<Button>("Fase2").interactable);
		Assert.Equal(Color.black, Em<Text>("Fase3/Text").color);
		Assert.False(Em<Button>("Fase3").interactable);
		// Unlocking everything works both from the canvas and from the manager object, reaching
		// the last of the twenty stages.
		Toca("Canvas", "LiberarTodasFases");
		Assert.True(Em<Button>("Fase3").interactable);
		Assert.Equal(Color.green, Em<Text>("Fase20/Text").color);
		Cena("Menu_fases");
		Toca("Gerenciador", "LiberarTodasFases");
		Assert.True(Em<Button>("Fase20").interactable);
		Toca("Fase2", "CarregaFase", 2);
		Roda(0.6f);
		Assert.Equal("2_fase", Application.loadedLevelName);
	}

	[Fact]
	public void Progresso_vai_ao_arquivo_e_volta()
	{
		Cena("Menu");
		Pontos.Cristais = 42;
		Gerenciador.NivelLiberado = 3;
		Gerenciador.no_ads = true;
		Pontos.Compras[2] = true;
		Pontos.UpgradeCP[1] = 2;
		GerenciadorFases.instance.FaseLiberada[4] = true;
		GerenciadorFases.instance.NEstrelasHard[2] = 2;
		GerenciadorFases.instance.NEstrelasNigthmare[3] = 3;
		// The quick-save button writes the file; the statics are then zeroed so that only a reload
		// from disk can bring the values back.
		Toca("Canvas/SalvaRapido", "botao");
		Pontos.Cristais = Gerenciador.NivelLiberado = 0;
		Gerenciador.no_ads = false;
		Pontos.Compras = new bool[10];
		Pontos.UpgradeCP = new int[10];
		// Reopening the menu restores every field written before, including the Hard and Nightmare
		// star arrays.
		Cena("Menu");
		Assert.Equal(42, Pontos.Cristais);
		Assert.Equal(3, Gerenciador.NivelLiberado);
		Assert.True(Gerenciador.no_ads && Pontos.Compras[2]);
		Assert.Equal(2, Pontos.UpgradeCP[1]);
		Assert.True(GerenciadorFases.instance.FaseLiberada[4]);
		Assert.Equal(2, GerenciadorFases.instance.NEstrelasHard[2]);
		Assert.Equal(3, GerenciadorFases.instance.NEstrelasNigthmare[3]);
		GerenciadorFases.instance.NEstrelas[5] = 1;
		Em<SalvaCarrega>("Gerenciador").SalvaProgresso();
		// The credits scene also loads progress, since the star saved just before comes back
		// there.
		Cena("Menu_Creditos");
		Assert.Equal(1, GerenciadorFases.instance.NEstrelas[5]);
	}

	[Fact]
	public void Fase_comeca_pausada_e_escolhe_dificuldade()
	{
		Cena("1_fase");
		// A stage opens paused behind the level panel, with the cannon and wall spawned at (-4, 0)
		// and a dialog object present.
		Assert.True(Pause.Pausado);
		Assert.Equal(1, Em<CanvasGroup>("MenuSelectNivel").alpha);
		Assert.Equal(0, Em<CanvasGroup>("PassouFase").alpha);
		Assert.Equal(new Vector3(-4, 0, 0), GameObject.Find("Canhao(Clone)").transform.position);
		Assert.Equal(new Vector3(-4, 0, 0), GameObject.Find("Muro(Clone)").transform.position);
		Assert.NotNull(GameObject.Find("Dialogo(Clone)"));
		Assert.Equal("STAGE 1", Em<Text>("MenuSelectNivel/Texto").text);
		Gerenciador jogo = Em<Gerenciador>("Gerenciador");
		Toca("MenuSelectNivel/Hard", "Hard");
		// Hard sets the level to 3, the wave limits to 40 enemies and 7 per wave, swaps the button
		// sprite and enlarges only the chosen button to 1.2.
		Assert.Equal(3, jogo.NivelAtual);
		Assert.Equal(Gerenciador.DificuldadeEscolhida.hard, jogo.dificuldade);
		Assert.Equal(40, Ondas.NumMaxInimigos);
		Assert.Equal(7, Ondas.QntInimHorda);
		Assert.Equal("Dificuldade3", Em<Image>("MenuSelectNivel/Hard").sprite.name);
		Assert.Equal(1.2f, GameObject.Find("MenuSelectNivel/Hard").transform.localScale.x);
		Assert.Equal(1, GameObject.Find("MenuSelectNivel/Normal").transform.localScale.x);
		// At level 3 NivelMais changes nothing, while NivelMenos drops it to 2.
		Toca("MenuSelectNivel", "NivelMais");
		Assert.Equal(3, jogo.NivelAtual);
		Toca("MenuSelectNivel", "NivelMenos");
		Assert.Equal(2, jogo.NivelAtual);
		// OK hides the panel, unpauses and enables both ray scripts.
		Toca("MenuSelectNivel", "OKdoComeco");
		Assert.False(Pause.Pausado);
		Assert.Equal(0, Em<CanvasGroup>("MenuSelectNivel").alpha);
		Assert.True(RayCastCanhao.LiberaRay && RayCastMelhoriasTorres.LiberaRay);
	}

	[Fact]
	public void Ondas_crescem_e_a_ultima_limpa_a_fase()
	{
		Joga();
		Object.Destroy(GameObject.Find("Canhao(Clone)"));
		// The cannon is removed so nothing kills the enemies, and two waves make the second one
		// the last.
		Ondas.NumeroDeHordas = 2;
		Roda(1.1f);
		// About a second in, the first enemy is alive; after 5.6 seconds in total five tanks are
		// out and no new wave is pending.
		Assert.Equal(1, Ondas.QntInimVivos);
		Roda(4.5f);
		Assert.Equal(5, Quantos("Tanque(Clone)"));
		Assert.False(Ondas.NovaHorda);
		// Killing every enemy lets the next wave start within 2.2 seconds with 6 enemies per wave;
		// clearing that last wave shows the stage-cleared panel.
		foreach (GameObject inimigo in GameObject.FindGameObjectsWithTag("Inimigo")) inimigo.GetComponent<InimigosHP>().ExcluirHP(100);
		Roda(2.2f);
		Assert.Equal(2, Ondas.HordaAtual);
		Assert.Equal(6, Ondas.QntInimHorda);
		Roda(7);
		foreach (GameObject inimigo in GameObject.FindGameObjectsWithTag("Inimigo")) inimigo.GetComponent<InimigosHP>().ExcluirHP(100);
		Roda(2.7f);
		Assert.Equal(1, Em<CanvasGroup>("PassouFase").alpha);
	}

	[Fact]
	public void Inimigos_seguem_o_caminho_paralisam_e_atiram()
	{
		Calmo();
		GameObject tanque = Coloca(Ondas.Inimigos[0], 8, 0);
		IA_Inimigo ia = tanque.GetComponent<IA_Inimigo>();
		// A tank placed at x = 8 moves on its own and within 3 seconds is on its second waypoint,
		// near the object named Cam2.
		Roda(3);
		Assert.Equal(1, ia.index);
		Assert.True(Vector3.Distance(tanque.transform.position, GameObject.Find("Cam2").transform.position) < 5.5f);
		// Paralysis turns the tank green and cuts its speed to -0.3 from its normal -1.5; after
		// 1.1 seconds speed and colour are back.
		ia.Paralisa(1);
		Assert.Equal(-0.3f, ia.velocidade, 3);
		Assert.Equal(Color.green, tanque.GetComponentInChildren<SpriteRenderer>().material.color);
		Roda(1.1f);
		Assert.Equal(-1.5f, ia.velocidade);
		Assert.Equal(Color.white, tanque.GetComponentInChildren<SpriteRenderer>().material.color);
		GameObject helicoptero = Parado(Ondas.Inimigos[1], 0, -3);
		Roda(0.1f);
		// Even a stopped helicopter spins its rotor sprite each frame.
		Assert.NotEqual(0, helicoptero.GetComponent<HeliceRodar>().SpriteHelice.transform.eulerAngles.z);
		Object.Destroy(tanque);
		Object.Destroy(helicoptero);
		// A stopped tank placed next to the base fires at it, and half a second is enough for 2
		// points of damage: 100 to 98.
		Parado(Ondas.Inimigos[0], -2, 1);
		Roda(0.5f);
		Assert.Equal(98, Quartel.HP);
	}

	[Fact]
	public void Inimigo_morto_paga_e_o_que_chega_explode()
	{
		Calmo();
		Gerenciador jogo = Em<Gerenciador>("Gerenciador");
		// Level 5 fixes the enemy stats checked below: 50 HP and 4 points dropped.
		jogo.NivelAtual = 5;
		InimigosHP hp = Parado(Ondas.Inimigos[0], 6, 0).GetComponent<InimigosHP>();
		Roda(Anfitriao.Passo);
		Assert.Equal(50, hp.HP_max);
		Assert.Equal(4, hp.DropaPontos);
		hp.ExcluirHP(30);
		// After 30 damage the bar is 20/50 = 0.4 wide, and its colour is the yellow-to-red blend
		// at 1 - 0.4 = 0.6.
		Assert.Equal(0.4f, hp.BarraHP.transform.localScale.x, 3);
		Assert.Equal(Color.Lerp(Color.yellow, Color.red, 0.6f), hp.BarraHP.GetComponent<SpriteRenderer>().material.color);
		// Two alive so the kill and the arrival below each take one away, ending at zero.
		Ondas.QntInimVivos = 2;
		hp.ExcluirHP(20);
		Roda(Anfitriao.Passo);
		Assert.False(hp);
		// The kill pays 10 money and 4 stage points and counts one destroyed enemy; a floating
		// "+$10 +4" text appears the next frame and is gone after 1.1 seconds.
		Assert.Equal(10, Pontos.Dinheiro);
		Assert.Equal(4, Pontos.PontosFase);
		Assert.Equal(1, jogo.ContaDestruidos);
		Roda(Anfitriao.Passo);
		Assert.Equal("+$10 +4", Em<Text>("TextoDropado(Clone)").text);
		Roda(1.1f);
		Assert.Null(GameObject.Find("TextoDropado(Clone)"));
		// A helicopter placed at x = -3.3 reaches the base within two frames: the base loses 20
		// HP, no money is paid, and two explosion objects exist.
		Parado(Ondas.Inimigos[1], -3.3f, 0);
		Roda(2 * Anfitriao.Passo);
		Assert.Equal(80, Quartel.HP);
		Assert.Equal(0, Ondas.QntInimVivos);
		Assert.Equal(10, Pontos.Dinheiro);
		Assert.Equal(2, Quantos("Explosao(Clone)"));
		// Killed in the frame it reaches the base: it pays and is counted once, and the base takes nothing.
		Ondas.QntInimVivos = 1;
		InimigosHP ultimo = Parado(Ondas.Inimigos[1], -3.3f, 0).GetComponent<InimigosHP>();
		// The action passed to Quadro deals the helicopter's whole remaining HP during the same
		// frame it arrives.
		Jogador.Quadro(Anfitriao.Passo, () => ultimo.ExcluirHP(ultimo.HP));
		Assert.Equal(80, Quartel.HP);
		Assert.Equal(0, Ondas.QntInimVivos);
		Assert.Equal(20, Pontos.Dinheiro);
	}

	[Fact]
	public void Base_sem_HP_abre_o_painel_de_derrota_uma_vez()
	{
		Joga();
		// 60 damage does not open the defeat panel; 40 more by explosion reaches zero and opens
		// it, paused.
		Quartel.ExcluirHpPorTiro(60);
		Assert.Equal(0, Em<CanvasGroup>("MenuPerdeu").alpha);
		Quartel.ExcluirHpPorExplosao(40);
		// A hit after zero must not open the panel or request an ad a second time, so the log
		// holds one ad request.
		Quartel.ExcluirHpPorTiro(5);
		Assert.Equal(1, Em<CanvasGroup>("MenuPerdeu").alpha);
		Assert.True(Pause.Pausado);
		Assert.Equal(1, Conta(log.ToString(), "anúncio pedido"));
	}

	[Fact]
	public void Torre_se_arrasta_e_se_constroi_onde_ha_lugar()
	{
		Calmo();
		Image botao = Em<Image>("Canvas/BotaoTorre1");
		// The tower button is black when the player cannot pay, and pressing it then does not
		// start a drag.
		Assert.Equal(Color.black, botao.color);
		Toca("Canvas/BotaoTorre1", "OnPointerDown");
		Roda(Anfitriao.Passo);
		Assert.False(MoveBotoesTorres.clicou);
		Pontos.Dinheiro = 100;
		Roda(Anfitriao.Passo);
		// With 100 money the button turns green within a frame and can be dragged.
		Assert.Equal(Color.green, botao.color);
		Toca("Canvas/BotaoTorre1", "OnPointerDown");
		Input.mousePosition = new Vector3(400, 300, 0);
		Roda(0.5f);
		Assert.True(MoveBotoesTorres.clicou);
		Assert.True(botao.transform.position.x < 700);
		// Pointer at screen (400, 300) puts the placement marker at world (0, 2.25), and the
		// button moves left while dragging.
		Vector3 fantasma = GameObject.Find("InstanciadorTorre1").transform.position;
		Assert.Equal(0, fantasma.x, 3);
		Assert.Equal(2.25f, fantasma.y, 3);
		// Releasing builds the tower where the marker stood and takes 50 money; the button returns
		// to x = 700 the next frame.
		Jogador.Solta();
		Roda(Anfitriao.Passo);
		Assert.Equal(fantasma, GameObject.Find("TorreTiro(Clone)").transform.position);
		Assert.Equal(50, Pontos.Dinheiro);
		Roda(Anfitriao.Passo);
		Assert.Equal(700, botao.transform.position.x);
		// A second drop on the same spot builds nothing and charges nothing, and the drag flag is
		// cleared.
		Toca("Canvas/BotaoTorre1", "OnPointerDown");
		Roda(Anfitriao.Passo);
		Jogador.Solta();
		Roda(Anfitriao.Passo);
		Assert.Equal(1, Quantos("TorreTiro(Clone)"));
		Assert.Equal(50, Pontos.Dinheiro);
		Assert.False(MoveBotoesTorres.clicou);
		Toca("Canvas/BotaoTorre1", "OnPointerDown");
		// A pointer low on the screen at y = 50 puts the marker at -3.96 + 0.5 = -3.46.
		Input.mousePosition = new Vector3(400, 50, 0);
		Roda(Anfitriao.Passo);
		Assert.Equal(-3.96f + 0.5f, GameObject.Find("InstanciadorTorre1").transform.position.y, 2);
	}

	[Fact]
	public void Torres_miram_e_cada_tiro_acerta()
	{
		Calmo();
		// Two tower prefabs and the cannon prefab are checked against the same setup, each with
		// its expected damage per hit.
		GameObject[] torres = { GameObject.Find("InstanciadorTorre1").GetComponent<InstanciadorDeTorres>().TorrePrefab,
			GameObject.Find("InstanciadorTorre2").GetComponent<InstanciadorDeTorres>().TorrePrefab, Em<Gerenciador>("Gerenciador").Canhao[0] };
		float[] danos = { 5, 4, 10 };
		for (int i = 0; i < torres.Length; i++)
		{
			// The enemy sits straight above the tower, so the tower marks it and turns to 90
			// degrees within two frames.
			GameObject alvo = Parado(Ondas.Inimigos[0], 0, 2);
			GameObject torre = Coloca(torres[i], 0, 0);
			Roda(2 * Anfitriao.Passo);
			Assert.True(torre.GetComponent<IA_CanhaoAuxiliar>().InimigoMarcado == alvo);
			Assert.Equal(90, torre.transform.eulerAngles.z, 1);
			Roda(0.3f);
			// After 0.3 seconds the enemy, starting at 10 HP, has lost exactly one hit: 5, 4 or
			// 10.
			Assert.Equal(10 - danos[i], alvo.GetComponent<InimigosHP>().HP);
			Object.Destroy(alvo);
			Object.Destroy(torre);
			// Destroying both and running a frame leaves the scene empty for the next prefab.
			Roda(Anfitriao.Passo);
		}
		GameObject lento = Coloca(Ondas.Inimigos[0], 0, 2);
		// The third tower slows instead of damaging: within 0.3 seconds the enemy is green with
		// speed -0.3.
		Coloca(GameObject.Find("InstanciadorTorre3").GetComponent<InstanciadorDeTorres>().TorrePrefab, 0, 0);
		Roda(0.3f);
		Assert.Equal(-0.3f, lento.GetComponent<IA_Inimigo>().velocidade, 3);
		Assert.Equal(Color.green, lento.GetComponentInChildren<SpriteRenderer>().material.color);
	}

	[Fact]
	public void Fase_limpa_paga_cristais_estrelas_e_salva()
	{
		Joga();
		PlayGamesPlatform gp = PlayGamesPlatform.Instance;
		// The Play Games records are emptied first so the asserts see only what this clear writes.
		gp.passos.Clear();
		gp.pontuacoes.Clear();
		gp.salvos.salvos.Clear();
		Gerenciador jogo = Em<Gerenciador>("Gerenciador");
		jogo.NivelAtual = 2;
		Pontos.Dinheiro = 500;
		Pontos.PontosFase = 1000;
		// Stage clear pays 11 crystals: 500 money times 0.01 gives 5, 1000 points times 0.002
		// gives 2, and 100 HP times 0.02 times 2 gives 4, the last factor matching level 2 here as
		// it matches Hard's level 3 in the stars theory.
		jogo.PassaDeFase();
		Assert.Equal("+11", Em<Text>("TextoPontosPassou").text);
		Assert.Equal(11, Pontos.Cristais);
		Assert.True(GerenciadorFases.instance.FaseLiberada[1]);
		Assert.Equal(3, GerenciadorFases.instance.NEstrelas[0]);
		Assert.Equal("Estrelas3", Em<Image>("Canvas/PassouFase/Estrelas").sprite.name);
		// Clearing unlocks stage 2, records 3 stars, writes the save file, steps one achievement,
		// posts 11 to the leaderboard and uploads the same data, which deserializes with 11
		// crystals.
		Assert.True(File.Exists(Save));
		Assert.Equal(1, gp.passos["ACHIEVEMENT_POWERFUL_WALLS_ID"]);
		Assert.Equal(11, gp.pontuacoes.Single(p => p.Key == "LEADERBOARD_MAX_SCORE_ID").Value);
		PlayerData nuvem = (PlayerData)new BinaryFormatter().Deserialize(new MemoryStream(gp.salvos.salvos["playerInfo_rev1"].dados));
		Assert.Equal(11, nuvem.Cristais);
		Assert.True(Pause.Pausado);
		// The cleared panel stays hidden for 2.4 seconds, shows by 2.6, and the ad is only
		// requested after a further 0.35 seconds.
		Roda(2.4f);
		Assert.Equal(0, Em<CanvasGroup>("PassouFase").alpha);
		Roda(0.2f);
		Assert.Equal(1, Em<CanvasGroup>("PassouFase").alpha);
		Assert.DoesNotContain("anúncio pedido", log.ToString());
		Roda(0.35f);
		Assert.Contains("anúncio pedido", log.ToString());
	}

	[Fact]
	public void Som_de_vitoria_e_de_derrota_uma_vez()
	{
		Joga();
		// With one wave and none pending, the stage counts as won within half a second.
		Ondas.NumeroDeHordas = 1;
		Ondas.NovaHorda = false;
		Roda(0.5f);
		// Victory plays its sound once and mutes the stage music; an effect played later goes
		// through the separate effects source.
		Assert.Equal(1, Conta(log.ToString(), "som: Vitoria"));
		Assert.True(Em<MusicaFase>("MusicaFase").musicasFase.mute);
		MusicaFase.instance.TocaEfeito(new AudioClip { name = "Bum" });
		Assert.Equal("Bum", MusicaFase.instance.efxFase.clip.name);
		Assert.Contains("som: Bum", log.ToString());
		// A fresh stage lost by explosion plays the defeat sound once and adds no second victory
		// sound.
		Joga();
		Quartel.ExcluirHpPorExplosao(100);
		Roda(0.5f);
		Assert.Equal(1, Conta(log.ToString(), "som: Derrota"));
		Assert.Equal(1, Conta(log.ToString(), "som: Vitoria"));
	}

	[Fact]
	public void Propaganda_interna_abre_o_link_e_fecha()
	{
		Joga();
		Gerenciador jogo = Em<Gerenciador>("Gerenciador");
		while (Quantos("PropInterna(Clone)") == 0) jogo.ChamaPropaganda();
		// The panel is stretched to fill the canvas: zero offset at its top-right corner.
		Assert.Equal(Vector2.zero, Em<RectTransform>("Canvas/PropInterna(Clone)").offsetMax);
		Toca("PropInterna(Clone)", "Download");
		Assert.Contains("abre https://play.google.com/", log.ToString());
		// Matches are copied to an array first, then each copy is told to close; after one frame
		// none remain.
		foreach (GameObject painel in Jogador.Objetos.Where(go => go.name == "PropInterna(Clone)").ToArray()) painel.SendMessage("FechaProp");
		Roda(Anfitriao.Passo);
		Assert.Equal(0, Quantos("PropInterna(Clone)"));
	}

	[Fact]
	public void Pausa_abre_fecha_reinicia_e_tira_o_som()
	{
		Cena("1_fase");
		// Escape does nothing while the level panel is up, and only toggles the pause menu after
		// OK.
		Jogador.Aperta(KeyCode.Escape);
		Roda(Anfitriao.Passo);
		Assert.Equal(0, Em<CanvasGroup>("MenuPause").alpha);
		Toca("MenuSelectNivel", "OKdoComeco");
		Jogador.Aperta(KeyCode.Escape);
		Roda(Anfitriao.Passo);
		Assert.Equal(1, Em<CanvasGroup>("MenuPause").alpha);
		Assert.True(Pause.Pausado);
		Jogador.Aperta(KeyCode.Escape);
		Roda(Anfitriao.Passo);
		Assert.Equal(0, Em<CanvasGroup>("MenuPause").alpha);
		Assert.False(Pause.Pausado);
		// Opening the pause menu by message and resuming closes it and unpauses again.
		Toca("MenuSelectNivel", "AbreMenuPause");
		Toca("MenuPause", "Resume");
		Assert.Equal(0, Em<CanvasGroup>("MenuPause").alpha);
		Assert.False(Pause.Pausado);
		// The audio button toggles the global volume between 0 and 1 and swaps its sprite.
		Toca("MenuPause", "funcaoAudio");
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("SemMusica0", Em<Image>("MenuPause/BotaoAudio").sprite.name);
		Toca("MenuPause", "funcaoAudio");
		Assert.Equal(1, AudioListener.volume);
		GameObject antes = GameObject.Find("Gerenciador");
		// Restart reloads the same stage as a new scene, so the manager object is a new instance;
		// VoltaMenu leads to the stage list.
		Toca("MenuPause", "Restart");
		Roda(0.6f);
		Assert.Equal("1_fase", Application.loadedLevelName);
		Assert.False(GameObject.Find("Gerenciador") == antes);
		Toca("MenuPause", "VoltaMenu");
		Roda(0.6f);
		Assert.Equal("Menu_fases", Application.loadedLevelName);
	}

	[Fact]
	public void Depois_da_fase_segue_reinicia_volta_e_zera()
	{
		Joga("1_fase");
		// The level panel's buttons handle the post-stage choices: next stage, restart and back to
		// menu.
		Toca("MenuSelectNivel", "ProximaFase");
		Roda(0.6f);
		Assert.Equal("2_fase", Application.loadedLevelName);
		Toca("MenuSelectNivel", "Restart");
		Roda(0.6f);
		Assert.Equal("2_fase", Application.loadedLevelName);
		Pontos.Cristais = 9;
		// Back to menu writes the save file, which is why the 9 crystals set here come back after
		// the trip through the reset scene.
		Toca("MenuSelectNivel", "VoltaMenu");
		Roda(0.6f);
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.True(File.Exists(Save));
		Toca("Canvas", "Zeramento");
		Roda(0.6f);
		Assert.Equal("Zeramento", Application.loadedLevelName);
		Pontos.UpgradeCP[0] = 1;
		Pontos.Compras[0] = true;
		// ZeraCanhao clears the first cannon upgrade and first purchase.
		Toca("Canvas", "ZeraCanhao");
		Assert.Equal(0, Pontos.UpgradeCP[0]);
		Assert.False(Pontos.Compras[0]);
		Toca("Canvas", "CarregaQqrCena", "Menu");
		Roda(0.6f);
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Equal(9, Pontos.Cristais);
	}

	[Fact]
	public void Loja_de_cristais_so_da_cristais_pagos()
	{
		Cena("Menu_Loja");
		Toca("Canvas/PainelCristais", "AbrePainel");
		Assert.Equal(1, Em<CanvasGroup>("Canvas/PainelCristais").alpha);
		// Without paid purchases the store gives nothing and writes no file; once purchases pay,
		// the 500 pack adds 500 crystals and saves.
		Toca("Canvas/PainelCristais", "CompraCristais", "cristais_500");
		Assert.Equal(0, Pontos.Cristais);
		Assert.False(File.Exists(Save));
		StoreController.pagaCompras = true;
		Toca("Canvas/PainelCristais", "CompraCristais", "cristais_500");
		Assert.Equal(500, Pontos.Cristais);
		Assert.True(File.Exists(Save));
		Toca("Canvas/PainelCristais", "FechaPainel");
		Assert.Equal(0, Em<CanvasGroup>("Canvas/PainelCristais").alpha);
	}

	[Fact]
	public void Tutorial_passa_volta_e_fecha_no_comeco()
	{
		Cena("Menu");
		Tutorial tutorial = Em<Tutorial>("Tutorial");
		Toca("BotaoTutorial", "Libera");
		Assert.Equal(1, Em<CanvasGroup>("Tutorial").alpha);
		// Two Next calls reach the third page, sprite Tutorial2; Back returns to index 1.
		Toca("Tutorial", "Next");
		Toca("Tutorial", "Next");
		Assert.Equal("Tutorial2", Em<Image>("Tutorial").sprite.name);
		Toca("Tutorial", "Back");
		Assert.Equal(1, tutorial.index);
		Toca("Tutorial", "Next");
		// Next past the last page closes the tutorial and resets it to the first sprite.
		Toca("Tutorial", "Next");
		Assert.Equal(0, Em<CanvasGroup>("Tutorial").alpha);
		Assert.Equal("Tutorial0", Em<Image>("Tutorial").sprite.name);
		Toca("BotaoTutorial", "Libera");
		// Back on the first page closes it; Fecha closes it from any page and resets the index to
		// 0.
		Toca("Tutorial", "Back");
		Assert.Equal(0, Em<CanvasGroup>("Tutorial").alpha);
		Toca("BotaoTutorial", "Libera");
		Toca("Tutorial", "Next");
		Toca("Tutorial", "Fecha");
		Assert.Equal(0, tutorial.index);
		Assert.Equal(0, Em<CanvasGroup>("Tutorial").alpha);
	}

	[Fact]
	public void Grades_poem_os_filhos_em_linhas_e_colunas()
	{
		Cena("Menu");
		RectTransform sair = Em<RectTransform>("Botoes/BotaoSair");
		// The menu's exit button spans x 0.55 to 1 and y 0 to 0.45 of its grid.
		Assert.Equal(0.55f, sair.anchorMin.x, 3);
		Assert.Equal(0, sair.anchorMin.y, 3);
		Assert.Equal(1, sair.anchorMax.x, 3);
		Assert.Equal(0.45f, sair.anchorMax.y, 3);
		Cena("Menu_fases");
		RectTransform fase7 = Em<RectTransform>("Fase7");
		// With five columns of 0.2 and four rows of 0.25, stage 7 is index 6: column 1 (x 0.2 to
		// 0.4) and the second row from the top (y 0.5 to 0.75).
		Assert.Equal(0.2f, fase7.anchorMin.x, 3);
		Assert.Equal(0.5f, fase7.anchorMin.y, 3);
		Assert.Equal(0.4f, fase7.anchorMax.x, 3);
		Assert.Equal(0.75f, fase7.anchorMax.y, 3);
	}

	[Fact]
	public void Log_na_tela_acrescenta_linhas_e_cresce()
	{
		Cena("Menu");
		Toca("Canvas/DebugLog", "AddText", "um");
		Toca("Canvas/DebugLog", "AddText", "dois");
		// Each added text is appended as a new "- " line, and the box grows upward to 80.
		Assert.Equal("\n- um\n- dois", Em<Text>("Canvas/DebugLog").text);
		Assert.Equal(80, Em<RectTransform>("Canvas/DebugLog").offsetMax.y);
	}
}
