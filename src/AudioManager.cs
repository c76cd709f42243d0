using UnityEngine;

/// <summary>
/// Plays the background music and the sound effects from two sources on one object that is made
/// on first use and kept across scene loads.
/// </summary>
public static class AudioManager
{
	private static GameObject holder;
	private static AudioSource bgs;
	private static AudioSource sfx;

	private static void Prepare()
	{
		// The object is made again if it is gone.
		if(holder == null) {
			holder = new GameObject();
			holder.name = "AudioManager";
			bgs = holder.AddComponent<AudioSource>();
			sfx = holder.AddComponent<AudioSource>();
			Object.DontDestroyOnLoad(holder);
		}
	}

	public static void SetBGSVolume(float volume)
	{
		Prepare();
		bgs.volume = volume;
	}

	/// <summary>
	/// Loads the clip by name and plays it; the clip already playing goes on unless restart is set.
	/// </summary>
	public static void PlayBGS(string name, bool loop = true, bool restart = false)
	{
		Prepare();
		bgs.loop = loop;
		if(!restart && bgs.clip != null && bgs.clip.name == name) {
			return;
		}
		bgs.clip = Resources.Load(name) as AudioClip;
		bgs.Play();
	}

	public static void MuteBGS()
	{
		Prepare();
		bgs.mute = true;
	}

	public static void Unmute()
	{
		Prepare();
		bgs.mute = false;
	}

	public static void PlaySFX(AudioClip clip)
	{
		Prepare();
		sfx.PlayOneShot(clip);
	}

	public static void PlaySFX(AudioSource source)
	{
		source.Play();
	}
}
