using UnityEngine;

/// <summary>
/// Starts the coin manager's timed boost.
/// </summary>
public class StuntBoostContol : MonoBehaviour
{
	public BabyRacingCoinManager coinmanager;

	public bool BoostActive
	{
		get { return this.coinmanager.BoostOn; }
	}

	public void DoBoost()
	{
		this.coinmanager.BoostOn = true;
		this.coinmanager.boosttimepassed = this.coinmanager.BoostEnabledTime;
		this.coinmanager.BoostFire.SetActive(true);
	}
}
