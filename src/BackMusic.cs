/*
 * Keeps one background-music player alive across scene loads; it adds two AudioSources and an
 * AudioListener to its own object at Awake. Tracks are downloaded through
 * BundleManager.DownLoadMp3. Looping is done by Update restarting the source while mLoop is set,
 * not by AudioSource.loop. The EnterHall event starts the main theme. A separate static path,
 * PlayMusic and then InitCallback, plays a one-shot clip on any caller-supplied AudioSource once
 * its bundle has downloaded.
 */
using UnityEngine;

public class BackMusic : MonoBehaviour {
    
    public AudioClip mClip;
    private string mClipName;
    private AudioSource mSource;
    public AudioSource mUIsound;
    private bool mLoop = false;
    public AudioListener listenner;
    public static BackMusic Instance
    {
        get
        {
            return mInstance;
        }
    }
    private static BackMusic mInstance = null;
	// Use this for initialization
	void Awake () 
    {
        // A later copy destroys itself and returns before adding components or subscribing to
        // EnterHall, so the first instance stays the only player.
        if (mInstance !=null && mInstance != this)
	    {
            GameObject.Destroy(gameObject);
            return;
	    }
        mInstance = this;
        DontDestroyOnLoad(gameObject);
        mSource = gameObject.AddComponent<AudioSource>();
        mUIsound = gameObject.AddComponent<AudioSource>();
        listenner = gameObject.AddComponent<AudioListener>();
        Client.Instance.EnterHall += Init;
	}

    void OnDisable()
    {
        print("BackMusic OnDisable");
    }
    

    public void Init()
    {
        Play("Assets/Resources/Music/background/DungeonDefense_MainTheme.mp3", true);

    }

    /// <param name="music">Bundle资源路径</param>
	public void Play(string music, bool loop, float flen = 54f)
    {
        // Asking for the clip already loaded does nothing, so replaying the current track is a
        // no-op here.
        if (mClipName != music)
        {
            Client.Instance.BundleManager.DownLoadMp3(music, (obj, userData) =>
            {
                // The download may finish after this object is destroyed; Unity's overloaded ==
                // makes this == null true then, and the stale callback exits.
                if (this == null || gameObject == null)
                {
                    return;
                }
                AudioClip clip = obj as AudioClip;
                if (clip != null)
                {
                    mClip = clip;
                    // The path comes back as userData rather than from the captured argument, so
                    // mClipName names the clip that actually arrived.
                    mClipName = userData as string;
                    mSource.clip = mClip;
                    mLoop = loop;
                    // Volume is reapplied from the system config each time a new clip starts.
                    mSource.volume = Client.Instance.systemConfig.Backmusic;
                    mSource.Play();
                }
            }, music);
        }
    }
    /// <param name="music">Bundle资源路径</param>
    public void ReplacePlay(string music, bool loop)
    {
        // Clearing mLoop before stopping keeps Update from restarting the old clip during the
        // swap.
        mLoop = false;
        mSource.Stop();
        Play(music, loop);
        // If Play skipped the download because this track is already current, the clip is
        // restarted here with the new loop flag. Otherwise the new clip starts when its download
        // completes.
        if (mClipName == music)
        {
            mLoop = loop;
            mSource.Play();
        }
    }
	void OnDestroy()
	{
        Client.Instance.EnterHall -= Init;
	}

    public void SetSourseVol(float val)
    {
        if (mSource != null)
        {
            mSource.volume = val;
        }
    }

    /// <param name="audioPath">Bundle资源路径</param>
    public static void PlayMusic(AudioSource audioSource,string audioPath)
    {
        if (audioSource == null || string.IsNullOrEmpty(audioPath))
            return;
        // The source and its path travel together as user data, so the static callback knows where
        // to play and what to load.
        Client.Instance.BundleManager.DownLoadBundlesAndDependency(audioPath, InitCallback, new AudioSourceAndAudioPath(audioSource, audioPath));
    }

    private class AudioSourceAndAudioPath
    {
        public AudioSourceAndAudioPath(AudioSource audioSource, string path)
        {
            mAudioSource = audioSource;
            mAudioPath = path;
        }

        public AudioSource mAudioSource;
        public string mAudioPath;
    }

    public static void InitCallback(object obj)
    {
        AudioSourceAndAudioPath audioSourcePath;
        if (obj != null)
        {
            audioSourcePath = obj as AudioSourceAndAudioPath;
        }
        else
        {
            return;
        }
        // The clip plays only if, when the callback runs, the source still exists, is enabled, and
        // its object is active both itself and in the hierarchy.
        if (audioSourcePath.mAudioSource == null || !audioSourcePath.mAudioSource.gameObject.activeSelf || !audioSourcePath.mAudioSource.gameObject.activeInHierarchy || !audioSourcePath.mAudioSource.enabled)
            return;
        // The clip is loaded as an AudioClip from the bundle that has just downloaded.
        AudioClip ac = Client.Instance.BundleManager.LoadBundleResource(audioSourcePath.mAudioPath, string.Empty, true, typeof(AudioClip)) as AudioClip;
        audioSourcePath.mAudioSource.PlayOneShot(ac);
    }

    public void SetLisetnerMute(bool state)
    {
        // AudioListener.volume is global, so this mutes or restores all game audio, not just this
        // player.
        AudioListener.volume = state ? 0 : 1;

    }
    void Update()
    {
        if (mClip != null)
        {
            // This manual loop restarts the track on the first frame after it ends, while a clip
            // is set and mLoop is true.
            if (!mSource.isPlaying && mLoop)
                mSource.Play();
        }
    }
}
