/*
 * Swaps the Animator controller on GO to the assigned one when Change is called.
 */
using UnityEngine;

public class ChangeGoAnimation : MonoBehaviour
{
    public GameObject GO;
    public RuntimeAnimatorController animator;//动画
    public void Change()
    {
        GO.GetComponent<Animator>().runtimeAnimatorController =animator;
    }
}
