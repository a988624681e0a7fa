/*
 * Keeps one persistent audio object that turns an Inspector list of named Sound settings into
 * AudioSource components and plays them by name. Awake copies each entry's settings into its own
 * AudioSource once, so later edits to a Sound's fields do not reach its source.
 */
using UnityEngine.Audio;
using System;
using UnityEngine;

[System.Serializable]
public class Sound
{
    public string name;
    public AudioClip clip;
    public bool loop;
    [HideInInspector]
    public AudioSource source;
    [Range(0f, 1f)]
    public float volume = 0.75f;
    [Range(0.1f, 3f)]
    public float pitch = 0.1f;
    [Range(0f, 1f)]
    public float spatialBlend = 1f;
}

public class AudioManager : MonoBehaviour
{
    public static AudioManager ins;

    public Sound[] sounds;

    private void Awake(){
        if(ins != null){
            Destroy(gameObject);
        }else{
            ins = this;
            DontDestroyOnLoad(gameObject);
        }

        foreach (Sound s in sounds)
        {
            s.source = gameObject.AddComponent<AudioSource>();
            s.source.clip = s.clip;

            s.source.volume = s.volume;
            s.source.pitch = s.pitch;
            s.source.loop = s.loop;
            s.source.spatialBlend = s.spatialBlend;
        }
    }

    private void Start(){
        Play("Theme");
    }

    public void Play(string name){
        // Array.Find returns the first entry whose name matches, so with duplicate names only the
        // first plays; no match gives null.
        Sound s = Array.Find(sounds, sound => sound.name == name);
        if(s == null){
            Debug.LogWarning("Sound:" + name + "not found in array");
            return;
        }
        s.source.Play();
    }
}
