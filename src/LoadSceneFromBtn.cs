using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadSceneFromBtn : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Scene name comes from the button's inspector argument and must be in the build settings.
    /// </summary>
    public void sceneLoad( string scenestring)
    {
        SceneManager.LoadScene( scenestring );
    }
}
