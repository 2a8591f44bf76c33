using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plays the game's sounds by name: each is an AudioSource on a child of that name. Stop lets a
/// looping sound end with its clip, while StopNow cuts it at once. Music is one track at a time.
/// </summary>
public class AudioController : MonoBehaviour {
	private List<string> loops = new List<string>();
	private List<AudioSource> paused = new List<AudioSource>();
	private AudioSource music;
	
	public void Awake(){
		// The inspector's loop flag says which sounds loop; Stop clears it on the source.
		foreach (Transform child in transform)
			if (child.GetComponent<AudioSource>().loop) loops.Add(child.name);
	}
	
	private AudioSource sound(string name){
		Transform child = transform.FindChild(name);
		return child ? child.GetComponent<AudioSource>() : null;
	}
	
	public void Play(string name){
		AudioSource source = sound(name);
		if (source){
			source.loop = loops.Contains(name);
			source.Play();
		}
	}
	
	public void Stop(string name){
		AudioSource source = sound(name);
		if (source) source.loop = false;
	}
	
	public void StopNow(string name){
		AudioSource source = sound(name);
		if (source) source.Stop();
	}
	
	public void PlayMusic(string name){
		if (music) music.Stop();
		music = sound(name);
		if (music) music.Play();
	}
	
	/// <summary>
	/// Goes on with the track if it is already the one playing, so coming back to the menu does not
	/// restart it.
	/// </summary>
	public void PlayMusicFrom(string name){
		if (!music || music != sound(name) || !music.isPlaying) PlayMusic(name);
	}
	
	public void pauseAll(){
		foreach (Transform child in transform){
			AudioSource source = child.GetComponent<AudioSource>();
			if (source.isPlaying){
				source.Pause();
				paused.Add(source);
			}
		}
	}
	
	public void resumeAll(){
		foreach (AudioSource source in paused) source.UnPause();
		paused.Clear();
	}
	
	public void PitchShifts(string name){
		AudioSource source = sound(name);
		if (source) source.pitch += 0.1f;
	}
	
	public void resetPitchShifts(string name){
		AudioSource source = sound(name);
		if (source) source.pitch = 1;
	}
	
	public void playCoin(){
		Play("atomicSFX");
	}
}
