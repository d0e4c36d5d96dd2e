/*
 * Rebuilds a top-ten download list each time the page is enabled. DefaltRank10 merges ten built-in
 * entries with the player's saved games, each stored as a slash-separated string, and sorts them
 * by downloads. Top10 then clears the old rows and fills one prefab row per rank. Player games
 * carry a trailing slash in their key so a row can outline them and strip the mark before display.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Top10Page : MonoBehaviour
{
    public GameObject Top10Game;
    private void OnEnable()
    {
        Top10();
    }
    void Top10()
    {
        Dictionary<string, int> Ranklist = DefaltRank10();
        // Destroy takes effect at the end of the frame, so the old rows still count as children
        // while the loop runs but are gone before the new rows are drawn.
        for (int i = 0; i < transform.childCount; i++)
           { Destroy(transform.GetChild(i).gameObject); }
        for (int i = 0; i < 10; i++)
        {
            Transform tran = Instantiate(Top10Game, transform).transform;
            
            
            tran.GetChild(0).Find("RankText").GetComponent<Text>().text = (i + 1).ToString();
            string GameName; string downloadNum;
            // Reads rank i from the sorted dictionary's key and value lists, which line up by
            // index; the ten built-in entries ensure at least ten exist.
            GameName = (Ranklist.Keys.ToList())[i];
            downloadNum = Ranklist.Values.ToList()[i].ToString();
            if (GameName.Contains('/'))
            {
                GameName = GameName.Replace("/", "");
                tran.GetComponent<Outline>().enabled = true;
            }

         
                tran.GetChild(1).GetComponent<Text>().text = GameName;
                tran.GetChild(2).GetComponent<Text>().text = downloadNum;
            

           


        }
    }





    Dictionary<string, int> DefaltRank10()
    {
        Dictionary<string, int> Ranklist = new Dictionary<string, int>();
        for (int j = 1; j <= 10; j++)
        {

            string[] Rank = PlayerPrefs.GetString("BuildInGame" + j).Split('/');
            // Built-in entries are name/downloads, so field 0 is the name and field 1 the count.
            Ranklist.Add(Rank[0], int.Parse(Rank[1]));
        }

        int UserdevelopGameAmount;
        string GameInfoName = "";
        string[] GameInfoSplit = new string[0];        
        UserdevelopGameAmount = PlayerPrefs.GetInt("GameAmount");
        // Deleted games leave gaps in the 1..GameAmount numbering, hence the HasKey check.
        for (int i=1;i<=UserdevelopGameAmount;i++)
        {
            GameInfoName = "GameInfo" + i;
            if (PlayerPrefs.HasKey(GameInfoName))
            {
                
                GameInfoSplit = PlayerPrefs.GetString(GameInfoName).Split('/');
                // Player records keep the name in field 0 and downloads in field 4; the appended
                // slash keeps a player game apart from any built-in name, since Add throws on a
                // duplicate key.
                Ranklist.Add(GameInfoSplit[0]+"/",int.Parse(GameInfoSplit[4]));
            }
        }









        return Ranklist.OrderByDescending(o => o.Value).ToDictionary(p => p.Key, p => p.Value);
    }
    
}
