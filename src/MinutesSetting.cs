/*
 * Caps a minutes value typed into an input field at 60 and writes the result back.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class MinutesSetting : MonoBehaviour
{
		public InputField TimeEntered;
		public String t;
		private int num;

		void Start ()
		{
	
		}

		public void ValueEntering ()
		{
		Debug.Log("Entered| "+ TimeEntered.text);
		// Text that does not parse leaves num at 0.
		int.TryParse (TimeEntered.text, out num);
			if (num > 60) {
				num = 60;
			}

	
		t = num.ToString ();
		TimeEntered.text = t;

		}

}
