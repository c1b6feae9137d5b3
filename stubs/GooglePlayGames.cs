// Stand-in for the Google Play Games plug-in (GooglePlayGames). No Play Games service is reached:
// sign-in succeeds, and achievements, scores and cloud saves are kept in memory to be read back.
// Also the types that src/GooglePlayGames/GPGSIds.cs names and does not declare, empty. The
// saved-game call takes its DataSource (declared in GPGSIds.cs, which this assembly cannot see) as an Enum.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();
		public bool autenticado;
		public readonly Dictionary<string, int> passos = new Dictionary<string, int>();
		public readonly Dictionary<string, double> progresso = new Dictionary<string, double>();
		public readonly List<KeyValuePair<string, long>> pontuacoes = new List<KeyValuePair<string, long>>();
		public readonly SavedGameClient salvos = new SavedGameClient();
		public ISavedGameClient SavedGame { get { return salvos; } }

		public static void Activate() { Social.Active = Instance; }
		public void Authenticate(Action<bool> callback) { autenticado = true; callback(true); }

		public void IncrementAchievement(string achievementID, int steps, Action<bool> callback)
		{
			passos[achievementID] = (passos.TryGetValue(achievementID, out int n) ? n : 0) + steps;
			Debug.Log("Play Games: " + achievementID + " +" + steps);
			callback(true);
		}
		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			progresso[achievementID] = progress;
			Debug.Log("Play Games: " + achievementID + " " + progress + "%");
			callback(true);
		}
		public void ReportScore(long score, string board, Action<bool> callback)
		{
			pontuacoes.Add(new KeyValuePair<string, long>(board, score));
			Debug.Log("Play Games: " + board + " " + score);
			callback(true);
		}
	}
}

namespace GooglePlayGames.BasicApi.SavedGame
{
	public enum SavedGameRequestStatus { Success, AuthenticationError }
	public enum ConflictResolutionStrategy { UseLongestPlaytime }

	public interface ISavedGameMetadata
	{
		TimeSpan TotalTimePlayed { get; }
	}

	public class SavedGame : ISavedGameMetadata
	{
		public TimeSpan TotalTimePlayed { get; internal set; }
		public byte[] dados;
	}

	public class SavedGameMetadataUpdate
	{
		internal TimeSpan tempoJogado;

		public class Builder
		{
			readonly SavedGameMetadataUpdate atualizacao = new SavedGameMetadataUpdate();
			public Builder WithUpdatedPlayedTime(TimeSpan playedTime) { atualizacao.tempoJogado = playedTime; return this; }
			public SavedGameMetadataUpdate Build() { return atualizacao; }
		}
	}

	public interface ISavedGameClient
	{
		void OpenWithAutomaticConflictResolution(string filename, Enum source, ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
		void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
	}

	public class SavedGameClient : ISavedGameClient
	{
		public readonly Dictionary<string, SavedGame> salvos = new Dictionary<string, SavedGame>();

		/// <summary>
		/// This stub ignores source and resolutionStrategy and hands back an empty save on first
		/// open. The plug-in reads from the chosen source and resolves conflicts by the chosen
		/// strategy.
		/// </summary>
		public void OpenWithAutomaticConflictResolution(string filename, Enum source, ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
		{
			if (!PlayGamesPlatform.Instance.autenticado) { callback(SavedGameRequestStatus.AuthenticationError, null); return; }
			if (!salvos.ContainsKey(filename)) salvos[filename] = new SavedGame();
			callback(SavedGameRequestStatus.Success, salvos[filename]);
		}

		public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
		{
			SavedGame jogo = (SavedGame)metadata;
			jogo.dados = updatedBinaryData;
			jogo.TotalTimePlayed = updateForMetadata.tempoJogado;
			Debug.Log("Play Games: jogo salvo na nuvem, " + updatedBinaryData.Length + " bytes");
			callback(SavedGameRequestStatus.Success, metadata);
		}
	}
}

namespace GooglePlayGames.Native.PInvoke { public class PlatformConfiguration { } }
namespace GooglePlayGames.BasicApi { public enum ResponseStatus { } }
namespace GooglePlayGames.BasicApi.Multiplayer { public class Invitation { } }
namespace GooglePlayGames.BasicApi.Events { public interface IEvent { } }
namespace Com.Google.Android.Gms.Common.Api { public class Status { } }
