using UnityEngine;

public class PurchaseRoad : MonoBehaviour
{
    public GameObject spawnPoint;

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
        
    }

    /// <summary>
    /// Spawns the chosen road at the spawn point with no rotation and switches the UI into
    /// placement mode.
    /// </summary>
    public void spawnRoad( GameObject roadPrefab)
    {
        Instantiate( roadPrefab, spawnPoint.transform.position, Quaternion.Euler(0f, 0f, 0f));
        // Hiding both shop buttons stops a second purchase until Enter restores them.
        roadBtn.SetActive(false);
        structureBtn.SetActive(false);
        controlsPanel.SetActive(true);
    }
}
