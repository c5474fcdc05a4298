/*
 * Plays station announcements through one AudioSource: the opening or closing chime first, then a
 * station name clip after a delay. curStation indexes NameStation and wraps to 0 past 11, so the
 * array needs twelve clips. Only SayNameStation advances it.
 */
using UnityEngine;

public class Informator : MonoBehaviour
{
    public static Informator Instance;

    public AudioSource ItemAudio;
    public AudioClip StationStart;
    public AudioClip StationEnd;

    public AudioClip[] NameStation;

    public int curStation;


    void Start()
    {
        Instance = this;
    }

    public void StationEnter()
    {
        ItemAudio.clip = StationStart;
        ItemAudio.volume = UserSettings.SoundVolume;
        if (UserSettings.SoundEnabled)
        {
            ItemAudio.Play();
        }
        Invoke("SayNameStation", 1f);

    }

    void SayNameStation()
    {
        ItemAudio.Stop();
        ItemAudio.volume = UserSettings.SoundVolume;
        // The wrap happens before the read, so with curStation 11 clip 11 plays and the value
        // becomes 12, then the next call plays clip 0.
        if (curStation > 11)
        {
            curStation = 0;
        }

        ItemAudio.clip = NameStation[curStation];
        if (UserSettings.SoundEnabled)
        {
            ItemAudio.Play();
        }

        curStation++;
    }

    /// <summary>
    /// Announces the same index that SayNameStation will use next, without advancing it.
    /// </summary>
    void SayNextStation()
    {
        ItemAudio.Stop();
        ItemAudio.volume = UserSettings.SoundVolume;
        if (curStation > 11)
        {
            curStation = 0;
        }

        ItemAudio.clip = NameStation[curStation];
        if (UserSettings.SoundEnabled)
        {
            ItemAudio.Play();
        }
    }

    /// <summary>
    /// Plays the closing message; the next station name follows 6 seconds later.
    /// </summary>
    public void StationExit()
    {
        ItemAudio.clip = StationEnd;
        ItemAudio.volume = UserSettings.SoundVolume;
        if (UserSettings.SoundEnabled)
        {
            ItemAudio.Play();
        }

        Invoke("SayNextStation", 6f);



    }
}
