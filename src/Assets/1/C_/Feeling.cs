/*
 * Stores each character's affection as a PlayerPrefs integer keyed by the character constant, plus
 * a status under that key with Status appended. Set adds a delta, clamps the total at 0 and moves
 * the status: dropping to 0 while InHome gives LeaveHome and clears IfHaveGirl, while reaching 100
 * gives FeelingGood unless the character is InHome. Each component instance shows, every frame,
 * the amount for the character matching Feeling_Person's name.
 */
using System.Security.Authentication.ExtendedProtection;
using UnityEngine;
using UnityEngine.UI;

public class Feeling : MonoBehaviour
{

	public const string Feeling_Cat = "猫";
    public const string Feeling_AWei = "阿伟";
    public const string Feeling_MeiQi = "美琪";
    public const string Feeling_You = "优";
    public const string Feeling_HaiHua = "海华";
    public const string IfHaveGirl = "IfHaveGirl";
    public static string Status = "Status";

   /// <summary>
   /// Status codes stored under each character's status key; 0, as read from a missing key, matches
   /// none of them.
   /// </summary>
   public static int JustKnow = 1;
   public static int FeelingGood = 2;
   public static int InHome = 3;
   public static int LeaveHome = 4;

    public GameObject Feeling_Person;
    void Update () {

        ShowText();
	}


   public static string FeelingPeopleStatusKey(string people)
    { return people + Status; }

    void ShowText()
    {
       
        int FeelingAmount=0;
        // A name matching none of the constants leaves the label at 0.
        switch(Feeling_Person.name)
        {
            case Feeling_Cat: { FeelingAmount =Get(Feeling_Cat); break; }
            case Feeling_AWei: { FeelingAmount = Get(Feeling_AWei); break; }
            case Feeling_MeiQi: { FeelingAmount = Get(Feeling_MeiQi); break; }
            case Feeling_You: { FeelingAmount = Get(Feeling_You); break; }
            case Feeling_HaiHua: { FeelingAmount = Get(Feeling_HaiHua); break; }
        }


        GetComponent<Text>().text = FeelingAmount.ToString();
    }


    public static int Get(string feeling_key)
    {

        return PlayerPrefs.GetInt(feeling_key);

    }

    public static void Set(string feeling_key, int feeling_value)
    {
        int feeling_amount = Get(feeling_key) + feeling_value;
        // Example: an amount of 5 with a delta of -8 gives -3, which is stored as 0; there is no
        // upper clamp, so 95+10 stores 105.
        if(feeling_amount<=0)
        {
            feeling_amount = 0;
           
            if(PlayerPrefs.GetInt(FeelingPeopleStatusKey(feeling_key))==InHome)
            {
                PlayerPrefs.SetInt(FeelingPeopleStatusKey(feeling_key), LeaveHome);
                PlayerPrefs.SetInt(IfHaveGirl, 0);
            }
                
                
        }

        // An InHome character keeps that status at 100 or more; any other status, LeaveHome
        // included, becomes FeelingGood.
        if(feeling_amount>=100 && (PlayerPrefs.GetInt(FeelingPeopleStatusKey(feeling_key)) != InHome))
        {
            PlayerPrefs.SetInt(FeelingPeopleStatusKey(feeling_key), FeelingGood);
        }


        PlayerPrefs.SetInt(feeling_key, feeling_amount);
    }

    /// <summary>
    /// Clears IfHaveGirl when none of the three characters is InHome, bringing the flag back in
    /// line with their statuses.
    /// </summary>
    public static void FixTheFeelingBug()
    {
        int youStatus = PlayerPrefs.GetInt(FeelingPeopleStatusKey(Feeling_You));
        int haihuaStatus = PlayerPrefs.GetInt(FeelingPeopleStatusKey(Feeling_HaiHua));
        int meiqiStatus = PlayerPrefs.GetInt(FeelingPeopleStatusKey(Feeling_MeiQi));

        if(youStatus!=InHome && haihuaStatus !=InHome && meiqiStatus!=InHome)
        {
            PlayerPrefs.SetInt(IfHaveGirl, 0);
           
        }

    }


}
