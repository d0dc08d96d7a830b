/*
 * Clamps a number typed into an input field to at most 60 and writes it back as text.
 */
using UnityEngine;
using UnityEngine.UI;

public class Seconds : MonoBehaviour {
    public InputField TimeEntered;
    public string t;
    int num;

    void Start ()
    {
	
	}

    public void ValueEntering()
    {
        Debug.Log("Entered| " + TimeEntered.text);
        // Unparsable text leaves num at 0, so the field becomes "0".
        int.TryParse(TimeEntered.text, out num);
        if (num > 60)
            num = 60;

        t = num.ToString();
        TimeEntered.text = t;

    }
    public void OnEditingValueFunction()
    {

       
    }

  }//end class
