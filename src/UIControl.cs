/*
 * Runs the main game HUD and its pop-up panels. Each frame, Update refreshes the coin, gem, exp
 * and activity counters and mirrors the sound and music flags onto their overlay objects. It also
 * recomputes the static icon positions, decides Gamecontroller.cl.hideUI and shows the store
 * button only in habitat 0. The button handlers open or close panels, and most of them play the
 * button sound. BuyAnimal checks and spends coin or gem, then spawns a level-1 animal. Most state
 * lives in the shared Gamecontroller.cl and the sparkscontroller statics, which these methods read
 * and write directly.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
public class UIControl : MonoBehaviour
{
	/// <summary>
	/// Legacy animations played by GemAM and CoinAM through each component's animation property.
	/// </summary>
	public Animation gemAM, coinAM;
	public GameObject petInfo;
	public GameObject leaderBoard;
	public GameObject dailyBonus;
	public GameObject activity;
	public GameObject pauseGame;
	public GameObject moreCoin;	
	public GameObject moreGem;
	public GameObject pannelGoal;
	public GameObject btnGoal;
	public UnlockHabitat unlockHabitat;
	public Text coinText;
	public Text gemText;
	public Text expText;
	public Text warningMonster;
	public Button attackMonster;
	public Button habitatSea;
	public GameObject coin;
	public GameObject gem;
	public GameObject expObj;
	public GameObject imgWh;
	public Text txtWh;
	/// <summary>
	/// Static, so they hold whatever the most recent Update of any instance computed; BuyAnimal
	/// adds the habitat shift back before using expPos.
	/// </summary>
	public static Vector3 coinPos;
	public static Vector3 gemPos;
	public static Vector3 expPos;
	public GameObject fightwin;
	public GameObject fightlose;
	public GameObject btnstore;
	public GameObject store;
	public GameObject store1;
	public GameObject store2;
	public GameObject store3;
	public GameObject setting;
	public GameObject steal;
	public GameObject steal1;
	public GameObject steal2;
	public GameObject steal3;
	public GameObject sheepEvolutionn;
	public GameObject swapcote;
	public GameObject congratulation;
	public GameObject canvas;
	public GameObject pannelQuit;
	/// <summary>
	/// Store buttons indexed like the priceanimal slots; BuyAnimal uses entry i as the start point
	/// of the purchase effect for slot i.
	/// </summary>
	private Button[] listbuttoneff;
	public GameObject disablebg, disablesound, disablebg2, disablesound2;
	public GameObject fullpet;
	public GameObject panelAttacker;
	public GameObject panelevolution;
	public GameObject panelResetGame;
	public GameObject pannelPause;
	public GameObject pannelLikeGame;
	public UpdateCote updatecote;
	private static Dictionary<string, int> pt;
	private static Dictionary<string, int> pu;
	private float ratePrice = 1.1f;
    
	void Start()
	{           
		listbuttoneff = new Button[Pet.numPet];
		// The array actually used is the one held by store1's UpdateStoreAnimal, so it needs at
		// least as many entries as the highest index BuyAnimal reads.
		listbuttoneff=store1.GetComponent<UpdateStoreAnimal>().button;

	}
	/// <summary>
	/// This handler and the ones below open external pages through Application.OpenURL and change
	/// no game state.
	/// </summary>
	public void Rate_Btn()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.pellerex.breeds.petsrival");
	}
	public void GooglePlus_Btn()
	{
		Application.OpenURL ("https://plus.google.com/100000000000000000000/posts?hl=en");
	}
	public void FacebookFanpage_Btn()
	{
		Application.OpenURL ("https://www.facebook.com/pages/Cow-Fish-Hybrid-Pets-Game/1000000000000000?ref=ts&fref=ts");
	}
	public void Twitter_Btn()
	{
		Application.OpenURL ("https://twitter.com/obuuttechnology");
	}
	public void FatHero_Btn()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.pellerex.fatherosmash");
	}
	public void Slybird_Btn()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.pellerex.slybird");
	}
	public void Fantasy_fight_Btn()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.pellerex.fantasyfight");
	}
	public void Cow_fish_Btn()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.pellerex.breeds.petsrival");
	}
	/// <summary>
	/// Only shows the confirmation panel; QuitGame decides whether the app exits.
	/// </summary>
	public void Exitbtn()
	{
		pannelQuit.SetActive(true);
	}

	void Update()
    {
		// The badge appears only when at least one new activity is counted, and it displays that
		// count.
		if(sparkscontroller.newActivityNum >=1)
		{
			txtWh.text = sparkscontroller.newActivityNum.ToString();
			imgWh.gameObject.SetActive(true);
		}
		else
		{
			imgWh.gameObject.SetActive(false);
		}
        // Each icon position is shifted left by cote * Pet.rangeCote. For example, with the coin
        // icon at x=110, cote 1 and a rangeCote of 50, the result is 60; BuyAnimal adds the same
        // shift back.
        coinPos = coin.transform.position -Gamecontroller.cl.cote * Vector3.right*Pet.rangeCote;
		gemPos = gem.transform.position - Gamecontroller.cl.cote * Vector3.right * Pet.rangeCote;
       expPos = expObj.transform.position - Gamecontroller.cl.cote * Vector3.right * Pet.rangeCote;

        // Rebuilding from x and y sets z to 0.
        coinPos = new Vector3(coinPos.x, coinPos.y);
	    gemPos = new Vector3(gemPos.x, gemPos.y);
	    expPos = new Vector3(expPos.x, expPos.y);

	    // Counts active direct children plus the attacker and evolution panels. With three active
	    // children and panelAttacker open, num is 4, so hideUI becomes false; below 4 it is true.
	    int num = 0;
	    for (int i = 0; i < this.transform.childCount; i++)
	    {
	        if (this.transform.GetChild(i).gameObject.activeSelf)
	        {
	            num++;
	        }
	    }

	    if (panelAttacker.activeSelf)
        {
            num++;
        }
		// panelevolution is null-checked here, so it may be left unassigned; panelAttacker has no
		// such check.
		if(panelevolution!=null && panelevolution.activeSelf)
        {
			num++;
        }
	    if (num >= 4)
	    {
	        Gamecontroller.cl.hideUI = false;
	    }
	    else
	    {
	        Gamecontroller.cl.hideUI = true;
	    }
        // Re-applied every frame, so the overlays follow the flags however they were changed; an
        // overlay is visible while its sound is off.
        if (!Gamecontroller.cl.sound)
        {
			disablesound.SetActive(true);
			disablesound2.SetActive(true);
        }
        else
        {
		    disablesound2.SetActive(false);
            disablesound.SetActive(false);
        }

        if (!Gamecontroller.cl.bgmusic)
        {
            disablebg.SetActive   (true);
			disablebg2.SetActive(true);
        }
        else
        {
            disablebg.SetActive(false);
			disablebg2.SetActive(false);
        }
        // At the enemy's home the exp text is left as it was, and it shows level minus exp.allExp.
        if (!sparkscontroller.IsEnemyhome)
	    {
	        expText.text = (Gamecontroller.cl.level - exp.allExp).ToString();
	    }
        // Coins use the rounded smoothed value through ConvertString; gems use "N0", which adds
        // group separators and no decimals, e.g. 12345 becomes "12,345" in a culture using commas.
        coinText.text = Gamecontroller.ConvertString((long)Mathf.Round(Gamecontroller.cl.coinSmooth));
        gemText.text = Gamecontroller.cl.gemSmooth.ToString("N0");
		// The store button is offered only while viewing habitat 0.
		if(Gamecontroller.cl.cote==0)
		{
			btnstore.SetActive(true);
		}
		else
		{
			btnstore.SetActive(false);
		}
    }

	/// <summary>
	/// Changing cote is all the switch needs; the next Update recomputes positions from it.
	/// </summary>
	public void Swapcote(int n)
	{
		Gamecontroller.cl.cote=n;
		SoundManager.sm.Play(SoundManager.sm.button);
		swapcote.SetActive(false);
	}

	/// <summary>
	/// Fullpet, NotUnlock and Unlock all behave the same: they close the evolution list and the
	/// store, then write s into the Text on fullpet's third child, which must have one.
	/// </summary>
	public void Fullpet(string s)
	{
		sheepEvolutionn.SetActive(false);
		this.store.SetActive(false);
		fullpet.SetActive(true);
		fullpet.transform.GetChild(2).GetComponent<Text>().text=s;
	}

	public void NotUnlock(string s)
	{
		sheepEvolutionn.SetActive(false);
		this.store.SetActive(false);
		fullpet.SetActive(true);
		fullpet.transform.GetChild(2).GetComponent<Text>().text = s;
	}

	public void Unlock(string s)
	{
		sheepEvolutionn.SetActive(false);
		this.store.SetActive(false);
		fullpet.SetActive(true);
		fullpet.transform.GetChild(2).GetComponent<Text>().text = s;
	}

	public void Closefullpet(){
		fullpet.SetActive(false);
	}
	/// <summary>
	/// Starts two separate 8-second timers: UpdateCote's icon marker and this class's warning text
	/// and attack button.
	/// </summary>
	public void SetWarningtext(int cote)
	{
		updatecote.Warning(cote);
		StartCoroutine(SetWarningtextAm(cote));
	}

	public void AttackMonster()
	{
			// warningcote starts at -1 and takes the habitat number passed to SetWarningtextAm.
			Gamecontroller.cl.cote = warningcote;
	}
		private int warningcote=-1;
	
	private bool iswarning;
	/// <summary>
	/// Maps cote 0 to 6 to a localized warning, and any other value to the land warning.
	/// Overlapping calls each run their own timer, and the first to finish clears the text and
	/// hides the attack button.
	/// </summary>
	IEnumerator SetWarningtextAm(int cote)
	{
		string s = string.Empty;
		switch (cote)
		{
			case 0: s = LanguageSetting.landWarning;
				break;
			case 1: s = LanguageSetting.seaWarning;
				break;
			case 2: s = LanguageSetting.skyWarning;
				break;
			case 3: s = LanguageSetting.marsWarning;
				break;
			case 4: s = LanguageSetting.galaxyWarning;
				break;
			case 5: s = LanguageSetting.fireWarning;
				break;
			case 6: s = LanguageSetting.iceWarning;
				break;
			default:  s = LanguageSetting.landWarning;
				break;
				
		}
		warningcote = cote;
		iswarning = true;
	
		attackMonster.gameObject.SetActive(true);
		
		warningMonster.text = s;
		// WaitForSeconds runs on scaled time, so this wait stalls while PauseGame holds timeScale
		// at 0.
		yield return new WaitForSeconds(8f);
		warningMonster.text = string.Empty;
		attackMonster.gameObject.SetActive(false);
		iswarning = false;
	
	}
	/// <summary>
	/// Buys one animal by name and spawns it at level 1, paying coin or, for elephant3, gem.
	/// </summary>
	public void BuyAnimal(string animal)
	{
		SoundManager.sm.Play(SoundManager.sm.button);
		int count1 = 0;
		// Counts animals in habitat 0: (lv-1)/3 is 0 for levels 1 to 3 (lv 3 gives 0, lv 4 gives
		// 1). With 30 or more, the purchase is refused and the full-pet dialog is shown.
		foreach (GameObject p in Gamecontroller.cl.listAnimal)
		{
			if ((p.GetComponent<Animal>().lv - 1) / 3 == 0)
			{
				count1++;
			}
		}   
		if (count1 >= 30)
		{
			Fullpet(LanguageSetting.fullpet);
		}
		else
		{
			AndroidGoogleAnalytics.instance.SendEvent("Buy animal",animal,string.Empty) ;
		   
            // Each case follows the same order: compare the balance with Pet.Getprice(animal), and
            // if short open the top-up dialog and return before the exp effect; otherwise deduct,
            // play the effect at the matching store button, bump that slot's counter in
            // priceanimal and create the animal.
            switch (animal)
            {
				case "pig":
					if (Gamecontroller.cl.coin < Pet.Getprice(animal))
					{
						DialogMoreCoin();
						return;
					}
					else
					{
                        Gamecontroller.cl.coin -= Pet.Getprice(animal);
						Gamecontroller.cl.CreateEffect("coin",(-Pet.Getprice(animal)),listbuttoneff[0].transform.position);
			            Gamecontroller.cl.priceanimal[0]+=1;
			            Gamecontroller.cl.CreateAnimal("pig", 1, Vector3.left, 2);
					}                   
					break;
				case "cow":
					int i = Gamecontroller.cl.priceanimal[1];
					if (Gamecontroller.cl.coin < Pet.Getprice(animal))
					{
						DialogMoreCoin();
						return;
					}
					else
					{
                        Gamecontroller.cl.coin -= Pet.Getprice(animal);                        
						Gamecontroller.cl.CreateEffect("coin", (-Pet.Getprice(animal)), listbuttoneff[1].transform.position);
						Gamecontroller.cl.priceanimal[1]++;
	                    Gamecontroller.cl.CreateAnimal("cow", 1, Vector3.left, 2);
					}                    
					break;
				case "lion":
					int j = Gamecontroller.cl.priceanimal[2];
					if (Gamecontroller.cl.coin < Pet.Getprice(animal))
					{
						DialogMoreCoin();
						return;
					}
					else
					{
                        Gamecontroller.cl.coin -= Pet.Getprice(animal);
						Gamecontroller.cl.CreateEffect("coin", (-Pet.Getprice(animal)), listbuttoneff[2].transform.position);
						Gamecontroller.cl.priceanimal[2]++;
	                    Gamecontroller.cl.CreateAnimal("lion", 1, Vector3.left, 2);
					}                    
					break;
				case "elephant":
					int k = Gamecontroller.cl.priceanimal[3];
					if (Gamecontroller.cl.coin < Pet.Getprice(animal))
					{
						DialogMoreCoin();
						return;
					}
					else
					{
                        Gamecontroller.cl.coin -= Pet.Getprice(animal);
						Gamecontroller.cl.CreateEffect("coin",(-Pet.Getprice(animal)), listbuttoneff[3].transform.position);
						Gamecontroller.cl.priceanimal[3]++;
	                    Gamecontroller.cl.CreateAnimal("elephant", 1, Vector3.left, 2);
					}                    
					break;
				case "dog":
					int l = Gamecontroller.cl.priceanimal[4];
					if (Gamecontroller.cl.coin < Pet.Getprice(animal))
					{
						DialogMoreCoin();
						return;
					}
					else
					{
                        Gamecontroller.cl.coin -= Pet.Getprice(animal);
						Gamecontroller.cl.CreateEffect("coin", (-Pet.Getprice(animal)), listbuttoneff[4].transform.position);
						Gamecontroller.cl.priceanimal[4]++;
	                    Gamecontroller.cl.CreateAnimal("dog", 1, Vector3.left, 2);
					}                    
					break;
				case "giraffe":
					int n = Gamecontroller.cl.priceanimal[5];
					if (Gamecontroller.cl.coin < Pet.Getprice(animal))
					{
						DialogMoreCoin();
						return;
					}
					else
					{
                        Gamecontroller.cl.coin -= Pet.Getprice(animal);
						Gamecontroller.cl.CreateEffect("coin", (-Pet.Getprice(animal)), listbuttoneff[5].transform.position);
						Gamecontroller.cl.priceanimal[5]++;
	                    Gamecontroller.cl.CreateAnimal("giraffe", 1, Vector3.left, 2);
					}					
	                break;
				case "cat":
					int m = Gamecontroller.cl.priceanimal[6];
					if (Gamecontroller.cl.coin < Pet.Getprice(animal))
					{
						DialogMoreCoin();
						return;
					}
					else
					{
						Gamecontroller.cl.CreateEffect("coin", (-Pet.Getprice(animal)), listbuttoneff[6].transform.position);
                        Gamecontroller.cl.coin -= Pet.Getprice(animal);
						Gamecontroller.cl.priceanimal[6]++;
	                    Gamecontroller.cl.CreateAnimal("cat", 1, Vector3.left, 2);
					}                    
					break;
				case "lion2":
					int q = Gamecontroller.cl.priceanimal[7];
					if (Gamecontroller.cl.coin < Pet.Getprice(animal))
					{
						DialogMoreCoin();
						return;
					}
					else
					{
						Gamecontroller.cl.CreateEffect("coin", -(int) Pet.Getprice(animal), listbuttoneff[7].transform.position);
						Gamecontroller.cl.coin -= Pet.Getprice(animal);
						Gamecontroller.cl.priceanimal[7]++;
						Gamecontroller.cl.CreateAnimal(animal, 1,Vector3.left, 2);
					}
					break;
				case "elephant2":
					int r = Gamecontroller.cl.priceanimal[8];
					if (Gamecontroller.cl.coin < Pet.Getprice(animal))
					{
						DialogMoreCoin();
						return;
					}
					else
					{
						Gamecontroller.cl.CreateEffect("coin", (-Pet.Getprice(animal)), listbuttoneff[8].transform.position);
						Gamecontroller.cl.coin -= Pet.Getprice(animal);
					    Gamecontroller.cl.priceanimal[8]++;
					    Gamecontroller.cl.CreateAnimal(animal, 1,Vector3.left, 2);
					}
					break;
				case "elephant3":
					int s = Gamecontroller.cl.priceanimal[9];
					// The only gem-priced case; the price is cast to int because gem is deducted
					// as an integer.
					if (Gamecontroller.cl.gem < Pet.Getprice(animal))
					{
						DialogMoreGem();
						return;
					}
					else
					{
						Gamecontroller.cl.CreateEffect("gem", (-Pet.Getprice(animal)), listbuttoneff[9].transform.position);
						Gamecontroller.cl.gem -= (int)Pet.Getprice(animal);
						Gamecontroller.cl.priceanimal[9]++;
					Gamecontroller.cl.CreateAnimal(animal, 1, Vector3.left, 2);
					}                    
					break;
				// An unrecognised name is charged at Getprice of that name but creates a pig and
				// counts in slot 0.
				default:
					int hi = Gamecontroller.cl.priceanimal[0];
					if (Gamecontroller.cl.coin < Pet.Getprice(animal))
					{
						DialogMoreCoin();
						return;
					}
					else
					{
                        Gamecontroller.cl.coin -= Pet.Getprice(animal);
						Gamecontroller.cl.CreateEffect("coin", (-Pet.Getprice(animal)), listbuttoneff[9].transform.position);
						Gamecontroller.cl.priceanimal[0]+=1;
						Gamecontroller.cl.CreateAnimal("pig", 1, Vector3.left, 2);
					}                   
					
                    break;
            }

	
            // Reached only after a successful purchase; adding the habitat shift back places the
            // exp effect at the exp icon as seen in the current habitat.
            Gamecontroller.cl.CreateEffect("exp", 1, expPos + Vector3.right * Gamecontroller.cl.cote * Pet.rangeCote);
		    int a = 0;
		    for (int i = 0; i < Pet.numPet; i++)
		    {
		        a += Gamecontroller.cl.priceanimal[i];
		    }
        }


	}
	/// <summary>
	/// Dispatches named UI buttons. Every case ends with the button sound, except "setting" at the
	/// enemy's home, which returns early.
	/// </summary>
	public void Button(string text)
	{
	    switch (text)
	    {
	        case "setting":
	        {
	            if (!sparkscontroller.IsEnemyhome)
	            {
	                this.setting.SetActive(true);
	            }
				else
				{
					return;
				}
				// These run only after the settings panel has opened; the ad flags are set for
				// other code to act on.
				sparkscontroller.sp.GetsettingAvarta ();
				AndroidGoogleAnalytics.instance.SendEvent("Setting","Setting","Setting") ;
				startAppInit.isCallInterAds = true;
				startAppInit.isCallBanner = true;
	        }
	            break;
			case "swapcote":
			{
				swapcote.SetActive(true);
			}
				break;
            case "steal":
            {
				AndroidGoogleAnalytics.instance.SendEvent("Steal","Steal","Steal") ;
                this.steal.SetActive(true);
            }
                break;
			// "store" and "animal" both open the store on page 1; "upgrade" opens page 2 and
			// "coin" opens page 3, with the other pages turned off.
			case "store":
			{  
				AndroidGoogleAnalytics.instance.SendEvent("Btnstore","Btnstore","Btnstore") ;
				this.store.SetActive(true);
				store1.SetActive(true);
				store2.SetActive(false);
				store3.SetActive(false);
			}
				break;
	        case "animal":
	        {
				AndroidGoogleAnalytics.instance.SendEvent("Btnstore","Btnstore","Btnstore") ;	        	
	            this.store.SetActive(true);
	            store1.SetActive(true);
	            store2.SetActive(false);
	            store3.SetActive(false);
	        }
	            break;
	        case "upgrade":
	            {

				AndroidGoogleAnalytics.instance.SendEvent("BtnBuyCoin","BtnBuyCoin","BtnBuyCoin") ;	              		

				this.store.SetActive(true);
	            store1.SetActive(false);
	            store2.SetActive(true);
	            store3.SetActive(false);
	        }
	            break;
	        case "coin":
	        {
				AndroidGoogleAnalytics.instance.SendEvent("BtnBuyGem","BtnBuyGem","BtnBuyGem") ;	              
			
				this.store.SetActive(true);
	            store1.SetActive(false);
	            store2.SetActive(false);
	            store3.SetActive(true);
	        }
	            break;
	        // These three cases only fall through to the button sound.
	        case "worldwide":
	        {
	        }
	            break;
	        case "friends":
	        {
	        }
	            break;
	        case "revenge":
	        {
				break;
	        }
	        // Closes the main panels, but not moreCoin, moreGem, fullpet or the quit and pause
	        // panels, which is why DialogMoreCoin and DialogMoreGem can call this first and then
	        // open theirs.
	        case "home":
			{
							this.store.SetActive(false);
							steal.SetActive(false);
							swapcote.SetActive(false);
							congratulation.SetActive(false);
							sheepEvolutionn.SetActive(false);
							setting.SetActive(false);
							petInfo.SetActive(false);
							leaderBoard.SetActive(false);
							dailyBonus.SetActive(false);
							activity.SetActive(false);
							pauseGame.SetActive(false);
					break;

			}
	        case "return":
	        {   
				fightwin.SetActive(false);
	            fightlose.SetActive(false);
	            // Requires a sparkscontroller component on the same GameObject.
	            this.GetComponent<sparkscontroller>().Gohome();
	        }
	            break;
	        default:
	            break;
	    }
		SoundManager.sm.Play(SoundManager.sm.button);
	}

	/// <summary>
	/// Unlike Button("store"), these three open the store without choosing a page, so it shows
	/// whichever pages were last active.
	/// </summary>
	public void Animal()
	{
		SoundManager.sm.Play(SoundManager.sm.button);
		this.store.SetActive(true);
	}
	public void Upgrade()
	{
		SoundManager.sm.Play(SoundManager.sm.button);
		this.store.SetActive(true);
	}
	public void Coin()
	{
		SoundManager.sm.Play(SoundManager.sm.button);
		this.store.SetActive(true);
	}
	/// <summary>
	/// Closes only the store and settings, and raises the flag for destroying ads.
	/// </summary>
	public void Home()
	{
		startAppInit.isCallDestroyAds = true;
		SoundManager.sm.Play(SoundManager.sm.button);
		this.store.SetActive(false);
		setting.SetActive(false);
	}
	public void Setting()
	{
		SoundManager.sm.Play(SoundManager.sm.button);
		setting.SetActive(true);
	}

	public void Steal()
	{
		SoundManager.sm.Play(SoundManager.sm.button);
		steal.SetActive(true);
	}

    public void Congratulation(int n)
    {
        // n is set before the panel is activated.
        congratulation.GetComponent<UpdateNewAnimal>().n = n;
        congratulation.SetActive(true);
    }

	/// <summary>
	/// Both handlers only play the button sound.
	/// </summary>
	public void CheateGem()
	{
		SoundManager.sm.Play(SoundManager.sm.button);
	}
	public void CheateCoin()
	{
		SoundManager.sm.Play(SoundManager.sm.button);
	}
	
	public void Fight()
	{
		SoundManager.sm.Play(SoundManager.sm.button);
		Gamecontroller.cl.Fight();
	}
	
	public void Showlistevolution()
	{
		SoundManager.sm.Play(SoundManager.sm.button);
		sheepEvolutionn.SetActive(true);
	}
	/// <summary>
	/// Toggles background music, saves it under "bgmusic" as 1 or 0, and starts or stops the bg
	/// source only if its state differs; Update shows the overlays on the next frame.
	/// </summary>
	public void BgMusic()
	{
		SoundManager.sm.Play(SoundManager.sm.button);
	    if (Gamecontroller.cl.bgmusic)
	    {
	        Gamecontroller.cl.bgmusic = false;
            PlayerPrefs.SetInt("bgmusic", 0);  
            if(Gamecontroller.cl.bg.isPlaying){Gamecontroller.cl.bg.Stop();}
	    }
	    else
	    {
            Gamecontroller.cl.bgmusic = true;
            PlayerPrefs.SetInt("bgmusic", 1);    
            if(!Gamecontroller.cl.bg.isPlaying){Gamecontroller.cl.bg.Play();}      
	    }
	}

	/// <summary>
	/// Same as BgMusic for effects, but no audio source is touched here.
	/// </summary>
	public void Sound()
	{
		SoundManager.sm.Play(SoundManager.sm.button);
	    if (Gamecontroller.cl.sound)
	    {	       
			Gamecontroller.cl.sound= false;
		    PlayerPrefs.SetInt("sound",0);
	    }
	    else
	    {		
			Gamecontroller.cl.sound = true;
			PlayerPrefs.SetInt("sound", 1);	       
	    }
	}

	/// <summary>
	/// Hides the confirmation before the reset runs in sparkscontroller.sp.
	/// </summary>
	public void Newuser()
	{
		panelResetGame.SetActive (false);
		sparkscontroller.sp.ResetGame();
	}

    public void CloseNewuser()
    {
        panelResetGame.SetActive(false);
    }

    public void ShowNewuser()
    {
        panelResetGame.SetActive(true);
    }

    public void QuitGame(bool quit)
    {
        if (quit)
        {
            Application.Quit();
        }
        else
        {
            pannelQuit.SetActive(false);
        }
    }

    public GameObject  report_panel;
    public void CallReport()
    {
        report_panel.SetActive(true);
    }
	public void CloseReport()
	{
		report_panel.SetActive(false);
	}
	/// <summary>
	/// timeScale 0 freezes scaled time, which includes both warning timers; Resume restores it to
	/// 1.
	/// </summary>
	public void PauseGame()
	{
		pannelPause.SetActive(true);
		Time.timeScale = 0;
		startAppInit.isCallInterAds = true;
		AndroidGoogleAnalytics.instance.SendEvent("Pause","Pause","Pause") ;
	}
	public void Resume()
	{
		AndroidGoogleAnalytics.instance.SendEvent("Resume","Resume","Resume") ;
		pannelPause.SetActive(false);
		// The video-ads end flag is cleared on every resume.
		VideoAds.isEndVideosAds = false;
		Time.timeScale = 1;
	}

	public void GemAM()
	{
		gemAM.animation.Play();
	}
	public void CoinAM()
	{
		coinAM.animation.Play();
	}
	
	/// <summary>
	/// Button("home") clears the panels first and plays the button sound, so a refused purchase
	/// plays it twice, once in BuyAnimal and once here.
	/// </summary>
	public void DialogMoreCoin()
	{
		Button("home");
		moreCoin.SetActive(true);	
	}
	
	public void DialogMoreGem()
	{
		Button("home");
		moreGem.SetActive(true);
	}

	/// <summary>
	/// Panels are cleared through Button("home") before the unlock dialog is handled.
	/// </summary>
	public void UnlockHabitat(int cote)
	{
		Button("home");
		unlockHabitat.Unlock(cote);
	}

}
