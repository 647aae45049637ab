using UnityEngine;

public class BabyRaceWheelColliderDamage : MonoBehaviour
{
	public WheelCollider wheel;

	private WheelHit wheelhit;

	public bool doingDamage = false;

	public string tagtoaffect = "demolition";

	private void Start()
	{
		this.wheel = base.GetComponent<WheelCollider>();
	}

	private void Update()
	{
		// Damage per frame is the ground-hit force truncated to an int, so any force below 1 deals
		// nothing.
		if (this.wheel.GetGroundHit(out this.wheelhit))
		{
			if (this.wheelhit.collider.gameObject.CompareTag(this.tagtoaffect))
			{
				BabyRaceDemolitionCar component = this.wheelhit.collider.gameObject.GetComponent<BabyRaceDemolitionCar>();
				int num = (int)this.wheelhit.force;
				if (num > 0)
				{
					component.DoDamage(num);
					this.doingDamage = true;
				}
			}
		}
		else
		{
			// Cleared only when the wheel leaves the ground; rolling onto other surfaces keeps it
			// set.
			this.doingDamage = false;
		}
	}
}
