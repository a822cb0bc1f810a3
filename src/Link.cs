/*
 * Serializable labelled URL, stored in DialogueEntry.links, with placeholder defaults.
 */
using UnityEngine;

[System.Serializable]

public class Link{
	public string shortText;
	public string url;
	
	public Link(){
		shortText = "URL Description";
		url = "http://";
	}
}
