/*
 * Each frame copies the colour from the snowcolor script into the start colour of this object's
 * particle system and its first child's.
 */
using UnityEngine;

public class SettingColorOfSnow : MonoBehaviour
{
    public Color clor;
    public  Particle snoww;
    public snowcolor snowcolorscript;
	void Start ()
    {
	
	}

    void Update()
    {
        this.gameObject.particleSystem.startColor =snowcolorscript.colour;
        this.gameObject.transform.GetChild(0).particleSystem.startColor =snowcolorscript.colour;
    }
}
