/*
 * Same grid layout as the other layout component: each frame, in the editor too, it anchors each
 * child's RectTransform into one cell and zeroes its offsets, so the child fills exactly its
 * anchored area.
 */
using UnityEngine;
[ExecuteInEditMode]
public class LayoutGridAurora2 : MonoBehaviour {
	
	private int quant;
	public int colunas;
	private int linhas;
	public float margemD;
	public float margemE;
	public float margemC;
	public float margemB;
	public float espacoX;
	public float espacoY;
	
	private float tamX;
	private float tamY;
	
	private int childNum;
	
	// Use this for initialization
	void Start () {
		
	}
	
	
	
	// Update is called once per frame
	void Update () {
		Organiza();
	}
	
	void Organiza(){
		// Zero columns is turned into one, because the column count is a divisor below.
		if(colunas==0){
			colunas=1;
		}
		quant = transform.childCount;
		linhas = (int)Mathf.Ceil((float)quant/colunas);
		tamX = ((1 - margemD - margemE - (colunas-1)*espacoX)/colunas);
		tamY = ((1 - margemC - margemB - (linhas-1)*espacoY)/linhas);
		
		childNum = 0;
		for(int i = 1; i <= linhas; i++){
			for(int j = 1; j <= colunas; j++){
				transform.GetChild(childNum).GetComponent<RectTransform>().offsetMax = Vector2.zero;
				transform.GetChild(childNum).GetComponent<RectTransform>().offsetMin = Vector2.zero;
				transform.GetChild(childNum).GetComponent<RectTransform>().anchorMin = new Vector2( margemE + ( tamX + espacoX)*(j-1), 1 - margemC - ( tamY + espacoY)*(i-1) - tamY);
				transform.GetChild(childNum).GetComponent<RectTransform>().anchorMax = new Vector2( margemE + ( tamX + espacoX)*(j-1) + tamX, 1 - margemC - ( tamY + espacoY)*(i-1) );
				childNum ++;
				// After the last child the inner loop stops, and the outer loop then ends too,
				// because the current row is the last one.
				if(childNum > quant - 1){
					break;
				}
			}
		}
		
	}
}
