/*
 * Plays sudoku sound effects after Awake has run Init. Each Play_ method cuts off whatever the
 * source is playing and starts its own clip at once.
 */
namespace Audio {

using UnityEngine;

public class AudioPlayerSudokuScp : AudioPlayerScp
{
    public AudioClip acWrite;
    public AudioClip acCompletePart;
    public AudioClip acWin;
    public AudioClip acFail;

    void Awake()
    {
        Init();
    }

    public void Play_Write()
    {
        PlayAudioClipNow(acWrite);
    }

    public void Play_CompletePart()
    {
        PlayAudioClipNow(acCompletePart);
    }

    public void Play_Win()
    {
        PlayAudioClipNow(acWin);
    }

    public void Play_Fail()
    {
        PlayAudioClipNow(acFail);
    }
}

}
