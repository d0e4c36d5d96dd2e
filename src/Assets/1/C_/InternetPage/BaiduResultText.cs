using System;
using UnityEngine;
using UnityEngine.UI;

public class BaiduResultText : MonoBehaviour {

    public GameObject Keywords;
    public GameObject Results;
    public GameObject ResultsPage;
    public Text SearchText;

    public void Search()
    {
        String searchText = SearchText.text;
        foreach(Text text in Keywords.GetComponentsInChildren<Text>())
        {
            if(text.text ==searchText)
            {
                foreach (Text text1 in Results.GetComponentsInChildren<Text>())
                {
                    if(text1.name==text.name)
                    {
                        text1.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                    }
                    else
                        text1.transform.localScale = new Vector3(0f, 0f, 0f);

                    
                    
                }
                ResultsPage.SetActive(true);


            }
        }
    }
}
