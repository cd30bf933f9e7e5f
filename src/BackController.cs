using UnityEngine;

/// <summary>
/// Escape, which Android maps to the back button, hides the banner and loads the menu scene.
/// </summary>
public class BackController : MonoBehaviour {

    // Use this for initialization
    void Start()
    {
	}

    // Update is called once per frame
    void Update()
    {
	    // On Android it maps the back button to the escape key.
	    if (Input.GetKeyDown(KeyCode.Escape))
	    {
            // Hide first, because the banner outlives scene loads and would stay over the menu.
            AdsManager.instance.RemoveBanner();
		    Application.LoadLevel("UIScene");
	    }
    }
}
