/*
 * Serializable dialogue option holding its short text, an integer next and an editor flag; both
 * constructors leave next at 0.
 */
using UnityEngine;

[System.Serializable]

public class DialogueChoice{
	public string shortText;
	public int next;
	public bool editor;
	
	public DialogueChoice(){
		shortText = "New Choice";
		editor = false;
	}
	
	public DialogueChoice(string s){
		shortText = s;
		editor = false;
	}
}
