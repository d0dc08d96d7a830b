/*
 * On start, picks which of the first three children are active from GameConstants.levelNo: all
 * three on levels 3 and 6, only the third on 4 and 5. Any other level hides the second and third
 * and leaves the first as the scene set it. The object needs at least three children.
 */
using UnityEngine;

public class FemaleTigerController : MonoBehaviour {
	// Use this for initialization
	void Start () {
		if(GameConstants.levelNo == 3){
			this.gameObject.transform.GetChild(0).gameObject.SetActive(true);
			this.gameObject.transform.GetChild(1).gameObject.SetActive(true);
			this.gameObject.transform.GetChild(2).gameObject.SetActive(true);
		}
		else if(GameConstants.levelNo == 4){
			this.gameObject.transform.GetChild(0).gameObject.SetActive(false);
			this.gameObject.transform.GetChild(1).gameObject.SetActive(false);
			this.gameObject.transform.GetChild(2).gameObject.SetActive(true);
		}
		else if(GameConstants.levelNo == 5){
			this.gameObject.transform.GetChild(0).gameObject.SetActive(false);
			this.gameObject.transform.GetChild(1).gameObject.SetActive(false);
			this.gameObject.transform.GetChild(2).gameObject.SetActive(true);
		}else if(GameConstants.levelNo == 6){
			this.gameObject.transform.GetChild(0).gameObject.SetActive(true);
			this.gameObject.transform.GetChild(1).gameObject.SetActive(true);
			this.gameObject.transform.GetChild(2).gameObject.SetActive(true);
		} else {
			// Child 0 is not touched on this path.
			this.gameObject.transform.GetChild(1).gameObject.SetActive(false);
			this.gameObject.transform.GetChild(2).gameObject.SetActive(false);

		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
