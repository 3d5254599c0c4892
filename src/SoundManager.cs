using System.Collections.Generic;
using UnityEngine;

/*
 * Plays the music (loop sounds), the effects (fx sounds) and the engine sounds, each on its own AudioSource
 */
public class SoundManager : MonoBehaviour
{
	private List<AudioSource> loopSounds = new List<AudioSource>();
	private List<AudioSource> fxSounds = new List<AudioSource>();
	private List<AudioSource> engineSounds = new List<AudioSource>();
	
	//porneste muzica; cu inlocuieste, muzica de dinainte se opreste (MenuSound face loc lui GameSound)
	public void AddLoopSound(string numeSunet, bool loop, float volum, bool inlocuieste)
	{
		if(inlocuieste)
		{
			stopLoopSounds();
			// Each source is stopped before Destroy, because Unity removes components only at the
			// end of the frame. Without the Stop, the old music would keep sounding until then.
			foreach(AudioSource veche in loopSounds) Destroy(veche);
			// The list is cleared so stop and play never reach a destroyed source.
			loopSounds.Clear();
		}
		// Without inlocuieste, each call adds another source and all of them play together.
		AudioSource sursa = gameObject.AddComponent<AudioSource>();
		sursa.clip = (AudioClip)Resources.Load(numeSunet);
		sursa.loop = loop;
		sursa.volume = volum;
		sursa.Play();
		loopSounds.Add(sursa);
	}
	
	//un efect; fiecare sunet are un singur AudioSource
	public void AddFxSound(string numeSunet, bool loop, float volum)
	{
		// There is one source per clip name, so playing the same effect again restarts it rather
		// than layering a second copy.
		AudioSource sursa = fxSounds.Find(s => s.clip.name == numeSunet);
		if(sursa == null)
		{
			sursa = gameObject.AddComponent<AudioSource>();
			sursa.clip = (AudioClip)Resources.Load(numeSunet);
			fxSounds.Add(sursa);
		}
		// Loop and volume are set on every call, so the latest call decides them.
		sursa.loop = loop;
		sursa.volume = volum;
		sursa.Play();
	}
	
	public void stopLoopSounds() { Stop(loopSounds); }
	public void stopFxSounds() { Stop(fxSounds); }
	public void stopEngineSounds() { Stop(engineSounds); }
	public void playLoopSounds() { Play(loopSounds); }
	public void playFxSounds() { Play(fxSounds); }
	public void playEngineSounds() { Play(engineSounds); }
	
	private void Stop(List<AudioSource> surse)
	{
		foreach(AudioSource sursa in surse) sursa.Stop();
	}
	
	//pornesc din nou doar cele care merg in bucla
	private void Play(List<AudioSource> surse)
	{
		foreach(AudioSource sursa in surse)
		{
			if(sursa.loop) sursa.Play();
		}
	}
}
