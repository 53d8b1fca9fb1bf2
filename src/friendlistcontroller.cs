/*
 * Rebuilds the friend scroll list. It destroys the existing rows, requests the player's game
 * friends through GameSparks, and creates one FriendItem row per friend with name, online colour,
 * id and level.
 */
using UnityEngine;
using UnityEngine.UI;
using GameSparks.Core;
using GameSparks.Api.Requests;


public class friendlistcontroller : MonoBehaviour {

	
	public GameObject childscroll;
	public GameObject Obj_friend;


	// Use this for initialization
	void Start () {
		
	}
	public void Getfriendlist()
	{
		for(int i=0;i<childscroll.transform.childCount;i++)
        {     
			// Destroy takes effect at the end of the frame, so childCount stays the same during
			// the loop and every old row is visited.
			Destroy(childscroll.transform.GetChild(i).gameObject);
		}
		new ListGameFriendsRequest ().Send ((response) => {
			foreach (var player in response.Friends) {
				GameObject VirtualCharacterClone = Instantiate(Obj_friend, childscroll.transform.localPosition,Quaternion.identity) as GameObject;
			   
				// Parenting under childscroll puts the row inside the scroll content that the loop
				// above clears.
				VirtualCharacterClone.transform.parent = childscroll.transform;

				
				VirtualCharacterClone.GetComponent<FriendItem>().name_player.text = player.DisplayName;
				
				// Green when the friend is online, red otherwise.
				VirtualCharacterClone.GetComponent<FriendItem>().status.color = player.Online.Value ? Color.green : Color.red;
				VirtualCharacterClone.GetComponent<FriendItem>().Ene_ID = player.Id;
				// Players sign in by device here, so a friend has no social id.
				VirtualCharacterClone.GetComponent<FriendItem>().fb_id.text = string.Empty;
				VirtualCharacterClone.GetComponent<FriendItem>().lv.text = player.ScriptData.GetInt("lv").ToString();
				Debug.Log(player.ScriptData.GetInt("lv").ToString());

			}

		});
	}
}
