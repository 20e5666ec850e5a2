/*
 * Runs a level's timer, HUD and win, lose and pause states. The static flags, healthPower and
 * Points are shared with other scripts such as HealthManager and EnemyCounter, and Start resets
 * them. Each frame, Update counts the timer down while playing, refreshes the labels and health
 * bar, and then picks one panel state: game over takes priority over level completed, and both
 * take priority over pause. The public methods are button handlers that pause, resume or load
 * scenes.
 */
using UnityEngine;
public class FunctionScript : MonoBehaviour {
	public static bool isPause ;
	
	public GameObject gamePanel;
	public GameObject pausePanel;
	public GameObject completePanel;
	public GameObject failPanel;
	public static bool isGameOver ;
    public static bool isLevelCompleted;
    public static bool LevelFinished;
	
	public float totalTime;
	private int timecal;
	public GameObject TimeLabel;
	
	
	
	
	public static int healthPower ;
	public GameObject healthBar;
	
	public static int Points;
	
	public GameObject PointLabel;
	public GameObject next ;
	public GameObject ActionCam;


	private int endAdStage;
    private int playAdStage;


	
	
    public static bool FireStatus;
    
	// Use this for initialization
	 void Start () {
		ActionCam.SetActive (true);

        LevelFinished = false;

         
         FireStatus = false;

		// Also the health bar's width; each HealthManager hit removes 30, so 12 hits bring it to
		// 0.
		healthPower = 360;
       
        Points = 0;
        
        playAdStage = 1;
        endAdStage = 1;
        
		isPause = false;
		
		isGameOver = false;
        isLevelCompleted = false;
		
		// A stored Sound value of 0 means sound on; any other value mutes.
		if(PlayerPrefs.GetInt ("Sound") == 0){
			AudioListener.volume = 1;
			
		} else {
			AudioListener.volume = 0;
			
		}
		ConsoliAds.Instance.hideAdmobBanner ();
	}
	
	// Update is called once per frame
	 void Update () {
		
		if (!isPause && !isGameOver && !isLevelCompleted)
        {
			totalTime -= Time.deltaTime;
		}
		
		
		// The cast truncates, so 0.7 seconds left shows 0 and already counts as a timeout below.
		timecal = (int)totalTime;
		TimeLabel.GetComponent<UILabel>().text = ""+timecal;
		
		PointLabel.GetComponent <UILabel>().text = ""+Points;
		
		
		healthBar.GetComponent <UISprite>().width = healthPower;
		
		// Escape only pauses; Resume is the way back.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			isPause = true;
		}
		
		
		if(!isPause && !isGameOver && !isLevelCompleted)
		{
            if(playAdStage == 1)
            {
               playAdStage = 2;
            }

			// Reapplied every playing frame, which undoes the pause's timeScale of 0 once Resume
			// clears isPause.
			Time.timeScale = 1;		
			pausePanel.SetActive(false);
			gamePanel.SetActive(true);
			
			ActionCam.SetActive (true);
		}
		
		else if (isGameOver)
		{
			gamePanel.SetActive (false);
			
			failPanel.SetActive (true);
			
			// endAdStage lets the interstitial show only once per scene, not every frame.
			if(endAdStage == 1){
				endAdStage=  2;
				ConsoliAds.Instance.ShowAd(3);
			}
			
		}
        
        else if (isLevelCompleted)
        {
        	// Marks the loaded scene's level as done; for example, scene index 3 sets L3 to 1, and
        	// indexes outside 1 to 9 store nothing. The write repeats every frame in this state.
        	if(Application.loadedLevel == 1)
         {
         PlayerPrefs.SetInt("L1",1);
         }
        
        
       else if(Application.loadedLevel == 2)
        {
        PlayerPrefs.SetInt("L2",1); 
        }
        
        else if (Application.loadedLevel == 3)
        {
        PlayerPrefs.SetInt("L3",1); 
        }
        
        else if (Application.loadedLevel == 4)
        {
        PlayerPrefs.SetInt("L4",1); 
        }
        
        else if (Application.loadedLevel == 5)
        {
        PlayerPrefs.SetInt("L5",1); 
        }
        
        
       else if (Application.loadedLevel == 6)
        {
        PlayerPrefs.SetInt("L6",1); 
        }
       else if (Application.loadedLevel == 7)
        {
        PlayerPrefs.SetInt("L7",1); 
        }
        
        else if (Application.loadedLevel == 8)
        {
        PlayerPrefs.SetInt("L8",1); 
        }
        else if (Application.loadedLevel == 9)
        {
        PlayerPrefs.SetInt("L9",1); 
        }
        	
	 gamePanel.SetActive (false);
			
		completePanel.SetActive(true);

			// Shares endAdStage with the failure branch, so only one interstitial shows per scene
			// load.
			if(endAdStage == 1){
				endAdStage=  2;
				ConsoliAds.Instance.ShowAd(3);
			}

		}
		
		else if (isPause){
			Time.timeScale = 0;
			pausePanel.SetActive (true);
			gamePanel.SetActive(false);
						// Resume restores the volume from the Sound preference.
						AudioListener.volume = 0;
			
			ActionCam.SetActive(false);
		}
		
		
		
		// Hides the Next button on the last level.
		if(Application.loadedLevelName == "Level9")
		{
		next.SetActive(false);
		}
		else
		{
		next.SetActive(true);
		}
		
		// EnemyCounter sets LevelFinished as soon as the kill target is met, so running out of
		// time during its 2-second delay is not a loss.
		if(healthPower <= 0 || timecal <= 0){
			if (!LevelFinished){
				isGameOver = true;
                isLevelCompleted = false;
			}
		}
		
	}
	public void Pause(){
		isPause = true;
		
	}
	public void Resume(){
		ActionCam.SetActive (true);
		isPause = false;
		
		if(PlayerPrefs.GetInt ("Sound") == 0)
		{
			AudioListener.volume = 1;
		}
		else
		{
			AudioListener.volume = 0;
		}
	}
	
	
	public void Restart(){
		// timeScale is global and survives scene loads, so a pause would otherwise leave the
		// reloaded scene frozen.
		Time.timeScale = 1;		
		
		Application.LoadLevel(Application.loadedLevel);
	}
	public void Menu(){
		
		Time.timeScale = 1;		
		
		Application.LoadLevel("MainMenu");
	}
	
	
	public void Next(){
		Time.timeScale = 1;				
		// Relies on build index order.
		Application.LoadLevel (Application.loadedLevel + 1);
	}
	public void Yes(){
		Application.Quit ();
	}
	public void No(){
	}
	
}
