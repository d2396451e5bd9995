/*
 * Keeps a single persistent sound player across scenes and plays clips by enum index while the
 * "Sound" preference is 1.
 */
using UnityEngine;

public class PlaySound : MonoBehaviour {
    
    public static PlaySound Psound;

    public AudioSource AS;


    /// <summary>
    /// SoundEnum values index this array, so the clip order must match its 0–21 numbering.
    /// </summary>
    public AudioClip[] soundtype = new AudioClip[22];


    void Start()
    {
        // The first instance becomes Psound and survives scene loads; any later copy destroys its
        // own object at once.
        if (Psound == null)
        {
            Psound = this.gameObject.GetComponent<PlaySound>();
            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            DestroyImmediate(this.gameObject);
        }
    }

    public void playsound(SoundEnum type)
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            // Plays through PlayOneShot, so overlapping sounds do not cut each other off.
            AS.PlayOneShot(soundtype[(int)type]);
        }
    }
	
	public enum SoundEnum : int{
        SoundClick =0,
		SoundConnect = 1,
		SoundAddCoin = 2,
        SoundCoin = 3,
        SoundCoinDone = 4,
        SoundHint = 5,
        SoundLetter1 = 6,
        SoundLetter2 = 7,
        SoundLetter3 = 8,
        SoundLetter4 = 9,
        SoundLetter5 = 10,
        SoundLetter6 = 11,
        SoundLetter7 = 12,
        SoundLetter8 = 13,
        SoundPlay = 14,
        SoundShuffle = 15,
        SoundWellDone = 16,
        SoundWordAlready = 17,
        SoundWordBonus = 18,
        SoundWordRight = 19,
        SoundWordWrong = 20,
		SoundWordWin = 21,
	}

}
