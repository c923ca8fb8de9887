/*
 * Keeps the player's progress and settings in a serializable GameData and stores it as XML through
 * XmlSaver. Awake builds default data and stamps it with the device identifier. Load then replaces
 * the defaults only when the file's stored key matches this device; if no file exists, it writes
 * the defaults. Save and Load use the same file path, chosen per platform by GetDataPath.
 */
using UnityEngine;
using System;

[Serializable]
public class GameData  {
	public string key;
	public bool endLessScene;
	public int endLessSceneDistance;
	public int endLessSceneDistance0;
	public int endLessSceneDistance1;
	public int endLessSceneDistance2;
	public int levelsum;
	//level1
	public int level ;
	public int money;
	//array[1,2,3,4,5,6,7,8]
	//index=0  1.9鳄嘴枪  2.MP5  3.沙鹰  4.AK47 5.RPD 6.BIZON 7.M870 8.M82-A3 9.XM8 10.绿色火箭炮
	//deep       idl     bronze   silver    gold copper-mold gold-makin  bullets   grenade
	public int[] weapon= new int[]{2,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1} ;
	
	
	//timeSkill
	public int bullet_time_level;
	public int chronosphere_level;
	
	//upgrade
	public int health_level;
	public int fireRate_level;
	public int magazine_level;
	public int harm_level;
	
	public int dollar_level;
	//HINT
	public int hint1;
	public int hint2;
	public int hint3;
	
	//weapons_tutorial
	public int weapons_tutorial ;
	public int TutorialBackToMenu;//0  1
	public int TutorialPlayed;//0=playOver  1=playing
	//Music_Volume
	public float music_volume;
	//Sounds_Volume
	public float sound_volume;
	
	//weapon_slot
	public string slot1;
	public string slot2;
	public string slot3;
	public string slot4;

	
	public GameData(){
		levelsum = 0;
		endLessScene = false;
		endLessSceneDistance = 0;
		endLessSceneDistance0 = 0;
		endLessSceneDistance1 = 0;
		endLessSceneDistance2 = 0;
		
		level = 1;
		
		money =1200;
		
		bullet_time_level = 0;
		chronosphere_level = 0;
		
		health_level = 0;
		fireRate_level = 0;
		magazine_level = 0;
		harm_level = 0;
		
		dollar_level = 0;
		
		hint1 = 0;
		hint2 = 0;
		hint3 = 0;
		
		weapons_tutorial=0;
		TutorialBackToMenu = 0;
		TutorialPlayed = 0;
		music_volume = 2.0f;
		sound_volume = 2.0f;
		
		slot1 = "Pistol";
		slot2 = "1";
		slot3 = "1";
		slot4 = "1";
	}
}
public class GameDataManager  : MonoBehaviour{
	public GameData gameData;
	
	private string dataFileName = "tankyWarData.dat";
	private XmlSaver xs = new XmlSaver();
	
	public void Awake(){
		
		gameData = new GameData();
		gameData.key = SystemInfo.deviceUniqueIdentifier;
		Load();
	}
	
	public void Save(){
		string dataPath = GetDataPath() + "/" + dataFileName;
		string dataStr = xs.SerializeObject(gameData,typeof(GameData));
		xs.CreateXML(dataPath,dataStr);
	}
	
	public void Load(){
		string dataPath = GetDataPath() + "/" + dataFileName;
		if(xs.hasFile(dataPath)){
			string dataStr = xs.LoadXML(dataPath);
			GameData temp = xs.DeserializeObject(dataStr,typeof(GameData)) as GameData;
			
			// On a key mismatch the defaults stay in memory, and the file is left as is until Save
			// is called.
			if(temp.key==gameData.key){
				gameData = temp;
			}
		}else{
			// Writing the defaults at once means the next Load finds a file.
			if(gameData != null){
				Save();
			}
		}
	}
	
	
	private static string GetDataPath(){
		if (Application.platform == RuntimePlatform.IPhonePlayer){
	        //可写入的路径
	        string path = Application.dataPath.Substring(0, Application.dataPath.Length - 5);
	        //去掉最后面的 Data 进入到上级目录
	        path = path.Substring(0,path.LastIndexOf('/'));
	        return path + "/Documents";
	    }else{
			// Platforms other than iPhone use Unity's per-app persistent data folder.
			return Application.persistentDataPath;
		}
	}
}
