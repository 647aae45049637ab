using UnityEngine;

/// <summary>
/// A floating feedback text: it starts where the camera sees the target and flies to its HUD
/// spot, then goes.
/// </summary>
public class FollowTarget : MonoBehaviour
{
	public Transform target;

	public Vector3 offset;

	public Vector3 endposition;

	public Canvas canvas;

	public Camera lookatcamera;

	public float speed = 1500f;

	public void SetPosition()
	{
		// On an overlay canvas, screen pixels are world positions.
		Vector3 screen = this.lookatcamera.WorldToScreenPoint(this.target.position + this.offset);
		base.transform.position = new Vector3(screen.x, screen.y, this.canvas.transform.position.z);
	}

	private void Update()
	{
		base.transform.localPosition = Vector3.MoveTowards(base.transform.localPosition, this.endposition, this.speed * Time.deltaTime);
		if (base.transform.localPosition == this.endposition)
		{
			Object.Destroy(base.gameObject);
		}
	}
}
