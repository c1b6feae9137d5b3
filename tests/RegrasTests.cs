/*
 * Pins the rules that the scene tests in JobsTests rest on: star and crystal thresholds, star
 * records and achievements, the wave table with its boss waves, level gain from kills with its
 * limits, the ad draw, loading without a save file, and enemy fire and paralysis edge cases. Each
 * test sets fields directly on the running stage objects, then advances a frame or calls the
 * method under test, relying on Base's fixed seed for the random ad counts.
 */
using System.IO;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules, branches and error paths the jobs rest on.</summary>
public class RegrasTests : Base
{
	static Gerenciador Jogo { get { return Em<Gerenciador>("Gerenciador"); } }

	[Theory]
	[InlineData(100, 3)]
	[InlineData(75, 2)]
	[InlineData(50, 1)]
	[InlineData(40, 0)]
	public void Estrelas_e_cristais_pela_vida_da_base(float hp, int estrelas)
	{
		// Hard is chosen so stars go to the Hard array and level 3 multiplies the HP term.
		Joga();
		Toca("MenuSelectNivel/Hard", "Hard");
		Pontos.Dinheiro = 300;
		Quartel.HP = hp;
		Jogo.PassaDeFase();
		Assert.Equal(estrelas, GerenciadorFases.instance.NEstrelasHard[0]);
		Assert.Equal(0, GerenciadorFases.instance.NEstrelas[0]);
		Assert.Equal("Estrelas" + estrelas, Em<Image>("Canvas/PassouFase/Estrelas").sprite.name);
		// For 100 HP: 300 * 0.01 = 3 plus 100 * 0.02 * 3 = 6, giving 9 crystals; for 75 HP, 3 +
		// 4.5 = 7.5 truncates to 7.
		Assert.Equal((int)(300 * 0.01f + 0 * 0.002f + hp * 0.02f * 3), Pontos.Cristais);
	}

	[Fact]
	public void Recorde_de_estrelas_nao_desce_e_conquistas_contam_todas()
	{
		Cena("Menu");
		for (int i = 0; i < 20; i++) GerenciadorFases.instance.NEstrelas[i] = 3;
		Em<SalvaCarrega>("Gerenciador").SalvaProgresso();
		PlayGamesPlatform.Instance.progresso.Clear();
		Joga("20_fase");
		Quartel.HP = 50;
		// One star from 50 HP must not lower the saved 3, and the panel shows the record, not this
		// run; clearing stage 20 also unlocks index 20.
		Jogo.PassaDeFase();
		Assert.Equal(3, GerenciadorFases.instance.NEstrelas[19]);
		Assert.Equal("Estrelas3", Em<Image>("Canvas/PassouFase/Estrelas").sprite.name);
		Assert.True(GerenciadorFases.instance.FaseLiberada[20]);
		// The final achievement gets full progress; with all stars at 3 the nice-gamer achievement
		// is reported and the great-gamer one is not.
		Assert.Equal(100, PlayGamesPlatform.Instance.progresso["ACHIEVEMENT_THE_END_ID"]);
		Assert.True(PlayGamesPlatform.Instance.progresso.ContainsKey("ACHIEVEMENT_NICE_GAMER_ID"));
		Assert.False(PlayGamesPlatform.Instance.progresso.ContainsKey("ACHIEVEMENT_GREAT_GAMER_ID"));
	}

	[Fact]
	public void Tabela_de_ondas_por_numero()
	{
		Joga();
		Ondas.NumeroDeHordas = 50;
		Ondas.NumMaxInimigos = 6;
		foreach (int horda in new[] { 2, 5, 6, 15, 25, 40, 46, 50 })
		{
			// Each case sets up the frame just before a new wave so one frame starts the wanted
			// wave number.
			Ondas.HordaAtual = horda - 1;
			Ondas.NovaHorda = Ondas.ChamaChefe = false;
			Ondas.QntInimVivos = 0;
			Ondas.ContaTempoNovaHorda = 0;
			Ondas.indexChefe = -1;
			Roda(Anfitriao.Passo);
			Assert.Equal(horda, Ondas.HordaAtual);
			Assert.Equal(horda % 5 == 0, Ondas.ChamaChefe);
			int[] chefes = { 0, 0, 0, 1, 0, 2, 0, 0, 3, 0, 4 };
			// Every fifth wave calls a boss; waves 5 and 40 pick boss 0, 15 picks 1, 25 picks 2,
			// 50 picks 4.
			if (horda % 5 == 0) Assert.Equal(chefes[horda / 5], Ondas.indexChefe);
			// The enemy type drawn widens with the wave: 0 to 1 at wave 2, 0 to 3 at wave 6, 8 to
			// 11 at wave 46.
			if (horda == 2) Assert.InRange(Ondas.index, 0, 1);
			if (horda == 6) Assert.InRange(Ondas.index, 0, 3);
			if (horda == 46) Assert.InRange(Ondas.index, 8, 11);
		}
		Assert.Equal(6, Ondas.QntInimHorda);
	}

	[Fact]
	public void Abates_sobem_o_nivel_e_o_nivel_fica_nos_limites()
	{
		Cena("1_fase");
		// Nineteen kills alternate ground and air; the twentieth raises the level, resets the
		// count and unlocks level 2, leaving 10 of each kind.
		for (int i = 0; i < 19; i++) Jogo.SomaDestruidos(i % 2 == 0);
		Assert.Equal(1, Jogo.NivelAtual);
		Jogo.SomaDestruidos(false);
		Assert.Equal(2, Jogo.NivelAtual);
		Assert.Equal(0, Jogo.ContaDestruidos);
		Assert.Equal(2, Gerenciador.NivelLiberado);
		Assert.Equal(10, Jogo.numIngTerr);
		Assert.Equal(10, Jogo.numIngAr);
		// NivelMais stops at the unlocked level 2 and NivelMenos stops at 1.
		Toca("MenuSelectNivel", "NivelMais");
		Assert.Equal(2, Jogo.NivelAtual);
		Toca("MenuSelectNivel", "NivelMenos");
		Toca("MenuSelectNivel", "NivelMenos");
		Assert.Equal(1, Jogo.NivelAtual);
		Toca("MenuSelectNivel", "NivelMais");
		Assert.Equal(2, Jogo.NivelAtual);
	}

	[Fact]
	public void Sorteio_de_propaganda_e_sem_propaganda()
	{
		Joga();
		int[] paineis = new int[3];
		ShowResult[] resultados = { ShowResult.Failed, ShowResult.Finished, ShowResult.Failed };
		for (int caso = 0; caso < 3; caso++)
		{
			Advertisement.resultado = resultados[caso];
			Gerenciador.no_ads = caso == 2;
			int antes = Quantos("PropInterna(Clone)");
			// With the fixed seed, 60 calls give 25 to 45 in-house panels when the video ad fails,
			// 4 to 18 when it finishes, and none with no-ads bought.
			for (int i = 0; i < 60; i++) Jogo.ChamaPropaganda();
			paineis[caso] = Quantos("PropInterna(Clone)") - antes;
		}
		Assert.InRange(paineis[0], 25, 45);
		Assert.InRange(paineis[1], 4, 18);
		Assert.Equal(0, paineis[2]);
	}

	[Fact]
	public void Sem_arquivo_o_progresso_fica_no_comeco()
	{
		Cena("Menu_fases");
		Assert.False(File.Exists(Save));
		// A missing save file leaves no logged exception, only stage 1 open and no crystals.
		Assert.DoesNotContain("exceção", log.ToString());
		Assert.True(Em<Button>("Fase1").interactable);
		Assert.False(Em<Button>("Fase2").interactable);
		Assert.Equal(0, Pontos.Cristais);
	}

	[Fact]
	public void Inimigo_atira_de_cada_cano_e_so_o_primeiro_choque_paralisa()
	{
		Calmo();
		GameObject helicoptero = Parado(Ondas.Inimigos[1], -2, 1.5f);
		Roda(1.05f);
		// A stopped helicopter fires from both barrels, two shots within 1.05 seconds.
		Assert.Equal(2, Quantos("TiroInimigo(Clone)"));
		Object.Destroy(helicoptero);
		GameObject tanque = Coloca(Ondas.Inimigos[0], 8, 0);
		Roda(Anfitriao.Passo);
		IA_Inimigo ia = tanque.GetComponent<IA_Inimigo>();
		ia.Paralisa(1);
		// A second paralysis while already paralysed changes nothing: speed stays -0.3 and
		// rotation speed 72.
		ia.Paralisa(1);
		Assert.Equal(-0.3f, ia.velocidade, 3);
		Assert.Equal(72, ia.veloRotacao, 3);
	}
}
