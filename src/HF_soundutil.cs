/*
 * Plays background music on its own AudioSource and passes sound-effect requests to the
 * HF_soundbox object. _initialize must find that object before playSE is called.
 */
using UnityEngine;

public class HF_soundutil : MonoBehaviour {
	// SE object
	private HF_soundbox _Sound;
	
	// music resorce
	public AudioClip BGM01;
	public AudioClip BGM02;
	public AudioClip BGM03;

	//-------- initialize --------//
	public void _initialize() {
		_Sound = GameObject.Find("HF_soundbox").GetComponent(typeof(HF_soundbox)) as HF_soundbox;
	}
	
	// BGM
	public void playBGM(int  code){
		// Only codes 1 to 3 change the clip. Any other code replays the current one.
		switch(code){
			case 1: audio.clip = BGM01; break;
			case 2: audio.clip = BGM02; break;
			case 3: audio.clip = BGM03; break;
		}
		audio.Play();
	}

	// BGM
	public void stopBGM(){
		audio.Stop();
	}
	
	// SE
	public void playSE(int  code){
		_Sound.playSE(code);
	}

}
