using UnityEngine;

/// <summary>
/// Debug key that deliberately terminates the player process.
/// </summary>
public class CrashGame : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.F9))
        {
            Debug.Log("Manually Triggered Function 9 Crash");
            // Abort kills the process immediately, so the log line above must come first to be
            // recorded.
            UnityEngine.Diagnostics.Utils.ForceCrash(UnityEngine.Diagnostics.ForcedCrashCategory.Abort);
        }
    }
}
