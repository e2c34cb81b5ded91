/*
 * Drives a menu-driven game by switching scene objects on and off for the home menu, level select,
 * gameplay, pause and completion screens. Time.timeScale doubles as the pause flag: 0 means
 * paused, 1 means running. The level-select methods compare the saved level against thresholds to
 * show lock or unlock sprites on buttons 2 to 5. The level buttons then load a scene only if that
 * same saved value is high enough.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ApplicationManager : MonoBehaviour {

	public GameObject GUI,game,menu,mainCamera,bk,CarScroll,Window,Plan,completed,canvas,start,Pause,home,level;
	/// <summary>
	/// Static, so every instance shares one value; each method that uses it reloads it first.
	/// </summary>
	static int savedLevel;
	 public Image image2,image3,image4,image5;

     public Sprite imagelock,unlock;

	 public Button paused;



	


     public void Quit(){
		
		
		game.SetActive (true);
		mainCamera.SetActive (true);
		
		menu.SetActive (false);
		bk.SetActive (false);
		Application.Quit ();
		Plan.SetActive (false);
		
	}
	public void Play(){
		saveload.saveloads.Load ();
		savedLevel = levelScript.level.levelno;
		// A level number of 0 opens the level panel without refreshing the lock sprites.
		if (levelScript.level.levelno.Equals(0)) {
			Time.timeScale=1;
			Window.SetActive(false);
			level.SetActive(true);
		} else {



				//===make level

			if(savedLevel>=2){
				image2.sprite = unlock;
				
			}
			else{
				image2.sprite=imagelock;
			}
			if (savedLevel >= 3) {
				image3.sprite = unlock;
				
			} else {
				image3.sprite=imagelock;
			}
			if (savedLevel >= 4) {
				image4.sprite = unlock;
				
			} else {
				image4.sprite=imagelock;
			}
			if (savedLevel >= 5) {
				image5.sprite = unlock;
				
			} else {
				image5.sprite=imagelock;
				
				
			}
			Window.SetActive(false);
			level.SetActive(true);
		}
	}
	public void Home(){
		Time.timeScale=1;
		game.SetActive (false);
		
		menu.SetActive (true);
		
		CarScroll.SetActive (true);
		
		Window.SetActive (true);
		
		bk.SetActive (true);
		
		mainCamera.SetActive (false);
		
		Plan.SetActive (false);
		completed.SetActive (false);
		
		
		
		canvas.SetActive (false);
		start.SetActive (false);
	}
	public void pause(){
		// Toggles on timeScale: from 0 it resumes and re-enables the pause button; otherwise it
		// freezes time and disables the button until Resume or a second press.
		if (Time.timeScale.Equals (0)) {
			Time.timeScale=1;
			paused.enabled=true;
			Pause.SetActive(false);
			
			
		}
		else
		{
		
			Time.timeScale=0;
           paused.enabled=false;
            Pause.SetActive(true);

		}
		completed.SetActive (false);

	}
	public void  Back(){
		// Leaves time frozen and only hides the overlays, unlike Resume, which restarts time.
		Time.timeScale = 0;
		completed.SetActive(false);
		Pause.SetActive(false);
	}
	
	public void Resume(){
		Time.timeScale = 1;
		completed.SetActive(false);
		Pause.SetActive(false);
		paused.enabled=true;
	}
	public void Retry(){

		Time.timeScale = 1;
		// Build index 0 has no level to retry, so it loads "level1" by name; any other index
		// reloads the current scene.
		if (Application.loadedLevel == 0) {
			Application.LoadLevel ("level1");
		}
		else {
			Application.LoadLevel(Application.loadedLevel);
		}
         paused.enabled=true;
	}



     void OnCollisionEnter(Collision col) {
		// Matches on the exact object name, so a renamed finish object will not trigger
		// completion.
		if (col.gameObject.name == "Finish") {
			// Resets timeScale so the menu and completion panel run at normal speed even if the
			// game was paused.
			Time.timeScale = 1;
			game.SetActive (false);
			
			menu.SetActive (true);
			
			CarScroll.SetActive (true);
			
			Window.SetActive (false);
			
			bk.SetActive (true);
			
			mainCamera.SetActive (false);
			
			Plan.SetActive (false);

			completed.SetActive (true);
			



		}
	
	}
	public void Homescreen(){
		Time.timeScale=1;
		canvas.SetActive(false);
		start.SetActive(false);
		Application.LoadLevel("car");
	}

	public void levelback(){
		menu.SetActive(true);
		home.SetActive(true);
		level.SetActive(false);
	}
	public void BacktoLevel(){
		home.SetActive(false);
		level.SetActive(true);
		completed.SetActive(false);
		Window.SetActive(false);
	}
	public void backtolevel(){

		////=======make level..


		savedLevel = saveload.saveloads.Load ();


		if(savedLevel>=2){
			image2.sprite = unlock;
			
		}
		else{
			image2.sprite=imagelock;
		}
		if (savedLevel >= 3) {
			image3.sprite = unlock;
			
		} else {
			image3.sprite=imagelock;
		}
		if (savedLevel >= 4) {
			image4.sprite = unlock;
			
		} else {
			image4.sprite=imagelock;
		}
		if (savedLevel >= 5) {
			image5.sprite = unlock;
			
		} else {
			image5.sprite=imagelock;
			
			
		}



		Window.SetActive(false);
		home.SetActive(false);
		level.SetActive(true);
		completed.SetActive(false);
	}
	public void level1(){
		savedLevel = saveload.saveloads.Load ();
		// Any non-negative saved value lets level 1 load, so level 1 stays open from the start.
		if (savedLevel >= 0) {
			CarScroll.SetActive (true);
			Application.LoadLevel ("level1");
		}

	}
	public void level2(){
		savedLevel = saveload.saveloads.Load ();
		if (savedLevel >= 2) {
			
			Application.LoadLevel ("level2");
		}

	}
	public void level3(){
		savedLevel = saveload.saveloads.Load ();
		if (savedLevel >= 3) {
			CarScroll.SetActive (true);
			Application.LoadLevel ("level3");
		}

	}
		public void level4(){
		savedLevel = saveload.saveloads.Load ();
		if (savedLevel >= 4) {
			CarScroll.SetActive (true);
			Application.LoadLevel ("level4");
		}
			
	}
		public void level5(){
		savedLevel = saveload.saveloads.Load ();
		if (savedLevel >= 5) {
			CarScroll.SetActive (true);
			Application.LoadLevel ("level5");
		}

	}

    /////next level
	public void nextlevel(){
		// Loads no scene; it refreshes the lock sprites and opens the level panel so the player
		// picks the next level.
		savedLevel = saveload.saveloads.Load ();

		CarScroll.SetActive (false);
		completed.SetActive (false);


		////===============make level

		if(savedLevel>=2){
			image2.sprite = unlock;
			
		}
		else{
			image2.sprite=imagelock;
		}
		if (savedLevel >= 3) {
			image3.sprite = unlock;
			
		} else {
			image3.sprite=imagelock;
		}
		if (savedLevel >= 4) {
			image4.sprite = unlock;
			
		} else {
			image4.sprite=imagelock;
		}
		if (savedLevel >= 5) {
			image5.sprite = unlock;
			
		} else {
			image5.sprite=imagelock;
			
			
		}




		Window.SetActive(false);
		level.SetActive(true);
	}

	//=====next level method ends here.......
}
