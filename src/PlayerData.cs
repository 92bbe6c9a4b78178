/// <summary>
/// Characters 1 to 4, a row each. Columns 1, 2, 3 = blast, revive and shield icon counts, 4 = level
/// (0 = not owned), 5 = price of the next level, 6 = bonus %.
/// </summary>
public static class PlayerData {

	public static int[,] playerSpecArray = new int[5, 7];

	// Fixed base of each character: blast, revive, shield, base price, base bonus %.
	private static readonly int[,] baseSpec = {
		{ 0, 0, 0, 0, 0 },
		{ 1, 1, 1, 100, 0 },
		{ 2, 1, 1, 200, 5 },
		{ 2, 2, 2, 300, 10 },
		{ 3, 3, 3, 500, 20 },
	};

	// Paging reads every row, so all are filled when the class is first used.
	static PlayerData(){
		for (int no = 1; no <= 4; no++) {
			UpdatePlayerData(no);
		}
	}

	public static void UpdatePlayerData(int no){
		int level = SaveManager.GetBodyLevel(no);
		for (int i = 0; i < 3; i++) {
			playerSpecArray[no, i + 1] = baseSpec[no, i];
		}
		playerSpecArray[no, 4] = level;
		playerSpecArray[no, 5] = baseSpec[no, 3] * (level + 1);
		playerSpecArray[no, 6] = baseSpec[no, 4] + level;
	}
}
