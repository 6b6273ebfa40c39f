/*
 * Switches between the Menu, Choice and Controls panels and either loads one of three game scenes
 * or quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    public GameObject Menu, Choice, Controls;
    // Start is called before the first frame update
    void Start()
    {
        // Forces 1920 by 1080 while keeping the current full-screen setting.
        Screen.SetResolution(1920, 1080, Screen.fullScreen);
    }

    public void ToChoice ()
    {
        Menu.SetActive(false);
        Choice.SetActive(true);
    }

    public void ToMennu ()
    {
        Menu.SetActive(true);
        Choice.SetActive(false);
        Controls.SetActive(false);
    }

    public void ToControls()
    {
        // Only shows Controls over whatever is active; ToMennu is what hides it again.
        Controls.SetActive(true);
    }

    public void ToEvilGame()
    {
        SceneManager.LoadScene("Scenes/Evil");
    }

    public void ToGoodGame ()
    {
        SceneManager.LoadScene("Scenes/Level");
    }

    public void ToHorror()
    {
        SceneManager.LoadScene("Scenes/Horror");
    }

    public void ExitGame()
    {
        Application.Quit();
    }
}
