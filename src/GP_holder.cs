using UnityEngine;
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;

/// <summary>
/// Google Play holder on "System": signs in at start and sends the progress to the cloud save.
/// </summary>
public class GP_holder : MonoBehaviour {

	public static GP_holder instance;
	public string NomeSave = "playerInfo_rev1";

	void Awake () {
		instance = this;
	}

	void Start () {
		PlayGamesPlatform.Activate();
		PlayGamesPlatform.Instance.Authenticate((bool success) => {});
	}

	public void b_salva(){
		PlayGamesPlatform.Instance.SavedGame.OpenWithAutomaticConflictResolution(NomeSave, DataSource.ReadCacheOrNetwork, ConflictResolutionStrategy.UseLongestPlaytime, SalvaNaNuvem);
	}

	/// <summary>
	/// Writes the same data as the local save, with the time played since SystemJogo.mLoadedTime
	/// added to the saved total.
	/// </summary>
	void SalvaNaNuvem(SavedGameRequestStatus status, ISavedGameMetadata jogo){
		if(status != SavedGameRequestStatus.Success){
			return;
		}
		byte[] bytes;
		using (var ms = new MemoryStream())
		{
			new BinaryFormatter().Serialize(ms, SalvaCarrega.DadosAtuais());
			bytes = ms.ToArray();
		}
		TimeSpan tempoJogado = jogo.TotalTimePlayed + (DateTime.Now - SystemJogo.instance.mLoadedTime);
		SavedGameMetadataUpdate atualizacao = new SavedGameMetadataUpdate.Builder().WithUpdatedPlayedTime(tempoJogado).Build();
		PlayGamesPlatform.Instance.SavedGame.CommitUpdate(jogo, atualizacao, bytes, (SavedGameRequestStatus s, ISavedGameMetadata m) => {});
	}
}
