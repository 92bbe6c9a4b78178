/*
 * Keeps a score and a mission bonus in static fields shared by every caller; setScore overwrites
 * the score, while the bonus accumulates.
 */
using UnityEngine;

public class GameinfoScript : MonoBehaviour {

	private static int score = 0;//天使の忍耐力計算値

	public static void setScore(int scorecount)
	{
		score = scorecount;
	}

	public static int getScore(){
		return score;
	}

	private static int missionBonus;//ミッション成功時のボーナス量


	public static int getMissionBonus(){return missionBonus;}
	
	public static void setMissionBonus(int getBonus)
	{
		// Adds to the running total; only clearMissionBonus resets it to zero.
		missionBonus += getBonus;
	}
	
	public static void clearMissionBonus()
	{
		missionBonus = 0;
	}

}
