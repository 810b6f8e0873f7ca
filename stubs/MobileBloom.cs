// Stand-in for the MobileBloom image effect: a script that can be switched on and off; no image
// is rendered.
using UnityEngine;

public class MobileBloom : MonoBehaviour { }
