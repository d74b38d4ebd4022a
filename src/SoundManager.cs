/*
 * Persists across scene loads, plays a touch sound on each left-button press while music is on,
 * and starts or stops clips in Audios by index.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
    public AudioSource BgMusic;
    public AudioSource OnTouchSound;

    public AudioSource[] Audios;

    public bool musicOn = true;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0) && musicOn &&OnTouchSound.isPlaying==false)       
            OnTouchSound.Play();
    }
    public void PlaySound(int index)
    {
        // A clip already playing is left alone, so repeated calls never restart it.
        if (Audios[index].isPlaying == false&&musicOn)
            Audios[index].Play();
    }
    public void StopSound(int index)
    {
        if (Audios[index].isPlaying)
            Audios[index].Stop();
    }



}
