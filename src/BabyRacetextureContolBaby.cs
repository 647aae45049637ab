using UnityEngine;

/// <summary>
/// Picks the driver suit texture from the saved "Dress" choice once, at start.
/// </summary>
public class BabyRacetextureContolBaby : MonoBehaviour
{
	private void Start()
	{
		MeshRenderer component = base.GetComponent<MeshRenderer>();
		// A missing key reads as 0, which gives the first suit.
		int @int = PlayerPrefs.GetInt("Dress");
		// Values 6 to 11 reuse suits 1 to 6 (8 loads racesuit3). Any value outside 0 to 11 leaves
		// the material's own texture.
		if (@int == 0)
		{
			component.material.mainTexture = (Resources.Load("3duToonBabyGro_racesuit1") as Texture2D);
		}
		if (@int == 1)
		{
			component.material.mainTexture = (Resources.Load("3duToonBabyGro_racesuit2") as Texture2D);
		}
		if (@int == 2)
		{
			component.material.mainTexture = (Resources.Load("3duToonBabyGro_racesuit3") as Texture2D);
		}
		if (@int == 3)
		{
			component.material.mainTexture = (Resources.Load("3duToonBabyGro_racesuit4") as Texture2D);
		}
		if (@int == 4)
		{
			component.material.mainTexture = (Resources.Load("3duToonBabyGro_racesuit5") as Texture2D);
		}
		if (@int == 5)
		{
			component.material.mainTexture = (Resources.Load("3duToonBabyGro_racesuit6") as Texture2D);
		}
		if (@int == 6)
		{
			component.material.mainTexture = (Resources.Load("3duToonBabyGro_racesuit1") as Texture2D);
		}
		if (@int == 7)
		{
			component.material.mainTexture = (Resources.Load("3duToonBabyGro_racesuit2") as Texture2D);
		}
		if (@int == 8)
		{
			component.material.mainTexture = (Resources.Load("3duToonBabyGro_racesuit3") as Texture2D);
		}
		if (@int == 9)
		{
			component.material.mainTexture = (Resources.Load("3duToonBabyGro_racesuit4") as Texture2D);
		}
		if (@int == 10)
		{
			component.material.mainTexture = (Resources.Load("3duToonBabyGro_racesuit5") as Texture2D);
		}
		if (@int == 11)
		{
			component.material.mainTexture = (Resources.Load("3duToonBabyGro_racesuit6") as Texture2D);
		}
	}

	private void Update()
	{
	}
}
