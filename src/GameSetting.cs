using UnityEngine;

public static class GameSetting {
	// The first tutorials buy a pig (150 with the starter pig owned), an elephant (2225) and a monster (589): 2964 coins.
	public static long defaultCoin = 3500;
	public static long defaultCoinReset = 1000;
	// The tutorial's grow-at-once costs 1 gem.
	public static int defaultGem = 10;

	// 1 gem up to farm level 99, then one more per ten of its square root: level 100 costs 2, level 10000 costs 11.
	public static int GetGemAttack () {
		return 1 + (int)Mathf.Pow (Gamecontroller.cl.level, 0.5f) / 10;
	}
}
