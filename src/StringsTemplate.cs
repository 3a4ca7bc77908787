using System.Collections.Generic;
using System.Text;
#if  UNITY_EDITOR
using System;
using UnityEditor;
using UnityEngine;
using TORVILOR;
#endif

public class StringsTemplate
{
    public string key;

    public string text;

    protected static Dictionary<string , StringsTemplate> msData = new Dictionary<string , StringsTemplate>();
    protected static bool msIsInit = false ;

    public static List<StringsTemplate> Lis(
        params object[] keys
    )
    {
        Dic();

        string tKeyWithPrefix = string.Empty;
        
        foreach(var key in keys)
        {
            tKeyWithPrefix += key.ToString() + ":"; 
        }
        
        List<StringsTemplate> tTemplates = new List<StringsTemplate>();

        foreach 
        (
            var pair in msData
        )
        {
            if
            (
                 (
                     pair.Key.ToString() + ":"
                 ).StartsWith(tKeyWithPrefix)
            )
            {
                tTemplates.Add(pair.Value);
            }
        }
        
        return tTemplates;
    }


    public static Dictionary<string , StringsTemplate> Dic()
    {
        if(!msIsInit)
        {
            msIsInit = true;
string LANG =TORVILOR.IScriptableObjectReader<TORVILOR.SettingReader, TORVILOR.SettingAsset>.ScriptableObject.Language.ToString().ToLower();
StringsTemplate tTemplate ;

if(LANG=="chinese")
{
                            tTemplate = new StringsTemplate();
                            tTemplate.key = "ShareLabel";
                            tTemplate.text = "分享";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "EmailLabel";
                            tTemplate.text = "邮件";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "PhotosLabel";
                            tTemplate.text = "相册";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Info";
                            tTemplate.text = "信息";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "contactUs";
                            tTemplate.text = "联系我们";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "likeUs";
                            tTemplate.text = "关注我们";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "rateUs";
                            tTemplate.text = "为我们点赞";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "FacebookItemIcon";
                            tTemplate.text = "likeUs";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "LoadingLogo";
                            tTemplate.text = "LoadingLogo(cn)";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "LoadingLabel";
                            tTemplate.text = "加载中……";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Skip";
                            tTemplate.text = "跳过";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "ForParents";
                            tTemplate.text = "forparents(cn)";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "MoreGame";
                            tTemplate.text = "but_mgame(cn)";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "appIcon";
                            tTemplate.text = "appIcon(cn)";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "HomepageTitle";
                            tTemplate.text = "homepagecn";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Getfree";
                            tTemplate.text = "免费获得";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "New";
                            tTemplate.text = "新的";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Store";
                            tTemplate.text = "商店";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "MiniStore";
                            tTemplate.text = "迷你商店";
                            msData.Add(tTemplate.key , tTemplate);


                            tTemplate = new StringsTemplate();
                            tTemplate.key = "CoinStore";
                            tTemplate.text = "金币商店";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Dis";
                            tTemplate.text = "折扣！";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Store_GetAll";
                            tTemplate.text = "完整版";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Store_GetAll_Label";
                            tTemplate.text = "解锁全部游戏内容并移除广告！";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Store_NoAds_Label";
                            tTemplate.text = "移除广告";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Store_TakePhotos_Label";
                            tTemplate.text = "解锁小马拍照游戏";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Store_HorseDress_Label";
                            tTemplate.text = "解锁游戏内小马所有的付费内容";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Store_Spa_Label";
                            tTemplate.text = "解锁小马洗澡游戏";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Store_HorseFood_Label";
                            tTemplate.text = "解锁游戏内小马喂食中所有的食物";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Store_PrincessDress_Label";
                            tTemplate.text = "解锁游戏内公主所有的付费内容";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Store_Restore_Label";
                            tTemplate.text = "恢复购买";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Store_Purchased";
                            tTemplate.text = "已购买";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Store_Package_0";
                            tTemplate.text = "大钱箱（双倍金币包）";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Store_Package_0_Label";
                            tTemplate.text = "双倍金币包，买XX金币，送XX金币";    
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Store_Package_1";
                            tTemplate.text = "小钱箱（超值金币包）";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Store_Package_1_Label";
                            tTemplate.text = "超值金币包，买XX金币，送YY金币";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Store_Package_2";
                            tTemplate.text = "零钱袋（少量金币包）";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Store_Package_2_Label";
                            tTemplate.text = "少量金币包，买XX金币，送ZZ金币";
                            msData.Add(tTemplate.key , tTemplate);

                           







                            tTemplate = new StringsTemplate();
                            tTemplate.key = "GetFreePanel_0";
                            tTemplate.text = "需要累计观看完视频";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "GetFreePanel_1|P003";
                            tTemplate.text = "永久获得游戏 - 小马洗澡";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "GetFreePanel_1|P005";
                            tTemplate.text = "永久获得游戏 - 小马拍照";
                            msData.Add(tTemplate.key , tTemplate);
                            tTemplate = new StringsTemplate();
                            tTemplate.key = "GetFreePanel_2";
                            tTemplate.text = "兑换";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "GetFreePanel_3";
                            tTemplate.text = "连接中…";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "GetFreePanel_4";
                            tTemplate.text = "立即观看";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "HeartTip";
                            tTemplate.text = "快去参加小马跑酷吧！ ";
                            msData.Add(tTemplate.key , tTemplate);


                            tTemplate = new StringsTemplate();
                            tTemplate.key = "CoinNotEnough";
                            tTemplate.text = "没有足够的金币";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "CoinNotEnough_Label";
                            tTemplate.text = "参加小马跑酷以获取更多金币！";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "CoinGo";
                            tTemplate.text = "参加跑酷";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "ChoiceGift";
                            tTemplate.text = "请选择一个礼物！";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "ChoiceAnotherGift";
                            tTemplate.text = "选择另一个礼物？";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "ComeBackTomorrow";
                            tTemplate.text = "记得明天再来！";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "TrainClass";
                            tTemplate.text = "选择难度级别";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "TrainGuide";
                            tTemplate.text = "尽可能快的点击哦！";
                            msData.Add(tTemplate.key , tTemplate);
                            tTemplate = new StringsTemplate();
                            tTemplate.key = "SceneTipContent_P001";
                            tTemplate.text = "公主的衣服脏啦，帮公主换件衣服再来玩吧！";
                            msData.Add(tTemplate.key , tTemplate);


                            tTemplate = new StringsTemplate();
                            tTemplate.key = "SceneTipContent_P002";
                            tTemplate.text = "小马衣服脏啦，换一件衣服再来玩吧！";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "SceneTipContent_P003";
                            tTemplate.text = "小马脏了呢，给小马洗个澡再来玩吧！";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "SceneTipContent_P004";
                            tTemplate.text = "小马饿了呢，先去吃点东西再来玩吧！";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "SceneTipContent_P006";
                            tTemplate.text = "先去训练一下，给小马热热身再来玩吧！";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "SceneTipContent_P007";
                            tTemplate.text = "快去参加小马跑酷吧！";
                            msData.Add(tTemplate.key , tTemplate);
                            

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Training_Title";
                            tTemplate.text = "选择难度级别";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "TrainingHelp_0";
                            tTemplate.text = "尽可能快的点击哦！"; 
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "TrainingHelp_1";
                            tTemplate.text = "尽可能快的同时点击2个哦！"; 
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Traininglevel_0";
                            tTemplate.text = "简单";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Traininglevel_1";
                            tTemplate.text = "中等";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Traininglevel_2";
                            tTemplate.text = "困难";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Trainingtips";
                            tTemplate.text = "玩法";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "RaceScene_Pause";
                            tTemplate.text = "暂停";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "RaceScene_MainScene";
                            tTemplate.text = "主场景";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "RaceScene_Resume";
                            tTemplate.text = "继续";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "SignDays_01";
                            tTemplate.text = "第一天";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "SignDays_02";
                            tTemplate.text = "第二天";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "SignDays_03";
                            tTemplate.text = "第三天";
                            msData.Add(tTemplate.key , tTemplate);
                            tTemplate = new StringsTemplate();
                            tTemplate.key = "SignDays_04";
                            tTemplate.text = "第四天";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "SignAllRewardsBtn";
                            tTemplate.text = "开启全部礼包";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "SignMoreRewardsBtn";
                            tTemplate.text = "免费再开一个";  
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "SignFinishBtn";
                            tTemplate.text = "完成了"; 
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "SignTitle";
                            tTemplate.text = "你有新的礼物啦"; 
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "SignOpenAllNotice";
                            tTemplate.text = "开启全部！"; 
                            msData.Add(tTemplate.key , tTemplate);



                            tTemplate = new StringsTemplate();
                            tTemplate.key = "TouchGrade_Perfect";
                            tTemplate.text = "完美";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "TouchGrade_Good";
                            tTemplate.text = "真棒";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "TouchGrade_Miss";
                            tTemplate.text = "错过";
                            msData.Add(tTemplate.key , tTemplate);

tTemplate = new StringsTemplate();
    tTemplate.key = "Talk_0";
    tTemplate.text = "亲爱的洛娜公主，好久不见！";
    msData.Add(tTemplate.key, tTemplate);

    tTemplate = new StringsTemplate();
    tTemplate.key = "Talk_1";
    tTemplate.text = "是呀，好久不见了呢！";
    msData.Add(tTemplate.key, tTemplate);

    tTemplate = new StringsTemplate();
    tTemplate.key = "Talk_2";
    tTemplate.text = "猜猜看，这次我给你带来了什么礼物呢？";
    msData.Add(tTemplate.key, tTemplate);

    tTemplate = new StringsTemplate();
    tTemplate.key = "Talk_3";
    tTemplate.text = "有礼物吗？好期待呀！";
    msData.Add(tTemplate.key, tTemplate);

    tTemplate = new StringsTemplate();
    tTemplate.key = "Talk_4";
    tTemplate.text = "哇！好可爱的小马！是送我的吗？";
    msData.Add(tTemplate.key, tTemplate);

    tTemplate = new StringsTemplate();
    tTemplate.key = "Talk_5";
    tTemplate.text = "好厉害！";
    msData.Add(tTemplate.key, tTemplate);

    tTemplate = new StringsTemplate();
    tTemplate.key = "Talk_6";
    tTemplate.text = "哈哈，是的，希望你喜欢！";
    msData.Add(tTemplate.key, tTemplate);

   
    tTemplate = new StringsTemplate();
    tTemplate.key = "Talk_7";
    tTemplate.text = "好开心呀，它一定会成为我最亲密的朋友呢！";
    msData.Add(tTemplate.key, tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Gongxi";
                            tTemplate.text = "恭喜";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Get";
                            tTemplate.text = "本次获得:";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Now";
                            tTemplate.text = "持有金币:";
                            msData.Add(tTemplate.key , tTemplate);




}else{
                            tTemplate = new StringsTemplate();
                            tTemplate.key = "ShareLabel";
                            tTemplate.text = "Share";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "EmailLabel";
                            tTemplate.text = "E-mail";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "PhotosLabel";
                            tTemplate.text = "Photos";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Info";
                            tTemplate.text = "INFO";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "contactUs";
                            tTemplate.text = "Contact Us";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "likeUs";
                            tTemplate.text = "Like Us";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "rateUs";
                            tTemplate.text = "Rate For Us";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "FacebookItemIcon";
                            tTemplate.text = "info02";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "LoadingLogo";
                            tTemplate.text = "LoadingLogo";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "LoadingLabel";
                            tTemplate.text = "Loading……";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Skip";
                            tTemplate.text = "Skip";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "ForParents";
                            tTemplate.text = "forparents";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "MoreGame";
                            tTemplate.text = "but_mgame";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "appIcon";
                            tTemplate.text = "appIcon";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "HomepageTitle";
                            tTemplate.text = "homepage";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Getfree";
                            tTemplate.text = "Get Free";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "New";
                            tTemplate.text = "NEW";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Store";
                            tTemplate.text = "STORE";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "MiniStore";
                            tTemplate.text = "MINI STORE";
                            msData.Add(tTemplate.key , tTemplate);


                            tTemplate = new StringsTemplate();
                            tTemplate.key = "CoinStore";
                            tTemplate.text = "COIN STORE";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Dis";
                            tTemplate.text = "Discount!";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Store_GetAll";
                            tTemplate.text = "Buy Full Version ";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Store_GetAll_Label";
                            tTemplate.text = "Unlock Everything & Remove Ads";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Store_NoAds_Label";
                            tTemplate.text = "Remove Ads";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Store_TakePhotos_Label";
                            tTemplate.text = "Unlock Mini Game Cover Shoot";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Store_HorseDress_Label";
                            tTemplate.text = "Unlock All Horse Items";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Store_Spa_Label";
                            tTemplate.text = "Unlock Mini Game Horse Bath";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Store_HorseFood_Label";
                            tTemplate.text = "Unlock All Foods";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Store_PrincessDress_Label";
                            tTemplate.text = "Unlock All Princess Items";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Store_Restore_Label";
                            tTemplate.text = "Restore";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Store_Purchased";
                            tTemplate.text = "Purchased";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Store_Package_0";
                            tTemplate.text = "Large Chest (Double Coins)";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Store_Package_0_Label";
                            tTemplate.text = "Lots of coins. Buy XX coins, get YY coins.";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Store_Package_1";
                            tTemplate.text = "Small Chest (Lots of Coins)";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Store_Package_1_Label";
                            tTemplate.text = "A few coins. Buy XX coins, get ZZ coins.";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Store_Package_2";
                            tTemplate.text = "O Bag (A Few Coins)";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Store_Package_2_Label";
                            tTemplate.text = "A few coins. Buy XX coins, get ZZ coins.";
                            msData.Add(tTemplate.key , tTemplate);

                           







                            tTemplate = new StringsTemplate();
                            tTemplate.key = "GetFreePanel_0";
                            tTemplate.text = "You need to watch the videos";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "GetFreePanel_1|P003";
                            tTemplate.text = "Permanently get the game - Bath";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "GetFreePanel_1|P005";
                            tTemplate.text = "Permanently get the game - Photo";
                            msData.Add(tTemplate.key , tTemplate);
                            tTemplate = new StringsTemplate();
                            tTemplate.key = "GetFreePanel_2";
                            tTemplate.text = "Get the game";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "GetFreePanel_3";
                            tTemplate.text = "Connecting…";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "GetFreePanel_4";
                            tTemplate.text = "Watch Now!";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "HeartTip";
                            tTemplate.text = "Hey, you've got just enough hearts for a date!";
                            msData.Add(tTemplate.key , tTemplate);


                            tTemplate = new StringsTemplate();
                            tTemplate.key = "CoinNotEnough";
                            tTemplate.text = "Not Enough Coins";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "CoinNotEnough_Label";
                            tTemplate.text = "Go to Horse Parkour to get more coins!";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "CoinGo";
                            tTemplate.text = "Go to Parkour";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "ChoiceGift";
                            tTemplate.text = "Please choose one!";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "ChoiceAnotherGift";
                            tTemplate.text = "Choose another one!";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "ComeBackTomorrow";
                            tTemplate.text = "Remember to come back tomorrow！";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "TrainClass";
                            tTemplate.text = "Choose a difficulty level";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "TrainGuide";
                            tTemplate.text = "Tap as fast as you can!";
                            msData.Add(tTemplate.key , tTemplate);
                            tTemplate = new StringsTemplate();
                            tTemplate.key = "SceneTipContent_P001";
                            tTemplate.text = "Hey, Her Highness might need to change her clothes first.";
                            msData.Add(tTemplate.key , tTemplate);


                            tTemplate = new StringsTemplate();
                            tTemplate.key = "SceneTipContent_P002";
                            tTemplate.text = "Did she play in the mud? She needs to get changed!";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "SceneTipContent_P003";
                            tTemplate.text = "It seems that she needs to take a bath first!";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "SceneTipContent_P004";
                            tTemplate.text = "She's hungry. Feed her, please!";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "SceneTipContent_P006";
                            tTemplate.text = "Let's train her a little first to warm her up!";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "SceneTipContent_P007";
                            tTemplate.text = "Go to Horse Parkour!";
                            msData.Add(tTemplate.key , tTemplate);
                            

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Training_Title";
                            tTemplate.text = "Choose a difficulty level";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "TrainingHelp_0";
                            tTemplate.text = "Tap as fast as you can!"; 
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "TrainingHelp_1";
                            tTemplate.text = "Tap them both as fast as possible!";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Traininglevel_0";
                            tTemplate.text = "Easy";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Traininglevel_1";
                            tTemplate.text = "Normal";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Traininglevel_2";
                            tTemplate.text = "Difficult";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Trainingtips";
                            tTemplate.text = "How to play";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "RaceScene_Pause";
                            tTemplate.text = "Pause";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "RaceScene_MainScene";
                            tTemplate.text = "Home";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "RaceScene_Resume";
                            tTemplate.text = "Continue";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "SignDays_01";
                            tTemplate.text = "Day 1";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "SignDays_02";
                            tTemplate.text = "Day 2";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "SignDays_03";
                            tTemplate.text = "Day 3";
                            msData.Add(tTemplate.key , tTemplate);
                            tTemplate = new StringsTemplate();
                            tTemplate.key = "SignDays_04";
                            tTemplate.text = "Day 4";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "SignAllRewardsBtn";
                            tTemplate.text = "Open all";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "SignMoreRewardsBtn";
                            tTemplate.text = "One More";  
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "SignFinishBtn";
                            tTemplate.text = "Finish"; 
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "SignTitle";
                            tTemplate.text = "You have some new presents"; 
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "SignOpenAllNotice";
                            tTemplate.text = "OPEN ALL！"; 
                            msData.Add(tTemplate.key , tTemplate);



                            tTemplate = new StringsTemplate();
                            tTemplate.key = "TouchGrade_Perfect";
                            tTemplate.text = "Perfect";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "TouchGrade_Good";
                            tTemplate.text = "Good";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "TouchGrade_Miss";
                            tTemplate.text = "Miss";
                            msData.Add(tTemplate.key , tTemplate);

tTemplate = new StringsTemplate();
    tTemplate.key = "Talk_0";
    tTemplate.text = "Long time no see, Princess Lorna.";
    msData.Add(tTemplate.key, tTemplate);

    tTemplate = new StringsTemplate();
    tTemplate.key = "Talk_1";
    tTemplate.text = "Yeah, it's been a while.";
    msData.Add(tTemplate.key, tTemplate);

    tTemplate = new StringsTemplate();
    tTemplate.key = "Talk_2";
    tTemplate.text = "Guess what I've got you!";
    msData.Add(tTemplate.key, tTemplate);

    tTemplate = new StringsTemplate();
    tTemplate.key = "Talk_3";
    tTemplate.text = "What is it?";
    msData.Add(tTemplate.key, tTemplate);

    tTemplate = new StringsTemplate();
    tTemplate.key = "Talk_4";
    tTemplate.text = "Wow, what a lovely horse.";
    msData.Add(tTemplate.key, tTemplate);

    tTemplate = new StringsTemplate();
    tTemplate.key = "Talk_5";
    tTemplate.text = "Well done!";
    msData.Add(tTemplate.key, tTemplate);

    tTemplate = new StringsTemplate();
    tTemplate.key = "Talk_6";
    tTemplate.text = "Haha, I hope you'll like her!";
    msData.Add(tTemplate.key, tTemplate);

   
    tTemplate = new StringsTemplate();
    tTemplate.key = "Talk_7";
    tTemplate.text = "I think we're going to be best friends.";
    msData.Add(tTemplate.key, tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Gongxi";
                            tTemplate.text = "Congratulations";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Get";
                            tTemplate.text = "Collected:";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StringsTemplate();
                            tTemplate.key = "Now";
                            tTemplate.text = "Total Coins:";
                            msData.Add(tTemplate.key , tTemplate);





}
        }

        return msData;

    }


    public static StringsTemplate Tem(
        params object[] keys
    )
    {
        Dic();

        StringBuilder tKeyWithPrefix = new StringBuilder(keys[0].ToString());

        if(keys.Length > 1)
        {
            for(int i = 1 ; i < keys.Length ; i ++)
            {
                tKeyWithPrefix.Append( ":" ).Append( keys[ i ].ToString() );
            }
        }

        StringsTemplate tData;

        if(msData.TryGetValue(tKeyWithPrefix.ToString() , out tData))
        {
            return tData;
        }

        return null;
    }
}
