/*
 * Plays one-shot sound effects, each on its own new GameObject, and tracks their sources in a
 * shared static list so that muting can stop and destroy them all at once. While muted, PlaySFX
 * does nothing.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public static class AudioManager
{
	static bool muted =false;
	static List<AudioSource> myAudios = new List<AudioSource>();
	
	public static void Mute()
	{
		muted = true;
		ClearAllAudios();
	}
	
	public static void ToggleMute()
	{
		muted = !muted;
		if(muted)
			ClearAllAudios();
	}
	
	
	static void ClearAllAudios()
	{
		foreach(AudioSource a in myAudios)
		{
			// A source whose clip has ended is already destroyed.
			if(a == null)
				continue;
			a.Stop();
			// Destroying the GameObject removes its AudioSource too; the list is then emptied.
			MonoBehaviour.Destroy(a.gameObject);
		}
		myAudios.Clear();
	}
	
	public static void PlaySFX(AudioClip audio)
	{
		if(muted)
			return;

		GameObject newGo = new GameObject(audio.name);
		AudioSource s = newGo.AddComponent<AudioSource>();
		myAudios.Add(s);
		s.PlayOneShot(audio);
		// Requires InputManager.Instance; the clip length is passed as the delay for this class's
		// DestroyLater coroutine.
		InputManager.Instance.DestroyLater(DestroyLater, audio.length, newGo);
	}
	
	static IEnumerator DestroyLater(float delay, GameObject target)
	{
		yield return new WaitForSeconds(delay);
		GameObject.Destroy(target);
	}
	
}
