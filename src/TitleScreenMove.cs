/*
 * Loads the Main scene three seconds after the object starts.
 */
using UnityEngine;

public class TitleScreenMove : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
    {
        Invoke("ChangeScreen", 3.0f);
	}

    void ChangeScreen()
    {
        Application.LoadLevel("Main");
    }
}
