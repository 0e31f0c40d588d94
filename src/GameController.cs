/*
 * Runs a level's health bar, blood flash, pause menu and game-over screen, coordinating with enemy
 * scripts through static fields such as playerHealth, isPause and the enemies' isDrawBloodTexture
 * flags. Start resets the PlayerPrefs flags, the statics and Time.timeScale, and sizes the health
 * bar from the screen height. Update toggles pause on Escape. OnGUI draws every screen and writes
 * PlayerPrefs flags (Score_Off, PauseAd, GameOverAd, score_to_add, GameOver1) for other code to
 * read. Pausing and game over both freeze play by setting Time.timeScale to 0 and disabling the
 * AudioSource and Disable_Control; every way out of them restores these.
 */
using      System;
using      UnityEngine;
using      System.Collections;

using      System.Collections.Generic;

[Serializable]
public class GameController      : MonoBehaviour
{
        public	float				currentHealth;

		int							btnHealthX;
		int							btnHealthY;
		
		int							btnHealthWidth;
		int							btnHealthHeight;
		
        public 	Texture				clockBG;
        public 	Texture				clockFG;
		/// <summary>
		/// Shared player health, starting at 1000; the bar width scales with playerHealth/1000, and
		/// any value at or below 0 shows the game-over screen on every OnGUI pass.
		/// </summary>
		public	static	float		playerHealth;
		public	static	bool		isPause;
		public	static	bool		isPlayerDestroyed; //This is the flag we will use to let other objects that the player is destroyed
 		public	Transform			explosion;
		public	Texture				texBGP;
		public	Texture				texBGO;
		public	Texture				pause;
        public	Texture				gameOver;	
		public	static	int			Score;
       	public	int          		BestScore;
		public	Texture				Blood;
		public  GUISkin 			guiSkin;
		public	GameObject 			Disable_Control;
		public	bool				unlock;
		public	bool				check;
		public	int					EnemiesLeft;
		/// <summary>
		/// One-shot guards: PauseAd and GameOverAd are raised to 1 at most once per instance, while
		/// Start resets them to 0 on each scene load.
		/// </summary>
		public	bool				pause_ad=true;
		public	bool				gameover_ad=true;
		
 
		
		public virtual void Start()
		{
		    PlayerPrefs.SetInt("Score_Off",0);
		 	PlayerPrefs.SetInt("score_to_add", 0);		  
		    PlayerPrefs.SetInt("GameOver1", 0);		  
		  
		    PlayerPrefs.SetInt("PauseAd", 0);		  
		    PlayerPrefs.SetInt("GameOverAd", 0);		  
		
			Disable_Control.SetActive (true);
			isPlayerDestroyed=false;
			Time.timeScale=1;
			isPause			= false;
			playerHealth	= 1000;
			currentHealth	=1000;
			// All four bar values derive from screen height; at 1080 pixels they truncate to width
			// 358, height 46, x 183 and y 70.
			btnHealthWidth=(int)(Screen.height*0.332f);
			btnHealthHeight=(int)(Screen.height*0.043f);
			btnHealthX =(int)(Screen.height*0.17f);
			btnHealthY =(int)(Screen.height*0.065f);
			
			// Counted once here; nothing in this class updates it afterwards.
			EnemiesLeft=GameObject.FindGameObjectsWithTag("Enemy").Length;
		}
		 
		public virtual void Update()
 		{
		
		  
		

        // Escape is ignored once health reaches 0, so the game-over screen cannot be toggled away.
        if (Input.GetKeyDown(KeyCode.Escape) && playerHealth>0) 
		{
		isPause=!isPause;
        if (isPause)
		{
		Time.timeScale=0;
		GetComponent<AudioSource>().enabled=false;
		}
		
		else
		{
		Time.timeScale=1;
		GetComponent<AudioSource>().enabled=true;
		// Resuming clears Score_Off and re-enables Disable_Control, which the pause branch of
		// OnGUI sets and disables on every pass.
		PlayerPrefs.SetInt("Score_Off",0);
		Disable_Control.SetActive (true);
		}
		
		
		}
		}
		
		/// <summary>
		/// Clears all three enemy blood flags; OnGUI schedules it 0.1 s after drawing the flash.
		/// Invoke runs on scaled time, so while timeScale is 0 the flash stays up.
		/// </summary>
		public virtual void delayIt()
		{
		
		StaticEnemyAIC.isDrawBloodTexture=false;
		StaticEnemyAIleft.isDrawBloodTexture=false;
		StaticEnemyAIright.isDrawBloodTexture=false;
		
		
		}
		
        public virtual void OnGUI ()
		{
		
		GUI.skin=guiSkin;
		// Label font follows screen width: 1920 pixels gives size 48.
		guiSkin.customStyles[0].fontSize=Screen.width/40;
		
		if(StaticEnemyAIC.isDrawBloodTexture || StaticEnemyAIleft.isDrawBloodTexture || StaticEnemyAIright.isDrawBloodTexture)
		{
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),Blood);
		// OnGUI runs several times per frame, so this can queue more than one delayIt call; each
		// one just clears the flags again.
		Invoke("delayIt",0.1f);
		}
        if (!isPause && playerHealth>0)
        {
			
		// Both branches draw the same rectangle. At full health currentHealth keeps the 1000 set
		// in Start; otherwise it copies playerHealth. Example with btnHealthWidth 358 and health
		// 500: 500/1000*358/1.23 ≈ 145.5 pixels wide.
		if(playerHealth==1000)		
        GUI.DrawTexture(new Rect(Screen.height *0.21f, btnHealthY + (btnHealthY*0.55f),currentHealth/1000*btnHealthWidth/(1.23f),btnHealthHeight- (btnHealthHeight*1.6f)), clockFG);
		else
		{
		currentHealth=playerHealth;
		GUI.DrawTexture(new Rect(Screen.height *0.21f, btnHealthY + (btnHealthY*0.55f),currentHealth/1000*btnHealthWidth/(1.23f),btnHealthHeight- (btnHealthHeight*1.6f)), clockFG);
			
		}
        // Drawn after the fill, so in IMGUI this frame texture appears on top of it.
        GUI.DrawTexture(new Rect(btnHealthX,btnHealthY,btnHealthWidth,btnHealthHeight), clockBG);
    
  
		 // Pauses like Escape does; Score_Off and Disable_Control are then handled by the isPause
		 // block below on the same pass.
		 if (GUI.Button(new Rect(Screen.width*0.03f, Screen.height*0.047f, Screen.height*0.09f, Screen.height*0.09f),string.Empty,guiSkin.customStyles[1]))
		 {
		 
		 isPause=true;
		 GetComponent<AudioSource>().enabled=false;
		 Time.timeScale=0;
		 
		
		 }
		
		}
		
		// While paused, every OnGUI pass re-asserts Score_Off=1 and the disabled Disable_Control
		// before drawing the menu.
		if (isPause)
		{
		
               if (pause_ad == true)
                {
                    PlayerPrefs.SetInt("PauseAd", 1);
                    pause_ad = false;
                }
 
		
		Disable_Control.SetActive (false);
		PlayerPrefs.SetInt("Score_Off",1);
		 
		GUI.DrawTexture(new Rect((float)(Screen.width*0.45), (float)(Screen.height*0.1), (float)(Screen.width*0.3), (float)(Screen.height*0.25)), texBGP);
		GUI.DrawTexture(new Rect(0, 0, (float)(Screen.width*0.35), Screen.height), pause);
		GUI.DrawTexture(new Rect((float)(Screen.width*0.8), 0, (float)(Screen.width*0.2), Screen.height), gameOver);

		 
		 // Resume: restores volume, timeScale, audio and controls, and clears Score_Off.
		 if (GUI.Button(new Rect(Screen.width*0.5f, Screen.height*0.35f, Screen.width*0.22f, Screen.height*0.14f),string.Empty,guiSkin.customStyles[2]))
		 {
		 AudioListener.volume=1;
		 PlayerPrefs.SetInt("Score_Off",0);
		 isPause=false;
		 Time.timeScale=1;
		 GetComponent<AudioSource>().enabled=true;
		 Disable_Control.SetActive (true);
		
		 }		
		
		 // Restart: starts the activity indicator coroutine, then reloads the current scene;
		 // timeScale must be reset first, or the new scene would start frozen.
		 if (GUI.Button(new Rect(Screen.width*0.5f, Screen.height*0.55f,Screen.width*0.22f, Screen.height*0.14f),string.Empty,guiSkin.customStyles[3]))
		 {
		 AudioListener.volume=1;
		 StartCoroutine(Load());
		 Time.timeScale=1;
		 GetComponent<AudioSource>().enabled=true;
		 isPause=false;
		 Application.LoadLevel(Application.loadedLevel);
		 }		
		
		 // Main menu: loads scene index 0 after the same reset steps.
		 if (GUI.Button(new Rect(Screen.width*0.5f,Screen.height*0.75f,Screen.width*0.22f, Screen.height*0.14f),string.Empty,guiSkin.customStyles[4]))
		 {
		 StartCoroutine(Load());
		 Time.timeScale=1;
		 GetComponent<AudioSource>().enabled=true;
		 isPause=false;
		 Application.LoadLevel(0);
		 }				
			
		}
		
		// Runs on every OnGUI pass while health is 0 or less, rewriting the flags each time.
		// isPlayerDestroyed tells other objects the player is gone.
		if(playerHealth<=0)
		{
            if (gameover_ad == true)
            {
                PlayerPrefs.SetInt("GameOverAd", 1);
                gameover_ad = false;
            }
        
        
        
		PlayerPrefs.SetInt("score_to_add", 1);		  
		PlayerPrefs.SetInt("GameOver1", 1);		  
		PlayerPrefs.SetInt("Score_Off",1);
		
		Time.timeScale=0;
		GetComponent<AudioSource>().enabled=false;
		isPlayerDestroyed=true;
		Disable_Control.SetActive (false);
		GUI.DrawTexture(new Rect((float)(Screen.width*0.45), (float)(Screen.height*0.1), (float)(Screen.width*0.3), (float)(Screen.height*0.3)), texBGO);
		GUI.DrawTexture(new Rect(0, 0, (float)(Screen.width*0.35), Screen.height), pause);
		GUI.DrawTexture(new Rect((float)(Screen.width*0.8), 0, (float)(Screen.width*0.2), Screen.height), gameOver);
		 
					
		 // Retry reloads the current scene; the menu button below loads scene 0.
		 if (GUI.Button(new Rect(Screen.width*0.5f, Screen.height*0.45f, Screen.width*0.22f, Screen.height*0.14f),string.Empty,guiSkin.customStyles[3]))
		 {
		 Time.timeScale=1;
		 GetComponent<AudioSource>().enabled=true;
		 StartCoroutine(Load());
		 isPause=false;
		 Application.LoadLevel(Application.loadedLevel);
		 Disable_Control.SetActive (true);
		 }		
		
		 if (GUI.Button(new Rect(Screen.width*0.5f, Screen.height*0.65f,Screen.width*0.22f, Screen.height*0.14f),string.Empty,guiSkin.customStyles[4]))
		 {
		 Time.timeScale=1;
		 GetComponent<AudioSource>().enabled=true;
		 StartCoroutine(Load());
		 Application.LoadLevel(0);
		 }				
	    }
		
		}


        public virtual void DrawPauseDialog()
		{
 
		}
		
		/// <summary>
		/// Shows a large handheld activity indicator; the zero-second wait only makes this a
		/// coroutine, and nothing here stops the indicator.
		/// </summary>
		public virtual IEnumerator Load()
		{
		 
				Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
                Handheld.StartActivityIndicator();  
				yield return new WaitForSeconds(0);
		}
}
