using UnityEngine;
using UnityEngine.EventSystems;

public class btnInstanciarTorres : MonoBehaviour, IPointerDownHandler {
	
	public InstanciadorDeTorres instanciador;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Uses pointer-down instead of a click, so the placement mode is armed as soon as the touch
	/// begins.
	/// </summary>
	public void OnPointerDown(PointerEventData data)
	{
		//Esta parte so faz setar o bool do instanciador pra true, isso pq eh ele eh que controla se a pessoa pode depois clicar pra instanciar a torre no mapa
		instanciador.ClicouBotao();
	}


}
