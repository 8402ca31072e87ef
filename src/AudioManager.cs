/*
 * Exposes the most recently awakened instance statically so that buttons can play its single
 * assigned clip.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public static AudioManager Instance;
    [SerializeField]private AudioSource audioSource;
    private void Awake()
    {
        Instance = this;
    }
    public void ButtonOnAudio(){
        audioSource.Play();
    }
}
