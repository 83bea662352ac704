/*
 * Plays every sound through one AudioSource that is kept alive across scene loads. Whenever more
 * than one object tagged VoicePlay exists as Start runs, this object destroys itself, so one
 * instance stays and buttons reach it by GameObject.Find("VoicePlay"). Game-end clips wait until
 * the current clip has finished, while touch and in-game effect clips stop whatever is playing and
 * start at once. TurnOn and TurnOff only change the volume, so playback goes on while muted.
 * Update also watches two reload flags and, after a two-second wait, reloads the scene at build
 * index 1.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
namespace AudioControl
{
    public class VoicePlayScp : MonoBehaviour
    {
        /// <summary>
        /// Update treats this the same as CallBack.IsReload: either one set from outside starts the
        /// delayed reload.
        /// </summary>
        public bool IsReload = false;
        /// <summary>
        /// Volume on Unity's 0–1 scale, applied in Start and restored by TurnOn.
        /// </summary>
        float voiceVolume = 1f;
        /// <summary>
        /// Assigned only in Start on the kept instance and stays null on a duplicate. Only
        /// PlayAudio_Touch checks for null, so the other play methods must not run before Start.
        /// </summary>
        AudioSource audioSource;

        /// <summary>
        /// Clips are assigned in the inspector, and each PlayAudio_ method swaps one of them into
        /// the shared source.
        /// </summary>
        public AudioClip acTouch;

        public AudioClip acArmyChessGameBegin;

        public AudioClip acArmyChessGameWin;

        public AudioClip acArmyChessGameDraw;

        public AudioClip acArmyChessGameLose;

        public AudioClip acArmyChessPieceMove;

        public AudioClip acArmyChessPieceAttack;

        public AudioClip acArmyChessPieceAttackZhadan;

        public AudioClip acArmyChessPieceAttackJunqi;

        public AudioClip acCubeClearLose;

        public AudioClip acCubeClearPlace;

        public AudioClip acCubeClearClear;



        // Start is called before the first frame update
        void Start()
        {
            GameObject[] objs = GameObject.FindGameObjectsWithTag("VoicePlay");
            if (objs.Length > 1)
            {
                // DestroyImmediate removes the duplicate now rather than at the end of the frame,
                // and the else branch keeps it from claiming the AudioSource.
                DestroyImmediate(gameObject);
            }
            else
            {
                // Keeps this instance across SceneManager loads, which is what lets the menu
                // scenes find it by name after a game scene loads.
                DontDestroyOnLoad(gameObject);
                audioSource = this.GetComponent<AudioSource>();
                audioSource.volume = voiceVolume;
            }
        }

        public void TurnOn()
        {
            // The clip is never stopped by TurnOff, so turning on again makes a clip that is still
            // playing audible at once.
            audioSource.volume = voiceVolume;
        }

        public void TurnOff()
        {
            audioSource.volume = 0;
        }

        public IEnumerator PlayAudio_Touch()
        {
            // Guards against being started by a click handler before Start has fetched the
            // AudioSource.
            if (audioSource != null)
            {
                // Stop first, so that repeated clicks restart the touch clip from its beginning
                // instead of being ignored.
                audioSource.Stop();
                audioSource.clip = acTouch;
                audioSource.Play();
            }
            // Needed so this can be passed to StartCoroutine, and the sound starts on the
            // coroutine's first step.
            yield return null;
        }

        private void Update()
        {
            // Both flags are cleared before the coroutine starts, so the next frame does not start
            // a second reload.
            if (CallBack.IsReload || IsReload)
            {
                CallBack.IsReload = false;
                IsReload = false;
                StartCoroutine(WaitAndReload());
            }
        }


        IEnumerator WaitAndReload()

        {

            // Waits two seconds before loading.
            yield return new WaitForSeconds(2f);
            // Starts an asynchronous load of build index 1, and the returned operation is not
            // awaited.
            SceneManager.LoadSceneAsync(1);
            Debug.Log("<------loading------->");
        }


        public void PlayAudio_Touch2()
        {
            // PlayOneShot overlays acTouch without changing the assigned clip or stopping what is
            // playing.
            audioSource.PlayOneShot(acTouch);
        }

        public IEnumerator PlayAudio_ArmyChess_GameBegin()
        {
            // Polls every 0.1 seconds until the current clip ends, so a move or attack sound is
            // not cut off by the end-of-game voice.
            while (audioSource.isPlaying)
            {
                yield return new WaitForSeconds(0.1f);
            }
            audioSource.clip = acArmyChessGameBegin;
            audioSource.Play();
        }

        public IEnumerator PlayAudio_ArmyChess_GameWin()
        {
            while (audioSource.isPlaying)
            {
                yield return new WaitForSeconds(0.1f);
            }
            audioSource.clip = acArmyChessGameWin;
            audioSource.Play();
        }

        public IEnumerator PlayAudio_ArmyChess_GameDraw()
        {
            while (audioSource.isPlaying)
            {
                yield return new WaitForSeconds(0.1f);
            }
            audioSource.clip = acArmyChessGameDraw;
            audioSource.Play();
        }

        public IEnumerator PlayAudio_ArmyChess_GameLose()
        {
            while (audioSource.isPlaying)
            {
                yield return new WaitForSeconds(0.1f);
            }
            audioSource.clip = acArmyChessGameLose;
            audioSource.Play();
        }

        public IEnumerator PlayAudio_ArmyChess_PieceMove()
        {
            // Effect clips interrupt whatever is playing, including a game-end voice.
            audioSource.Stop();
            audioSource.clip = acArmyChessPieceMove;
            audioSource.Play();
            yield return null;
        }

        public IEnumerator PlayAudio_ArmyChess_PieceAttack()
        {
            audioSource.Stop();
            audioSource.clip = acArmyChessPieceAttack;
            audioSource.Play();
            yield return null;
        }

        public IEnumerator PlayAudio_ArmyChess_PieceAttackZhadan()
        {
            audioSource.Stop();
            audioSource.clip = acArmyChessPieceAttackZhadan;
            audioSource.Play();
            yield return null;
        }

        public IEnumerator PlayAudio_ArmyChess_PieceRollJunqi()
        {
            audioSource.Stop();
            audioSource.clip = acArmyChessPieceAttackJunqi;
            audioSource.Play();
            yield return null;
        }

        public IEnumerator PlayAudio_CubeClear_Lose()
        {
            audioSource.Stop();
            audioSource.clip = acCubeClearLose;
            audioSource.Play();
            yield return null;
        }

        public IEnumerator PlayAudio_CubeClear_Place()
        {
            audioSource.Stop();
            audioSource.clip = acCubeClearPlace;
            audioSource.Play();
            yield return null;
        }

        public IEnumerator PlayAudio_CubeClear_Clear()
        {
            audioSource.Stop();
            audioSource.clip = acCubeClearClear;
            audioSource.Play();
            yield return null;
        }
    }
}
