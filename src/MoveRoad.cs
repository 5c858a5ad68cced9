/*
 * Lets the player position the attached object by keyboard: arrow keys slide it along its own
 * right and forward axes at 3 units per second, R turns it, and releasing Return disables the
 * component.
 */
using UnityEngine;

public class MoveRoad : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.RightArrow))
        {
            this.transform.Translate(Vector3.right * 3 * Time.deltaTime);
        }

        if (Input.GetKey(KeyCode.LeftArrow))
        {
            this.transform.Translate(Vector3.right * -3 * Time.deltaTime);
        }

        if (Input.GetKey(KeyCode.UpArrow))
        {
            this.transform.Translate(Vector3.forward * 3 * Time.deltaTime);
        }

        if (Input.GetKey(KeyCode.DownArrow))
        {
            this.transform.Translate(Vector3.forward * -3 * Time.deltaTime);
        }

        if (Input.GetKeyUp(KeyCode.Return))
        {
            // Once disabled, Update stops running, so later keys no longer move this object.
            this.enabled = false;
        }

        if(Input.GetKeyUp(KeyCode.R))
        {
            this.transform.Rotate(0, -90f, 0f);
        }

    }
}
