using UnityEngine;
using System.IO;

public class write_txt : MonoBehaviour {

	public string fileName = "messaggi.txt";

	/// <summary>
	/// Appends the message as one line, so every message sent stays in the file.
	/// </summary>
	public void Write(string message){
		File.AppendAllLines(fileName, new[] { message });
	}
}
