using UnityEngine;

/// <summary>
/// The app's shared settings, on the object named "_KC Global Variable - do not destroy".
/// </summary>
public class GlobalVariables : MonoBehaviour
{
	public string global_app_name;

	public string global_app_query;
}
