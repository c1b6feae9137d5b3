// Stand-in for Unity Ads (UnityEngine.Advertisements). No ad network is reachable here: every ad
// answers Failed. Only a test's own call may set another result.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static ShowResult resultado = ShowResult.Failed;

		public static void Show(string placementId, ShowOptions options)
		{
			Debug.Log("anúncio pedido");
			if (options != null && options.resultCallback != null) options.resultCallback(resultado);
		}
	}
}
