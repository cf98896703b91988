using UnityEngine;

public class Music : MonoBehaviour {
    

    public AudioClip diren_die;
    public AudioClip tiaoyue;
    public AudioClip anjian;
    public AudioClip jiqi;
    public AudioClip[] audioClips;
    

    public AudioSource audioSource;
    // Start is called before the first frame update
    void Start() {
        // Replaces any AudioSource assigned in the Inspector with the one on this GameObject.
        audioSource = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update() {

    }
    /// <summary>
    /// 播放敌人死亡音效
    /// </summary>
    public void diren_Die() {
        // Shares the music source, so this stops the background track and keeps the pitch last set
        // by Play_Music.
        audioSource.clip = diren_die;
        audioSource.Play();
    }

    public void Play_Music(int numb) {
        // numb must be a valid index into audioClips; out of range throws IndexOutOfRangeException
        // before pitch or clip playback changes. Pitch persists on the shared source, so it is
        // reset here on every call.
        audioSource.clip = audioClips[numb];
        switch (numb) {//通过改变 AudioSource 中的 pitch 参数 来使背景音乐产生变化
            case 0:
                audioSource.pitch = 3;
                break;
            case 1:
                audioSource.pitch = 1f;
                break;
            default:
                audioSource.pitch = 1f;
                break;
        }
        audioSource.Play();
    }

}
