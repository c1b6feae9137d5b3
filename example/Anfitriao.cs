/*
 * Runs the game headless from a text script. Executa builds the first scene, runs one frame and
 * prints its output, then reads one command per line. Each command becomes a tap, the back key, a
 * finger drag, a release, an object dump or a wait. It runs that many fixed 1/30-second frames and
 * prints the output. Every printout goes through Despeja, which collapses repeated lines and ends
 * with Estado's status line.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The Unity player's part: starts on Menu, turns typed lines into taps, the back key and a dragged
/// finger, runs the frames and prints what the game wrote and a status line after each line.
/// </summary>
public static class Anfitriao
{
	/// <summary>
	/// Fixed frame length. One frame is 1/30 s, so "wait 2" runs 60 frames.
	/// </summary>
	public const float Passo = 1f / 30;

	public static void Main()
	{
		// Points the save folder at a "save" directory under the working directory, so
		// SalvaCarrega's file is written there.
		Application.persistentDataPath = Directory.CreateDirectory("save").FullName;
		Executa(Console.In, Console.Out);
	}

	public static void Executa(TextReader entrada, TextWriter saida)
	{
		StringWriter log = new StringWriter();
		// The game's output goes to this buffer, not straight to the output, so Despeja can group
		// it before printing.
		Jogador.saida = log;
		Cenas.Inicia();
		// One frame runs before any input is read, so the first scene's start-up output and status
		// come out first.
		Jogador.Quadro(Passo);
		Despeja(log, saida);
		string linha;
		// The loop stops at end of input or as soon as a frame sets Jogador.saiu.
		while (!Jogador.saiu && (linha = entrada.ReadLine()) != null)
		{
			string[] p = linha.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (p.Length == 0) continue;
			// This check comes after the blank-line skip, so only a line that is exactly "Sair"
			// apart from outer spaces ends the run.
			if (linha.Trim() == "Sair") break;
			float segundos = Passo;
			Action toque = null;
			// Anything that is not a known command is read as "object method [argument]" and
			// becomes a tap.
			if (p[0] == "wait" && p.Length > 1) segundos = float.Parse(p[1], CultureInfo.InvariantCulture);
			else if (p[0] == "esc") Jogador.Aperta(KeyCode.Escape);
			else if (p[0] == "drag" && p.Length > 2) Input.mousePosition = new Vector3(float.Parse(p[1], CultureInfo.InvariantCulture), float.Parse(p[2], CultureInfo.InvariantCulture), 0);
			else if (p[0] == "release") Jogador.Solta();
			else if (p[0] == "show" && p.Length > 1) log.WriteLine(Mostra(p[1]));
			else toque = () => Toca(p, log);
			// At least one frame always runs, and the tap rides only on the first one. After each
			// frame the loop's step sets toque to null. For example, "wait 0.5" gives Round(15) =
			// 15 frames.
			for (int i = Math.Max(1, (int)Math.Round(segundos / Passo)); i > 0 && !Jogador.saiu; i--, toque = null) Jogador.Quadro(Passo, toque);
			Despeja(log, saida);
		}
	}

	/// <summary>A tap on the object's button: the method goes to its scripts and its parents'. A switched-off button takes no tap.</summary>
	static void Toca(string[] p, TextWriter log)
	{
		GameObject alvo = GameObject.Find(p[0]);
		// Both a missing object and a missing method name are reported the same way.
		if (alvo == null || p.Length < 2) { log.WriteLine("não há botão " + p[0]); return; }
		Button botao = alvo.GetComponent<Button>();
		if (botao != null && !botao.interactable) { log.WriteLine(p[0] + " está desligado"); return; }
		object arg = null;
		// A third word that parses as an integer is sent as an int, otherwise as the raw string.
		// "Fase 3" sends 3, "x abc" sends "abc".
		if (p.Length > 2) arg = int.TryParse(p[2], out int n) ? n : (object)p[2];
		alvo.SendMessageUpwards(p[1], arg);
	}

	// What the game wrote, each line once with its count, then the status line.
	static void Despeja(StringWriter log, TextWriter saida)
	{
		// Splitting on '\n' with empty entries removed drops blank lines. The trailing '\r' is
		// trimmed only for grouping.
		string[] linhas = log.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
		// Clearing the buffer means the next call prints only what was written after this one.
		log.GetStringBuilder().Clear();
		// GroupBy keeps the order of first appearance, so a line written three times prints once,
		// where it first appeared, with " (x3)".
		foreach (IGrouping<string, string> g in linhas.GroupBy(l => l.TrimEnd('\r')))
			saida.WriteLine("  " + g.Key + (g.Count() > 1 ? " (x" + g.Count() + ")" : ""));
		saida.WriteLine(Estado());
	}

	public static string Estado()
	{
		string estado = "[" + Application.loadedLevelName + "] pausado=" + (Pause.Pausado ? "sim" : "não") + " dinheiro=" + Pontos.Dinheiro + " cristais=" + Pontos.Cristais;
		// Only stage scenes have an object tagged "Muro", so the base HP part appears only there.
		// Waves follow the same pattern.
		GameObject muro = GameObject.FindWithTag("Muro");
		if (muro != null)
		{
			QuartelGeneral_Rev0 quartel = muro.GetComponent<QuartelGeneral_Rev0>();
			estado += " base=" + quartel.HP + "/" + quartel.HP_max;
		}
		GameObject ondas = GameObject.FindWithTag("Wave");
		if (ondas != null)
		{
			GerenciadorWaves waves = ondas.GetComponent<GerenciadorWaves>();
			estado += " onda=" + waves.HordaAtual + "/" + waves.NumeroDeHordas + " vivos=" + waves.QntInimVivos;
		}
		// A panel counts as open only if its CanvasGroup has alpha above 0 and blocks raycasts.
		// Groups hidden by Cenas.Esconde never show up.
		return estado + " painéis=" + string.Join(",", Jogador.Objetos.Where(go => go.GetComponent<CanvasGroup>() && go.GetComponent<CanvasGroup>().alpha > 0 && go.GetComponent<CanvasGroup>().blocksRaycasts).Select(go => go.name));
	}

	static string Mostra(string caminho)
	{
		// The path uses the same lookup as a tap, so any name that can be tapped can be shown.
		GameObject go = GameObject.Find(caminho);
		if (go == null) return "não há " + caminho;
		string s = caminho + ": posição=" + go.transform.position + " escala=" + go.transform.localScale;
		if (go.GetComponent<Text>() != null) s += " texto=\"" + go.GetComponent<Text>().text + "\" cor=" + go.GetComponent<Text>().color;
		if (go.GetComponent<Image>() != null) s += " imagem=" + go.GetComponent<Image>().sprite + " cor=" + go.GetComponent<Image>().color;
		if (go.GetComponent<SpriteRenderer>() != null) s += " cor=" + go.GetComponent<SpriteRenderer>().color + " material=" + go.GetComponent<SpriteRenderer>().material.color;
		if (go.GetComponent<Button>() != null) s += " ligado=" + go.GetComponent<Button>().interactable;
		CanvasGroup grupo = go.GetComponent<CanvasGroup>();
		if (grupo != null) s += " alpha=" + grupo.alpha + " interativo=" + grupo.interactable;
		RectTransform rt = go.GetComponent<RectTransform>();
		if (rt != null) s += " âncoras=" + rt.anchorMin + "-" + rt.anchorMax + " offsetMin=" + rt.offsetMin + " offsetMax=" + rt.offsetMax;
		return s;
	}
}
