using UnityEngine;
using UnityEngine.UI;
public class cleartext : MonoBehaviour
{
		Text stttext;
		bool cleantext;
		// Use this for initialization
		void Start ()
		{
				stttext = GetComponent<Text> ();
		}
	
		// Update is called once per frame
		void Update ()
		{
				// Any non-empty text is wiped three seconds after it is first seen. cleantext
				// stops rescheduling it every frame.
				if (stttext.text != string.Empty && !cleantext) {
						cleantext = true;
						Invoke ("callclean", 3);
				}
		}
		void callclean ()
		{
				stttext.text = string.Empty;
				cleantext = false;
		}
}
