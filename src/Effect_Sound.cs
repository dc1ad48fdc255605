using UnityEngine;

/// <summary>
/// Effect sounds by index for the guardians, played through PlayerSound's source and clip list.
/// </summary>
[System.Serializable]
public class Effect_Sound : PlayerSound {
	
	public virtual void Effect_Sound_Play (int num , bool loop){
		SetAudioPlay(num, loop);
	}
	
	
	/// <summary>
	/// Starts the clip only when that clip is not already playing.
	/// </summary>
	public virtual void Effect_Sound_Play_isPlaying (int num , bool loop){
		if(_audio.isPlaying && audio_clip.Length >= num+1 && _audio.clip == audio_clip[num]) return;
		
		SetAudioPlay(num, loop);
	}
	
	
	public virtual void Effect_Sound_Stop (){
		AudioStop();
	}
}
