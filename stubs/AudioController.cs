// Replacement for the AudioController audio toolkit, an outside library that no registry serves:
// a small working replacement written from the calls that the scripts make. There are no sound
// files: each ID plays a blank placeholder clip, one second long for a sound, while a music track
// plays until it is ended.
using System.Collections.Generic;
using UnityEngine;

public class AudioObject : MonoBehaviour {
	public string audioID;
}

public static class AudioController {
	static List<AudioObject> sounds = new List<AudioObject>();
	static AudioObject music;

	public static AudioObject Play(string audioID) {
		return Sound(audioID, 1);
	}

	// Ends the track that played before.
	public static AudioObject PlayMusic(string audioID) {
		if (music) {
			music.audio.Stop();
			Object.Destroy(music.gameObject);
		}
		return music = Sound(audioID, float.PositiveInfinity);
	}

	public static bool IsPlaying(string audioID) {
		sounds.RemoveAll(s => !s);
		return sounds.Exists(s => s.audioID == audioID && s.audio.isPlaying);
	}

	static AudioObject Sound(string audioID, float length) {
		var holder = new GameObject("AudioObject " + audioID);
		AudioSource source = holder.AddComponent<AudioSource>();
		source.clip = new AudioClip(audioID, length);
		source.Play();
		AudioObject sound = holder.AddComponent<AudioObject>();
		sound.audioID = audioID;
		sounds.Add(sound);
		return sound;
	}
}
