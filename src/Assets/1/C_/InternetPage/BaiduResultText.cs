/*
 * Search compares the typed text exactly with each keyword Text. For a match it shows only the
 * result Text with the same object name, at 0.8 scale, hides the others by scaling them to zero,
 * and opens the results page; with no match nothing changes.
 */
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
        foreach(Text keywordText in Keywords.GetComponentsInChildren<Text>())
        {
            if(keywordText.text ==searchText)
            {
                foreach (Text resultText in Results.GetComponentsInChildren<Text>())
                {
                    if(resultText.name==keywordText.name)
                    {
                        resultText.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                    }
                    else
                        resultText.transform.localScale = new Vector3(0f, 0f, 0f);

                    
                    
                }
                ResultsPage.SetActive(true);


            }
        }
    }
}
