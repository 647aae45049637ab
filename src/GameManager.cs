using UnityEngine;

/// <summary>
/// The game's state for the lane cars: they halt once GameIsOver is set.
/// </summary>
public class GameManager : MonoBehaviour
{
	public static GameManager Instance;

	public bool GameIsOver;

	private void Awake()
	{
		GameManager.Instance = this;
	}
}
