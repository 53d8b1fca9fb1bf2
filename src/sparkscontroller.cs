using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GameSparks.Core;

public class sparkscontroller : MonoBehaviour {
	public static sparkscontroller sp;
	public static bool IsEnemyhome;
	public static bool CheckVersion;
	public static bool canLoadRS;
	public static bool isLogin;
	public static bool isCallLoading;
	public static bool isEnemyOnline;
	public static bool callcloseLB;
	public static int attackableTime;
	public static int bonusCoinLV;
	public static int bonusGemLV;
	public static int bonuscoin;
	public static int bonusgem;
	public static int inViteNumtemp;
	public static int newActivityNum;
	public static string player_ID;

	public Text stt_log;
	public Text User_name;
	public Image User_avarta;
	public GameObject home_friend_obj;
	public GameObject homepanel;
	public GameObject invite_obj;
	public GameObject loading_panel;
	public GameObject friend_btn;
	public List<string> fbIDArray;
	public GSRequestData oWnerLostPet_Json;
	public GSRequestData playerLostMonters_Json;

	void Awake () {
		sp = this;
	}

	public void SendData () {
	}

	public void ShowLoading () {
		loading_panel.SetActive (true);
	}

	public void skipAuthentext () {
	}

	public void ReportGM (string content) {
	}

	public void ResetGame () {
	}

	public void GetsettingAvarta () {
	}

	public void Invite_friends_btn () {
	}

	public void cleanFriendItem () {
	}

	public void EndAttack (long income) {
	}

	public void Gohome () {
	}
}
