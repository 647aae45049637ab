using UnityEngine;

/// <summary>
/// A car that wheels can damage; it is wrecked when its health runs out.
/// </summary>
public class BabyRaceDemolitionCar : MonoBehaviour
{
	public int health = 100;

	public void DoDamage(int damage)
	{
		this.health -= damage;
		if (this.health <= 0)
		{
			Object.Destroy(base.gameObject);
		}
	}
}
