/*
 * Shows one shared warning dialog. It is created from the Dialog/WarnDialog resource under Canvas
 * on first use and reactivated on later calls. Each call logs the message, rewires the button, and
 * replaces the text.
 */
using UnityEngine;
using UnityEngine.UI;

public class WarnDialog : MonoBehaviour {
    /// <summary>
    /// Set by the first Start; OpenWarnDialog only uses the static go and text.
    /// </summary>
    public static WarnDialog Instance;
    public static GameObject go;
    public static Text text;
    void Start () {
        if (Instance==null)
        {
            Instance = this;
        }
	}

    public static void OpenWarnDialog(string content,bool IsQuit = false)
    {
        Debug.Log($"{content}");
        // go is static, so every caller reuses one dialog, and a newer message overwrites the
        // earlier one.
        if (go)
        {
            go.SetActive(true);
        }
        else {
            Object o = Resources.Load("Dialog/WarnDialog");
            go = Instantiate(o, GameObject.Find("Canvas").transform) as GameObject;
            Button button = go.transform.Find("Button").GetComponent<Button>();
            text = go.transform.Find("Text").GetComponent<Text>();
            button.onClick.AddListener(() => go.gameObject.SetActive(false));
         
          }
        if (IsQuit)
        {
            Button button = go.transform.Find("Button").GetComponent<Button>();
            // Existing listeners are removed first, so a close or quit action from an earlier call
            // does not stay attached. With IsQuit, the button quits the application.
            button.onClick.RemoveAllListeners();
            button.onClick.AddListener(()=> {
                Debug.Log("<-----WarnDialog-quit------->");
                Application.Quit();
                go.gameObject.SetActive(false);
                });
        }
        else
        {
            go.transform.Find("Button").GetComponent<Button>().onClick.RemoveAllListeners();
            go.transform.Find("Button").GetComponent<Button>().onClick.AddListener(() => go.gameObject.SetActive(false));
        }
        
        // If the Text child was not found, the message is only logged.
        if (text)
        {
            text.text = content;
        }
        else
        {
            Debug.Log($"{content}");
        }
    }
    // Update is called once per frame
    void Update () {
	
	}
}
