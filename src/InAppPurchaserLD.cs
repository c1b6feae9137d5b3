using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Buys crystal packs. IdProdutos[i] is a product id and CristaisProdutos[i] the crystals it gives;
/// a paid purchase adds them and saves, a failed one changes nothing.
/// </summary>
public class InAppPurchaserLD : MonoBehaviour, IStoreListener {

	public static InAppPurchaserLD instance;
	public string[] IdProdutos;
	public int[] CristaisProdutos;
	private StoreController Loja;

	void Awake () {
		instance = this;
		Loja = new StoreController(this);
	}

	public void CompraMaisCristais(string id){
		Loja.InitiatePurchase(id);
	}

	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args){
		for(int i = 0; i < IdProdutos.Length; i++){
			if(IdProdutos[i] == args.purchasedProduct.definition.id){
				Pontos.Cristais += CristaisProdutos[i];
				GameObject.Find("Gerenciador").GetComponent<SalvaCarrega>().SalvaProgresso();
			}
		}
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed(Product produto, PurchaseFailureReason motivo){
		Debug.Log("Compra " + produto.definition.id + " falhou: " + motivo);
	}
}
