using UnityEngine;

/// <summary>
/// Restores the shop buttons and hides the placement help once Enter confirms a placement.
/// </summary>
public class EnableEverythingNormal : MonoBehaviour
{
    public GameObject roadBtn;
    public GameObject structureBtn;
    public GameObject controlsPanel;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Same key that MoveRoad uses to lock a placed piece, so both react together.
        if (Input.GetKeyDown(KeyCode.Return))
        {
            roadBtn.SetActive(true);
            structureBtn.SetActive(true);
            controlsPanel.SetActive(false);
        }
    }
}
