/*
 * Plays background music on this object's first two AudioSources and short cues on index 2 of
 * soundSource's AudioSources. Start derives fade times from bpmTempo and builds a name list
 * parallel to soundList so that a cue can be found by name. PlaySound pauses the music and loops a
 * cue. ResetBackgroundSound stops the cue and plays the music again, while pausesound only pauses
 * the music.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Audio;
using System;

public class MusicManager : MonoBehaviour {
    public AudioMixerSnapshot actualPlaying;
    public AudioMixerSnapshot FadePlaying;
    public AudioMixerSnapshot[] backgroundplayList;
    public AudioClip[] soundList;
    public AudioSource soundSource;
    float m_TransitionIn ;
    float m_TransitionOut;
    float m_QuarterNote;
    public AudioSource collerAudioSource;
    public AudioSource caSortAudioSource;
    System.Collections.ArrayList list = new System.Collections.ArrayList();
    public bool wasPlaynig;
    public float bpmTempo = 128f;
    float Timeref; 
    float delai;


    // Use this for initialization
    public int s;
    void Start ()
    {
        NotificationCenter.DefaultCenter.AddObserver(this, "changeBackgroundSound");
        NotificationCenter.DefaultCenter.AddObserver(this, "ResetBackgroundSound");
        NotificationCenter.DefaultCenter.AddObserver(this, "pausesound");

        // At 128 bpm a quarter note is 60/128 = 0.46875 s, so the fade-in lasts that long and the
        // fade-out, 32 quarters, lasts 15 s.
        m_QuarterNote = 60 / bpmTempo;
        m_TransitionIn = m_QuarterNote;
        m_TransitionOut = m_QuarterNote * 32;

    


        // The names keep soundList's order, so list.IndexOf(name) is the matching clip's index.
        foreach (AudioClip son in soundList)
        {
            list.Add(son.name);
        }


        

        collerAudioSource = GetComponents<AudioSource>()[0];
        caSortAudioSource = GetComponents<AudioSource>()[1];

        s = 0;

    }

    void changeBackgroundSound()
    {
        // s alternates between 0 and 1, so the switch moves between the first two snapshots of
        // backgroundplayList.
        s = (s == 0) ? 1 : 0;
        actualPlaying.TransitionTo(m_TransitionOut);
        actualPlaying = backgroundplayList[s];
        actualPlaying.TransitionTo(m_TransitionIn);

       

    }

    public float PlaySound(string sound)
    {


        if (soundSource.GetComponents<AudioSource>().Length >= 2)
        {
            // A name missing from soundList makes IndexOf return -1.
            soundSource.GetComponents<AudioSource>()[2].clip = soundList[list.IndexOf(sound)];
        }


        collerAudioSource.Pause();
        caSortAudioSource.Pause();

        soundSource.GetComponents<AudioSource>()[2].Play();
        soundSource.GetComponents<AudioSource>()[2].loop = true;
        // Returns the cue's length in seconds, although the cue keeps looping until
        // ResetBackgroundSound stops it.
        delai = soundSource.GetComponents<AudioSource>()[2].clip.length;

        return delai;
    }

    public void ResetBackgroundSound()
    {
        // Stops the looping cue started by PlaySound before the two music sources play.
        soundSource.GetComponents<AudioSource>()[2].Stop();
 
       

        collerAudioSource.Play();
        caSortAudioSource.Play();



       
    }

 

    public void pausesound()
    {
 
        // Leaves the cue source alone and only pauses the music.
        collerAudioSource.Pause();
        caSortAudioSource.Pause();
    }

    // Update is called once per frame
    void Update ()
    {



        
    }
}
