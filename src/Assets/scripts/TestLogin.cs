using UnityEngine;
using UnityEngine.UI;

public class TestLogin : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // Needs a Button on this GameObject, or GetComponent returns null here.
        Button btn = this.GetComponent<Button>(); ;
        btn.onClick.AddListener(() =>
        { } );
    }

    // Update is called once per frame
    void Update()
    {

    }
}
