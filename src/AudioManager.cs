using UnityEngine;

/// <summary>
/// Music and sounds. Background music 1 plays in the menus and 2 in a run, looping; one-shot sound
/// 0 is a pickup and 1 the game over.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager instance;
    public AudioClip[] bgm;
    public AudioClip[] sounds;
    private AudioSource bgmSource;
    private AudioSource soundSource;

    private void Awake()
    {
        instance = this;
        bgmSource = gameObject.AddComponent<AudioSource>();
        soundSource = gameObject.AddComponent<AudioSource>();
    }

    public void PlayBgm(int n)
    {
        bgmSource.clip = bgm[n - 1];
        bgmSource.loop = true;
        bgmSource.Play();
    }

    public void BgmStop(int n)
    {
        if (bgmSource.clip == bgm[n - 1])
        {
            bgmSource.Stop();
        }
    }

    public void PlayAShot(int n)
    {
        soundSource.PlayOneShot(sounds[n]);
    }
}
