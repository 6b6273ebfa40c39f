using UnityEngine;
using UnityEngine.SceneManagement;

public class ToMenu : MonoBehaviour
{
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Cancel returns to the main menu from any scene holding this script.
        if (Input.GetButtonDown("Cancel"))
        {
            SceneManager.LoadScene("Scenes/MainMenu");
        }
    }
}
