// Stands in for the glow image effect on the camera: nothing is drawn here, only its enabled state.
using UnityEngine;

public class GlowEffect : MonoBehaviour
{
}
