/*
 * Plays a video clip from Resources into the object's RawImage and hides the parent when it ends.
 * Play stops any earlier playback coroutine. The new coroutine stops the player and swaps the
 * clip. It polls every 0.1 s until the clip is prepared, then shows the player's texture and
 * plays.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

namespace CubeClear
{
    public class TipsVideoScp : MonoBehaviour
    {
        IEnumerator playCoroutine = null;

        public void Play(string videoPath)
        {
            if (playCoroutine != null)
                StopCoroutine(playCoroutine);
            VideoClip video = Resources.Load(videoPath) as VideoClip;
            playCoroutine = PlayCoroutine(video);
            StartCoroutine(playCoroutine);
        }

        IEnumerator PlayCoroutine(VideoClip vc)
        {
            var img = GetComponent<RawImage>();
            var vp = GetComponent<VideoPlayer>();
            if (vp.isPlaying)
                vp.Stop();
            vp.clip = vc;
            if (!vp.isPrepared)
                vp.Prepare();
            while (!vp.isPrepared)
                yield return new WaitForSeconds(.1f);
            img.texture = vp.texture;
            vp.Play();
            // The first isPlaying check comes one second after Play. After that, polling every 0.1
            // s continues until playback stops, and then the parent is deactivated.
            yield return new WaitForSeconds(1.0f);
            while (vp.isPlaying)
                yield return new WaitForSeconds(.1f);
            transform.parent.gameObject.SetActive(false);
        }
    }
}
