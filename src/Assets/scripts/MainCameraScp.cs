using UnityEngine;

public class MainCameraScp : MonoBehaviour {
    private Camera mainCamera;
    // Use this for initialization
    void Start () {
        mainCamera = GetComponent<Camera>();
        
        float screenRate = 1.0f* Screen.width/Screen.height;
        // This works out to half the screen height at 100 pixels per unit; e.g. 1080 pixels high
        // gives 5.4.
        mainCamera.orthographicSize = Screen.width / 100f / 2f / (screenRate) ;
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
