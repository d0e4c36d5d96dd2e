/*
 * Shows one hired member whose save string is stored under the PlayerPrefs key in Key, reread each
 * time the object is enabled, and offers firing or a bonus. Both actions cost the member's monthly
 * salary. Firing also frees a desk, lowers the rent by the salary and deletes the key. The bonus
 * adds 100 to field 5 through Studio.ChangeOneMemberStatus. Both actions collapse the parent
 * ShowVerticalLayOut by clearing ifSpread.
 */
using UnityEngine;
using UnityEngine.UI;
public class StudioMemberInfo : MonoBehaviour
{
    public string Key;//studiojobmember编号


    public Text JobLevel;
    public Text ProgressAbility;
    public Text ScoreAbility;
    public Text Feeling;
    public Text Price;
    public int Salary;

    public Text BonusText;

    public MoneyProperty money;

    public GameObject FlashAfterAcitve;
    public GameObject CautionCanvas_Go;

    public GameObject AskCodingBtn;
    public GameObject AskPlanBtn;


    private void OnEnable()
    {
        // Fields 0 to 4 and field 6 are shown here; field 5 is displayed by Studio.
        string[] infos = PlayerPrefs.GetString(Key).Split('/');
        string joblevel = infos[0];
        string progressability = infos[1];
        string scoreability = infos[2];
        string feeling = infos[3];
        string price = infos[4];
        string totalscore = infos[6];
        JobLevel.text = joblevel;
        ProgressAbility.text = "每日增加" + progressability + "开发进度";
        ScoreAbility.text = "每日增加" + scoreability + "分数(单项目最多" + StudioInterviewInfo.MaxScore + "分,已经增加" + totalscore + "分)";
        Feeling.text = "每日减少" + feeling + "的好感度";
        Price.text = "月薪" + price + "￥";
        Salary = int.Parse(price);
        BonusText.text = Salary + "￥";
        // These exact strings are the level and job pairs built by StudioInterviewInfo, so only
        // high-level programmers and planners get their ask button.
        if (joblevel == "高级程序员")
        {
            AskCodingBtn.SetActive(true);
        }
        else
        {
            AskCodingBtn.SetActive(false);
        }
        if (joblevel == "高级策划")
        {
            AskPlanBtn.SetActive(true);
        }
        else
        {
            AskPlanBtn.SetActive(false);
        }

    }

    public void FireMember()
    {
        // The check uses strict greater-than, so a salary equal to the balance is still paid.
        if (Salary > MoneyProperty.GetMoney())
        {
            CautionCanvas_Go.GetComponentInChildren<CautionCanvas>().ShowCaution(CautionCanvas_Go, "你太穷了！");
        }
        else
        {
            money.SetMoney(-Salary);
            Instantiate(FlashAfterAcitve);
            Studio.AddRestJobDesk();
            // The rent drops by the same amount as the salary.
            Studio.ChangeRent(-Salary);
            gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
            // After the key is deleted, Studio.ShowMember sees an empty string for this seat and
            // hides the member.
            PlayerPrefs.DeleteKey(Key);
        }
    }
    public void GiveBonus()
    {
        if (Salary > MoneyProperty.GetMoney())
        {
            CautionCanvas_Go.GetComponentInChildren<CautionCanvas>().ShowCaution(CautionCanvas_Go, "你太穷了！");
        }
        else
        {
            money.SetMoney(-Salary);
            Instantiate(FlashAfterAcitve);
            // Field 5 is the value Studio shows under the member, so each bonus raises it by 100.
            Studio.ChangeOneMemberStatus(Key, 5, 100);
            gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        }
    }

}
