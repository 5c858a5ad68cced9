using UnityEngine;

public class PurchaseStructure : MonoBehaviour
{
    public GameObject spawnPoint;
    public GameObject structureShop;
    public GameObject blocker;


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
    /// Blocker is shown with the shop to catch clicks behind it while browsing.
    /// </summary>
    public void openShop()
    {
        structureShop.SetActive(true);
        blocker.SetActive(true);
    }


    /// <summary>
    /// Spawns the chosen building, closes the shop and blocker, and switches to placement mode like
    /// spawnRoad.
    /// </summary>
    public void spawnStructure(GameObject structure)
    {
        Instantiate(structure, spawnPoint.transform.position, Quaternion.Euler(0f, 0f, 0f));
        structureShop.SetActive(false);
        blocker.SetActive(false);

        roadBtn.SetActive(false);
        structureBtn.SetActive(false);
        controlsPanel.SetActive(true);
    }
}
