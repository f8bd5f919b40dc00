using UnityEngine;

/// <summary>
/// Marks the object whose AudioSource plays the menu's music and sounds.
/// </summary>
public class AudioSound : MonoBehaviour {
}
