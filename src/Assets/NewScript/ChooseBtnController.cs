/*
 * Handles the player's activity buttons for a life-sim about making games. Most public methods
 * follow one pattern: guard checks through the caution canvas, where a true result aborts the
 * action; then changes to Property, Develop, money and Feeling; then a time advance through
 * dayTimeWeek; and finally NormalBtnAction for sound, flash, default chat and collapsing the menu.
 * Counters and unlock flags persist in PlayerPrefs, so state carries between handlers and
 * sessions. The dice bets are the only handlers that finish later, in a coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ChooseBtnController : MonoBehaviour {
	/// <summary>
	/// Line pools handed to ChatImage. TopicChat draws from chatText when the topic is liked and
	/// from specialChatText when it is not.
	/// </summary>
	public string[] chatText;
	public string[] specialChatText;
	public Property property;
	public DayTimeWeek dayTimeWeek;
	public MoneyProperty money;
	/// <summary>
	/// Prefab that NormalBtnAction instantiates with no parent whenever its flash flag is set.
	/// </summary>
	public GameObject FlashAfterAcitve;
	public GameObject ChatImageCanvas;
	/// <summary>
	/// Root object whose child CautionCanvas runs every guard check and shows every warning message
	/// in this class.
	/// </summary>
	public GameObject CautionCanvas_Go;
	/// <summary>
	/// Clip set passed to AudioControll by PlayAudio.
	/// </summary>
	public AudioClip[] clips;
	public Develop develop;
	/// <summary>
	/// Holds the price text that PublishGame reads.
	/// </summary>
	public InputField PublishPriceInputField;
	/// <summary>
	/// StudioInterviewBtn instantiates this under PeopleInfoBg, and Recruit later destroys
	/// PeopleInfoBg's first child, so the two handlers expect that child to be the interview panel.
	/// </summary>
	public GameObject StudioInterviewInfoGo;
	public Transform PeopleInfoBg;
	/// <summary>
	/// Studio decorations that stay hidden until the matching Decorate handler turns them on and
	/// hides its purchase canvas.
	/// </summary>
	public GameObject Plants;
	public GameObject Paints;
	public GameObject MeetingRoom;
	public GameObject DecorateMeetingRoomNameCanvas;
	public GameObject	JobDeskGo1;
	public GameObject	JobDeskGo2;
	public GameObject	JobDeskGo3;
	public GameObject	DecorateJobDesk1NameCanvas;
	public GameObject	DecorateJobDesk2NameCanvas;
	public GameObject	DecorateJobDesk3NameCanvas;
	public GameObject	DecoratePaintsNameCanvas;
	public GameObject	DecoratePlantsNameCanvas;
	/// <summary>
	/// Cooking costs 20 money and two hours. The health gain comes from the stored CookHealth
	/// level, which grows with the total number of cooks.
	/// </summary>
	public void CookBySelf(){
		int Money=20;
		 if (ShowCaution(Money,"Money"))
		return;
		string CookTime="CookTime";
		string CookHealth="CookHealth";
		int cookCount=PlayerPrefs.GetInt(CookTime);
		// Sets Action from 70% of MaxAction, truncated; for example, a MaxAction of 100 gives 70
		// and 95 gives 66.
		int ThisAction=(int)(Property.Get("MaxAction")*0.7);
		// CookHealth is read before this cook is counted, so a level reached on this call only
		// takes effect from the next cook. Until the first threshold is hit, the key is unset and
		// GetInt returns 0.
		int ThisHealth=PlayerPrefs.GetInt(CookHealth);
		property.Set("Action",ThisAction);
		property.Set("Healthy",ThisHealth);
		property.Set("Clean",-25);
		money.SetMoney(-Money);
		dayTimeWeek.SetTime(2,0);
		NormalBtnAction(true,true,true,true);
		cookCount++;
		PlayerPrefs.SetInt(CookTime,cookCount);
		// Thresholds are checked from the highest down. The 30th cook writes level 1, the 150th
		// writes 2, and the 500th or later writes 3. Counts below 30 leave the key untouched.
		if(cookCount>=500)
		PlayerPrefs.SetInt(CookHealth,3);
		else if(cookCount>=150)
		PlayerPrefs.SetInt(CookHealth,2);
		else if(cookCount>=30)
		PlayerPrefs.SetInt(CookHealth,1);
	}
	/// <summary>
	/// Needs enough feeling with the named character (70) and costs no money. Half an hour passes
	/// and Action is set from 90% of MaxAction.
	/// </summary>
	public void EatWithAwei(){
		 if (ShowCautionForFeeling("阿伟",70))
		return;
		int ThisAction=(int)(Property.Get("MaxAction")*0.9);
		property.Set("Action",ThisAction);
		property.Set("Healthy",1);
		property.Set("Clean",-10);
		dayTimeWeek.SetTime(0,30);
		NormalBtnAction(true,true,true,true);
	}
	public void MeiQiCook(){
		if (ShowCautionForFeeling("美琪",150))
		return;
		int ThisAction=Property.Get("MaxAction");
		property.Set("Action",ThisAction);
		property.Set("Healthy",3);
		property.Set("Clean",-10);
		dayTimeWeek.SetTime(1,0);
		NormalBtnAction(true,true,true,true);
	}
	/// <summary>
	/// Checks the time window before Action, so outside those hours the time warning appears even
	/// when Action is also short.
	/// </summary>
	public void LearnCodingFromMantou(){
		if (ShowCautionForTime(19,21))
		return;
		if (ShowCaution(18,"Action"))
		return;
		Develop.Set4Property("Coding",3);
		property.Set("Action",-18);
		property.Set("Healthy",-1);
		property.Set("Clean",-7);
		dayTimeWeek.SetTime(1,0);
		NormalBtnAction(true,true,true,true);
	}
	public void AskCodingFromMember(){
		if (ShowCaution(55,"Action"))
		return;
		// The Max-prefixed key is raised first, then the property itself, with the same amount of
		// 9.
		Develop.Set4PropertyMax("MaxCoding",9);
		Develop.Set4Property("Coding",9);
		property.Set("Action",-55);
		property.Set("Healthy",-3);
		property.Set("Clean",-20);
		dayTimeWeek.SetTime(3,0);
		NormalBtnAction(true,true,true,true);
	}
	public void AskPlanFromMember(){
		if (ShowCaution(55,"Action"))
		return;
		Develop.Set4PropertyMax("MaxPlan",9);
		Develop.Set4Property("Plan",9);
		property.Set("Action",-55);
		property.Set("Healthy",-3);
		property.Set("Clean",-20);
		dayTimeWeek.SetTime(3,0);
		NormalBtnAction(true,true,true,true);
	}
	public void LearnMusicFromMantou()
	{
		if (ShowCautionForTime(19,21))
		return;
		if (ShowCaution(18,"Action"))
		return;
		Develop.Set4Property("Music",3);
		property.Set("Action",-18);
		property.Set("Healthy",-1);
		property.Set("Clean",-7);
		dayTimeWeek.SetTime(1,0);
		NormalBtnAction(true,true,true,true);
	}
	public void LearnArtFromMantou(){
		if (ShowCautionForTime(19,21))
		return;
		if (ShowCaution(18,"Action"))
		return;
		Develop.Set4Property("Art",3);
		property.Set("Action",-18);
		property.Set("Healthy",-1);
		property.Set("Clean",-7);
		dayTimeWeek.SetTime(1,0);
		NormalBtnAction(true,true,true,true);
	}
	/// <summary>
	/// Needs at least 50 Cham before the 80 money is checked. Its own ChatImage call replaces the
	/// default chat, which is why NormalBtnAction gets false for the chat flag.
	/// </summary>
	public void TreatYou(){
		if (ShowCaution(50,"Cham"))
		return;
		 if (ShowCaution(80,"Money"))
		return;
		money.SetMoney(-80);
		Feeling.Set("优",5);
		dayTimeWeek.SetTime(1,0);
		ChatImage.ShowChat(ChatImageCanvas,"优",false,chatText,specialChatText);
		NormalBtnAction(true,true,false,true);
	}
	public void Lottery(){
		if (ShowCaution(50,"Money"))
		return;
		money.SetMoney(-50);
		// A product of six uniform values is heavily skewed toward zero. If each is 0.5 the
		// product is 0.015625, and 0.015625 times 2000 is 31.25, which truncates to 31. The
		// average payout is 2000/64, about 31, against the 50 stake, and the payout is at most
		// 2000.
		float LotteryRandom=Random.value*Random.value*Random.value*Random.value*Random.value*Random.value;
		int MoneyEarned=(int)(LotteryRandom*2000);
		money.SetMoney(MoneyEarned);
		// The amount won is spliced into the message shown in the player's own chat line.
		string MoneyText="获得了"+MoneyEarned+"￥！";
		ChatImage.ShowOneChat(ChatImageCanvas,"我",MoneyText);
		dayTimeWeek.SetTime(0,10);
		NormalBtnAction(false,true,false,true);
	}
	public void Takeout(){
		int Money=35;
		 if (ShowCaution(Money,"Money"))
		return;
		int ThisAction=(int)(Property.Get("MaxAction")*0.9);
		property.Set("Action",ThisAction);
		property.Set("Clean",-10);
		dayTimeWeek.SetTime(1,0);
		money.SetMoney(-Money);
		NormalBtnAction(true,true,true,true);
	}
	/// <summary>
	/// One-time purchase: it only writes the BikeModel flag as 1 and charges 500. The buy itself
	/// does not change stats.
	/// </summary>
	public void BuyBike(){
		int Money=500;
		 if (ShowCaution(Money,"Money"))
		return;
		dayTimeWeek.SetTime(0,10);
		PlayerPrefs.SetInt("BikeModel",1);
		money.SetMoney(-Money);
		NormalBtnAction(false,true,false,true);
	}
	public void BuyElecBike(){
		int Money=1500;
		 if (ShowCaution(Money,"Money"))
		return;
		dayTimeWeek.SetTime(0,10);
		PlayerPrefs.SetInt("ElectroCarModel",1);
		money.SetMoney(-Money);
		NormalBtnAction(false,true,false,true);
	}
	/// <summary>
	/// Snack gives Action from 40% of MaxAction, truncated, for 15 money and twenty minutes.
	/// </summary>
	public void EatSnack(){
		int Money=15;
		 if (ShowCaution(Money,"Money"))
		return;
		int ThisAction=(int)(Property.Get("MaxAction")*0.4);
		property.Set("Action",ThisAction);
		property.Set("Clean",-5);
		dayTimeWeek.SetTime(0,20);
		money.SetMoney(-Money);
		NormalBtnAction(true,true,false,true);
	}
	/// <summary>
	/// Uses one stored drug. The stock check runs before the health guard, so an empty stock shows
	/// its own message and stops before any other check.
	/// </summary>
	public void EatDrug(){
		int DrugCount=PlayerPrefs.GetInt("DrugCount");
		if(DrugCount==0){
			CautionCanvas_Go.GetComponentInChildren<CautionCanvas>().ShowCaution(CautionCanvas_Go,"数量不够");
			return;
		}
		 if (ShowCaution(75,"Healthy"))
		return;
		DrugCount--;
		PlayerPrefs.SetInt("DrugCount",DrugCount);
		property.Set("Healthy",2);
		NormalBtnAction(true,true,true,true);
	}
	/// <summary>
	/// Guards run in order health, then Action, and the first that reports true stops the handler.
	/// Besides the costs, it passes 1 to MaxAction.
	/// </summary>
	public void RunInPark(){
		if (ShowCaution(50,"Healthy"))
		return;
			 if (ShowCaution(75,"Action"))
		return;
		property.Set("Action",-75);
		property.Set("MaxAction",1);
		property.Set("Healthy",3);
		property.Set("Clean",-70);
		dayTimeWeek.SetTime(2,0);
		NormalBtnAction(true,true,true,true);
	}
	public void BodyTrain(){
		if (ShowCaution(50,"Healthy"))
		return;
			 if (ShowCaution(95,"Action"))
		return;
			 if (ShowCaution(35,"Money"))
		return;
		property.Set("Action",-95);
		property.Set("MaxAction",2);
		property.Set("Healthy",4);
		property.Set("Clean",-95);
		money.SetMoney(-35);
		dayTimeWeek.SetTime(2,0);
		NormalBtnAction(true,true,true,true);
	}
	public void GoKTV(){
			 if (ShowCaution(70,"Action"))
		return;
		if (ShowCaution(500,"Money"))
		return;
		// Touches studio members through Studio.ChangeMembersStatus before the player's own costs
		// are applied.
		Studio.ChangeMembersStatus(5,2,false);
		property.Set("Action",-70);
		property.Set("Clean",-30);
		money.SetMoney(-500);
		dayTimeWeek.SetTime(3,0);
		NormalBtnAction(false,true,false,true);
	}
	/// <summary>
	/// Five guards in a row (Cham, feeling, health, Action, money). The first one that reports true
	/// ends the handler, so only one warning is ever shown.
	/// </summary>
	public void BodyTrainWithHaiHua(){
		if (ShowCaution(50,"Cham"))
		return;
		if (ShowCautionForFeeling("海华",40))
		return;
		if (ShowCaution(50,"Healthy"))
		return;
			 if (ShowCaution(95,"Action"))
		return;
			 if (ShowCaution(35,"Money"))
		return;
		property.Set("Action",-95);
		property.Set("MaxAction",2);
		property.Set("Healthy",4);
		property.Set("Clean",-95);
		money.SetMoney(-35);
		Feeling.Set("海华",5);
		dayTimeWeek.SetTime(2,0);
		NormalBtnAction(true,true,true,true);
	}
	public void JogWithMeiQi(){
		if (ShowCaution(30,"Cham"))
		return;
		if (ShowCaution(50,"Healthy"))
		return;
		if (ShowCautionForFeeling("美琪",40))
		return;
		if (ShowCaution(75,"Action"))
		return;
		property.Set("Action",-75);
		property.Set("MaxAction",1);
		property.Set("Healthy",3);
		property.Set("Clean",-70);
		Feeling.Set("美琪",5);
		dayTimeWeek.SetTime(2,0);
		NormalBtnAction(true,true,true,true);
	}
	public void ExerciseInPark(){
		int Action=25;
		if(ShowCaution(50,"Healthy"))
		return;
		if (ShowCaution(Action,"Action"))
		return;
		property.Set("Action",-Action);
		property.Set("Healthy",1);
		property.Set("Clean",-12);
		dayTimeWeek.SetTime(1,0);
		NormalBtnAction(true,true,true,true);
	}
	public void WalkinPark(){
		if (ShowCaution(22,"Action"))
		return;
		property.Set("Action",-22);
		property.Set("Clean",-10);
		property.Set("Healthy",1);
		// Besides the small stat changes, adds 5 to originality through Develop.
		Develop.SetOriginality(5);
		dayTimeWeek.SetTime(1,0);
		NormalBtnAction(true,true,true,true);
	}
	public void BeautyHair(){
		int Money=3000;
		if (ShowCaution(Money,"Money"))
		return;
		if (ShowCaution(30,"Action"))
		return;
		// Restores hair to Develop.MaxHair for 3000 money, after the money and Action guards pass.
		Develop.SetHair(Develop.MaxHair);
		property.Set("Action",-30);
		property.Set("Clean",-30);
		money.SetMoney(-Money);
		dayTimeWeek.SetTime(2,0);
		NormalBtnAction(false,true,true,true);
	}
	public void BeautyFace(){
		int Money=280;
		int Action=15;
		if (ShowCaution(Money,"Money"))
		return;
		if (ShowCaution(Action,"Action"))
		return;
		property.Set("BasicCham",2);
		property.Set("Action",-Action);
		property.Set("Clean",-10);
		money.SetMoney(-Money);
		dayTimeWeek.SetTime(1,0);
		NormalBtnAction(false,true,true,true);
	}
	/// <summary>
	/// Sleep has no guard. It sets Action from MaxAction, applies the stored BedHealth value, and
	/// advances eight hours.
	/// </summary>
	public void Sleep(){
		int BedHealth=PlayerPrefs.GetInt("BedHealth");
		int MaxAction=Property.Get("MaxAction");
		property.Set("Action",MaxAction);
		property.Set("Healthy",BedHealth);
		property.Set("Clean",-8);
		// The not-sleep counter is zeroed on both sides of the eight-hour advance, so it ends at 0
		// even if advancing time changes it.
		DayTimeWeek.SetNotSleepTime(0);
		dayTimeWeek.SetTime(8,0);
		DayTimeWeek.SetNotSleepTime(0);
		// Only the boolean passed to ShowChat differs: false when no BedHealth is stored (0), true
		// otherwise.
		if(BedHealth == 0 ){
				ChatImage.ShowChat(ChatImageCanvas,"我",false,chatText,specialChatText);
			}else{
				ChatImage.ShowChat(ChatImageCanvas,"我",true,chatText,specialChatText);
			}
		NormalBtnAction(true,true,false,true);
	}
	public void Shower(){
		if (ShowCaution(20,"Action"))
		return;
		property.Set("Action",-20);
		property.Set("Healthy",1);
		property.Set("Clean",100);
		Develop.SetOriginality(2);
		dayTimeWeek.SetTime(1,0);
		NormalBtnAction(true,true,true,true);
	}
	/// <summary>
	/// Costs 70 Action and three hours. Feeling with the named character rises before the random
	/// money check, so it applies on every clean.
	/// </summary>
	public void CleanRoom(){
		if (ShowCaution(70,"Action"))
		return;
		//小阿伟
		Feeling.Set("阿伟",3);
		//发现钱
		if(Random.value <= 0.2f){
			// Random.Range with int bounds excludes the upper bound, so the found amount is 1 to
			// 19. This branch runs with about a 20% chance.
			int GetMoney=Random.Range(1,20);
			money.SetMoney(GetMoney);
			CautionCanvas_Go.GetComponentInChildren<CautionCanvas>().ShowCaution(CautionCanvas_Go,"捡到了"+GetMoney+"元！");
				ChatImage.ShowChat(ChatImageCanvas,"我",true,chatText,specialChatText);
		}else{
			ChatImage.ShowChat(ChatImageCanvas,"我",false,chatText,specialChatText);
		}
		property.Set("Healthy",1);
		property.Set("Action",-70);
		property.Set("Clean",-80);
		dayTimeWeek.SetTime(3,0);
		NormalBtnAction(true,true,false,true);
	}
	public void CleanFace(){
		if (ShowCaution(4,"Action"))
		return;
		property.Set("Action",-4);
		property.Set("Clean",15);
		dayTimeWeek.SetTime(0,10);
		NormalBtnAction(true,true,true,true);
	}
	public void ReadArt(){
		if (ShowCaution(17,"Action"))
		return;
		Develop.Set4Property("Art",2);
		property.Set("Action",-17);
		property.Set("Clean",-6);
		property.Set("Healthy",-1);
		dayTimeWeek.SetTime(1,0);
		NormalBtnAction(true,true,true,true);
	}
	/// <summary>
	/// Requires feeling of 150 with the named character before Action is checked.
	/// </summary>
	public void OptimizeArt(){
		 if (ShowCautionForFeeling("海华",150))
		return;
		if (ShowCaution(55,"Action"))
		return;
		// The gain scales with the current Art value. 200 gives 200/25 = 8, 400 gives 16, which is
		// capped at 15, and anything below 25 gives 0.
		int gain=PlayerPrefs.GetInt("Art");
		gain=gain/25;
		if(gain>15)
		gain=15;
		Develop.Set4PropertyMax("MaxArt",9);
		Develop.Set4Property("Art",gain);
		property.Set("Action",-55);
		property.Set("Clean",-18);
		property.Set("Healthy",-3);
		dayTimeWeek.SetTime(3,0);
		NormalBtnAction(true,true,true,true);
	}
	/// <summary>
	/// Same formula as OptimizeArt, applied to Music, with a different character's feeling as the
	/// gate.
	/// </summary>
	public void OptimizeMusic(){
		 if (ShowCautionForFeeling("优",150))
		return;
		if (ShowCaution(55,"Action"))
		return;
		int gain=PlayerPrefs.GetInt("Music");
		gain=gain/25;
		if(gain>15)
		gain=15;
		Develop.Set4PropertyMax("MaxMusic",9);
		Develop.Set4Property("Music",gain);
		property.Set("Action",-55);
		property.Set("Clean",-18);
		property.Set("Healthy",-3);
		dayTimeWeek.SetTime(3,0);
		NormalBtnAction(true,true,true,true);
	}
	public void ReadAdvancedArt(){
		if (ShowCaution(35,"Action"))
		return;
		Develop.Set4Property("Art",6);
		property.Set("Action",-35);
		property.Set("Clean",-12);
		property.Set("Healthy",-2);
		dayTimeWeek.SetTime(2,0);
		NormalBtnAction(true,true,true,true);
	}
	public void ReadCoding(){
		if (ShowCaution(17,"Action"))
		return;
		Develop.Set4Property("Coding",2);
		property.Set("Action",-17);
		property.Set("Clean",-6);
		property.Set("Healthy",-1);
		dayTimeWeek.SetTime(1,0);
		NormalBtnAction(true,true,true,true);
	}
	public void ReadAdvancedCoding(){
		if (ShowCaution(35,"Action"))
		return;
		Develop.Set4Property("Coding",6);
		property.Set("Action",-35);
		property.Set("Clean",-12);
		property.Set("Healthy",-2);
		dayTimeWeek.SetTime(2,0);
		NormalBtnAction(true,true,true,true);
	}
	public void ReadMusic(){
		if (ShowCaution(17,"Action"))
		return;
		Develop.Set4Property("Music",2);
		property.Set("Action",-17);
		property.Set("Clean",-6);
		property.Set("Healthy",-1);
		dayTimeWeek.SetTime(1,0);
		NormalBtnAction(true,true,true,true);
	}
	public void ReadAdvancedMusic(){
		if (ShowCaution(35,"Action"))
		return;
		Develop.Set4Property("Music",6);
		property.Set("Action",-35);
		property.Set("Clean",-12);
		property.Set("Healthy",-2);
		dayTimeWeek.SetTime(2,0);
		NormalBtnAction(true,true,true,true);
	}
	/// <summary>
	/// Calling home is only allowed inside the time window checked first. The reply depends on the
	/// current money and Healthy values, with 500 and 50 as the thresholds.
	/// </summary>
	public void Chat_Mother(){
		if (ShowCautionForTime(10,20))
		return;
		if (ShowCaution(15,"Action"))
		return;

		property.Set("Action",-15);
		// Money and health are read after Action is spent but before any top-up, so the branch
		// reflects the state the player walked in with.
		int MoneyValue=MoneyProperty.GetMoney();
		int HealthValue=PlayerPrefs.GetInt("Healthy");
		int MoneyUpDateValue = 100;
		int HealthUpDateValue=1;
		// Both fine: the default chat is shown and nothing is granted. Both low: one combined
		// message, plus 100 money and 1 health. Otherwise only the low side is topped up.
		if(MoneyValue>= 500 && HealthValue>=50){
			ChatImage.ShowChat(ChatImageCanvas,"我",false,chatText,specialChatText);
		}else if(MoneyValue < 500 && HealthValue<50){
			// These local arrays shadow the chatText field inside their blocks. The field is still
			// used in the first branch.
			string[] chatText ={"(健康和金钱状态都很不好...老妈表示担忧...一番交谈后...金钱+"+MoneyUpDateValue+"健康+"+HealthUpDateValue+")"};
			ChatImage.ChatNormalInIndex(ChatImageCanvas,"我",chatText,0);
			property.Set("Healthy",HealthUpDateValue);
			money.SetMoney(MoneyUpDateValue);
		}else{
			// Mixed case: with money under 500 and health fine, only the money line and +100 run.
			// With health under 50 and money fine, only the health block below runs.
			if(MoneyValue < 500 ){
					string[] chatText ={
						"这有什么好害羞的~从小到大不都是我给你钱~拿着吧...(金钱+"+MoneyUpDateValue+")",
						"我是你妈哎，你想干什么我听不出来吗？给你些，不够的话再和我妈说...(金钱+"+MoneyUpDateValue+")",
						"你要是觉得累了就回家，没必要这么累死累活的，再给你点不够了再说...(金钱+"+MoneyUpDateValue+")"
					};
				// Picks one of the three mother lines at random.
				ChatImage.ShowChatRandomly(ChatImageCanvas,"老妈",chatText);
				money.SetMoney(MoneyUpDateValue);
			}
			
			if(HealthValue<50 ){
					string[] chatText ={
						"(健康状态不是很好...但是和老妈沟通了会感觉好多了...健康+"+HealthUpDateValue+")"
					};
				ChatImage.ChatNormalInIndex(ChatImageCanvas,"我",chatText,0);
				property.Set("Healthy",HealthUpDateValue);
			}
		}
		property.Set("Clean",-7);
		dayTimeWeek.SetTime(1,0);
		NormalBtnAction(true,true,false,true);
	}
	/// <summary>
	/// Cheapest interaction: 3 Action and fifteen minutes, plus 1 feeling with the named character.
	/// </summary>
	public void TouchCat(){
		if (ShowCaution(3,"Action"))
		return;
		property.Set("Action",-3);
		property.Set("Clean",-5);
		Feeling.Set("猫",1);
		dayTimeWeek.SetTime(0,15);
		NormalBtnAction(true,true,true,true);
	}
	/// <summary>
	/// A development session costs 70 Action, the stored DevHealth value as health, and 4 hours.
	/// The final false leaves the parent menu spread.
	/// </summary>
	public void DevelopBtn(){
		if (ShowCaution(70,"Action"))
		return;
		property.Set("Action",-70);
		int HealthCost=PlayerPrefs.GetInt("DevHealth");
		property.Set("Healthy",-HealthCost);
		develop.Dev();
		// Random.Range excludes the upper bound, so the hair loss is 50 to 250.
		Develop.SetHair(-Random.Range(50,251));
		property.Set("Clean",-25);
		dayTimeWeek.SetTime(4,0);
		NormalBtnAction(true,true,true,false);
	}
	public void PublishGame(){
		if (ShowCaution(70,"Action"))
		return;
		string PriceString=PublishPriceInputField.text;
		// An empty field becomes "0". TryParse sets Price to 0 when the text is not a whole
		// number, so "abc" and "" both publish at 0 and "12" publishes at 12.
		if(PriceString=="")
		PriceString="0";
		int Price;
		int.TryParse(PriceString,out Price);
		// Publishing happens before the player's own costs are applied. The rest mirrors
		// DevelopBtn, except that the menu is collapsed afterwards.
		develop.Publish(Price);
		Studio.ChangeMembersStatus(6,0,true);
		property.Set("Action",-70);
		int HealthCost=PlayerPrefs.GetInt("DevHealth");
		property.Set("Healthy",-HealthCost);
		Develop.SetHair(-Random.Range(50,251));
		property.Set("Clean",-25);
		dayTimeWeek.SetTime(4,0);
		NormalBtnAction(true,true,true,true);
	}
	/// <summary>
	/// No guard, cost or time advance. It clears all development values through Develop and gives
	/// flash feedback only.
	/// </summary>
	public void DeleteGameBtn(){
		Develop.DeleteAllDevValue();
		NormalBtnAction(false,true,false,true);
	}
	public void DebugBtn(){
		if (ShowCaution(70,"Action"))
		return;
		property.Set("Action",-70);
		int HealthCost=PlayerPrefs.GetInt("DevHealth");
		property.Set("Healthy",-HealthCost);
		// Runs Develop.Debug, then adds 4 Coding, with the same costs as DevelopBtn.
		Develop.Debug();
		Develop.Set4Property("Coding",4);
		Develop.SetHair(-Random.Range(50,251));
		property.Set("Clean",-25);
		dayTimeWeek.SetTime(4,0);
		NormalBtnAction(true,true,true,false);
	}
	public void FindPluginBtn(){
		if (ShowCaution(17,"Action"))
		return;
		// Result codes: 0 shows the default chat, 10 shows the fixed line, and any other value
		// picks a special string at index TranslateID-1 (for example, 3 selects index 2).
		int TranslateID=Plugin.FindNormalPlugin();
		if(TranslateID==0)
		ChatImage.ShowChat(ChatImageCanvas,"我",false,chatText,specialChatText);
		else if(TranslateID==10){
			string[] chatText={"找到了比手上低级的插件呢...不要啦..."};
			ChatImage.ShowChatRandomly(ChatImageCanvas,"我",chatText);
		}
		else
		ChatImage.ShowChatInSpecialString(ChatImageCanvas,"我",true,chatText,specialChatText,0,TranslateID-1);
		property.Set("Action",-17);
		property.Set("Healthy",-1);
		property.Set("Clean",-6);
		dayTimeWeek.SetTime(1,0);
		NormalBtnAction(true,true,false,false);
	}
	/// <summary>
	/// Spawns a candidate panel under PeopleInfoBg for Recruit to consume. Calling it again adds
	/// another child, and Recruit only removes child 0.
	/// </summary>
	public void StudioInterviewBtn(){
		if (ShowCaution(17,"Action"))
		return;
		Instantiate(StudioInterviewInfoGo,PeopleInfoBg);
		property.Set("Action",-17);
		property.Set("Healthy",-1);
		property.Set("Clean",-6);
		dayTimeWeek.SetTime(1,0);
		NormalBtnAction(true,true,false,false);
	}
	/// <summary>
	/// Requires a free desk counter above 0. The candidate string is taken from the static
	/// StudioInterviewInfo.InterviewInfo.
	/// </summary>
	public void Recruit(){
		int RestJobDesk=PlayerPrefs.GetInt("RestJobDesk");
		if(RestJobDesk<=0){
			CautionCanvas_Go.GetComponentInChildren<CautionCanvas>().ShowCaution(CautionCanvas_Go,"没有空闲的工位了！");
			return;
		}
		string RecruitMember=StudioInterviewInfo.InterviewInfo;
		// The recruit goes into the first empty member slot, checked in order 1, 2, 3. An unset
		// key reads as "".
		if(PlayerPrefs.GetString("StudioJobMember1")=="")
		PlayerPrefs.SetString("StudioJobMember1",RecruitMember);
		else if(PlayerPrefs.GetString("StudioJobMember2")=="")
		PlayerPrefs.SetString("StudioJobMember2",RecruitMember);
		else if(PlayerPrefs.GetString("StudioJobMember3")=="")
		PlayerPrefs.SetString("StudioJobMember3",RecruitMember);
		// Rent changes by the candidate's price from StudioInterviewInfo.GetPrice. After that, one
		// desk is used up.
		Studio.ChangeRent(StudioInterviewInfo.GetPrice());
		RestJobDesk--;
		PlayerPrefs.SetInt("RestJobDesk",RestJobDesk);
		// The static candidate text is cleared and the interview panel destroyed, so the same
		// candidate cannot be recruited twice.
		StudioInterviewInfo.InterviewInfo="";
		Destroy(PeopleInfoBg.GetChild(0).gameObject);
		NormalBtnAction(true,true,true,false);
	}
	public void FindArtBtn(){
		if (ShowCaution(17,"Action"))
		return;
		// Int Random.Range(1,4) gives 1, 2 or 3 Art.
		int value=Random.Range(1,4);
		Develop.Set4Property("Art",value);
		property.Set("Action",-17);
		property.Set("Healthy",-1);
		property.Set("Clean",-6);
		dayTimeWeek.SetTime(1,0);
		NormalBtnAction(true,true,true,false);
	}
	public void FindMusicBtn(){
		if (ShowCaution(17,"Action"))
		return;
		int value=Random.Range(1,4);
		Develop.Set4Property("Music",value);
		property.Set("Action",-17);
		property.Set("Healthy",-1);
		property.Set("Clean",-6);
		dayTimeWeek.SetTime(1,0);
		NormalBtnAction(true,true,true,false);
	}
	/// <summary>
	/// Buying material is a fixed +8 to the property. It takes five minutes and only costs money.
	/// </summary>
	public void BuyArtBtn(){
		if (ShowCaution(120,"Money"))
		return;
		int value=8;
		Develop.Set4Property("Art",value);
		money.SetMoney(-120);
		dayTimeWeek.SetTime(0,5);
		NormalBtnAction(true,true,true,false);
	}
	public void BuyMusicBtn(){
		if (ShowCaution(100,"Money"))
		return;
		int value=8;
		Develop.Set4Property("Music",value);
		money.SetMoney(-100);
		dayTimeWeek.SetTime(0,5);
		NormalBtnAction(true,true,true,false);
	}
	public void BuyPlanBtn(){
		if (ShowCaution(150,"Money"))
		return;
		int value=8;
		Develop.Set4Property("Plan",value);
		money.SetMoney(-150);
		dayTimeWeek.SetTime(0,5);
		NormalBtnAction(true,true,true,false);
	}
	/// <summary>
	/// One-time unlock: it charges 15000, writes the PlayerPrefs flag, shows the room and hides its
	/// purchase canvas.
	/// </summary>
	public void DecorateMeetingRoom(){
		int Money=15000;
		if (ShowCaution(Money,"Money"))
		return;
		money.SetMoney(-Money);
		dayTimeWeek.SetTime(3,0);
		PlayerPrefs.SetInt("StudioMeetingRoom",1);
		MeetingRoom.SetActive(true);
		DecorateMeetingRoomNameCanvas.SetActive(false);
		NormalBtnAction(true,true,false,true);
	}
	/// <summary>
	/// Desks unlock in a chain. Buying desk 1 hides its own canvas and reveals desk 2's, desk 2
	/// reveals desk 3's, and desk 3 reveals nothing.
	/// </summary>
	public void DecorateJobDesk1(){
		int Money=9000;
		if (ShowCaution(Money,"Money"))
		return;
		money.SetMoney(-Money);
		dayTimeWeek.SetTime(2,0);
		PlayerPrefs.SetInt("StudioJobDeskGo1",1);
		JobDeskGo1.SetActive(true);
		DecorateJobDesk1NameCanvas.SetActive(false);
		DecorateJobDesk2NameCanvas.SetActive(true);
		// Each built desk adds one free desk for Recruit to fill.
		Studio.AddRestJobDesk();
		NormalBtnAction(true,true,false,true);
	}
	public void DecorateJobDesk2(){
		int Money=9000;
		if (ShowCaution(Money,"Money"))
		return;
		money.SetMoney(-Money);
		dayTimeWeek.SetTime(2,0);
		PlayerPrefs.SetInt("StudioJobDeskGo2",1);
		JobDeskGo2.SetActive(true);
		DecorateJobDesk2NameCanvas.SetActive(false);
		DecorateJobDesk3NameCanvas.SetActive(true);
		Studio.AddRestJobDesk();
		NormalBtnAction(true,true,false,true);
	}
	public void DecorateJobDesk3(){
		int Money=9000;
		if (ShowCaution(Money,"Money"))
		return;
		money.SetMoney(-Money);
		dayTimeWeek.SetTime(2,0);
		PlayerPrefs.SetInt("StudioJobDeskGo3",1);
		JobDeskGo3.SetActive(true);
		DecorateJobDesk3NameCanvas.SetActive(false);
		Studio.AddRestJobDesk();
		NormalBtnAction(true,true,false,true);
	}
	public void DecoratePaints(){
		int Money=1000;
		if (ShowCaution(Money,"Money"))
		return;
		money.SetMoney(-Money);
		dayTimeWeek.SetTime(1,0);
		PlayerPrefs.SetInt("StudioPaints",1);
		Paints.SetActive(true);
		DecoratePaintsNameCanvas.SetActive(false);
		NormalBtnAction(true,true,false,true);
	}
	public void DecoratePlants(){
		int Money=1000;
		if (ShowCaution(Money,"Money"))
		return;
		money.SetMoney(-Money);
		dayTimeWeek.SetTime(1,0);
		PlayerPrefs.SetInt("StudioPlants",1);
		Plants.SetActive(true);
		DecoratePlantsNameCanvas.SetActive(false);
		NormalBtnAction(true,true,false,true);
	}
	public void Cure(){
		// The fee comes from a CureMoney component on a child. Action is checked before the fee,
		// and success passes 100 to Healthy.
		int Cost=GetComponentInChildren<CureMoney>().Money;
		//string money,not string Values
		if (ShowCaution(40,"Action"))
    		return;
		 if (ShowCaution(Cost,"Money"))
    		return;
		money.SetMoney(-Cost);
		property.Set("Action",-40);
    	property.Set("Healthy",100);
    	property.Set("Clean",-30);
		dayTimeWeek.SetTime(2,0);
		NormalBtnAction(true,true,true,true);
	}
	/// <summary>
	/// Adds ten to the stored drug count for 150 money. No time passes.
	/// </summary>
	public void BuyDrug(){
		int Money=150;
		if(ShowCaution(Money,"Money"))
		return;
		money.SetMoney(-Money);
		int DrugCount=PlayerPrefs.GetInt("DrugCount");
		DrugCount+=10;
		PlayerPrefs.SetInt("DrugCount",DrugCount);
		NormalBtnAction(false,true,false,true);
	}
	/// <summary>
	/// The watch handlers trade small Action, health and clean costs for Plan, Art or originality.
	/// None of them collapses the menu.
	/// </summary>
	public void WatchTV(){
		if (ShowCaution(15,"Action"))
		return;
		property.Set("Action",-15);
		Develop.Set4Property("Plan",1);
		property.Set("Healthy",-1);
		property.Set("Clean",-6);
		dayTimeWeek.SetTime(1,0);
		NormalBtnAction(true,true,true,false);
	}
	public void WatchComic(){
		if (ShowCaution(7,"Action"))
		return;
		property.Set("Action",-7);
		Develop.Set4Property("Art",1);
		property.Set("Healthy",-1);
		property.Set("Clean",-3);
		dayTimeWeek.SetTime(0,30);
		NormalBtnAction(true,true,true,false);
	}
	public void WatchFilmInHome(){
		if (ShowCaution(30,"Action"))
		return;
		property.Set("Action",-30);
		Develop.Set4Property("Plan",1);
		Develop.SetOriginality(5);
		property.Set("Healthy",-2);
		property.Set("Clean",-12);
		dayTimeWeek.SetTime(2,0);
		NormalBtnAction(true,true,true,false);
	}
	public void WatchShow(){
		if (ShowCaution(15,"Action"))
		return;
		property.Set("Action",-15);
		Develop.SetOriginality(5);
		property.Set("Healthy",-1);
		property.Set("Clean",-6);
		dayTimeWeek.SetTime(1,0);
		NormalBtnAction(true,true,true,false);
	}
	/// <summary>
	/// Same cost shape as DevelopBtn, with DevHealth as the health cost. The gains go to Plan, Art
	/// and Music instead of the project.
	/// </summary>
	public void PlayBigGame(){
		if (ShowCaution(70,"Action"))
		return;
		property.Set("Action",-70);
		int HealthCost=PlayerPrefs.GetInt("DevHealth");
		property.Set("Healthy",-HealthCost);
		Develop.Set4Property("Plan",2);
		Develop.Set4Property("Art",3);
		Develop.Set4Property("Music",2);
		property.Set("Clean",-25);
		dayTimeWeek.SetTime(4,0);
		NormalBtnAction(true,true,true,false);
	}
	public void PlaySmallGame(){
		if (ShowCaution(70,"Action"))
		return;
		property.Set("Action",-70);
		int HealthCost=PlayerPrefs.GetInt("DevHealth");
		property.Set("Healthy",-HealthCost);
		Develop.Set4Property("Plan",2);
		Develop.Set4Property("Art",2);
		Develop.Set4Property("Music",1);
		Develop.SetOriginality(10);
		property.Set("Clean",-25);
		dayTimeWeek.SetTime(4,0);
		NormalBtnAction(true,true,true,false);
	}
	/// <summary>
	/// Progress adds 25 per session, so the fourth session reaches 100, resets the counter to 0 and
	/// grants 18 Music. The earlier sessions only cost stats.
	/// </summary>
	public void MusicProduceBtn(){
		 string Name="MusicProduceProgress";
		if (ShowCaution(35,"Action"))
			return;
		int Value=PlayerPrefs.GetInt(Name);
		Value+=25;
		PlayerPrefs.SetInt(Name,Value);
		if(Value>=100)
		{PlayerPrefs.SetInt(Name,0);
			Develop.Set4Property("Music",18);
		}
		property.Set("Action",-35);
		property.Set("Healthy",-2);
		property.Set("Clean",-12);
		dayTimeWeek.SetTime(2,0);
		NormalBtnAction(true,true,true,false);
	}
	public void PaintBtn(){
		string Name="PaintProgress";
		if (ShowCaution(35,"Action"))
			return;
		int Value=PlayerPrefs.GetInt(Name);
		// 34 per session means the third session reaches 102. Reaching 100 resets the counter to
		// 0, which discards the extra 2, and grants 13 Art.
		Value+=34;
		PlayerPrefs.SetInt(Name,Value);
		if(Value>=100)
		{
			PlayerPrefs.SetInt(Name,0);
			Develop.Set4Property("Art",13);
		}
		property.Set("Action",-35);
		property.Set("Healthy",-2);
		property.Set("Clean",-14);
		dayTimeWeek.SetTime(2,0);
		NormalBtnAction(true,true,true,true);
	}
	/// <summary>
	/// Only inside the 18-22 window. Action comes from 95% of MaxAction, truncated, and the meal
	/// also adds 1 Music.
	/// </summary>
	public void EatInWineBar(){
		int Money=90;
		if (ShowCautionForTime(18,22))
    		return;
		if (ShowCaution(Money,"Money"))
    		return;
		int ThisAction=(int)(Property.Get("MaxAction")*0.95);
		property.Set("Action",ThisAction);
		property.Set("Healthy",2);
		property.Set("Clean",-10);
		Develop.Set4Property("Music",1);
		money.SetMoney(-Money);
		dayTimeWeek.SetTime(1,0);
		NormalBtnAction(true,true,true,true);
	}
	/// <summary>
	/// Earns 170 instead of costing money. The window check comes first, then health, then Action.
	/// </summary>
	public void PartTimeInWineBar(){
		int Money=170;
		if (ShowCautionForTime(18,20))
    		return;
		if (ShowCaution(50,"Healthy"))
		return;
		 if (ShowCaution(80,"Action"))
		return;
		property.Set("Action",-80);
		property.Set("Healthy",-3);
		property.Set("Clean",-40);
		Develop.Set4Property("Music",2);
		money.SetMoney(Money);
		dayTimeWeek.SetTime(4,0);
		NormalBtnAction(false,true,true,true);
	}
	/// <summary>
	/// Longest shift: 99 Action and six hours for 180 money, with no time window.
	/// </summary>
	public void PartTimeInMarket(){
		int Money=180;
		if (ShowCaution(50,"Healthy"))
		return;
		 if (ShowCaution(99,"Action"))
		return;
		property.Set("Action",-99);
		property.Set("Healthy",-4);
		property.Set("Clean",-60);
		money.SetMoney(Money);
		dayTimeWeek.SetTime(6,0);
		NormalBtnAction(false,true,true,true);
	}
	/// <summary>
	/// The stake is only checked here; the coroutine adds or removes it after the roll. This button
	/// and the Small button are scaled to zero so no second bet can be placed during the roll.
	/// </summary>
	public void RollDiceBig(){
		int Money=50;
		if (ShowCaution(Money,"Money"))
    		return;
		RollDice rolldice=GetComponentInParent<RollDice>();
		// Ifstart is set on the parent RollDice before the coroutine reads Num1 and Num2 1.5
		// seconds later.
		rolldice.Ifstart=true;
		StartCoroutine(WaitBig(Money,rolldice));
		// Only audio plays now. The outcome chat comes from the coroutine, and the menu stays
		// spread.
		NormalBtnAction(true,false,false,false);
		transform.localScale=new Vector3(0,0,0);
		rolldice.gameObject.transform.Find("Small").localScale=new Vector3(0,0,0);
	}
	/// <summary>
	/// After 1.5 seconds, reads both dice labels with int.Parse, so they must hold integer text by
	/// then. Big wins on a sum above 6, for example 3+4=7 wins and 2+4=6 loses.
	/// </summary>
	IEnumerator WaitBig(int bet,RollDice rolldice){
		yield return new WaitForSeconds(1.5f);
		int num1=int.Parse(rolldice.Num1.text);
		int num2=int.Parse(rolldice.Num2.text);
		if(num1+num2>6){
			ChatImage.ShowChat(ChatImageCanvas,"我",false,chatText,specialChatText);
			money.SetMoney(bet);
		}else{
			ChatImage.ShowChat(ChatImageCanvas,"我",true,chatText,specialChatText);
			money.SetMoney(-bet);
		}
		// Restores both buttons to normal scale and advances ten minutes, whatever the result.
		this.transform.localScale=new Vector3(1,1,1);
		rolldice.gameObject.transform.Find("Small").localScale=new Vector3(1,1,1);
		dayTimeWeek.SetTime(0,10);
	}
	public void RollDiceSmall(){
		int Money=50;
		if (ShowCaution(Money,"Money"))
    		return;
		RollDice rolldice=GetComponentInParent<RollDice>();
		rolldice.Ifstart=true;
		StartCoroutine(WaitSmall(Money,rolldice));
		NormalBtnAction(true,false,false,false);
		transform.localScale=new Vector3(0,0,0);
		rolldice.gameObject.transform.Find("Big").localScale=new Vector3(0,0,0);
	}
	/// <summary>
	/// Mirror of WaitBig. Small wins on a sum of 6 or less, so every roll is won by exactly one of
	/// the two bets.
	/// </summary>
	IEnumerator WaitSmall(int bet,RollDice rolldice){
		yield return new WaitForSeconds(1.5f);
		int num1=int.Parse(rolldice.Num1.text);
		int num2=int.Parse(rolldice.Num2.text);
		if(num1+num2<=6){
			ChatImage.ShowChat(ChatImageCanvas,"我",false,chatText,specialChatText);
			money.SetMoney(bet);
		}else{
			ChatImage.ShowChat(ChatImageCanvas,"我",true,chatText,specialChatText);
			money.SetMoney(-bet);
		}
		this.transform.localScale=new Vector3(1,1,1);
		rolldice.gameObject.transform.Find("Big").localScale=new Vector3(1,1,1);
		dayTimeWeek.SetTime(0,10);
	}
	public void DrinkSportsWater(){
		int Money=8;
		if (ShowCaution(Money,"Money"))
    		return;
		money.SetMoney(-Money);
		int ThisAction=(int)(Property.Get("MaxAction")*0.3);
		property.Set("Action",ThisAction);
		dayTimeWeek.SetTime(0,5);
		NormalBtnAction(true,true,true,true);
	}
	/// <summary>
	/// Plugin purchases spend GameRoomAllScore instead of money. A score below the price shows a
	/// warning and changes nothing.
	/// </summary>
	public void GetRPGSPlug(){
		int MyScore=PlayerPrefs.GetInt("GameRoomAllScore");
		int Score=500000;
		if(MyScore<Score){
			CautionCanvas_Go.GetComponentInChildren<CautionCanvas>().ShowCaution(CautionCanvas_Go,"积分不够！");
	    		return;
		}
		Plugin.GetRPGSPlug();
		// The price is subtracted only after the plugin is granted. For example, 620000 becomes
		// 120000.
		PlayerPrefs.SetInt("GameRoomAllScore",MyScore-Score);
		NormalBtnAction(false,true,false,true);
	}
	public void GetSLGSPlug(){
		int MyScore=PlayerPrefs.GetInt("GameRoomAllScore");
		int Score=300000;
		if(MyScore<Score){
			CautionCanvas_Go.GetComponentInChildren<CautionCanvas>().ShowCaution(CautionCanvas_Go,"积分不够！");
	    		return;
		}
		Plugin.GetSLGSPlug();
		PlayerPrefs.SetInt("GameRoomAllScore",MyScore-Score);
		NormalBtnAction(false,true,false,true);
	}
	public void GetSGSPlug(){
		int MyScore=PlayerPrefs.GetInt("GameRoomAllScore");
		int Score=100000;
		if(MyScore<Score){
			CautionCanvas_Go.GetComponentInChildren<CautionCanvas>().ShowCaution(CautionCanvas_Go,"积分不够！");
	    		return;
		}
		Plugin.GetSGSPlug();
		PlayerPrefs.SetInt("GameRoomAllScore",MyScore-Score);
		NormalBtnAction(false,true,false,true);
	}
	/// <summary>
	/// Needs 20 Cham and 5 Action. The TopicChatBtn on the same object supplies the owner and
	/// whether the topic is liked.
	/// </summary>
	public void TopicChat(){
		if (ShowCaution(20,"Cham"))
    		return;
		if (ShowCaution(5,"Action"))
    		return;
		property.Set("Action",-5);
		dayTimeWeek.SetTime(0,30);
		// The button records the time and disables itself before the result is applied.
		GetComponent<TopicChatBtn>().SetTime();
		GetComponent<TopicChatBtn>().DisableBtn();
		if(GetComponent<TopicChatBtn>().IfLike){
			string Owner=GetComponent<TopicChatBtn>().Owner;
			// Feeling is changed under the fixed owner key first. Only afterwards is that key
			// swapped for the stored AweiName, which is used for display in the chat.
			Feeling.Set(Owner,1);
			if(Owner=="阿伟")
			Owner=PlayerPrefs.GetString("AweiName");
			ChatImage.ShowChatRandomly(ChatImageCanvas,Owner,chatText);
		}else{
			string Owner=GetComponent<TopicChatBtn>().Owner;
			Feeling.Set(Owner,-1);
			if(Owner=="阿伟")
			Owner=PlayerPrefs.GetString("AweiName");
			ChatImage.ShowChatRandomly(ChatImageCanvas,Owner,specialChatText);
		}
		NormalBtnAction(false,true,false,true);
	}
	/// <summary>
	/// The gift count is stored under this GameObject's name, so each gift button tracks its own
	/// count. A count of 0 stops before the Gift component is touched.
	/// </summary>
	public void SendGift(){
		if(PlayerPrefs.GetInt(this.name)==0){
			CautionCanvas_Go.GetComponentInChildren<CautionCanvas>().ShowCaution(CautionCanvas_Go,"没有可以送的礼物");
	    		return;
		}
		GetComponent<Gift>().AddFeeing();
		GetComponent<Gift>().DecreaseAmount();
		NormalBtnAction(true,true,true,true);
	}
	/// <summary>
	/// Each helper looks up CautionCanvas under CautionCanvas_Go on every call. A true result means
	/// the check failed and a warning was shown, and callers then return.
	/// </summary>
	bool ShowCaution(int value,string switchKey){
		return	CautionCanvas_Go.GetComponentInChildren<CautionCanvas>().ShowCaution(CautionCanvas_Go,value,switchKey);
	}
	bool ShowCautionForFeeling(string feelingPerson,int value){
		return	CautionCanvas_Go.GetComponentInChildren<CautionCanvas>().ShowCautionForFeeling(CautionCanvas_Go,feelingPerson,value);
	}
	bool ShowCautionForTime(int minTime,int maxTime){
		return	CautionCanvas_Go.GetComponentInChildren<CautionCanvas>().ShowCautionForTime(CautionCanvas_Go,minTime,maxTime);
	}
	void PlayAudio(){
		AudioControll.PlayAudioWithClips(this.gameObject,clips);
	}
	
	/// <summary>
	/// Shared ending for the handlers. Flags in order: play a random clip, spawn the flash prefab,
	/// show the default chat with false, and collapse the parent ShowVerticalLayOut.
	/// </summary>
	void NormalBtnAction(bool ifAudio,bool ifFlash,bool ifFalseChat,bool ifCLoseSpread){
		if(ifAudio)
		PlayAudio();
		if(ifFlash)
		Instantiate(this.FlashAfterAcitve);
		if(ifFalseChat)
		ChatImage.ShowChat(ChatImageCanvas,"我",false,chatText,specialChatText);
		// Assumes a ShowVerticalLayOut exists on a parent whenever this flag is true.
		if(ifCLoseSpread)
		this.gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread=false;
	}
}
