/*
 * Plays this object's AudioSource when FreddysMove calls PLayCripSound.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    AudioSource _as;

    private void Awake()
    {
        _as = GetComponent<AudioSource>();
    }
    public void PLayCripSound()
    {
        _as.Play();
    }
}
