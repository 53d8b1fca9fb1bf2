/*
 * Links the game to its GameSparks backend through event requests. Update sends the version check
 * once GS.Available is true, and it also acts on static flags that other components raise: start a
 * visit, flash the loading panel, or close the boards. Sign-in loads the own farm and starts a
 * 30-second autosave. Visit loads another player's farm and sets IsEnemyhome; Gohome rebuilds the
 * own pets from Gamecontroller.listAllanimal, places the pets EndAttack kept, and saves. The
 * leaderboard, activity and invite panels share listItem, so each empties it with cleanFriendItem
 * before filling its own list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GameSparks.Core;
using GameSparks.Api.Requests;

/// <summary>
/// Joins the game to its server: version and resource check, sign-in, saving and loading the farm,
/// visits and attacks on other farms, the leaderboard, activity and invite lists, and reports.
/// </summary>
public class sparkscontroller : MonoBehaviour {
	public static sparkscontroller sp;
	/// <summary>
	/// True from a successful Visit until Gohome. SendData then saves listAllanimal instead of
	/// listAnimal, and Visit passes the negation of this flag to ClearPet.
	/// </summary>
	public static bool IsEnemyhome;
	/// <summary>
	/// Set when the server's version is not above this build's. If the server asks for a newer
	/// version, this flag and canLoadRS stay false.
	/// </summary>
	public static bool CheckVersion;
	public static bool canLoadRS;
	/// <summary>
	/// Set in the sign-in callback; OnApplicationQuit saves only when it is true.
	/// </summary>
	public static bool isLogin;
	/// <summary>
	/// Other code sets this to flash the loading panel; Update clears it and hides the panel 1.5
	/// seconds later.
	/// </summary>
	public static bool isCallLoading;
	public static bool isEnemyOnline;
	/// <summary>
	/// Other code sets this; on the next frame Update closes both the leaderboard and activity
	/// panels.
	/// </summary>
	public static bool callcloseLB;
	/// <summary>
	/// Saved with the farm by SendData and read back by LoadFarm; nothing in this class changes it
	/// otherwise.
	/// </summary>
	public static int attackableTime;
	public static int bonusCoinLV;
	public static int bonusGemLV;
	/// <summary>
	/// bonuscoin and bonusgem are credited to the player by Invite_friends_btn. Both are reset by
	/// SelectNone and after each invite.
	/// </summary>
	public static int bonuscoin;
	public static int bonusgem;
	/// <summary>
	/// Counts the rows added from the last INVITABLE reply, starting again from 0 on each reply.
	/// </summary>
	public static int inViteNumtemp;
	/// <summary>
	/// Unseen attacks reported at sign-in; ShowActivity sets it to 0 before its own reply arrives.
	/// </summary>
	public static int newActivityNum;
	/// <summary>
	/// The signed-in player's server id. It hides the attack button on the player's own leaderboard
	/// row and keys the avatar download.
	/// </summary>
	public static string player_ID;

	public Text stt_log;
	public Text User_name;
	public Image User_avarta;
	public GameObject home_friend_obj;
	public GameObject homepanel;
	public GameObject invite_obj;
	public GameObject loading_panel;
	public GameObject friend_btn;
	/// <summary>
	/// The ids sent as "ids" by Invite_friends_btn; cleared by SelectNone and after each invite.
	/// </summary>
	public List<string> fbIDArray;
	/// <summary>
	/// Neither record is filled here. EndAttack sends both, then replaces each with a new empty
	/// object so the next fight starts with nothing recorded.
	/// </summary>
	public GSRequestData oWnerLostPet_Json = new GSRequestData ();
	public GSRequestData playerLostMonters_Json = new GSRequestData ();

	public GameObject attackerItem;
	public GameObject updateGame;
	public Image setting_avarta;
	public InputField rename_input;
	public Transform leaderboard_list, activity_list, invite_list;

	// The game's version: a server that asks for a newer one shows the update panel.
	const int version = 1;
	/// <summary>
	/// Makes the VERSION request go out only once, on the first frame GS.Available is true.
	/// </summary>
	bool askedVersion;
	string userName;
	/// <summary>
	/// Owner of the farm being visited; EndAttack reports against it, and Gohome sets it back to
	/// null.
	/// </summary>
	string enemy_ID;
	/// <summary>
	/// Pets from every won fight of the current visit pile up here until Gohome places them and
	/// clears the list.
	/// </summary>
	List<AnimalMature> listPetWon = new List<AnimalMature> ();
	/// <summary>
	/// Rows spawned by AddItem for all three lists. cleanFriendItem destroys them, and SelectNone
	/// ticks each one.
	/// </summary>
	List<GameObject> listItem = new List<GameObject> ();

	void Awake () {
		sp = this;
	}

	void Update () {
		if (GS.Available && !askedVersion) {
			askedVersion = true;
			// With version 1 here, a reply of 2 shows updateGame and returns, so none of the three
			// assignments below run.
			new LogEventRequest ().SetEventKey ("VERSION").Send ((response) => {
				if (response.ScriptData.GetInt ("version") > version) {
					updateGame.SetActive (true);
					return;
				}
				CheckVersion = true;
				// RSURL is set before canLoadRS, so code waiting on the flag finds the URL already
				// there.
				downloadRS.RSURL = response.ScriptData.GetString ("url");
				canLoadRS = true;
			});
		}
		// If both flags are raised, attackercontroller's target wins. Both are cleared before
		// Visit, so one request starts only one visit.
		if (attackercontroller.isAttackEnemy || FriendItem.isAttackEnemy) {
			string target = attackercontroller.isAttackEnemy ? attackercontroller.target_ID : FriendItem.target_ID;
			attackercontroller.isAttackEnemy = false;
			FriendItem.isAttackEnemy = false;
			Visit (target);
		}
		if (isCallLoading) {
			isCallLoading = false;
			ShowLoading ();
			Invoke ("HideLoading", 1.5f);
		}
		if (callcloseLB) {
			callcloseLB = false;
			GetComponent<UIControl> ().leaderBoard.SetActive (false);
			GetComponent<UIControl> ().activity.SetActive (false);
		}
	}

	public void skipAuthentext () {
		// The callback does not check HasErrors. It starts the own farm load (LOAD_DATA with no
		// player attribute, unlike Visit) and the unseen-attack count, then marks the player
		// signed in and hides the login panel.
		new DeviceAuthenticationRequest ().SetDeviceId (SystemInfo.deviceUniqueIdentifier).Send ((response) => {
			player_ID = response.UserId;
			userName = response.DisplayName;
			User_name.text = userName;
			new LogEventRequest ().SetEventKey ("LOAD_DATA").Send ((farm) => LoadFarm (farm.ScriptData.GetGSData ("data")));
			new LogEventRequest ().SetEventKey ("ACTIVITY").Send ((activity) => newActivityNum = (int)activity.ScriptData.GetInt ("unseen"));
			isLogin = true;
			HideLoading ();
			Gamecontroller.cl.loginPanel.SetActive (false);
			// The first save comes 30 seconds after sign-in, then one every 30 seconds. Each
			// further call of skipAuthentext adds another repetition.
			InvokeRepeating ("AutoSave", 30, 30);
		});
	}

	// The farm is saved every half minute outside the tutorials, so that it comes back on the next start.
	void AutoSave () {
		// InvokeRepeating finds this method by its name string, and Invoke finds HideLoading the
		// same way, so renaming either one silently stops those calls.
		if (!Gamecontroller.cl.istutorial) {
			SendData ();
		}
	}

	// The engine sends this when the game is closed, so nothing done since the last save is lost.
	void OnApplicationQuit () {
		// Before sign-in there is no player id to save under.
		if (isLogin) {
			AutoSave ();
		}
	}

	// A new player has no saved farm and keeps tutorials 0, so the intro starts.
	void LoadFarm (GSData data) {
		// With no saved farm, Gamecontroller keeps all its current values.
		if (data == null) {
			return;
		}
		Gamecontroller gc = Gamecontroller.cl;
		// SendData writes every key read here. A missing number would make its nullable-to-value
		// cast throw, and a missing list would make its loop or ToArray throw.
		gc.coin = (long)data.GetLong ("coin");
		gc.gem = (int)data.GetInt ("gem");
		foreach (string pet in data.GetStringList ("pets")) {
			gc.CreateAnimal (pet);
		}
		foreach (string pet in data.GetStringList ("warehouse")) {
			// A warehouse record is a space-separated string from GetstringAnimal. Field 0 is not
			// read. For fields 1 to 4 of Cow 3 10 120, the result is name Cow, lv 3, hungry 10,
			// timelvup 120. Fewer than five fields, or a non-number in fields 2 to 4, throws.
			string[] values = pet.Split (' ');
			AnimalMature animal = new AnimalMature ();
			animal.name = values [1];
			animal.lv = int.Parse (values [2]);
			animal.hungry = int.Parse (values [3]);
			animal.timelvup = int.Parse (values [4]);
			gc.listAnimalSteal.Add (animal);
		}
		gc.tutorials = (int)data.GetInt ("tutorials");
		// The goal and price arrays are replaced whole, taking the saved lengths.
		gc.goal = data.GetIntList ("goals").ToArray ();
		gc.currentGoal = (int)data.GetInt ("currentGoal");
		gc.maxCote = (int)data.GetInt ("maxCote");
		gc.priceanimal = data.GetIntList ("priceanimal").ToArray ();
		attackableTime = (int)data.GetInt ("attackableTime");
	}

	/// <summary>
	/// Saves the player's own farm; while visiting, the own pets are the snapshot in listAllanimal.
	/// </summary>
	public void SendData () {
		Gamecontroller gc = Gamecontroller.cl;
		// This runs before gc.level is sent as the lv attribute below.
		gc.CalcualtorLevel ();
		List<string> pets = new List<string> ();
		if (IsEnemyhome) {
			foreach (AnimalMature animal in gc.listAllanimal) {
				// Either way, each pet becomes one GetstringAnimal string, the form that LoadFarm
				// and Gohome hand to CreateAnimal.
				pets.Add (gc.GetstringAnimal (animal));
			}
		} else {
			foreach (GameObject animal in gc.listAnimal) {
				pets.Add (gc.GetstringAnimal (animal.GetComponent<Animal> ()));
			}
		}
		List<string> warehouse = new List<string> ();
		foreach (AnimalMature animal in gc.listAnimalSteal) {
			// These strings must keep the field order that LoadFarm splits: name, lv, hungry,
			// timelvup in fields 1 to 4.
			warehouse.Add (gc.GetstringAnimal (animal));
		}
		GSRequestData data = new GSRequestData ();
		data.Add ("coin", (long)gc.coin);
		data.Add ("gem", (int)gc.gem);
		data.AddStringList ("pets", pets);
		data.AddStringList ("warehouse", warehouse);
		data.Add ("tutorials", gc.tutorials);
		// The arrays go in as lists; LoadFarm turns them back with ToArray.
		data.Add ("goals", new List<int> (gc.goal));
		data.Add ("currentGoal", gc.currentGoal);
		data.Add ("maxCote", gc.maxCote);
		data.Add ("priceanimal", new List<int> (gc.priceanimal));
		data.Add ("attackableTime", attackableTime);
		// Send gets no callback, so a failed save is not noticed here.
		new LogEventRequest ().SetEventKey ("SAVE_DATA").SetEventAttribute ("data", data).SetEventAttribute ("lv", gc.level).Send (null);
	}

	void Visit (string target) {
		ShowLoading ();
		new LogEventRequest ().SetEventKey ("LOAD_DATA").SetEventAttribute ("player", target).Send ((response) => {
			// On an error only the loading panel closes; the player stays on the current farm and
			// IsEnemyhome is unchanged.
			if (response.HasErrors) {
				HideLoading ();
				return;
			}
			Gamecontroller gc = Gamecontroller.cl;
			// The argument is true when coming from home and false when moving from one visited
			// farm to another, because IsEnemyhome is still the old value here.
			gc.ClearPet (!IsEnemyhome);
			GSData data = response.ScriptData.GetGSData ("data");
			// A target with no saved farm is shown with no pets.
			if (data != null) {
				foreach (string pet in data.GetStringList ("pets")) {
					gc.CreateAnimal (pet);
				}
			}
			enemy_ID = target;
			IsEnemyhome = true;
			// The cast throws if the reply has no "online" value.
			isEnemyOnline = (bool)response.ScriptData.GetBoolean ("online");
			home_friend_obj.SetActive (true);
			homepanel.SetActive (false);
			// Shows the visited owner's name; Gohome puts userName back.
			User_name.text = response.ScriptData.GetString ("name");
			HideLoading ();
		});
	}

	/// <summary>
	/// Posts the fight's result to the farm's owner, and keeps the pets won for Gohome: after a loss the owner keeps them.
	/// </summary>
	public void EndAttack (long income) {
		if (Gamecontroller.iswin) {
			listPetWon.AddRange (Gamecontroller.cl.listAnimalExpand);
		}
		// The report goes out after a win or a loss, carrying the given income and both loss
		// records.
		new LogEventRequest ().SetEventKey ("ATTACK").SetEventAttribute ("target", enemy_ID).SetEventAttribute ("lostPet", oWnerLostPet_Json)
			.SetEventAttribute ("lostMonster", playerLostMonters_Json).SetEventAttribute ("income", income).Send (null);
		oWnerLostPet_Json = new GSRequestData ();
		playerLostMonters_Json = new GSRequestData ();
	}

	/// <summary>
	/// Back from a visit: the own farm comes back from listAllanimal, and each pet won goes to its
	/// habitat, or to the warehouse when that habitat is full.
	/// </summary>
	public void Gohome () {
		Gamecontroller gc = Gamecontroller.cl;
		// IsEnemyhome is cleared before SendData runs, so the save reads listAnimal, which now
		// holds the rebuilt own pets and the placed won pets.
		gc.ClearPet (false);
		IsEnemyhome = false;
		enemy_ID = null;
		foreach (AnimalMature animal in gc.listAllanimal) {
			gc.CreateAnimal (gc.GetstringAnimal (animal));
		}
		foreach (AnimalMature animal in listPetWon) {
			if (gc.CheckFullPet (gc.GetstringAnimal (animal), 1)) {
				gc.listAnimalSteal.Add (animal);
			} else {
				gc.CreateAnimal (gc.GetstringAnimal (animal));
			}
		}
		// Cleared so a later Gohome does not place the same pets again.
		listPetWon.Clear ();
		home_friend_obj.SetActive (false);
		homepanel.SetActive (true);
		User_name.text = userName;
		SendData ();
	}

	attackercontroller AddItem (Transform list, GSData player) {
		// The row goes under the given list and into listItem, so any later cleanFriendItem
		// removes it. Child 1 of the prefab must carry a Text for the name.
		GameObject item = Instantiate (attackerItem) as GameObject;
		item.transform.parent = list;
		listItem.Add (item);
		attackercontroller attacker = item.GetComponent<attackercontroller> ();
		// One id serves as attack target, invite id and avatar id.
		attacker.attacker_id = player.GetString ("id");
		attacker.InviteID = attacker.attacker_id;
		attacker.avartaId = attacker.attacker_id;
		attacker.name = player.GetString ("name");
		item.transform.GetChild (1).GetComponent<Text> ().text = attacker.name;
		attacker.isLoaddatadone = true;
		return attacker;
	}

	public void ShowLeaderboard () {
		cleanFriendItem ();
		// The old rows are gone and the panel opens before the reply arrives, so it shows empty
		// until then.
		GetComponent<UIControl> ().leaderBoard.SetActive (true);
		new LogEventRequest ().SetEventKey ("LEADERBOARD").Send ((response) => {
			int rank = 0;
			foreach (GSData player in response.ScriptData.GetGSDataList ("players")) {
				attackercontroller attacker = AddItem (leaderboard_list, player);
				// Ranks follow the reply's order from 1. Rows 1 to 3 get a medal, and rank 3 uses
				// medelsprite[2].
				rank++;
				attacker.lv.text = player.GetInt ("lv").ToString ();
				attacker.rank.text = rank.ToString ();
				attacker.medal.gameObject.SetActive (rank <= 3);
				// No attack button on the player's own row.
				attacker.transform.GetChild (6).gameObject.SetActive (attacker.attacker_id != player_ID);
				if (rank <= 3) {
					attacker.medal.sprite = attacker.medelsprite [rank - 1];
				}
			}
		});
	}

	/// <summary>
	/// The attacks on this player, each with a revenge button; opening the list marks them seen.
	/// </summary>
	public void ShowActivity () {
		cleanFriendItem ();
		GetComponent<UIControl> ().activity.SetActive (true);
		// The badge count is zeroed at once; the "seen" attribute asks the server to mark the
		// attacks seen.
		newActivityNum = 0;
		new LogEventRequest ().SetEventKey ("ACTIVITY").SetEventAttribute ("seen", true).Send ((response) => {
			foreach (GSData attack in response.ScriptData.GetGSDataList ("events")) {
				// Each row's stolencoin shows the coin value of that attack event.
				AddItem (activity_list, attack).stolencoin.text = attack.GetLong ("coin").ToString ();
			}
		});
	}

	public void ShowInvite () {
		cleanFriendItem ();
		// Runs after cleanFriendItem, when listItem is empty, so here it only clears fbIDArray and
		// both bonuses.
		SelectNone ();
		invite_obj.SetActive (true);
		new LogEventRequest ().SetEventKey ("INVITABLE").Send ((response) => {
			inViteNumtemp = 0;
			foreach (GSData friend in response.ScriptData.GetGSDataList ("friends")) {
				AddItem (invite_list, friend).TickButton (false);
				inViteNumtemp++;
			}
		});
	}

	public void SelectNone () {
		foreach (GameObject item in listItem) {
			item.GetComponent<attackercontroller> ().TickButton (true);
		}
		fbIDArray.Clear ();
		bonusgem = 0;
		bonuscoin = 0;
	}

	public void Invite_friends_btn () {
		new LogEventRequest ().SetEventKey ("INVITE").SetEventAttribute ("ids", fbIDArray).Send (null);
		// The bonus is credited without waiting for a reply, and SendData then saves the new coin
		// and gem.
		Gamecontroller.cl.gem = Gamecontroller.cl.gem + bonusgem;
		Gamecontroller.cl.coin = Gamecontroller.cl.coin + bonuscoin;
		bonusgem = 0;
		bonuscoin = 0;
		fbIDArray.Clear ();
		invite_obj.SetActive (false);
		SendData ();
	}

	public void Rename () {
		userName = rename_input.text;
		User_name.text = userName;
		// The name label changes at once; Send gets no callback, so a refused rename is not seen
		// here.
		new ChangeUserDetailsRequest ().SetDisplayName (userName).Send (null);
		Gamecontroller.cl.pannelRename.SetActive (false);
	}

	public void ReportGM (string content) {
		new LogEventRequest ().SetEventKey ("REPORT").SetEventAttribute ("text", content).Send ((response) => {
			// The reply decides the status text shown in stt_log.
			stt_log.text = response.HasErrors ? "Report failed!" : "Report sent!";
		});
	}

	public void ResetGame () {
		Gamecontroller.cl.ResetGame ();
		// Saving right after the reset replaces the stored farm with the reset one.
		SendData ();
	}

	public void GetsettingAvarta () {
		StartCoroutine (LoadAvarta ());
	}

	IEnumerator LoadAvarta () {
		// Downloads an avatar image for player_ID; with no sign-in yet, player_ID is null.
		WWW www = new WWW ("http://api.adorable.io/avatar/60/" + player_ID);
		yield return www;
		// LoadImageIntoTexture resizes the texture to the downloaded image. The sprite covers the
		// whole image, pivots at its centre, and uses 40 pixels per unit.
		Texture2D tempPic = new Texture2D (80, 80);
		www.LoadImageIntoTexture (tempPic);
		setting_avarta.sprite = Sprite.Create (tempPic, new Rect (0, 0, tempPic.width, tempPic.height), new Vector2 (0.5f, 0.5f), 40);
	}

	public void cleanFriendItem () {
		// Destroys the rows of all three lists, whichever panel created them.
		foreach (GameObject item in listItem) {
			Destroy (item);
		}
		listItem.Clear ();
	}

	public void ShowLoading () {
		loading_panel.SetActive (true);
	}

	void HideLoading () {
		loading_panel.SetActive (false);
	}
}
