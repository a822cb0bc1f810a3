// A stand-in for the engine's standard mouse-look script, not the script itself: schermo looks it
// up by name and uses only enabled.
public class MouseLook : UnityEngine.MonoBehaviour {
}
