/*
 * Loops one background clip on the audio source once Awake has run Init.
 */
namespace Audio {

using UnityEngine;

public class AudioPlayerSudokuBGScp : AudioPlayerScp
{
    public AudioClip acBackground;

    void Awake()
    {
        Init();
    }

    public void Play()
    {
        PlayAudioClipCycle(acBackground);
    }
}

}
