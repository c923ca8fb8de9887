using UnityEngine;
using System.Collections;

public class PointsEventHandler : MonoBehaviour {

	static PointsEventHandler _instance = null;
	public static PointsEventHandler Instance {
		get {
			return _instance;
		}
	}

	void Awake(){
#if UNITY_ANDROID
		if(Application.platform == RuntimePlatform.Android)
		{
			using (AndroidJavaClass jc = new AndroidJavaClass("com.ralvinia.zergshunterjd.JodoUtils"))
			{
				jc.CallStatic("JodoInit");
			}
		}
#endif
	}

	// Use this for initialization
	IEnumerator Start () {
		// singleton
		if (_instance == null) {
			_instance = this;
			DontDestroyOnLoad(this.gameObject);
		} else {
			Destroy(this.gameObject);
		}

		yield return new WaitForSeconds(2);
		QueryPoints();
	}

	static int userPoints=0; //暂时积分

	// 显示Offerwall
	public void ShowOfferWall() {
		Debug.Log("ShowOfferWall.......");
		
		#if UNITY_ANDROID
		if(Application.platform == RuntimePlatform.Android)
		{
			using (AndroidJavaClass jc = new AndroidJavaClass("com.ralvinia.zergshunterjd.JodoUtils"))
			{
				jc.CallStatic("ShowOfferWall");
			}
		}
#endif
	}
	
	// 查询用户积分
	public void QueryPoints() {
		Debug.Log("QueryPoints.........");
		
		#if UNITY_ANDROID
		if(Application.platform == RuntimePlatform.Android)
		{
			using (AndroidJavaClass jc = new AndroidJavaClass("com.ralvinia.zergshunterjd.JodoUtils"))
			{
				jc.CallStatic("QuertUserPoints");
			}
		}
#endif
	}
	
	// 消费用户积分
	public void SpendPoints() {
		Debug.Log("SpendPoints......");

		#if UNITY_ANDROID
		if(Application.platform == RuntimePlatform.Android)
		{
			using (AndroidJavaClass jc = new AndroidJavaClass("com.ralvinia.zergshunterjd.JodoUtils"))
			{
				jc.CallStatic("ConsumeUserPoints", new string[]{ userPoints.ToString() });
			}
		}
#endif
	}
	
	/**
	  * 用积分换金币
	  * points : 用户积分
	 */
	private void ExchangeCoin(int points) {
		int coins = points * 20;// 得到的金币数
		GameDataManager data = GameObject.FindWithTag("GameDataManager").GetComponent<GameDataManager>();
		data.gameData.money+= coins;//金币数累加
		data.Save();//保存游戏

		string text = string.Format("Congratulations, you get {0} Coins ^_^!", coins);
		AndroidMessage.Create("Points Reward", text); // 显示得到金币的提示对话框
	
	}
	
	// Points Offerwall Closed
	void PointsClosed() {
		Debug.Log("Points Closed........");
		
		// update data
		QueryPoints();
	}
	
	// queryPoints Result
	void QueryPointsHandler(string points) {
		Debug.Log("Query Points User Points: " + points);
	
		userPoints = int.Parse(points);
		if(userPoints>0)
		{
			SpendPoints();
		}
	}
	
	// consumeUserPoints Result
	void SpendPointsHandler(string result) {
		Debug.Log("SpendPointsHandler result: " + result);
		if(result=="yes")
		{

			if(userPoints>0)
			{
				ExchangeCoin(userPoints);//兑换成金币
				userPoints=0;//本地清空
			}
			
		}
		else
		{
		}
	
	}
}
