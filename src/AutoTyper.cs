/*
 * Types the text field into a UI Text one character at a time, waiting 0.04 seconds before the
 * first and after each character. It plays the Text's AudioSource for each character.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class AutoTyper : MonoBehaviour {

	public Text textBox;
	[TextArea]
	public string text;


	void Start () {
		if (text == string.Empty) {
			StartCoroutine (Typer (text,textBox));
		} else {
			string script = text;
			text = string.Empty;
			StartCoroutine (Typer (script,textBox));
		}

	}
	public IEnumerator Typer(string instruction, Text textBox){
		yield return new WaitForSeconds (0.04f);
		var chars = instruction.ToCharArray ();
		for (int i = 0; i < chars.Length; i++) {
			char letter = chars [i];
			// Needs an AudioSource on textBox's object, and each character restarts its clip.
			textBox.GetComponent<AudioSource> ().Play ();	
			textBox.text += letter;
			yield return new WaitForSeconds (0.04f); 
		}
	}

}
