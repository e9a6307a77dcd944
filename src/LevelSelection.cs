/*
 * Builds the level-select grid and pages through it. Start reads each level's best star count and
 * unlock flag from PlayerPrefs. A coroutine then adds one button per level under the UIGrid
 * object, showing the lock sprite for locked levels or a star sprite and number for open ones.
 * SelectLevel loads the scene for an unlocked button, OnNext and OnPrevious move between pages of
 * nine buttons, and LateUpdate follows the SOUND setting and quits on Escape.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Advertisements;

public class LevelSelection : MonoBehaviour
{
	//==================================================================================================				
    public UISprite[] ScreenSprites;
	/// <summary>
	/// Current page, kept between 0 and 3 by OnNext and OnPrevious.
	/// </summary>
	int ScreenNumber  = 0;
	//==================================================================================================				
	public GameObject button;
	public GameObject Grid;

	//==================================================================================================				
    public UISprite[] stars;
    public UISprite LockSprite;
    public string[] levelIcons;
    int[] levelStars;
	int[] levelLockFlag ;




	//==================================================================================================				
	void Awake(){
	}
	// Use this for initialization
	void Start () {


		ScreenNumber =0;
		
		ScreenSprites[1].enabled			= false;
		ScreenSprites[2].enabled			= false;
		ScreenSprites[3].enabled			= false;
		

		// levelStars[i] holds the best stars of level i+1, read from StarLevel(i+1); its 29
		// entries set how many buttons are drawn.
		levelStars = new int[29];
		// Replaces any inspector value; only its length is used when drawing.
		levelIcons = new string[29];
		for(int i = 0; i < levelStars.Length; i++)
		{
			levelStars[i] = PlayerPrefs.GetInt ("StarLevel" + (i + 1).ToString (), 0);
			levelIcons [i] = (i + 1).ToString ();
		}
		
		// Sized for 33 keys, more than the 29 buttons, so only the first 29 entries back a button.
		levelLockFlag=new int[33];
		
		GetLevelDetails ();
	}
	//==============================================================
	#region Generate Level Buttons
	public void GetLevelDetails()
	{
		// get the lock state of every level
		for(int i = 0;i< levelLockFlag.Length; i++)
		{
			// Key Level(i+1) fills levelLockFlag[i], so button x is open when Level(x+1) is 1;
			// LevelCompleteManager writes these keys.
			levelLockFlag[i] = PlayerPrefs.GetInt("Level" + (i+1).ToString(),0);
			
		}
		
		// The first level is open whatever the saved data says.
		levelLockFlag [0] = 1;
		StartCoroutine("DrawLevelButtons");
		
	}
	
	IEnumerator DrawLevelButtons()
	{
		// Slot of the first button on the first page, in the grid's local space.
		Vector3 pos = new Vector3(-0.5687631f, 0.5f, 0f);
		for(int x =0;x<levelIcons.Length; x++)
		{
			GameObject child = NGUITools.AddChild(GameObject.Find("UIGrid"), button);
			child.name = string.Format("item {0}", x);
			child.transform.localPosition = pos;
			if(levelLockFlag[x] == 0)
			{
				foreach (Transform bg in child.transform)
				{
					// Renamed to its zero-based index so that SelectLevel can parse it back with
					// int.Parse.
					bg.gameObject.name = string.Format("{0}", x);
					// Each child moves the next slot right by its collider width plus a 0.2 gap.
					pos.x += bg.gameObject.collider.bounds.size.x+0.2f;
					foreach (Transform tr in bg)
					{
			
						if(tr.gameObject.name == "Background")
						{
						
							tr.gameObject.GetComponent<UISprite>().spriteName = LockSprite.spriteName;
						}
						if(tr.gameObject.name == "Label")
						{
							tr.gameObject.GetComponent<UILabel>().text = string.Empty;
						}
					}
					
				}
			}
			else
			{
				
				foreach (Transform bg in child.transform)
				{
					bg.gameObject.name = string.Format("{0}", x);
					pos.x += bg.gameObject.collider.bounds.size.x+0.2f;
					foreach (Transform tr in bg)
					{
						
						if(tr.gameObject.name == "Background")
						{
							// stars is indexed by the saved star count 0 to 3, so it needs four
							// sprites.
							tr.gameObject.GetComponent<UISprite>().spriteName = stars[levelStars[x]].spriteName;
						}
						if(tr.gameObject.name == "Label")
						{
							tr.gameObject.GetComponent<UILabel>().text = (x+1).ToString();
						}
					}
					
				}
				
				
			}
			// After every third button the slot moves to a new row: after buttons 2 and 5 it drops
			// to rows two and three, and after 8, 17 and 26 it starts the next page's top row at x
			// 2.5, 5 and 7.5.
			switch(x)
			{
				
			case 2 :
				pos.x = -0.5687631f;
				pos.y = 0.05f;
				break;
				
			case 5 :
				pos.x = -0.5687631f;
				pos.y = -0.3768913f;
				break;
				
			case 8 :
				pos.x = 2.5f;
				pos.y = 0.5f;
				break;
				
			case 11 :
				pos.x = 2.5f;
				pos.y = 0.05f;
				break;
				
			case 14 :
				pos.x = 2.5f;
				pos.y = -0.3768913f;
				break;
			case 17 :
				pos.x = 5.0f;
				pos.y = 0.5f;
				break;
				
			case 20 :
				pos.x = 5f;
				pos.y = 0.05f;
				break;
				
			case 23 :
				pos.x = 5f;
				pos.y = -0.3768913f;
				break;
			case 26 :
				pos.x = 7.5f;
				pos.y = 0.5f;
				break;
				
			case 29 :
				pos.x = 7.5f;
				pos.y = 0.05f;
				break;
				
			case 32 :
				pos.x = 7.5f;
				pos.y = -0.3768913f;
				break;
			}
			
		}
		yield return new WaitForEndOfFrame();
		StopCoroutine("DrawLevelButtons");
	}
	#endregion Generate Level Buttons
	
	//==============================================================
	#region Selcet Level
	void SelectLevel(GameObject button)
	{
		
		// The name is the index given while drawing; for example, "4" checks levelLockFlag[4],
		// which comes from the Level5 key.
		int levelNumber = int.Parse(button.name);
		if(levelLockFlag[levelNumber] == 1)
			
		{
			// Scene index is the button index plus 2, so button 0 opens scene 2, which
			// LevelCompleteManager grades as level 1.
			Application.LoadLevel(levelNumber + 2);

		}
	}
	#endregion Selcet Level
	
	//==============================================================
void Like(){
		
	}
	void OnNext(){
		// Stops at page 3; each page shifts the Grid left by about 497 units.
		if(ScreenNumber < 3){
			ScreenNumber ++;
		}
	if(ScreenNumber == 1) {
		
		ScreenSprites[0].enabled		= false;
		ScreenSprites[1].enabled		= true;
		ScreenSprites[2].enabled		= false;
		ScreenSprites[3].enabled		= false;
		
		Grid.transform.localPosition =new Vector3(-478,-2.5f,0);
		
	}else if(ScreenNumber == 2){
		
		ScreenSprites[0].enabled		= false;
		ScreenSprites[1].enabled		= false;
		ScreenSprites[2].enabled		= true;
		ScreenSprites[3].enabled		= false;
		
		
		Grid.transform.localPosition =new Vector3(-975,-2.5f,0);
		
		
	}else if(ScreenNumber == 3){
		
		ScreenSprites[0].enabled		= false;
		ScreenSprites[1].enabled		= false;
		ScreenSprites[2].enabled		= false;
		ScreenSprites[3].enabled		= true;
		Grid.transform.localPosition =new Vector3(-1471,-2.5f,0);
		
	}
}
	
	void OnPrevious(){
		if(ScreenNumber >0){
			ScreenNumber --;
		}
		if(ScreenNumber == 0) {
		
			ScreenSprites[0].enabled		= true;
			ScreenSprites[1].enabled		= false;
			ScreenSprites[2].enabled		= false;
			ScreenSprites[3].enabled		= false;
			// Mathf.Lerp clamps t to the range 0 to 1, so once Time.time passes one second this
			// simply sets the end value, here 133.
			Grid.transform.localPosition =new Vector3(Mathf.Lerp(-478, 133, Time.time),-2.5f,0);
					
		}else if(ScreenNumber == 1){
		
			ScreenSprites[0].enabled		= false;
			ScreenSprites[1].enabled		= true;
			ScreenSprites[2].enabled		= false;
			ScreenSprites[3].enabled		= false;
			
			Grid.transform.localPosition =new Vector3(Mathf.Lerp(-975, -478, Time.time),-2.5f,0);
			
			
		}else if(ScreenNumber == 2){
			
			ScreenSprites[0].enabled		= false;
			ScreenSprites[1].enabled		= false;
			ScreenSprites[2].enabled		= true;
			ScreenSprites[3].enabled		= false;
			Grid.transform.localPosition =new Vector3(Mathf.Lerp(-1471, -975, Time.time),-2.5f,0);
			
		}
	}
	void OnHome(){
		 Application.LoadLevel(0);
		
	}
	
	//=============================================================
	void LateUpdate(){
		
		if (PlayerPrefs.GetInt ("SOUND") == 1) {
			
			if (!GetComponent<AudioSource>().isPlaying == true) {

									GetComponent<AudioSource>().Play ();
			}
		
		} else if (PlayerPrefs.GetInt ("SOUND") == 0)
		{

			GetComponent<AudioSource>().Stop();
		}
		
		
		// On Android the back button also arrives as Escape.
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			Application.Quit();
		}
	}

}
