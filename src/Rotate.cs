using UnityEngine;

public class Rotate : MonoBehaviour
{
    public float speed = 5;
	// Update is called once per frame
	void Update () {
        // Tumbles about its own X axis while spinning around world up, at speed degrees per
        // second.
        transform.Rotate(Vector3.right * Time.deltaTime * speed);
        transform.Rotate(Vector3.up * Time.deltaTime * speed, Space.World);
	}
}
