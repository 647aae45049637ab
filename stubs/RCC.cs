// Stand-in for the outside car package's controller and camera, not the package itself: only the
// members the game scripts use, as plain values that the package's own driving would read.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
	public bool TwoDMode;
	public float boostInput = 1f;
}

public class RCCCarCamera : MonoBehaviour
{
	public Transform playerCar;
}
