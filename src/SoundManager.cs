/*
 * Plays a looping background clip on this object's AudioSource and swaps in warning or battle
 * clips, with optional volume fades. Start launches _PlayMusic, which waits musicIntervals
 * seconds, switches to the warning clip, schedules _WaitForEnd to fade back to the background, and
 * then restarts itself. Every clip change goes through _PlayNewClip, and each call starts a
 * separate coroutine on the same source.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SoundManager : MonoBehaviour {
	public AudioClip backgroundSound;
	public AudioClip warningMusic;
	public AudioClip battleMusic;
	public int musicIntervals;
	public List<AudioClip> music = new List<AudioClip>();
	public bool playMusic = true;
	
	private bool waitForNextClip = true;
	private AudioSource audioSource;
	
	// Use this for initialization
	void Start () {
		audioSource = gameObject.GetComponent<AudioSource>();
		audioSource.clip = backgroundSound;
		audioSource.volume = 1;
		audioSource.loop = true;
		audioSource.Play();
		
		if(playMusic)
			StartCoroutine("_PlayMusic");
	}
	
	// Update is called once per frame
	void Update () {
		if(!audioSource.isPlaying)
		{
			
		}
	}
	
	IEnumerator _PlayMusic()
	{
		yield return new WaitForSeconds(musicIntervals);
		audioSource.loop = false;
		PlayWarningMusic();
		// PlayWarningMusic's zero-length fade finishes without yielding, so the clip is already
		// the warning clip when its length is read. A 10 s clip therefore brings the background
		// back at 9 s.
		StartCoroutine(_WaitForEnd(audioSource.clip.length - 1));
		StartCoroutine("_PlayMusic");
	}
	
	IEnumerator _WaitForEnd(float time)
	{
		yield return new WaitForSeconds(time);
		StartCoroutine(_PlayNewClip(backgroundSound, 1, 1));
	}
	
	public void PlayBattleMusic()
	{
		if(!audioSource.clip.Equals(battleMusic))
		{
			StartCoroutine(_PlayNewClip(battleMusic, 0, 0));
		}
	}	
	
	public void StopBattleMusic()
	{
		if(audioSource.clip.Equals(battleMusic))
		{
			StartCoroutine(_PlayNewClip(backgroundSound, 1, 1));
		}
	}	
	
	public void PlayWarningMusic()
	{
		if(!audioSource.clip.Equals(warningMusic))
		{
			StartCoroutine(_PlayNewClip(warningMusic, 0, 0));
		}
	}
	
	public void StopWarningMusic()
	{
		if(audioSource.clip.Equals(warningMusic))
		{
			StartCoroutine(_PlayNewClip(backgroundSound, 1, 1));
		}
	}
	
	private IEnumerator _PlayNewClip(AudioClip clip, float decreaseTime, float increaseTime)
	{
		// With decreaseTime 1 and 0.25 s frames, volume goes 0.75, 0.5, 0.25, 0, then the clip
		// switches. A zero time skips the loop and leaves volume untouched.
		float time = decreaseTime;
		while(time > 0)
		{
			yield return null;
			time -= Time.deltaTime;
			
			audioSource.volume = time / decreaseTime;
		}
		
		
		audioSource.clip = clip;
		audioSource.Play();
		float time2 = 0;
		
		while(time2 < increaseTime)
		{
			yield return null;
			time2 += Time.deltaTime;
			
			audioSource.volume = time2 / increaseTime;
		}
	}
}
