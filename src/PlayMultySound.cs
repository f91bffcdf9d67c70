using UnityEngine;

/// <summary>
/// Plays the game's sounds through the AudioSource on this object, one clip for each button;
/// nothing plays while abilitato is off (sound muted in the options or in the shop).
/// </summary>
public class PlayMultySound : MonoBehaviour {

	public bool abilitato = true;
	public AudioClip Suono1;
	public AudioClip Suono2;
	public AudioClip Suono3;
	public AudioClip Suono4;
	public AudioClip Suono9;
	public AudioClip Suono11;

	void Start () {

	}

	void Update () {

	}

	public void PlaySoundButton1() { Suona(Suono1); }
	public void PlaySoundButton2() { Suona(Suono2); }
	public void PlaySoundButton3() { Suona(Suono3); }
	public void PlaySoundButton4() { Suona(Suono4); }
	public void PlaySoundButton9() { Suona(Suono9); }
	public void PlaySoundButton11() { Suona(Suono11); }

	private void Suona(AudioClip Suono)
	{
		if (abilitato)
		{
			GetComponent<AudioSource>().clip = Suono;
			GetComponent<AudioSource>().Play();
		}
	}
}
