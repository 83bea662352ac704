/*
 * Hides this button's parent object when Click is called.
 */
using UnityEngine;

public class CubeClearHelpSureButtonScp : MonoBehaviour {

    public void Click()
    {
        transform.parent.gameObject.SetActive(false);
    }
}
