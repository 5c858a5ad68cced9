using UnityEngine;

public class RandomizeBusStopSigns : MonoBehaviour
{
    public Material[] signs;
    public GameObject signSpawnpoint;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void randomSigns(GameObject signPrefab)
    {
        GameObject sign = Instantiate(signPrefab, signSpawnpoint.transform.position, Quaternion.Euler(0f, 0f, 0f));
        // Random.Range with int bounds excludes the maximum, so any index in the array can be
        // picked; an empty array throws.
        sign.GetComponent<Renderer>().material = signs[Random.Range(0, signs.Length)];
    }
}
