/*
 * Plays clips from an indexed array through one assigned AudioSource, and SetAudioPlay2 first
 * applies the stored pitch and volume and a given pan level. Check_AudioPlay compares clip names
 * to decide whether to switch to another clip, stop, or restart the current one.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(AudioSource))]

public class PlayerSound : MonoBehaviour {
	public AudioSource _audio;
	public AudioClip[] audio_clip;
	
	public float audio_volume = 1;
	public float audio_pitch = 1;
	
	public virtual void  Start (){
	}
	
	
	public virtual void SetAudioPlay2 (int num , bool loop , int panLevel){	
		
		
		_audio.pitch = audio_pitch;
		_audio.volume = audio_volume;
		_audio.panLevel = panLevel;
		
		// This is the same as num < Length: with three clips, num 3 gives 3 >= 4, so nothing
		// plays, though pitch, volume and pan level have already been set.
		if(audio_clip.Length >= num+1)
			AudioPlay(audio_clip[num], loop);
	}
	
	
	
	public virtual void SetAudioPlay (int num , bool loop ){	
		if(audio_clip.Length >= num+1)
			AudioPlay(audio_clip[num], loop);
	}
	
	
	public virtual void AudioPlay(AudioClip clip,  bool loop){
		if(!_audio.enabled) return;
		
		_audio.clip = clip;
		_audio.loop = loop;
    	_audio.Play();
	}
	
	
	public virtual void AudioStop(){
		_audio.Stop();
	}
	
	
	public virtual void Check_AudioPlay (int num , bool loop, bool flag){	
		// A missing clip or a clip with a different name always switches; audio_clip[num] is read
		// here without a range check, so num must index an existing clip.
		if(_audio.clip == null || _audio.clip.name != audio_clip[num].name){
			SetAudioPlay(num,loop);
		}
		else if(!flag){
			audio.Stop();
		}else if(!_audio.isPlaying){
			SetAudioPlay(num,loop);
		}
	}
	
	
	
	public virtual void Main (){}
}
