/*
 * Central audio player. On Awake it loads every clip under Resources/Sounds into a dictionary
 * keyed by name, and each play call looks up its clip there by the passed clip's name. One-shots
 * share one source, and an unnamed loop uses loopSoundSource. Each named loop (postfix) gets its
 * own child GameObject, tracked in loopObjectsList. A delayed loop request is stored and counted
 * down in Update before it plays on the main loop source. StopLoopSound with no postfix also
 * cancels a pending delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(AudioSource))]

public class SoundPlayer : MonoBehaviour 
{
    //############
    //## Public ##
    //############
    public static SoundPlayer   Instance;
    public AudioSource          oneShotSoundsSource;
    public AudioSource          loopSoundSource;
    public AudioSource[]        sources;

    //#################
    //## Pivate/Lists #
    //#################
    Dictionary<string, AudioClip> sounds = new Dictionary<string, AudioClip>();
    /// <summary>
    /// Maps each postfix to the child object that plays that named loop, with one entry per
    /// postfix.
    /// </summary>
    SortedList<string, GameObject> loopObjectsList = new SortedList<string, GameObject>();
    
    //##############
    //## Derived ##
    //#############
    float       delayedLoopPlay;
    AudioClip   delayedLoopClip;
    AudioClip   delayedClip;
    /// <summary>
    /// Set when a delay is queued. Update counts down only while it is true, and StopDelayedSound
    /// clears it.
    /// </summary>
    bool        canStop;

    //#######################
    //## Unity Base Method ##
    //#######################
    void Awake ()
    {
        Instance = this;    
        GetAllSounds();
	}

	void Start () 
    {

    }

	void Update ()
    {
        if (delayedLoopPlay > 0 && canStop)
        {
            delayedLoopPlay -= Time.deltaTime;

            if (delayedLoopPlay <= 0f)
            {
                delayedLoopPlay = 0;
                // Called with default arguments, so the delayed clip goes to loopSoundSource
                // whatever postfix was first given. For example, a delay of 2 at 60 fps reaches
                // zero after about 120 frames.
                PlayLoopSound(delayedLoopClip);              
            }
        }
    }

    //#####################
    //## Get All Clipes ##
    //####################
    void GetAllSounds()
    {
        Object[] array  =  Resources.LoadAll("Sounds");

        if (array.Length > 0)
        {
            for(int i = 0; i < array.Length; i++ )
            {
                // Every asset in Resources/Sounds must be an AudioClip with a unique name. The
                // cast throws on any other asset type, and Dictionary.Add throws on a repeated
                // name.
                AudioClip clip  = (AudioClip)array[i];
                sounds.Add(clip.name, clip);
            }
        }
        else
        {
            Debug.LogWarning("Can't find sounds in dir _assets/Resources/Sounds_!");
        }
    }

    //####################
    //### Play One Shot ##
    //####################
    //play sounds what don't need to be looped
    public void PlaySound(AudioClip clip)
    {
        if (clip)
        {
            if (sounds.ContainsKey(clip.name))
            {
                // A new one-shot is dropped, not queued, while the previous one is still playing.
                if (!oneShotSoundsSource.isPlaying)
                {
                    // Plays the clip from the dictionary, so the argument only supplies the name.
                    oneShotSoundsSource.PlayOneShot(sounds[clip.name]);
                }
            }
            else
            {
                Debug.LogWarning("Can't find audioclip with name : " + clip.name);
            }
        }
        else
        {
            Debug.LogWarning("Audioclip not attached to script");
        }
    }

    //###################
    //## Play Loop Method
    //###################
    public void PlayLoopSound(AudioClip clip, float delay = 0, string postfix = "")
    {
        if (clip)
        {          
            if (sounds.ContainsKey(clip.name))
            {
                if (delay == 0)
                {
                    if (postfix == string.Empty)
                    {
                        // An unnamed loop that is already playing is left as it is. A new clip is
                        // ignored until StopLoopSound is called.
                        if (!loopSoundSource.isPlaying)
                        {
                            loopSoundSource.clip = sounds[clip.name];
                            loopSoundSource.loop = true;
                            loopSoundSource.Play();
                        }
                    }
                    else if (!loopObjectsList.ContainsKey(postfix))
                    {
                        CreateLoopObject(clip, postfix);
                    }                  
                }
                else
                {
                    // A nonzero delay only queues the clip. A second delayed request replaces the
                    // first, and the postfix is not stored.
                    delayedLoopPlay = delay;
                    delayedLoopClip = clip;
                    canStop = true;
                }
            }
            else
            {
                Debug.LogWarning("Can't find audioclip with name : " + clip.name);
            }
        }
        else
        {
            Debug.LogWarning("Audioclip not attached to script");
        }
    }

    void CreateLoopObject(AudioClip clip, string postfix)
    {
        GameObject newLoop      = new GameObject();
        newLoop.transform.parent = transform;
        newLoop.AddComponent<AudioSource>();
        newLoop.name            = "LoopSoundObject_" + postfix;
        newLoop.GetComponent<AudioSource>().clip = sounds[clip.name];
        newLoop.GetComponent<AudioSource>().loop = true;
        newLoop.GetComponent<AudioSource>().Play();
        loopObjectsList.Add(postfix, newLoop);
    }

    //##########################
    //## Stop Sounds Beheviour##
    //##########################
    public void StopLoopSound(string postfix = "")
    {
        if (postfix == string.Empty)
        {
            loopSoundSource.Stop();
            loopSoundSource.loop = false;
            loopSoundSource.clip = null;
            StopDelayedSound();
        }
        else
        {
            if (loopObjectsList.ContainsKey(postfix))
            {
                // Destroying the object ends its loop. Removing the key lets the postfix be used
                // again.
                Destroy(loopObjectsList[postfix].gameObject);
                loopObjectsList.Remove(postfix);
            }
        }  
    }

    void StopDelayedSound()
    {
        if (canStop)
        {
            canStop         = false;
            delayedLoopPlay = 0f;
            delayedLoopClip = null;
        }
    }

    public void MuteSounds(bool flag)
    {
        // Only the sources assigned in this array are muted. Named loop objects created at runtime
        // are not added to it.
        foreach (AudioSource source in sources)
        {
            source.mute = flag;
        }
    }

    public void SetLoopPitch(float value)
    {
        // Pitch affects only the unnamed loop, while SetLoopVolume also reaches every named loop.
        loopSoundSource.pitch = value;
    }

    public void SetLoopVolume(float value)
    {
        loopSoundSource.volume = value;

        if (loopObjectsList.Count > 0)
        {
            foreach (GameObject go in loopObjectsList.Values)
            {
                go.GetComponent<AudioSource>().volume = value;
            }
        }
    }
}
