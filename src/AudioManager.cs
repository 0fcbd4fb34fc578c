/*
 * Ties one slider to the global listener volume, swaps both icons to their off textures at zero,
 * and saves the value through GameData.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioManager : MonoBehaviour {
	public Slider MusicSlider;
	public RawImage MusicIconObj;
	public RawImage SoundIconObj;

	public Texture MusicOffGUI;
	public Texture MusicOnGUI;
	
	public Texture SoundOffGUI;
	public Texture SoundOnGUI;
	// Use this for initialization
	void Awake () {
		MusicSlider.value = GameData.GetMusicVolume();
		// Runs the change handler once so the icons match the loaded volume.
		OnVolumeChange ();
	}
	
	public void OnVolumeChange(){
		AudioListener.volume = MusicSlider.value;
		// Only an exact zero shows the off icons.
		if (MusicSlider.value == 0) {
			MusicIconObj.texture = MusicOffGUI;
			SoundIconObj.texture = SoundOffGUI; 
		} else {
			MusicIconObj.texture = MusicOnGUI;
			SoundIconObj.texture = SoundOnGUI; 
		}
		GameData.SetMusicVolume(MusicSlider.value);
	}

	void Update(){
		AudioListener.volume = MusicSlider.value; 
	}
}
