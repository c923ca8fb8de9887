/*
 * Sends Umeng analytics: Start sets up the SDK, and static helpers record events, coin payments
 * and ad clicks.
 */
using UnityEngine;
using System;
public class GameAnalysis : MonoBehaviour
{
	void Start()
	{
		Umeng.Analytics.StartWithAppKeyAndChannelId("YOUR_UMENG_APP_KEY","ZD_ZergsHunter");
	}
	
	//  通用统计事件
	public static void SetEvent(string eventId,string label="")
	{
		// An empty label sends the event without one.
		if (string.Equals(string.Empty,label))
		{
			Umeng.Analytics.Event (eventId);
		}
		else
		{	
			Umeng.Analytics.Event (eventId ,label);
		}
	}
	
	//游戏内购买元宝的渠道分析
	public static void PayCoin(int coin_num)
	{
		// Only these five coin amounts are reported; any other amount sends nothing.
		switch (coin_num) {
		case 10000:
			Umeng.GA.Pay(0.99,Umeng.GA.PaySource.AppStore,"Coin10000",1,0.99);
			break;
		case 30000:
			Umeng.GA.Pay(1.99f,Umeng.GA.PaySource.AppStore,"Coin30000",1,1.99);
			break;
		case 50000:
			Umeng.GA.Pay(2.99,Umeng.GA.PaySource.AppStore,"Coin50000",1,2.99);
			break;
		case 100000:
			Umeng.GA.Pay(4.99,Umeng.GA.PaySource.AppStore,"Coin100000",1,4.99);
			break;
		case 300000:
			Umeng.GA.Pay(9.99,Umeng.GA.PaySource.AppStore,"Coin300000",1,9.99);
			break;
		default:
			break;
		}
	}
	
	//购买结果成功与否的事件定义
	public static void GamePurchaseEnd(int coinNum , int type)
	{	
		// Uses the same "coin_N" event name as VISAPurchaseStart, with the label "end" instead of
		// "start".
		string state = "end";
		string value = "coin_"+coinNum.ToString();
		SetEvent(value,state);
	}
	
	//银联购买的时候定义发起购买的对应的统计时间
	public static void VISAPurchaseStart(string SKU)
	{
		// Parses the characters after index 16 as the coin count. Throws if the SKU is shorter
		// than that or the rest isn't an integer.
		int pay_coin_num = int.Parse(SKU.Substring(16));
		string value = "coin_"+pay_coin_num.ToString();
		SetEvent(value,"start");
	}
	
	public static void adsClick()
	{
		Umeng.Analytics.Event ("adsClick");
	}
}
