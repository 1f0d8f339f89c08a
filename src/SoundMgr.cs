using UnityEngine;

/// <summary>
/// Plays the sound effects set in the inspector by name.
/// </summary>
public class SoundMgr : Singleton<SoundMgr>
{
    public Sound[] sounds;

    void Awake()
    {
        // Each sound gets its own AudioSource on a child named after it, before any Start plays one.
        for (int i = 0; i < sounds.Length; i++)
        {
            GameObject _SoundObj = new GameObject(sounds[i].name);
            _SoundObj.transform.SetParent(transform);
            sounds[i].SetSource(_SoundObj.AddComponent<AudioSource>());
        }
    }

    public void PlaySound(string _Name)
    {
        Sound _Sound = FindSound(_Name);
        if (_Sound != null)
        {
            _Sound.Play();
        }
    }

    public void PlaySoundSFX(string _Name, float _Pitch, float _Volume)
    {
        Sound _Sound = FindSound(_Name);
        if (_Sound != null)
        {
            _Sound.PlaySFX(_Volume, _Pitch);
        }
    }

    /// <summary>
    /// The sound with that name; an unknown name is logged and gives null.
    /// </summary>
    Sound FindSound(string _Name)
    {
        for (int i = 0; i < sounds.Length; i++)
        {
            if (sounds[i].name == _Name)
            {
                return sounds[i];
            }
        }
        Debug.Log("SoundMgr: no sound " + _Name);
        return null;
    }
}
