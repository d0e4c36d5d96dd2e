/*
 * Fixed Chinese messages for the caution popups, referenced by name so each text is defined in one
 * place. NeedClean, NeedCham, NotEnoughHealthy and NeedFeeling are shown by CautionCanvas with the
 * required value and an exclamation mark appended, so they end without punctuation.
 * NotEnoughAction and NotEnoughMoney are shown as written. Editing a message here changes every
 * popup that uses it.
 */
using UnityEngine;

public class CautionWord  
{
    public const string NotOpen = "计算出行时间后未营业！";
    public const string NotEnoughAction = "没有力气做这个！";
    public const string NotEnoughMoney = "你太穷了！";
    public const string NeedClean = "需要干净";
    public const string NeedCham = "需要魅力";
    public const string NotEnoughHealthy = "需要健康";
    public const string NotInTime = "时间未到！";
    public const string NeedFeeling = "需要好感度";
    public const string NeedGame = "需要完成一款游戏!";
    public const string RentIncrease = "房租上涨了";
    public const string NeedRent = "马上要付房租了！";
    public const string LivePrice = "这次直播获得礼物";
    public const string LowClean = "你太脏辣！小心身体！";
    public const string LowHealthy = "你太不健康了！小心身体！";
    public const string LateSleep= "你应该很困啦！小心身体！";
    public const string RentRateDown = "房租上涨利率下降了！";
    public const string CannotGoLoan = "你已是黑名单！";
    public const string BodyGuardMoney = "老大奖赏了你";
    public const string NotEnoughDurable = "耐久不足！请去超市购买！";
    public const string SellAmount = "你今天卖出了";
    public const string CatWantEat = "小黑要饿死了！";
    public const string ShitCleanLow = "猫砂太臭了！小黑貌似不太乐意！";
    public const string NoCloth = "也许可以买几件新衣服给女友！";
    public const string NoBag = "也许可以买个新包给女友！";
    public const string NeedOrign = "你的灵感还没到100%！";
    public const string PurchaseOK = "购买成功，明天10点送货";
    public const string NotEnoughGift = "没有可以送的礼物";
    public const string WrongGameName = "游戏名不能为空，不能与已创建的重复";
    public const string NameCantNull = "名字不能为空";
    public const string NotEnoughCount = "数量不够";
    public const string NeedNewHome = "当前的房子无法加入宠物和女友";
    public const string CantTakeHome = "已经有一名女友";
    public const string NoMoneyOpenStudio = "运营工作室需要大量资金，你必须拥有2w元！";
    public const string StudioInClose = "工作室倒闭了！";
    public const string NeedMoreJobDesk = "没有空闲的工位了！";
    public const string MemberLeave = "由于工作压抑一名员工离职了！";
    public const string NotEnoughScore = "积分不够！";





}
