// Stand-in for Unity's standard car scripts, looked up by name on the car: the driving
// physics is the engine's and is not rebuilt.
using UnityEngine;

public class CarController : MonoBehaviour { }
public class CarAudio : MonoBehaviour { }
public class CarUserControl : MonoBehaviour { }
