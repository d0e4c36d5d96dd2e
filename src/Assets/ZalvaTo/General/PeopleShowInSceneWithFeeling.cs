using UnityEngine;

public class PeopleShowInSceneWithFeeling : MonoBehaviour
{
    public int[] FeelingStatusForShow;
    public string Owner;
    public bool ifShow;
    void Update()
    {
        for (int i = 0; i < FeelingStatusForShow.Length; i++)
        {
            if (PlayerPrefs.GetInt(Feeling.FeelingPeopleStatusKey(Owner)) == FeelingStatusForShow[i])
            {
                ifShow = true;
            }
        }
        if (ifShow)
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
        ifShow = false;
    }
}
