/*
 * Button handlers that play CloseClip and then close a target in one of three ways: hide
 * InactiveObject, collapse VerticleObject's ShowVerticalLayOut by clearing ifSpread, or destroy
 * DestroyObject.
 */
using UnityEngine;

public class CloseBtn : MonoBehaviour
{
    public GameObject InactiveObject;
    public GameObject VerticleObject;
    public GameObject DestroyObject;
    public AudioClip CloseClip;
    //不活动按钮
    public void CloseForInactive()
    {
        PlayAudio();
        InactiveObject.SetActive(false);
    }
    public void CloseForVerticle()
    {
        PlayAudio();
        VerticleObject.GetComponent<ShowVerticalLayOut>().ifSpread = false;               
    }
    //摧毁
    public void CloseForDestroy()
    {
        PlayAudio();
        print(DestroyObject.name);
        Destroy(DestroyObject);
    }
    void PlayAudio()
    {
        AudioControll.PlayAudioWithClip(this.gameObject, CloseClip);
    }
    
}
