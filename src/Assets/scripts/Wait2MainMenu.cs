/*
 * Waits three seconds after Start, then loads the BlockPuzzle scene, and logs each loaded level
 * index.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class Wait2MainMenu: MonoBehaviour{
    private void Start()
    {
        StartCoroutine(Wait2Next());
    }
    IEnumerator Wait2Next()
    {
        yield return new WaitForSeconds(3);
        SceneManager.LoadScene("BlockPuzzle");
    }

    void OnLevelWasLoaded(int level)
    {
        Debug.Log($"<---level---{level}------->");
    }

}
