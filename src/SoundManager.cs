/*
 * A singleton that plays and stops sounds by SoundName from the serialized Sounds list of
 * AudioSources. Each lookup matches a source through the SoundClass component on its GameObject,
 * so every source needs one. List.Find returns the first match, or null when nothing matches, and
 * Play or Stop on that null throws. The Play overloads differ in an optional delay and in whether
 * loop is set after playing.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundManager : Singleton<SoundManager> {
[SerializeField]
private List<AudioSource> Sounds; 

	// Use this for initialization
	void Start () {
		
	}
	
    void Awake()
    {
        base.Awake();
    }

    void Update () {
		
	
	}


	public void Play(SoundName n , ulong delayTime, bool isLoop)
	{
		AudioSource sound;

	// AudioSource.Play(ulong) takes its delay in samples at 44.1 kHz, so 44100 delays about one
	// second. Setting loop after Play still applies to the clip already playing.
	sound = Sounds.Find(s => s.gameObject.GetComponent<SoundClass>().name == n);
		sound.Play (delayTime);
		sound.loop=isLoop;
	}

	public void Play(SoundName n)
	{

		AudioSource sound;
		
		sound = Sounds.Find(s => s.gameObject.GetComponent<SoundClass>().name == n);
		sound.Play ();
	}

	public void Play(SoundName n , ulong delayTime)
	{

		AudioSource sound;
		
		sound = Sounds.Find(s => s.gameObject.GetComponent<SoundClass>().name == n);
		sound.Play (delayTime);
	}


	public void Play(SoundName n , bool isLoop)
	{
		
		AudioSource sound;
		
		sound = Sounds.Find(s => s.gameObject.GetComponent<SoundClass>().name == n);
		sound.Play ();
		sound.loop=isLoop;
	}

	/// <summary>
	/// Repeats the single-name lookup for each array entry. A duplicate name just restarts the same
	/// source.
	/// </summary>
	public void Play(SoundName[] soundNames , bool isLoop,  ulong delayTime)
	{
		foreach(SoundName soundName in soundNames)
		{   

			AudioSource sound;

			sound = Sounds.Find(s => s.gameObject.GetComponent<SoundClass>().name == soundName);
			sound.Play (delayTime);
			sound.loop = isLoop;
		}
	}
	public void Play(SoundName[] soundNames,  ulong delayTime)
	{
		foreach(SoundName soundName in soundNames)
		{   

			AudioSource sound;

			sound = Sounds.Find(s => s.gameObject.GetComponent<SoundClass>().name == soundName);
			sound.Play (delayTime);
		}
	}

	/// <summary>
	/// A call that passes only an array binds to Play(SoundName[]). C# prefers the candidate that
	/// needs no omitted optional parameter.
	/// </summary>
	public void Play(SoundName[] soundNames, bool isLoop = false)
	{
		foreach(SoundName soundName in soundNames)
		{   

			AudioSource sound;

			sound = Sounds.Find(s => s.gameObject.GetComponent<SoundClass>().name == soundName);
			sound.Play ();
			sound.loop = isLoop;
		}
	}

	public void Play(SoundName[] soundNames)
	{
		foreach(SoundName soundName in soundNames)
		{   

			AudioSource sound;

			sound = Sounds.Find(s => s.gameObject.GetComponent<SoundClass>().name == soundName);
			sound.Play ();
		}
	}

	public void Stop(SoundName n)
	{
		AudioSource sound;
		
		sound = Sounds.Find(s => s.gameObject.GetComponent<SoundClass>().name == n);
		sound.Stop ();

	}

	public void StopExcept(SoundName n)
	{
		// FindAll keeps every source whose SoundClass name differs from n, and each of them is
		// stopped, whether or not it is playing.
		List<AudioSource> sounds = Sounds.FindAll(s =>s.gameObject.GetComponent<SoundClass>().name != n);

		foreach(AudioSource sound in sounds)
		{	
			if(sound.gameObject.GetComponent<SoundClass>().name == n)
			{
				continue;
			}else
			{
				sound.Stop ();
			}



		}
	}

	public void StopExcept(SoundName[] soundNames)
	{
		List<AudioSource> sounds = new List<AudioSource>();
		foreach(var soundName in soundNames)
		{
		  // A name with no matching source adds null to the keep list. Null matches no source, so
		  // that name protects nothing.
		  AudioSource sound = Sounds.Find(s =>s.gameObject.GetComponent<SoundClass>().name == soundName);

			sounds.Add (sound);

		}

		foreach(AudioSource sound in Sounds)
		{	
			if(!sounds.Contains(sound))
			{
				sound.Stop ();
			}
		}
	}

	public void StopAll()
	{
		foreach(AudioSource sound in Sounds)
		{	
			
				sound.Stop ();
			
			
			
		}
	}

	/// <summary>
	/// Returns null when no source carries the name, so callers must check before using the result.
	/// </summary>
	public AudioSource GetSound(SoundName n)
	{

		AudioSource sound;
		
		sound = Sounds.Find(s => s.gameObject.GetComponent<SoundClass>().name == n);
		return sound;
	}
}
