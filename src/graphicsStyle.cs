/*
 * Draws the in-race HUD and the pause, game-over and level-complete overlays with Unity's
 * immediate-mode GUI. A static string, gameMode, acts as a state machine: Start resets it to
 * "Idle", the pause button and Escape key switch between "Idle" and "Pause", and gameoverstatus,
 * scheduled from OnGUI once the player dies, switches it to "GameOver". "LevelComplete" is handled
 * as a fourth state. The screen reads static state from tallguyControls (isdead, startGame, score,
 * distance, stamina flags) and writes back only to score and the stamina counter. Every exit
 * button stores the score as "cash" in PlayerPrefs, resets the level keys and loads a scene, while
 * Update adjusts button rects for touch feedback.
 */
using UnityEngine;

public class graphicsStyle : MonoBehaviour
{

    /// <summary>
    /// Style for the menu buttons on the pause, game-over and level-complete screens.
    /// </summary>
    public GUIStyle menuStyle = new GUIStyle();
    /// <summary>
    /// Guards the 1000-point bonus on the final level-clear screen, so it is added once even though
    /// OnGUI runs several times per frame.
    /// </summary>
    bool scoreOnce;
    int cashDifference;
    Rect levelclearMenu;
    Rect levelclearRestart;
    public GUIStyle labels;
    public GUIStyle pauseStyle;
    public GUIStyle nextStyle;
    public GUIStyle resumeStyle;
    public GUIStyle newGameStyle;
    public GUIStyle retryStyle;
    public GUIStyle replayStyle;

    public Texture2D lapclearDialog;
    /// <summary>
    /// Static, so it keeps its value across scene loads. While true, the game-over screen shows one
    /// interstitial and then clears it. It is re-armed on game overs 1, 4, 7 and so on.
    /// </summary>
    public static bool gameOverAd = true;
    bool showPauseAd;
    bool showGameoverAd;
    bool showLevelcompleteAd;
    public Texture2D levelclearDialog;
    public Texture2D scoreDisplay,positionDisplay;
    public Texture2D lifeEndtexture,youloseTexture;
    /// <summary>
    /// Set in Start from the "KnockOutLevel" pref. It picks the opponent count, and on level
    /// complete it picks between the lap-clear dialog (4 or less) and the final dialog.
    /// </summary>
    int klevel =1;
    public Texture2D  pauseDialogue, scoreTexture, distanceTexture, overDialogue;
    public AudioClip clickSound;

    bool playonce;
    /// <summary>
    /// Allows one interstitial per pause. It is cleared when the ad is shown and set again on
    /// resume or when leaving the pause screen.
    /// </summary>
    bool pauseadd;
    Rect dpGrp, timePos, coinGPos;
    /// <summary>
    /// Public and static, so other scripts can read it. Update rebuilds it on every touch, but the
    /// pause button itself is drawn with pausePosBtn.
    /// </summary>
    public static Rect pausePos;
    Rect pausePosBtn;
    Rect grpRect, pauseDialoguePos;
    Rect resumePos, menuPos, pausenewGamePos, pausemenuPos, newGamePos;
    float w, h;
    public static string gameMode;
    public Texture2D staminaBar;
    /// <summary>
    /// Static count of game-over screens, kept across scene reloads. It drives the
    /// every-third-game-over ad cadence.
    /// </summary>
    public static int counterGameOver;
    bool levelCompleteAdd;
    Rect YesRec, NoRec;
    AudioClip click;
    /// <summary>
    /// Makes sure counterGameOver goes up only once per game-over screen. Because it is an instance
    /// field, a scene reload re-arms it.
    /// </summary>
    bool gameoverCounterOnce;
    int timeLeft;
    /// <summary>
    /// Denominator of the "position/total" text. Start sets it to 6 for level 1, down to 2 for
    /// level 5. Any other level keeps whatever value the field already holds.
    /// </summary>
    public int totalOpp;
    bool showBanner;
    /// <summary>
    /// Lets the game-over branch re-arm gameOverAd at most once per scene.
    /// </summary>
    bool showOnce;
    public Texture clockBG;
    public Texture clockFG;
    float clockFGMaxWidth;
    /// <summary>
    /// Stamina value used to scale the bar. It is copied from MAX_HEALTH whenever that differs from
    /// INITIAL_HEALTH.
    /// </summary>
    float currentHealth;
    /// <summary>
    /// Stamina bar geometry in pixels, derived from screen height in Start. OnGUI uses width as the
    /// bar's long side and height as its short side.
    /// </summary>
    int btnHealthX;
    int btnHealthY;
    int btnHealthWidth;
    int btnHealthHeight;
    float newBarWidth;
    /// <summary>
    /// Current stamina, shared statically. When it equals INITIAL_HEALTH the bar is drawn full, and
    /// when it is 0 or below no fill is drawn.
    /// </summary>
    public static float MAX_HEALTH;
    public static int INITIAL_HEALTH;
    /// <summary>
    /// Runs on each scene load, including the reloads triggered by the retry, new game, replay and
    /// next buttons. It resets per-scene flags and static state and computes every layout rect from
    /// the current screen size.
    /// </summary>
    void Start()
    {
       
 
        // Hides any banner left from the previous scene before the race starts.
        AdsManager.HideBanner();
        // Stops the OS loading spinner, which may still be running from the scene switch.
        Handheld.StopActivityIndicator();
        clockFGMaxWidth = clockFG.width;
        // With a 720-pixel-high screen this gives width 324, height 0.45*720*65/320 = 65.8,
        // truncated to 65, X 818 and Y 21. The 65/320 factor keeps the art's aspect ratio.
        btnHealthWidth = (int)(Screen.height * 0.45f);
        btnHealthHeight = (int)(0.45f * Screen.height * 65f / 320);
        btnHealthX = (int)(Screen.height * 1.1365f);
        btnHealthY = (int)(0.03f * Screen.height);
        // Starting value only. In the Idle branch, OnGUI overwrites it from MAX_HEALTH whenever
        // the bar is not full.
        currentHealth = 102f;
        showBanner = true;
        showPauseAd = false;
        showGameoverAd = false;
        showLevelcompleteAd = false;
        showOnce = true;
        pauseadd = true;
        scoreOnce = true;
        gameoverCounterOnce = true;
  
        // GetInt returns 0 for a missing key. Then none of the cases below match, totalOpp keeps
        // its current value, and klevel 0 counts as a lap-clear level later.
        klevel = PlayerPrefs.GetInt("KnockOutLevel");
        if (klevel == 1)
        {
            totalOpp = 6;
        }
        if (klevel == 2)
        {
            totalOpp = 5;
        }
        if (klevel == 3)
        {
            totalOpp = 4;
        }
        if (klevel == 4)
        {
            totalOpp = 3;
        }
        if (klevel == 5)
        {
            totalOpp = 2;
        }
        playonce = true;
        levelCompleteAdd = true;
        // adding sound
        if (PlayerPrefs.GetInt("SoundOff") == 0)
        {
            // A "SoundOff" value of 0 means sound is on. Any other value pauses this object's
            // AudioSource here and in every Update.
            audio.playOnAwake = true;
        }
        else
        {
            audio.Pause();
        }

        // Several exits (Next, level-complete Menu, retry) load a scene with timeScale still 0.
        // This reset is what unfreezes the reloaded scene.
        Time.timeScale = 1f;
        // gameMode is static and survives scene loads, so a reload would otherwise start in
        // GameOver or LevelComplete.
        gameMode = "Idle";
        // gui positions
        w = Screen.width;
        h = Screen.height;


       

        // With 1280x720 this is 720/24 = 30. The Idle HUD then overrides it every pass with 2.2%
        // of screen width.
        labels.fontSize = GetFontSize(24);
        YesRec = new Rect(Screen.width * 0.27f, Screen.height * 0.52f, Screen.width * 0.2f, Screen.width * 0.2f * 75f / 275f);
        NoRec = new Rect(Screen.width * 0.53f, Screen.height * 0.52f, Screen.width * 0.2f, Screen.width * 0.2f * 75f / 275f);
        // if game is paused - buttons
        dpGrp = new Rect(w * 0.02f, h * 0.02f, w * 0.5f, w * 0.5f);

        pausePos = new Rect(Screen.width * 0.78f, 10, Screen.width * 0.1f, Screen.width * 0.1f);
        // Square pause button in the top-right corner, 5% of screen width on each side. This is
        // the rect actually passed to GUI.Button.
        pausePosBtn = new Rect(Screen.width * 0.93f, Screen.height*0.04f, Screen.width * 0.05f, Screen.width * 0.05f);
        grpRect = new Rect(0f, 0f, w, h);
        pauseDialoguePos = new Rect(Screen.width * 0f, Screen.height * 0f, Screen.width * 1f, Screen.height * 1f);
        // Dialog buttons are 20% of screen width wide, and their height follows the 275x75 button
        // art. On a 1280-wide screen that is 256 x 69.8. Rects that share a position, such as
        // resumePos and the Next button, or pausenewGamePos and menuPos, are only drawn in
        // different modes.
        resumePos = new Rect(grpRect.width * 0.4f, grpRect.height * 0.45f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);
        pausenewGamePos = new Rect(grpRect.width * 0.4f, grpRect.height * 0.65f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);
        pausemenuPos = new Rect(grpRect.width * 0.4f, grpRect.height * 0.55f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);
        menuPos = new Rect(grpRect.width * 0.4f, grpRect.height * 0.65f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);
        newGamePos = new Rect(grpRect.width * 0.4f, grpRect.height * 0.55f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);
        // The final level-clear screen puts its two buttons side by side, restart at 45% and menu
        // at 68% of the width.
        levelclearRestart = new Rect(grpRect.width * 0.45f, grpRect.height * 0.65f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);
        levelclearMenu = new Rect(grpRect.width * 0.68f, grpRect.height * 0.65f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);

        // AudioListener.volume is global, so this mutes or unmutes every source in the scene. The
        // pause and game-over paths change it later.
        if (PlayerPrefs.GetInt("SoundOff") == 0)
        {
            AudioListener.volume = 1f;
        }
        else
        {
            AudioListener.volume = 0f;
        }
            if (PlayerPrefs.GetInt("SoundOff") == 0)
            {
                audio.enabled = true;
            }
            else
            {
                audio.enabled = false;
            }

    }



    /// <summary>
    /// Unity calls this several times per frame (layout and repaint events). That is why ads,
    /// counters and the level bonus are guarded by one-shot flags.
    /// </summary>
    void OnGUI()
    {

        // Every GUI pass while dead schedules gameoverstatus two seconds later. The delay lets the
        // death play out before the overlay, and repeated calls only set the same state again.
        if (tallguyControls.isdead)
        {
            Invoke("gameoverstatus", 2.0f);
        }
        switch (gameMode)
        {

            case "Idle":

                // The HUD is drawn only after the race has started and while the player is alive.
                // Otherwise Idle draws nothing.
                if (!tallguyControls.isdead && tallguyControls.startGame)
                {
                    // The empty-stamina flag is handled once and cleared whether or not a refill
                    // is bought. A refill needs at least 1000 points and a zero stamina counter: a
                    // score of 1500 becomes 500, and stamina is restored to INITIAL_HEALTH.
                    if (tallguyControls.emptyStamina)
                    {
                        tallguyControls.emptyStamina = false;
                        if (tallguyControls.score >= 1000 && tallguyControls.staminaBarCounter == 0)
                        {
                            graphicsStyle.MAX_HEALTH = graphicsStyle.INITIAL_HEALTH;
                            tallguyControls.staminaBarCounter = graphicsStyle.INITIAL_HEALTH;
                            tallguyControls.score -= 1000;
                        }

                    }


                    // A full bar is btnHealthWidth/1.39 pixels long. Otherwise the length is
                    // proportional to stamina. For example, with INITIAL_HEALTH 100, MAX_HEALTH 50
                    // and width 324, it is 0.5*324/1.39 ≈ 116.5. The float currentHealth keeps the
                    // division from truncating.
                    if (graphicsStyle.MAX_HEALTH == graphicsStyle.INITIAL_HEALTH)
                        newBarWidth = btnHealthWidth / 1.39f;
                    else
                    {
                        currentHealth = graphicsStyle.MAX_HEALTH;
                        newBarWidth = (currentHealth / graphicsStyle.INITIAL_HEALTH) * btnHealthWidth / 1.39f;
                    }
                    // The group's width and height are swapped, so the staminaBar background
                    // stands upright at the left edge, 27% down the screen.
                    GUI.BeginGroup(new Rect(Screen.width*0.01f, Screen.height*0.27f, btnHealthHeight, btnHealthWidth), staminaBar);
             
                    // The negative height makes the fill extend upward from 83% down the group, so
                    // it shrinks toward the bottom as stamina drops. Nothing is drawn at zero
                    // stamina.
                    if (graphicsStyle.MAX_HEALTH>0)
                        GUI.DrawTexture(new Rect(btnHealthHeight * 0.3f, btnHealthWidth * 0.83f, btnHealthHeight * 0.4f, -(newBarWidth)), clockFG);

                    GUI.EndGroup();
                   
                    // Score and distance panels in the top-left. Their height follows the 215x55
                    // art.
                    GUI.BeginGroup(new Rect(0, 0, Screen.width, Screen.height));
                    GUI.DrawTexture(new Rect(Screen.width * 0f, Screen.height * 0.03f, Screen.width * 0.15f, Screen.width * 0.15f * 55f / 215f), scoreTexture);
                    GUI.DrawTexture(new Rect(Screen.width * 0f, Screen.height * 0.11f, Screen.width * 0.15f, Screen.width * 0.15f * 55f / 215f), distanceTexture);
                    labels.fontSize = System.Convert.ToInt32(Screen.width * 0.022f);
                   
                    
                    // Pausing shows at most one AdMob interstitial per pause, freezes time and
                    // mutes audio. It mutes only if sound is enabled, so resume restores volume
                    // only in that case.
                    if (GUI.Button(pausePosBtn, string.Empty, pauseStyle))
                    {
                        audio.PlayOneShot(clickSound);
                        if (pauseadd)
                        {
                            print("paused ads");
                            AdsManager.ShowAdmobInterstitial();
                            pauseadd = false;
                        }
                        Time.timeScale = 0f;
                        gameMode = "Pause";
                        if (PlayerPrefs.GetInt("SoundOff") == 0)
                        {
                            AudioListener.volume = 0f;
                        }

                    }

                    // Distance is truncated to whole units for display.
                    int distance = (int)tallguyControls.distance;
                    GUI.Label(new Rect(Screen.width * 0.02f, Screen.height * 0.125f, Screen.width * 0.05f, Screen.width * 0.05f), distance.ToString(), labels);


                    GUI.Label(new Rect(Screen.width * 0.02f, Screen.height * 0.045f, Screen.width * 0.05f, Screen.width * 0.05f), tallguyControls.score.ToString(), labels);
                    GUI.EndGroup();

                }

                break;
            // Time is re-frozen on every pass while paused. This keeps it at 0 even if something
            // else changes timeScale.
            case "Pause":
                showPauseAd = false;
                Time.timeScale = 0f;
                GUI.BeginGroup(grpRect);
                GUI.DrawTexture(pauseDialoguePos, pauseDialogue);
                // Resume unfreezes time, re-arms the pause ad and restores volume if sound is on.
                if (GUI.Button(resumePos, string.Empty, resumeStyle))
                {
                    audio.PlayOneShot(clickSound);
                    showPauseAd = false;
                    gameMode = "Idle";
                    Time.timeScale = 1f;
                    pauseadd = true;
                    if (PlayerPrefs.GetInt("SoundOff") == 0)
                    {
                        AudioListener.volume = 1f;
                    }

                }
                // Leaving to the menu saves the score as cash and resets "KnockOutLevel" to 1 and
                // "score" to 0. The lines after LoadLevel still run, because the new scene loads
                // later in the frame.
                if (GUI.Button(pausemenuPos, string.Empty, menuStyle))
                {
                    audio.PlayOneShot(clickSound);
                    PlayerPrefs.SetInt("cash", tallguyControls.score);
                    PlayerPrefs.Save();
                    showPauseAd = false;
                    pauseadd = true;
                    PlayerPrefs.SetInt("KnockOutLevel", 1);
                    PlayerPrefs.SetInt("score", 0);
                    bikeSelection.backToMode = false;
                    Application.LoadLevel("mainMenu3");
                    Time.timeScale = 1f;
                    if (PlayerPrefs.GetInt("SoundOff") == 0)
                    {
                    AudioListener.volume = 1f;
                }
                }
                // New game reloads the current scene and resets progress to level 1. The new
                // scene's Start recomputes everything.
                if (GUI.Button(pausenewGamePos, string.Empty, newGameStyle))
                {
                    audio.PlayOneShot(clickSound);
                    showPauseAd = false;
                    pauseadd = true;
                    
                        PlayerPrefs.SetInt("cash", tallguyControls.score);
                        PlayerPrefs.Save();
                        Application.LoadLevel(Application.loadedLevel);
                    PlayerPrefs.SetInt("score", 0);
                    PlayerPrefs.SetInt("KnockOutLevel", 1);
                    
                    Time.timeScale = 1f;
                    if (PlayerPrefs.GetInt("SoundOff") == 0)
                    {
                        AudioListener.volume = 1f;
                    }
                }
                GUI.EndGroup();


                break;
            // Game-over screen. It is entered through gameoverstatus, which runs two seconds after
            // isdead is set.
            case "GameOver":

                labels.normal.textColor = new Color(200f / 255f, 230f / 255f, 1f, 1f);

                showGameoverAd = true;
                if (showBanner)
                {
                    showBanner = false;
                }
                // Because the counter is static and this flag is per scene, the counter counts
                // game-over screens across scene reloads.
                if (gameoverCounterOnce)
                {
                    counterGameOver++;
                    gameoverCounterOnce = false;
                }
                // The ad is re-armed when counterGameOver is 1, 4, 7 and so on. Game overs 2 and 3
                // find gameOverAd already cleared and show no ad.
                if ((counterGameOver % 3 == 1) && showOnce)
                {
                    gameOverAd = true;
                    showOnce = false;

                }
                if (gameOverAd)
                {

                    print("gameover ads");
                    AdsManager.ShowUnityInterstitial();
                    gameOverAd = false;


                }
                // The race's AudioSource is disabled only when sound was on. gameoverstatus has
                // already muted the listener globally.
                Time.timeScale = 0f;
                if (PlayerPrefs.GetInt("SoundOff") == 0)
                {
                    audio.enabled = false;
                }
                GUI.BeginGroup(grpRect);
                GUI.DrawTexture(pauseDialoguePos, overDialogue);
                // carCrash and lost each add their own heading, so both draw if both are set.
                if (tallguyControls.carCrash)
                    GUI.DrawTexture(new Rect((Screen.width-(Screen.width*0.27f))/2f, (Screen.height-(Screen.width*0.7f*226f/512f))/2f, Screen.width*0.3f, Screen.width * 0.3f * 20f / 256f),lifeEndtexture);

                if (tallguyControls.lost)
                {
                    GUI.DrawTexture(new Rect((Screen.width-(Screen.width*0.18f))/2f, (Screen.height-(Screen.width*0.7f*226f/512f))/2f, Screen.width*0.2f, Screen.width * 0.2f * 27f / 187f), youloseTexture);
                }
                    GUI.DrawTexture(new Rect(Screen.width * 0.27f, Screen.height * 0.405f, Screen.width * 0.07f, Screen.width * 0.07f * 45f / 57f), scoreDisplay);
                GUI.Label(new Rect(Screen.width * 0.36f,Screen.height * 0.4f,Screen.width*0.1f,Screen.width*0.1f), tallguyControls.score.ToString(), labels);
                    // Position text is filled only in "heavyBike" scenes, from the "Player"
                    // object's Common.position, for example "3/6". Elsewhere it stays null.
                    string positionText = null;
                    if (Application.loadedLevelName.Contains("heavyBike"))
                    {
                        positionText = GameObject.Find("Player").GetComponent<Common>().position + "/" + totalOpp;

                    }
                    labels.fontSize = System.Convert.ToInt32(Screen.width * 0.03f);

                GUI.DrawTexture(new Rect(Screen.width * 0.56f, Screen.height * 0.4f, Screen.width*0.08f, Screen.width * 0.08f * 30f / 57f), positionDisplay);
                GUI.Label(new Rect(Screen.width * 0.66f,Screen.height * 0.4f,Screen.width*0.1f,Screen.width*0.1f), positionText, labels);    
                // Same reset as the pause menu button, plus zeroing the "cashDifference" pref.
                if(GUI.Button(menuPos,string.Empty,menuStyle))
                {
                    audio.PlayOneShot(clickSound);
                              
                    showGameoverAd = false;
                   
                    PlayerPrefs.SetInt("cash", tallguyControls.score);
                    PlayerPrefs.Save();
                    PlayerPrefs.SetInt("KnockOutLevel", 1);
                    PlayerPrefs.SetInt("score", 0);
                    PlayerPrefs.SetInt("cashDifference", 0);
                    bikeSelection.backToMode = false;
                    Application.LoadLevel("mainMenu3");

                    if (PlayerPrefs.GetInt("SoundOff") == 0)
                    {
                           AudioListener.volume = 1f;
                    }
                }
                // Retry reloads the current scene at level 1. timeScale is not reset here, so the
                // reloaded scene relies on Start to unfreeze time.
                if (GUI.Button(newGamePos, string.Empty, retryStyle))
                {
                    showGameoverAd = false;
                    audio.PlayOneShot(clickSound);
                    PlayerPrefs.SetInt("cash", tallguyControls.score);
                    PlayerPrefs.Save();
                    
                    
                    PlayerPrefs.SetInt("KnockOutLevel", 1);
                    PlayerPrefs.SetInt("score", 0);
                    Application.LoadLevel(Application.loadedLevel);
                    

                    if (PlayerPrefs.GetInt("SoundOff") == 0)
                    {
                        AudioListener.volume = 1f;
                    }
                }
                GUI.EndGroup();
                break;
                
            // Freezes time and mutes if sound is on. The Unity interstitial shows once per scene
            // via levelCompleteAdd.
            case "LevelComplete":
                labels.normal.textColor = new Color(200f / 255f, 230f / 255f, 1f, 1f);
                showLevelcompleteAd = true;
                Time.timeScale = 0.0f;
                if (levelCompleteAdd)
                {
                    print("LevelComplete ads");
                    AdsManager.ShowUnityInterstitial();
                    levelCompleteAdd = false;
                }
                if (PlayerPrefs.GetInt("SoundOff") == 0)
                {
                    AudioListener.volume = 0f;
                }
                GUI.BeginGroup(grpRect);
                // Levels up to 4 get the lap-clear dialog with Next, Replay and Menu. Higher
                // levels get the final level-clear dialog, which awards a one-time bonus.
                if (klevel <= 4)
                {
                    GUI.DrawTexture(pauseDialoguePos, lapclearDialog);
                    GUI.DrawTexture(new Rect(Screen.width * 0.27f, Screen.height * 0.405f, Screen.width * 0.07f, Screen.width * 0.07f * 45f / 57f), scoreDisplay);
                    GUI.Label(new Rect(Screen.width * 0.36f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.width * 0.1f), tallguyControls.score.ToString(), labels);
                    string s = null;
                    // The player object is found by name, and the name depends on the scene:
                    // "scene" levels and "heavyBike" levels use different objects. In any other
                    // scene s stays null.
                    if (Application.loadedLevelName.Contains("scene"))
                    {
                        GameObject playerGO = GameObject.Find("Fatguy-on-harley_animated-FBX 1");
                        s = playerGO.GetComponent<Common>().position + "/" + totalOpp;
                    }
                    else
                        if (Application.loadedLevelName.Contains("heavyBike"))
                        {
                            GameObject playerGO = GameObject.Find("Player");
                            s = playerGO.GetComponent<Common>().position + "/" + totalOpp;
                        }

                    labels.fontSize = System.Convert.ToInt32(Screen.width * 0.03f);
                    GUI.DrawTexture(new Rect(Screen.width * 0.56f, Screen.height * 0.4f, Screen.width * 0.08f, Screen.width * 0.08f * 30f / 57f), positionDisplay);
                    GUI.Label(new Rect(Screen.width * 0.66f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.width * 0.1f), s, labels);

                    if (GUI.Button(pausemenuPos, string.Empty, menuStyle))
                    {
                        showLevelcompleteAd = false;
                       
                        audio.PlayOneShot(clickSound);

                        PlayerPrefs.SetInt("cash", tallguyControls.score);
                        PlayerPrefs.Save();

                        PlayerPrefs.SetInt("score", 0);

                        //load main menu
                        Time.timeScale = 0f;
                        PlayerPrefs.SetInt("KnockOutLevel", 1);
                        bikeSelection.backToMode = false;
                        Application.LoadLevel("mainMenu3");

                        if (PlayerPrefs.GetInt("SoundOff") == 0)
                        {
                            AudioListener.volume = 1f;
                        }
                    }
                   
                    if (GUI.Button(pausenewGamePos, string.Empty, replayStyle))
                    {
                        audio.PlayOneShot(clickSound);
                     
                        showLevelcompleteAd = false;
                        PlayerPrefs.SetInt("cash", tallguyControls.score);
                        PlayerPrefs.Save();

                        PlayerPrefs.SetInt("KnockOutLevel", 1);
                        PlayerPrefs.SetInt("score", 0);
                        Application.LoadLevel(Application.loadedLevel);
                        Time.timeScale = 1f;
                        if (PlayerPrefs.GetInt("SoundOff") == 0)
                        {
                            AudioListener.volume = 1f;
                        }
                    }
                    // Next stores cash and writes klevel+1 to "KnockOutLevel" before the deferred
                    // reload. The reloaded scene's Start then reads the higher level and sets
                    // fewer opponents, and it also resets timeScale, which is set to 0 here.
                    if (GUI.Button(resumePos, string.Empty, nextStyle))
                    {
                        showLevelcompleteAd = false;
                        audio.PlayOneShot(clickSound);
                     
                        PlayerPrefs.SetInt("cash", tallguyControls.score);
                        Time.timeScale = 0f;
                        Application.LoadLevel(Application.loadedLevel);
                        PlayerPrefs.SetInt("KnockOutLevel", klevel + 1);
                        if (PlayerPrefs.GetInt("SoundOff") == 0)
                        {
                            AudioListener.volume = 1f;
                        }
                    }
                }

                else
                {
                
                    // Final level-clear layout, with score and position drawn lower on the screen
                    // than in the lap-clear dialog.
                    GUI.DrawTexture(pauseDialoguePos, levelclearDialog);
                    GUI.DrawTexture(new Rect(Screen.width * 0.27f, Screen.height * 0.55f, Screen.width * 0.07f, Screen.width * 0.07f * 45f / 57f), scoreDisplay);
                    GUI.Label(new Rect(Screen.width * 0.36f, Screen.height * 0.565f, Screen.width * 0.1f, Screen.width * 0.1f), tallguyControls.score.ToString(), labels);
                    string s = null;
                    if (Application.loadedLevelName.Contains("scene"))
                    {
                        GameObject playerGO = GameObject.Find("Fatguy-on-harley_animated-FBX 1");
                        s = playerGO.GetComponent<Common>().position + "/" + totalOpp;
                    }
                    else
                        if (Application.loadedLevelName.Contains("heavyBike"))
                        {
                            GameObject playerGO = GameObject.Find("Player");
                            s = playerGO.GetComponent<Common>().position + "/" + totalOpp;
                        }

                    labels.fontSize = System.Convert.ToInt32(Screen.width * 0.03f);
                    GUI.DrawTexture(new Rect(Screen.width * 0.56f, Screen.height * 0.54f, Screen.width * 0.1f, Screen.width * 0.1f * 30f / 57f), positionDisplay);
                    GUI.Label(new Rect(Screen.width * 0.68f, Screen.height * 0.565f, Screen.width * 0.1f, Screen.width * 0.1f), s, labels);
                    Time.timeScale = 0f;
                    // Adds the final-level bonus once per scene. For example, a score of 2300
                    // becomes 3300, which the score label shows from the next pass.
                    if (scoreOnce)
                    {
                        tallguyControls.score += 1000;
                        scoreOnce = false;
                    }

                    // Menu saves the bonus-inclusive score as cash and resets progress to level 1.
                    if (GUI.Button(levelclearMenu, string.Empty, menuStyle))
                    {
                        audio.PlayOneShot(clickSound);
                        
                        showLevelcompleteAd = false;
                        PlayerPrefs.SetInt("cash", tallguyControls.score);
                        PlayerPrefs.Save();
                        PlayerPrefs.SetInt("score", 0);

                        Time.timeScale = 0f;
                        PlayerPrefs.SetInt("KnockOutLevel", 1);
                        bikeSelection.backToMode = false;
                        Application.LoadLevel("mainMenu3");
                        if (PlayerPrefs.GetInt("SoundOff") == 0)
                        {
                            AudioListener.volume = 1f;
                        }
                    }
                    // Restart replays from level 1 in the current scene.
                    if (GUI.Button(levelclearRestart, string.Empty, replayStyle))
                    {
                        audio.PlayOneShot(clickSound);
                   
                        showLevelcompleteAd = false;
                        PlayerPrefs.SetInt("cash", tallguyControls.score);
                        PlayerPrefs.Save();
                        PlayerPrefs.SetInt("KnockOutLevel", 1);
                        PlayerPrefs.SetInt("score", 0);
                        Application.LoadLevel(Application.loadedLevel);
                        Time.timeScale = 1f;
                        if (PlayerPrefs.GetInt("SoundOff") == 0)
                        {
                            AudioListener.volume = 1f;
                        }
                    }
                }
                GUI.EndGroup();
                break;
            // Any unrecognised mode string falls back to Idle on the next pass.
            default:
                gameMode = "Idle";
                break;
        }// end switch case

    }
    /// <summary>
    /// Runs every frame. For each touch it flips the y axis, because touch origin is bottom-left
    /// and GUI origin is top-left. A held touch inside levelclearMenu, levelclearRestart,
    /// newGamePos or pausePos enlarges that rect slightly as press feedback. resumePos,
    /// pausemenuPos, pausenewGamePos and menuPos get the same rect either way. With several
    /// touches, the last one processed decides each rect.
    /// </summary>
    void Update()
    {
        foreach (Touch touch in Input.touches)
        {
            if ((touch.phase != TouchPhase.Canceled) && (touch.phase != TouchPhase.Ended))
            {
                Vector2 tapPos = new Vector2(touch.position.x, Screen.height - touch.position.y);
                if (resumePos.Contains(tapPos))
                {
                    resumePos = new Rect(grpRect.width * 0.4f, grpRect.height * 0.45f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);
                }
                else
                {
                    resumePos = new Rect(grpRect.width * 0.4f, grpRect.height * 0.45f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);
                }
                if (pausemenuPos.Contains(tapPos))
                {
                    pausemenuPos = new Rect(grpRect.width * 0.4f, grpRect.height * 0.55f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);
                }
                else
                {
                    pausemenuPos = new Rect(grpRect.width * 0.4f, grpRect.height * 0.55f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);
                }
                if (levelclearMenu.Contains(tapPos))
                {
                    // Pressed size: 2% wider and shifted 1% up and left, so it grows around
                    // roughly the same centre.
                    levelclearMenu = new Rect(grpRect.width * 0.67f, grpRect.height * 0.64f, grpRect.width * 0.22f, grpRect.width * 0.22f * 75f / 275f);
                }
                else
                {
                    levelclearMenu = new Rect(grpRect.width * 0.68f, grpRect.height * 0.65f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);
                }
                if (pausenewGamePos.Contains(tapPos))
                {
                    pausenewGamePos = new Rect(grpRect.width * 0.4f, grpRect.height * 0.65f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);
                }
                else
                {
                    pausenewGamePos = new Rect(grpRect.width * 0.4f, grpRect.height * 0.65f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);
                }
                if (levelclearRestart.Contains(tapPos))
                {
                    levelclearRestart = new Rect(grpRect.width * 0.44f, grpRect.height * 0.64f, grpRect.width * 0.22f, grpRect.width * 0.22f * 75f / 275f);
                }
                else
                {
                    levelclearRestart = new Rect(grpRect.width * 0.45f, grpRect.height * 0.65f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);
                }
                if (menuPos.Contains(tapPos))
                {
                    menuPos = new Rect(grpRect.width * 0.4f, grpRect.height * 0.65f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);
                }
                else
                {
                    menuPos = new Rect(grpRect.width * 0.4f, grpRect.height * 0.65f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);
                }
                if (newGamePos.Contains(tapPos))
                {
                    newGamePos = new Rect(grpRect.width * 0.39f, grpRect.height * 0.54f, grpRect.width * 0.22f, grpRect.width * 0.22f * 75f / 275f);
                }
                else
                {
                    newGamePos = new Rect(grpRect.width * 0.4f, grpRect.height * 0.55f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);
                }
                if (pausePos.Contains(tapPos))
                {
                    pausePos = new Rect(Screen.width * 0.86f, 9, Screen.width * 0.12f, Screen.width * 0.12f);
                }
                else
                {
                    pausePos = new Rect(Screen.width * 0.87f, 10, Screen.width * 0.1f, Screen.width * 0.1f);
                }

            }
            else
            {
                pausenewGamePos = new Rect(grpRect.width * 0.4f, grpRect.height * 0.65f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);
                levelclearRestart = new Rect(grpRect.width * 0.45f, grpRect.height * 0.65f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);
                levelclearMenu = new Rect(grpRect.width * 0.68f, grpRect.height * 0.65f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);
                menuPos = new Rect(grpRect.width * 0.4f, grpRect.height * 0.65f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);
                newGamePos = new Rect(grpRect.width * 0.4f, grpRect.height * 0.55f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);
                resumePos = new Rect(grpRect.width * 0.4f, grpRect.height * 0.45f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);
                pausemenuPos = new Rect(grpRect.width * 0.4f, grpRect.height * 0.55f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);
                pausePos = new Rect(Screen.width * 0.87f, 10, Screen.width * 0.1f, Screen.width * 0.1f);
            }

        }

        // With sound off, the AudioSource is paused every frame, so playback started elsewhere
        // cannot continue.
        if (PlayerPrefs.GetInt("SoundOff") == 0)
        {

        }
        else
        {
            audio.Pause();
        }
        // Escape, which is also the Android back button, toggles between Idle and Pause once the
        // race has started, but never after death. Unlike the on-screen pause button, this path
        // only logs and clears pauseadd; it does not call the ad manager.
        if (!tallguyControls.isdead)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                audio.PlayOneShot(clickSound);
                if (tallguyControls.startGame)
                {
                    // if game is idle and Esc key pressed then pause game

                    if (gameMode == "Idle")
                    {

                        Time.timeScale = 0f;
                        gameMode = "Pause";
                        if (pauseadd)
                        {

                            print("pause ads");
                            pauseadd = false;


                        }


                        if (PlayerPrefs.GetInt("SoundOff") == 0)
                        {
                            AudioListener.volume = 0f;
                        }
                    }// else if game is paused and Esc key pressed then just start game
                    else
                        if (gameMode.Equals("Pause"))
                        {
                            gameMode = "Idle";
                            Time.timeScale = 1f;
                            if (PlayerPrefs.GetInt("SoundOff") == 0)
                            {
                                AudioListener.volume = 1f;
                            }
                            pauseadd = true;
                        }
                }
            }
        }
    }

    /// <summary>
    /// Integer division on the smaller screen side. For example, min(1280, 720)/24 gives 30. A
    /// ratio of 0 throws DivideByZeroException.
    /// </summary>
    int GetFontSize(int Ratio)
    {
        return Mathf.Min(Screen.width, Screen.height) / Ratio;
    }
    /// <summary>
    /// Invoked from OnGUI two seconds after death. It mutes all audio regardless of the sound
    /// setting, switches to GameOver and freezes time.
    /// </summary>
    void gameoverstatus()
    {
        AudioListener.volume = 0f;
        gameMode = "GameOver";
        Time.timeScale = 0f;

    }
}
