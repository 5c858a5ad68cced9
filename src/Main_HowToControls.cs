using UnityEngine;

/// <summary>
/// Shows and hides the how-to panel; both methods are meant for button callbacks.
/// </summary>
public class Main_HowToControls : MonoBehaviour
{
    public GameObject howTo;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void openHowto()
    {
        howTo.SetActive(true);
    }

    public void closeHowto()
    {
        howTo.SetActive(false);
    }
}
