using UnityEngine;

/// <summary>
/// A MonoBehaviour whose per-frame work is UpdateMe, run once a frame while it is active and
/// enabled.
/// </summary>
public abstract class OverridableMonoBehaviour : MonoBehaviour
{
	public abstract void UpdateMe();

	private void Update()
	{
		this.UpdateMe();
	}
}
