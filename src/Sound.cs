using UnityEngine;

[System.Serializable] // Sound 클래스를 인스펙터 창에서 수정가능하게 함
public class Sound
{
    public string name; // 효과의 식별자

    public AudioClip clip;    // 사운드 클립(audioclip : 오디오 파일 데이터)
    private AudioSource source; // 오디오 소스

    public float volume = 0.7f; // 볼륨
    public float pitch = 1f;    // 음 높이

    /// <summary>
    /// Must be called before Play or PlaySFX, since source is null until then.
    /// </summary>
    public void SetSource(AudioSource _source) // SoundManager에서 오디오소스를 변수에 대입하주기위해 만들어 놓은 함수.
    {
        source = _source; // source 변수에 이 함수를 통해 SoundManager에서 오디오 소스를 대입
        source.clip = clip; // 오디오 소스의 대입을 마쳤다면, 클립도 동일하게 대입.
    }

    public void Play() // 음원 재생
    {
        source.volume = volume; // 볼륨 설정
        source.pitch = pitch; // 음높이 설정
        source.Play(); // 재생
    }
    /// <summary>
    /// Plays with the given volume and pitch and leaves the stored volume and pitch unchanged.
    /// </summary>
    public void PlaySFX(float _Volume, float _Pitch) // 음원 재생
    {
        source.volume = _Volume; // 볼륨 설정
        source.pitch = _Pitch; // 음높이 설정
        source.Play(); // 재생
    }
}
