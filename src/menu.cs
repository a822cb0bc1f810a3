/*
 * Image menu button that swaps guiTexture between the normal, hover and pressed textures and loads
 * livello on mouse release.
 */
using UnityEngine;

public class menu : MonoBehaviour {

	public Texture2D normaleTex;
	public Texture2D sopraTex;
	public Texture2D premutoTex;
	public string livello = "tutorial";

	public void OnMouseEnter(){
		guiTexture.texture = sopraTex;
	}

	public void OnMouseExit(){
		guiTexture.texture = normaleTex;
	}

	public void OnMouseDown(){
		guiTexture.texture = premutoTex;
	}

	/// <summary>
	/// Unity calls OnMouseUp even if the pointer left the button after pressing, so any release
	/// after a press loads the scene.
	/// </summary>
	public void OnMouseUp(){
		Application.LoadLevel(livello);
	}
}
