/*
 * Plays one of thirteen sound-effect clips, picked by number, through the AudioSource on the same
 * GameObject.
 */
using UnityEngine;

public class HF_soundbox : MonoBehaviour {
	// SE
	public AudioClip SE00;
	public AudioClip SE01;
	public AudioClip SE02;
	public AudioClip SE03;
	public AudioClip SE04;
	public AudioClip SE05;
	public AudioClip SE06;
	public AudioClip SE07;
	public AudioClip SE08;
	public AudioClip SE09;
	public AudioClip SE10;
	public AudioClip SE11;
	public AudioClip SE12;

	// SE
	public void playSE(int  code){
		// Codes 0 to 12 pick SE00 to SE12. Any other code leaves the previous clip in place, so
		// that clip plays again. The source holds one clip, so a new call cuts off the one
		// playing.
		switch(code){
			case 0: audio.clip = SE00; break;
			case 1: audio.clip = SE01; break;
			case 2: audio.clip = SE02; break;
			case 3: audio.clip = SE03; break;
			case 4: audio.clip = SE04; break;
			case 5: audio.clip = SE05; break;
			case 6: audio.clip = SE06; break;
			case 7: audio.clip = SE07; break;
			case 8: audio.clip = SE08; break;
			case 9: audio.clip = SE09; break;
			case 10: audio.clip = SE10; break;
			case 11: audio.clip = SE11; break;
			case 12: audio.clip = SE12; break;
		}
		audio.Play();
	}

}
