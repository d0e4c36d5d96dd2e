/*
 * Rebuilds a ten-row leaderboard each time the object is enabled. Ten built-in names get fan
 * counts from a formula of list position and the current day, and the player's name and fans come
 * from PlayerPrefs. The entries are sorted by fans in descending order, the old child rows are
 * destroyed, and new rows are instantiated from a prefab, with the player's row outlined.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
public class StudiosTop10 : MonoBehaviour
{
    public GameObject Top10Studios;

    string[] BuildInStudios =
     { "Smm","任地狱","不充钱的讯","小雪","碧育","兔k","一A","乌昂易","索尼子","SOGA"};

    private void OnEnable()
    {
        Top10();
    }

    int BuildInFans(int index, int day)
    {
        // Each entry loses 502 per step down the list and gains (20 - index) * 25 per day; for
        // example, index 1 starts at 19498 and gains 475 a day, while index 10 starts at 14980 and
        // gains 250 a day.
        return 20000 - 502 * index + (21 - index - 1) * day * 25;
    }

    void Top10()
    {
        Dictionary<string, int> sortDic = DefaltRank10();
        for (int i = 0; i < transform.childCount; i++)
        {
            Destroy(transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < 10; i++)
        {
            Transform RawImage = Instantiate(Top10Studios, transform).transform;
            Text rank = RawImage.GetChild(0).Find("RankText").GetComponent<Text>();
            rank.text = (i + 1).ToString();
            // The dictionary holds eleven entries (ten built-ins plus the player), so indexes 0 to
            // 9 stay in range and the lowest-ranked entry is left out.
            string key = sortDic.Keys.ToList()[i];
            int fans = sortDic.Values.ToList()[i];
            // The slash marks the player's entry; it is removed before display, and the row gets
            // an outline.
            if (key.Contains('/'))
            {
                key = key.Replace("/", "");
                RawImage.GetComponent<Outline>().enabled = true;
            }
            RawImage.GetChild(1).GetComponent<Text>().text = key;
            RawImage.GetChild(2).GetComponent<Text>().text = fans.ToString();
        }

    }


    Dictionary<string, int> DefaltRank10()
    {
        Dictionary<string, int> buildindic = new Dictionary<string, int>();
        var day = DayTimeWeek.GetDay();
        for (int i = 1; i <= BuildInStudios.Length; i++)
        {
            buildindic.Add(BuildInStudios[i - 1], BuildInFans(i, day));
        }

        string key = PlayerPrefs.GetString(Studio.StudioName);
        int fans = PlayerPrefs.GetInt("Fans");
        // The trailing slash keeps the player's key from colliding with a built-in name, which
        // would otherwise make Add throw.
        buildindic.Add(key + '/', fans);
        return buildindic.OrderByDescending(o => o.Value).ToDictionary(p => p.Key, p => p.Value);
    }
}
