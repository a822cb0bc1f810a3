/*
 * Serializable data for one dialogue node, with text, image, choices and links, plus fields
 * grouped for desktop password prompts and intro narration.
 */
using UnityEngine;

[System.Serializable]

public class DialogueEntry{
	public string longText;
	public Texture2D img;
	public DialogueChoice[] choices;
	public int choiceMode;
	public Link[] links;
	public int next;
	public bool editor;
	public int pos;
	
	//desktop
	public DialogueChoice[] passwords;
	public int incorrect;
	public DialogueChoice exit;
	
	//intro
	public int align;
	public int mode;
	public AudioClip[] narration;
	public string script;
	
	public DialogueEntry(){
		choiceMode = 1;
		longText = "New entry";
		next = 0;
		editor = false;
		incorrect = 0;
		align = 0;
		// exit is the only choice built here; choices, links, passwords and narration are not
		// created by this constructor.
		exit = new DialogueChoice("Exit");
		mode = 0;
	}
}
