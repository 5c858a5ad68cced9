using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Escape opens the pause menu; closing and quitting are left to button callbacks.
/// </summary>
public class PauseMenu_Controls : MonoBehaviour
{
    public GameObject pauseMenu;
    public string mainMenuScene;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown( KeyCode.Escape))
        {
            // Only shows the panel; game time keeps running while it is open.
            openPauseMenu();
        }
    }

    public void openPauseMenu()
    {
        pauseMenu.SetActive(true);
    }

    public void closePauseMenu()
    {
        pauseMenu.SetActive(false);
    }

    public void quitGame()
    {
        // Quitting returns to the menu scene named in the inspector rather than exiting the
        // application.
        SceneManager.LoadScene( mainMenuScene );
    }
}
