/*
 * Once, on start, sets the racing-suit texture on this object's MeshRenderer from the saved Dress
 * preference, loading it by name from Resources; Update does nothing.
 */
using UnityEngine;

public class BabyRacetextureContolBaby : MonoBehaviour
{
	private void Start()
	{
		MeshRenderer meshRenderer = base.GetComponent<MeshRenderer>();
		// A missing Dress key reads as 0, so the first suit is the default.
		int dress = PlayerPrefs.GetInt("Dress");
		// Values outside 0 to 11 match no branch and leave the material's texture unchanged.
		if (dress == 0)
		{
			// Reading material gives this renderer its own material copy, so other objects that
			// share the asset keep their texture.
			meshRenderer.material.mainTexture = (Resources.Load("3duToonBabyGro_racesuit1") as Texture2D);
		}
		if (dress == 1)
		{
			meshRenderer.material.mainTexture = (Resources.Load("3duToonBabyGro_racesuit2") as Texture2D);
		}
		if (dress == 2)
		{
			meshRenderer.material.mainTexture = (Resources.Load("3duToonBabyGro_racesuit3") as Texture2D);
		}
		if (dress == 3)
		{
			meshRenderer.material.mainTexture = (Resources.Load("3duToonBabyGro_racesuit4") as Texture2D);
		}
		if (dress == 4)
		{
			meshRenderer.material.mainTexture = (Resources.Load("3duToonBabyGro_racesuit5") as Texture2D);
		}
		if (dress == 5)
		{
			meshRenderer.material.mainTexture = (Resources.Load("3duToonBabyGro_racesuit6") as Texture2D);
		}
		// From 6 on the six suits repeat: 6 loads the same texture as 0, and 11 the same as 5.
		if (dress == 6)
		{
			meshRenderer.material.mainTexture = (Resources.Load("3duToonBabyGro_racesuit1") as Texture2D);
		}
		if (dress == 7)
		{
			meshRenderer.material.mainTexture = (Resources.Load("3duToonBabyGro_racesuit2") as Texture2D);
		}
		if (dress == 8)
		{
			meshRenderer.material.mainTexture = (Resources.Load("3duToonBabyGro_racesuit3") as Texture2D);
		}
		if (dress == 9)
		{
			meshRenderer.material.mainTexture = (Resources.Load("3duToonBabyGro_racesuit4") as Texture2D);
		}
		if (dress == 10)
		{
			meshRenderer.material.mainTexture = (Resources.Load("3duToonBabyGro_racesuit5") as Texture2D);
		}
		if (dress == 11)
		{
			meshRenderer.material.mainTexture = (Resources.Load("3duToonBabyGro_racesuit6") as Texture2D);
		}
	}

	private void Update()
	{
	}
}
