/*
 * Plays one of eight clips for each point scored, chosen from the score. Colli calls PlaySound
 * through the static instance right after raising GM.Score.
 */
using UnityEngine;
public class soundManager : MonoBehaviour
{


    public AudioClip sound1;
    public AudioClip sound2;
    public AudioClip sound3;
    public AudioClip sound4;
    public AudioClip sound5;
    public AudioClip sound6;
    public AudioClip sound7;
    public AudioClip sound8;

    AudioSource myAudio;
    public static soundManager instance;

    // Use this for initialization
    void Awake()
    {
        // The first soundManager to wake becomes instance, and any later one leaves it unchanged.
        if (instance == null)
        {
            instance = this;
        }
    }

    void Start()
    {
        // PlaySound uses this AudioSource, taken from the same object.
        myAudio = gameObject.GetComponent<AudioSource>();
    }

    public void PlaySound()
    {
        // Score modulo 8 cycles the clips, so score 9 plays sound1 and score 16 plays sound8.
        int index = GM.Score % 8;
        if (index == 1)
        {
            myAudio.PlayOneShot(sound1);
        }
        else if (index == 2)
        {
            myAudio.PlayOneShot(sound2);
        }
        else if (index == 3)
        {
            myAudio.PlayOneShot(sound3);
        }
        else if (index == 4)
        {
            myAudio.PlayOneShot(sound4);
        }
        else if (index == 5)
        {
            myAudio.PlayOneShot(sound5);
        }
        else if (index == 6)
        {
            myAudio.PlayOneShot(sound6);
        }
        else if (index == 7)
        {
            myAudio.PlayOneShot(sound7);
        }
        else if (index == 0)
        {
            myAudio.PlayOneShot(sound8);
        }
    }


}
