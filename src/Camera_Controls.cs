/*
 * Moves the attached object from held keys: W and S along its own forward axis, Shift and Space
 * along its own up axis, and A and D turn it about Y.
 */
using UnityEngine;

public class Camera_Controls : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.W))
        {
            this.transform.Translate(Vector3.forward * 4 * Time.deltaTime);
        }
   
        if (Input.GetKey(KeyCode.A))
        {
            // Turning is one degree per frame, not scaled by time.
            this.transform.Rotate(0f, -1f, 0f);
        }

        if (Input.GetKey(KeyCode.S))
        {
            this.transform.Translate(Vector3.forward * -4 * Time.deltaTime);
        }

        if (Input.GetKey(KeyCode.D))
        {
            this.transform.Rotate(0f, 1f, 0f);
        }

        if (Input.GetKey(KeyCode.LeftShift))
        {
            this.transform.Translate(Vector3.up * -3 * Time.deltaTime);
        }

        if (Input.GetKey(KeyCode.Space))
        {
            this.transform.Translate(Vector3.up * 3 * Time.deltaTime);
        }

    }
}
