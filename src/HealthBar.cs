/*
 * Draws a health bar over this object in OnGUI while the animal is in view range, its renderer is
 * visible and the game isn't over.
 */
using UnityEngine;

public class HealthBar : MonoBehaviour {
	 	public Texture2D barIdle;
        public Texture2D barFull;
        public Animals animal; 
         public LionController lionController;       
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	 void OnGUI()
    {
	    if(animal.isInViewRange && animal.r.isVisible && !lionController.isGameOver){
        Vector3 worldposition = Camera.main.WorldToScreenPoint(gameObject.transform.position);
        // Fraction of health left, e.g. 30 of 60 gives 0.5 and a 25-pixel bar.
        float currentHp = (float)animal.AnimalCurrentHealth / (float)animal.AnimalMaxHealth;
        // Screen points count y from the bottom and GUI rects from the top, hence the flip.
        worldposition.y = Screen.height - worldposition.y;
        if (barFull)
            GUI.DrawTexture(new Rect((worldposition.x - 25), worldposition.y, 50 * currentHp, 8), barFull);
        }
    }
}
