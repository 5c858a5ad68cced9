using UnityEngine;

public class DemolishBuilding : MonoBehaviour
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
    /// OnMouseDown needs a collider on this object, otherwise clicks never reach it.
    /// </summary>
    void OnMouseDown()
    {
        // Removes the whole building, not just this script.
        Destroy(gameObject);
    }
}
