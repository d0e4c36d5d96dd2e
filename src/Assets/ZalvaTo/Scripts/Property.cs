/*
 * Keeps the player's stats in PlayerPrefs and mirrors them to UI text. Start seeds missing stats,
 * recomputes charm from hair and cleanliness, and refreshes the labels. Set clamps a changed stat,
 * then checks for game over, recomputes charm and refreshes the text, in that order so the labels
 * show the new charm. Get is a static read with no clamping.
 */
using UnityEngine;
using UnityEngine.UI;

public class Property : MonoBehaviour
{
    public const string Cham = "Cham";
    public const string BasicCham = "BasicCham"; 
    public const string Action = "Action";
    /// <summary>
    /// This is the ceiling for MaxAction itself; the stored MaxAction starts at 100 and can be
    /// raised to 150 through Set.
    /// </summary>
    int maxAction=150;
    public const string MaxAction = "MaxAction";
    public const string Healthy = "Healthy";
    public const string Clean = "Clean";
    public Text ChamText;
    public Text ActionText;
    public Text HealthyText;
    public Text CleanText;
    public GameObject CautionCanvas_Go;
    public GameObject GameOverGo;
	void Start () 
	{
        InitialProperty();
        ChamRelation();
        ShowText();
	}
    void InitialProperty()
    {
        if (!PlayerPrefs.HasKey("Hair"))
        {
            PlayerPrefs.SetInt("Hair", Develop.MaxHair);
        }
        if (!PlayerPrefs.HasKey(Action))
        {
            PlayerPrefs.SetInt(Action, 100);
        }
        if (!PlayerPrefs.HasKey(MaxAction))
        {
            PlayerPrefs.SetInt(MaxAction, 100);
        }
        if (!PlayerPrefs.HasKey(Healthy))
        {
            PlayerPrefs.SetInt(Healthy, 100);
        }
        if (!PlayerPrefs.HasKey(Clean))
        {
            PlayerPrefs.SetInt(Clean, 100);
        }
        if (!PlayerPrefs.HasKey(Cham))
        {
            PlayerPrefs.SetInt(Cham, 50);
        }
        if (!PlayerPrefs.HasKey(BasicCham))
        {
            PlayerPrefs.SetInt(BasicCham, 30);
        }
    }
    /// <summary>
    /// Charm is BasicCham scaled by hair / 100000. For example, basic 30 and 50000 hair give
    /// (int)(30 * 0.5) = 15. Any negative Clean forces charm to 0. Because Start runs this after
    /// seeding, the seeded Cham of 50 is always replaced.
    /// </summary>
    void ChamRelation()//通过当前毛发数量和清洁值来计算魅力
    {
        int hair = PlayerPrefs.GetInt("Hair");
        int basicCham = PlayerPrefs.GetInt(BasicCham);
        int clean=PlayerPrefs.GetInt(Clean);
        int cham = (int)(basicCham * (hair / 100000f));
        if (clean < 0)
        {
            cham = 0;
        }
        PlayerPrefs.SetInt(Property.Cham,cham);
    }
    private void ShowText()
    {
        int healthy = PlayerPrefs.GetInt(Property.Healthy);
        int clean = PlayerPrefs.GetInt(Property.Clean);
        ChamText.text = PlayerPrefs.GetInt(Property.Cham).ToString();
        ActionText.text = PlayerPrefs.GetInt(Property.Action).ToString();
        HealthyText.text = healthy.ToString();
        CleanText.text = clean.ToString();
        ChamText.text = PlayerPrefs.GetInt(Property.Cham).ToString();
    }

    public static int Get(string property)
    {
        return PlayerPrefs.GetInt(property);
    }
    /// <summary>
    /// value is a delta added to the current stat, not a new absolute value. Action, Healthy, Clean
    /// and BasicCham are capped at 100, and sums below 0 become 0. MaxAction stays within 0 to 150.
    /// Property names outside these five are not written, but the follow-up steps still run.
    /// </summary>
    public void Set(string property, int value)
    {
        int basic = Get(property);
        if (property==Action||property==Healthy||property==Clean|| property == BasicCham)
        {
            if (basic+value > 100)
            {
                // Action is checked against the stored MaxAction only once the sum passes 100.
                // With MaxAction 150, Action 140 and value 20, the sum 160 reaches the max, so
                // Action becomes 150.
                if (property == Action)
                {
                    int max= Get(Property.MaxAction);
                    if (basic + value >= max)
                    {
                        PlayerPrefs.SetInt(property, max);
                    }
                    else
                    {
                        PlayerPrefs.SetInt(property, basic + value);
                    }
                }
                else
                {
                    PlayerPrefs.SetInt(property, 100);
                }
            }
            else if (basic + value < 0)
            {
                // Clean alone may go negative, which is the condition ChamRelation uses to zero
                // charm.
                if (property==Clean)//特殊情况，值较小才算低
                {
                    PlayerPrefs.SetInt(property, basic + value);
                }
                else
                {
                    PlayerPrefs.SetInt(property, 0);
                }
            }
            else
            {
                PlayerPrefs.SetInt(property, basic + value);
            }
        }
        if (property == MaxAction)
        {
            if (basic + value < 0)
            {
                PlayerPrefs.SetInt(property, 0);
            }
            else if (basic + value <=maxAction)
            {
                PlayerPrefs.SetInt(property, basic + value);
            }
            else
            {
                PlayerPrefs.SetInt(property, maxAction);
            }
        }
        NoHealthy();
        ChamRelation();
        ShowText();
    }
    /// <summary>
    /// Set clamps Healthy at 0, so this fires at exactly 0, and never on day 1. It saves GameOver
    /// as 1 and spawns GameOverGo under this object's parent. It runs after every Set call,
    /// whichever property changed.
    /// </summary>
    void NoHealthy()
    {
        if (Get(Healthy)<=0&&DayTimeWeek.GetDay()>1)
        {
            PlayerPrefs.SetInt("GameOver", 1);
            Instantiate(GameOverGo,transform.parent);
        }
    }
}
