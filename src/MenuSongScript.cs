/*
 * Plays menu and game background music from one persistent object, switching tracks by volume
 * rather than by stopping playback. Start builds two looping AudioSources that both start at
 * volume zero and keep playing. SwitchToMenuMusic or SwitchToGameMusic then raises one to 0.3 and
 * silences the other, so a track resumes from wherever it has played to. Both switches read the
 * MuteMusic pref, where 1 silences both.
 */
using UnityEngine;

public class MenuSongScript : MonoBehaviour
{

    public AudioClip MenuSong;
    public AudioClip GameSong;
    public AudioClip GameSong2;
    public AudioSource MenuSongSoundSource;
    public AudioSource GameSongSoundSource;
    public AudioSource GameSong2SoundSource;
    private int tt;
    public float ran;

    void Awake()
    {

        // Random.Range with integer bounds returns 0 to 99999, and the value tags this instance so
        // Start can tell it apart from the one found by name.
        ran = Random.Range(0, 100000);
        DontDestroyOnLoad(this.transform.gameObject);
        DontDestroyOnLoad(MenuSongSoundSource);
    }

    void Start () {
        // Any instance whose ran differs from that of the object named MenuSong destroys itself,
        // leaving one music player.
        if(GameObject.Find("MenuSong").GetComponent<MenuSongScript>().ran != ran) { Destroy(this.gameObject); }
        MenuSongSoundSource = gameObject.AddComponent<AudioSource>();
        MenuSongSoundSource.clip = MenuSong;
        MenuSongSoundSource.volume = 0;
        MenuSongSoundSource.loop = true;
        MenuSongSoundSource.Play();
        MenuSongSoundSource.minDistance = 5;
        MenuSongSoundSource.dopplerLevel = 0;

        GameSong2SoundSource = gameObject.AddComponent<AudioSource>();
        GameSong2SoundSource.clip = GameSong2;
        GameSong2SoundSource.volume = 0;
        GameSong2SoundSource.loop = true;
        GameSong2SoundSource.Play();
        GameSong2SoundSource.minDistance = 5;
        GameSong2SoundSource.dopplerLevel = 0;

        
        SwitchToMenuMusic();
	}

    public void SwitchToMenuMusic()
    {

        // A missing MuteMusic key reads as 0, so music is audible by default.
        if(PlayerPrefs.GetInt("MuteMusic") == 1)
        {
            
            MenuSongSoundSource.volume = 0;
            GameSong2SoundSource.volume = 0;
        }
        else
        {
            MenuSongSoundSource.volume = 0.3F;
            GameSong2SoundSource.volume = 0;
        }

    }

    public void SwitchToGameMusic()
    {

        if (PlayerPrefs.GetInt("MuteMusic") == 1)
        {
            MenuSongSoundSource.volume = 0;
            GameSong2SoundSource.volume = 0;
            
        }
        else
        {
            MenuSongSoundSource.volume = 0;
            GameSong2SoundSource.volume = 0.3F;
        }

    }


}
