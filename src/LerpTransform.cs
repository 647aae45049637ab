using UnityEngine;

public class LerpTransform : MonoBehaviour {

    public Vector3 StartPosition;
    public Vector3 EndPosition;
    public Transform EndTransform;

    public float LerpSpeed;
    public bool lerp;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        if (EndTransform != null) { EndPosition = EndTransform.position; }

        if (lerp)
        {
            // Always blends from StartPosition rather than the current position, so the object
            // settles at a fixed fraction instead of arriving.
            transform.position = Vector3.Lerp(StartPosition, EndPosition, LerpSpeed * Time.deltaTime);
        }


		
	}
}
