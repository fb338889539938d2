/*
 * Turns the friends-scores reply into UserProperty entries and builds a score list that includes
 * the local player. The constructor walks data, then each friend's scores.data, reading the user
 * name, id and score, skips friends without scores, and calls callBack afterwards if one is given.
 * getUserPropertyListById copies the entries, also adds them to the mission friend list, flags a
 * passed friend for missions, appends the player and returns the list sorted by score, highest
 * first.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;

public class fbjson {
	public List<UserProperty> users = new List<UserProperty>();
	public fbjson(string jsonText,Action callBack = null){



		users = new List<UserProperty>();
		JSONObject jsonObj = new JSONObject (jsonText);
		JSONObject friends = jsonObj.GetField("data");
	
		for (int i = 0; i < friends.Count; i++) {
			if (friends [i].GetField ("scores") != null) {
				JSONObject scores = friends[i].GetField ("scores");
				JSONObject scoreData = scores.GetField("data");

				Debug.Log("scoreobject  "+scoreData.Count);

				Debug.Log("scoreobject  "+scoreData.Count);

				for(int j = 0; j < scoreData.Count; j++)
				{
					UserProperty property = new UserProperty();
					JSONObject json = scoreData[j];
					JSONObject user = json.GetField("user");
					string name = user.GetField("name").str;
					string userid = user.GetField("id").str;
					// A score that is not an integer makes int.Parse throw; GetFbFriendsCallBack
					// catches it.
					int score = int.Parse(json.GetField("score").ToString());


					property.name = name;
					property.score = score;
					property.userid = userid;




					users.Add(property);
					Debug.Log("PROPP : "+property);
				}
			}
		}
		
		if(callBack != null)
		{
			callBack();
			
			Debug.Log("callbackFromJsonParse");
		}
	}
	public List<UserProperty> getUserPropertyListById(string id){
		Debug.Log ("InsidePropList");
		List<UserProperty> PropertyList = new List<UserProperty>();


		if(users == null )
			throw new Exception("USERS BE NULLIFY CHECK IT ");

		for(int  i = 0; i < users.Count; i++){
			PropertyList.Add(users[i]);
			MissionManageMent.Instance.FriendList.Add(users[i]);
		}

		for (int  i = 0; i < users.Count; i++) {

			// Stops at the first friend the player beats: with SCORE 900 and friends at 1200 then
			// 800, the second sets PassFriendScore to 2 and runs CheckMission once.
			if(PlayerPrefs.GetInt("SCORE") > PropertyList[i].score){
				Debug.Log ("<b>Check Friend</b>");
				PlayerPrefs.SetInt("PassFriendScore",2);
				MissionManageMent.Instance.CheckMission();
				break;
			}
		}

		PropertyList.Add(new UserProperty(GameConstants.Name,"YOUR_FACEBOOK_APP_ID",PlayerPrefs.GetInt("SCORE"),GameConstants.Fb_id));
		// Only the sorted copy is returned: scores 1200, 800 and the player's 900 come back as
		// 1200, 900, 800; the logs below read the unsorted list.
		var sortedList = PropertyList.OrderByDescending(a => a.score).ToList();

		Debug.Log("score"+PropertyList[0].name + string.Empty + PropertyList[0].score);
		if(PropertyList.Count > 1)
			Debug.Log("score"+PropertyList[1].name + string.Empty + PropertyList[1].score);
		
		return sortedList;
	}



}
