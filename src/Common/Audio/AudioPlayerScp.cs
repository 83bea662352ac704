/*
 * Base class for sound players that drive the AudioSource on their own GameObject. Init must run
 * before any play or volume call; the subclasses shown call it in Awake.
 */
namespace Audio {

using UnityEngine;

public class AudioPlayerScp : MonoBehaviour
{
    public const string audioSwitchKey = "audio_switch";
    public const bool audioSwitchDefaut = true;

    private AudioSource audioSource;

    protected void Init()
    {
        audioSource = GetComponent<AudioSource>();
        SetVolume();
    }

    public void SetVolume()
    {
        audioSource.volume = IsAudioOn() ? 1.0f : 0.0f;
    }

    /// <summary>
    /// Parses the stored switch string with bool.Parse, which accepts only true/false text; with no
    /// stored key, audio counts as on.
    /// </summary>
    protected bool IsAudioOn()
    {
        if (PlayerPrefs.HasKey(audioSwitchKey))
        {
            return bool.Parse(PlayerPrefs.GetString(audioSwitchKey));
        }

        return true;
    }

	protected void PlayAudioClipNow(AudioClip ac)
	{
        audioSource.Stop();
		audioSource.clip = ac;
        audioSource.Play();
	}

	protected void PlayAudioClipCycle(AudioClip ac)
	{
		audioSource.loop = true;
		// PlayAudioClipNow leaves loop as it is, so the flag stays set for later clips on this
		// source.
		PlayAudioClipNow(ac);
	}

	protected void PlayAudioClipWait(AudioClip ac)
	{
        // Cancels any earlier waiting clip so only the latest one is queued; the wait checks every
        // 0.1 s whether the source is still playing.
        StopAllCoroutines();
        StartCoroutine(PlayAudioClipWaitCoroutine(ac));
	}

	System.Collections.IEnumerator PlayAudioClipWaitCoroutine(AudioClip ac) 
	{
		while (audioSource.isPlaying) 
		{
			yield return new WaitForSeconds(0.1f);
		}

		PlayAudioClipNow(ac);
	}

}

}
