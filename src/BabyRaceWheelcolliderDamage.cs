/*
 * Each frame, while the wheel is grounded on a collider carrying tagtoaffect, sends that contact's
 * force as damage to the collider's BabyRaceDemolitionCar and raises doingDamage.
 */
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
		if (this.wheel.GetGroundHit(out this.wheelhit))
		{
			if (this.wheelhit.collider.gameObject.CompareTag(this.tagtoaffect))
			{
				BabyRaceDemolitionCar car = this.wheelhit.collider.gameObject.GetComponent<BabyRaceDemolitionCar>();
				// Truncates toward zero, so a force of 0.9 gives 0 and deals no damage.
				int damage = (int)this.wheelhit.force;
				if (damage > 0)
				{
					car.DoDamage(damage);
					this.doingDamage = true;
				}
			}
		}
		else
		{
			// Only leaving the ground clears the flag; rolling onto an untagged surface leaves it
			// as it was.
			this.doingDamage = false;
		}
	}
}
