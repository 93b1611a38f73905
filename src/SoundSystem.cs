using UnityEngine;

public class SoundSystem : MonoBehaviour {
    public AudioSource audioSource;
    public AudioClip takeClip;

    public void Play(AudioClip clip, float volume) {
        audioSource.PlayOneShot(clip, volume);
    }

    public void PlayLoop(AudioClip clip) {
        audioSource.clip = clip;
        audioSource.loop = true;
        audioSource.Play();
    }

    public void Stop() {
        audioSource.Stop();
    }
}
