/*
 * Plain record for one leaderboard entry, built empty and filled field by field, or set in one
 * step by the constructor.
 */
using UnityEngine;


public class UserProperty{
	
	public string name;
	
	public string appid;
	
	public int score;
	
	public string userid;
	
	public UserProperty()
	{
		
	}
	
	public UserProperty(string _username,string _appid,int _score,string _userid)
	{
		
		name = _username;
		appid = _appid;
		score = _score;
		userid = _userid;
	}
	
	
}
