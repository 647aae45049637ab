using UnityEngine;

/// <summary>
/// Plays the baby's voice clips.
/// </summary>
public class BabyRaceStuntManager : MonoBehaviour
{
	public AudioClip[] voices;

	public AudioSource voiceAudio;

	private void Start()
	{
		this.voiceAudio = base.gameObject.AddComponent<AudioSource>();
	}

	public void PlayRandomVoice()
	{
		this.voiceAudio.PlayOneShot(this.voices[Random.Range(0, this.voices.Length)]);
	}
}
