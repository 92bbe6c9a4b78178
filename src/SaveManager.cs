using UnityEngine;

/// <summary>
/// The save, kept in PlayerPrefs: coins, the selected character and each character's level.
/// </summary>
public static class SaveManager {

	public static int GetCoins(){
		return PlayerPrefs.GetInt("Coins", 0);
	}

	public static void SetCoins(int coins){
		PlayerPrefs.SetInt("Coins", coins);
	}

	public static int GetSelectBody(){
		return PlayerPrefs.GetInt("SelectBody", 1);
	}

	public static void SetSelectBody(int no){
		PlayerPrefs.SetInt("SelectBody", no);
	}

	// Character 1 is owned from the start at level 1; the others start at 0, not owned.
	public static int GetBodyLevel(int no){
		return PlayerPrefs.GetInt("BodyLevel" + no, no == 1 ? 1 : 0);
	}

	public static void SetBodyLevel(int no, int level){
		PlayerPrefs.SetInt("BodyLevel" + no, level);
	}
}
