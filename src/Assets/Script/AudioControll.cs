/*
 * Static helpers that play sounds on a GameObject's AudioSource; each does nothing when
 * Setting.ifAudio is false.
 */
using UnityEngine;
public class AudioControll : MonoBehaviour
{

    public static void PlayAudioWithClip(GameObject GO, AudioClip Clip)
    {
        if (!Setting.ifAudio) return;
        // A null clip plays nothing and leaves the current clip unchanged.
        if(Clip!=null)
        {
            GO.GetComponent<AudioSource>().clip = Clip;
            GO.GetComponent<AudioSource>().Play();
        }
    }
    public static void PlayAudioNormal(GameObject GO)
    {
        if (!Setting.ifAudio) return;
        GO.GetComponent<AudioSource>().Play();
            
    }
    public static void PlayAudioWithClips(GameObject GO,AudioClip[] clips)
    {
        if (!Setting.ifAudio) return;


        if (GO.GetComponent<AudioSource>()&& !(clips.Length==0))
        {
            // Random.Range with ints excludes the upper bound, so any index from 0 to Length-1 can
            // be picked.
            GO.GetComponent<AudioSource>().clip = clips[Random.Range(0, clips.Length)];
            GO.GetComponent<AudioSource>().Play();
        }
    }
    
}
