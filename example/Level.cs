// The host's part, as the engine would do it: builds the level's scene from the scripts, wired as
// the editor's scene holds them, then plays it as a player would and prints what the player sees.
using System;
using System.IO;
using UnityEngine;

// The first argument is how many pages the player picks up before the door; the second is the
// message typed at the screen.
int pages = args.Length > 0 ? int.Parse(args[0]) : 5;
string message = args.Length > 1 ? args[1] : "ciao mondo";

Camera camera = new GameObject("Main Camera").AddComponent<Camera>();
camera.gameObject.AddComponent<fadeCamera>();
camera.gameObject.AddComponent<MouseLook>();
GameObject player = new GameObject("player");
player.AddComponent<MouseLook>();
Collider body = player.AddComponent<Collider>();
AudioSource music = new GameObject("music").AddComponent<AudioSource>();
GUIText hud = new GameObject("pages").AddComponent<GUIText>();
// maxp matches the five pages below; with fewer picked up, the door stays shut.
hud.gameObject.AddComponent<contatore>().maxp = 5;
GameObject clock = new GameObject("clock");
clock.AddComponent<GUIText>();
tempo limit = clock.AddComponent<tempo>();
limit.sceneCamera = camera;
limit.suono = music;
fogli[] sheets = new fogli[5];
for (int i = 0; i < sheets.Length; i++){
	sheets[i] = new GameObject("page " + (i + 1)).AddComponent<fogli>();
	sheets[i].contatore = hud;
}
nextleveldoor door = new GameObject("door").AddComponent<nextleveldoor>();
door.contatore = hud.gameObject;
door.suono = music;
Animation assange = new GameObject("assange").AddComponent<Animation>();
assange.gameObject.AddComponent<finale>();
door.assange = assange.gameObject;
door.luceMappa = new GameObject("map light").AddComponent<Light>();
Animation light = door.luceMappa.gameObject.AddComponent<Animation>();
light.clip = "luce";
door.luceMappa.gameObject.AddComponent<AnimationPlayer>();
schermo screen = new GameObject("screen").AddComponent<schermo>();
screen.blackScreen = new GameObject("black screen").AddComponent<GUITexture>();
screen.blackScreen.enabled = false;
screen.personaggio = player;
screen.playerCamera = camera;
screen.scritta = new GameObject("scritta");
GUItext box = screen.scritta.AddComponent<GUItext>();
write_txt file = screen.scritta.AddComponent<write_txt>();
box.message = new GameObject("message picture").AddComponent<GUITexture>();
box.message.enabled = false;
box.messageHandler = new GameObject("messageHandler");
box.messageHandler.AddComponent<GameOverDelay>();

int loaded = 0;
void Play(float seconds){
	Engine.Run(seconds, 0.5f);
	// loaded counts the level names already printed, so each LoadLevel prints once.
	for (; loaded < Application.loadedLevels.Count; loaded++)
		Console.WriteLine("LoadLevel: " + Application.loadedLevels[loaded]);
}

Play(1);
Console.WriteLine("pages: " + hud.text);
for (int i = 0; i < pages; i++){
	sheets[i].SendMessage("OnTriggerEnter", body);
	Play(0.5f);
	Console.WriteLine("pages: " + hud.text);
}
door.SendMessage("OnTriggerEnter", body);
// The map light starts 10 s after the door opens, so 10.5 s shows it playing.
Play(10.5f);
Console.WriteLine((assange.playing == null ? "the door stays shut" : "the door opens") + "; assange plays: " + (assange.playing ?? "nothing") + "; the map light plays: " + (light.playing ?? "nothing"));

screen.SendMessage("OnTriggerEnter", body);
Input.typed = message;
Play(0.5f);
// (400, 410) on the 800×600 screen is the send button.
Input.mousePosition = new Vector3(Screen.width / 2, Screen.height / 2 + 110, 0);
Input.click = true;
Play(0.5f);
// The file keeps every earlier message, so its last line is this run's.
string[] lines = File.ReadAllLines(file.fileName);
Console.WriteLine("message written to " + Path.GetFullPath(file.fileName) + ": " + lines[lines.Length - 1]);
Play(20);
