/*
 * Draws the in-game HUD and the pause, game-over and level-complete overlays with Unity's
 * immediate-mode GUI, and turns the player's button taps into scene reloads, main-menu loads and
 * saved preferences. The static gameMode string picks which overlay OnGUI draws. OnGUI and Update
 * move it between Idle and Pause, and the death flag read from PlayerControl leads to GameOver
 * through a delayed gameoverstatus call. Start must run first, since it builds every button
 * rectangle, the stamina-bar sizes and the level's opponent count that the other methods read.
 * Each button that leaves or reloads the scene copies the score into the saved cash first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// this code is established for gui menu items styles
public class styleGui : MonoBehaviour
{
	// global Declare variables
	private bool playonce;
	/// <summary>
	/// True while the next press of the on-screen pause button may show an interstitial. Pressing
	/// it clears the flag, and Resume, Menu and New Game set it again.
	/// </summary>
	private bool pauseadd;

	public AudioClip clickSound;

	/// <summary>
	/// Guards the one-time 1000-point bonus on the final level's clear screen, since OnGUI runs
	/// several times per frame while that screen is up.
	/// </summary>
	private bool scoreOnce;

	public GUIStyle pauseStyle;
	public GUIStyle nextStyle;
	public GUIStyle resumeStyle;
	public GUIStyle newGameStyle;
	public GUIStyle menuStyle = new GUIStyle();
	public GUIStyle retryStyle;
	public GUIStyle labels;
	public GUIStyle replayStyle;

	public Texture2D pauseDialogue;
	public Texture2D lapclearDialog;
	public Texture2D overDialogue;
	public Texture2D scoreTexture;
	public Texture2D distanceTexture;
	public Texture2D staminaBar;
	public Texture2D lifeEndtexture;
	public Texture2D youloseTexture;
	public Texture2D levelclearDialog;
	public Texture2D scoreDisplay;
	public Texture2D positionDisplay;
	/// <summary>
	/// These two rects place the final-level screen's Replay and Menu buttons side by side on one
	/// row; Update widens them a little while a touch rests on them.
	/// </summary>
	private Rect levelclearMenu;
	private Rect levelclearRestart;
	private Rect pausePosBtn;
	private Rect pauseaddbuttonRect;
	private Rect smallerRect;
	private Rect biggerRect;

	private Rect dpGrp;
	/// <summary>
	/// Public static, so one value is shared by every instance. Update resizes it while touched,
	/// whereas the pause button OnGUI draws uses pausePosBtn.
	/// </summary>
	public static Rect pausePos;

	private Rect grpRect;
	private Rect pauseDialoguePos;
	private Rect resumePos;
	private Rect menuPos;
	private Rect pausenewGamePos;
	private Rect pausemenuPos;
	private Rect newGamePos;

	/// <summary>
	/// Holds Idle, Pause, GameOver or LevelComplete for OnGUI's switch, and any other value is
	/// turned into Idle on the next OnGUI call. Being static, it outlives a scene reload until
	/// Start sets it to Idle again.
	/// </summary>
	public static string gameMode; // global variable for game control

	private bool showBanner;
	private bool showOnce;
	private bool levelCompleteAdd;
	private bool gameoverCounterOnce;
	/// <summary>
	/// Static count of game-over screens reached. It is only ever increased in this class, so it
	/// keeps counting across reloads and drives the every-third-time ad choice.
	/// </summary>
	public static int counterGameOver;
	public int totalOpp;
	/// <summary>
	/// Overwritten in Start by the KnockOutLevel preference before any other method reads it.
	/// </summary>
	private int klevel = 1;
	/// <summary>
	/// Starts true, so the first game-over screen of the run shows an interstitial even before the
	/// modulo check arms it.
	/// </summary>
	public static bool gameOverAd = true;

	private bool showPauseAd;
	private bool showGameoverAd;
	private bool showLevelcompleteAd;

	private float clockFGMaxWidth;

	public Texture clockBG;
	public Texture clockFG;
	private float currentHealth;
	private int btnHealthX;
	private int btnHealthY;
	private int btnHealthWidth;
	private int btnHealthHeight;
	/// <summary>
	/// Height in pixels of the filled part of the stamina bar, recomputed on every Idle OnGUI call.
	/// </summary>
	private float newBarWidth;

	/// <summary>
	/// Current stamina, compared with INITIAL_HEALTH to size the bar. Neither static is set by
	/// Start.
	/// </summary>
	public static float MAX_HEALTH;
	public static int INITIAL_HEALTH;

	public static float deltaTime;
	private static float lastframetime;
	private static Dictionary<string, int> ac;

	/// <summary>
	/// Runs once before the first OnGUI or Update. It hides the banner, sizes the stamina bar from
	/// Screen.height and builds every button rectangle from the screen size at that moment, so a
	/// later resolution change is not picked up.
	/// </summary>
	void Start()
	{
		AdsManager.HideBanner();

		clockFGMaxWidth = clockFG.width;

		// With Screen.height 720 this gives a width of 324, a height of 720*0.45*65/320 = 65.8
		// cast to 65, X 818 and Y 21. The bar group later swaps width and height, so it stands 324
		// tall and 65 wide.
		btnHealthWidth = (int)(Screen.height * 0.45f);
		btnHealthHeight = (int)(Screen.height * 0.45f * 65f / 320f);
		btnHealthX = (int)(Screen.height * 1.1365f);
		btnHealthY = (int)(Screen.height * 0.03f);

		// Overwritten with MAX_HEALTH in OnGUI whenever stamina differs from its initial value.
		currentHealth = 102f;

		showBanner = true;
		showPauseAd = false;
		showGameoverAd = false;
		showLevelcompleteAd = false;

		pauseadd = true;
		scoreOnce = true;
		showOnce = true;

		lastframetime = Time.realtimeSinceStartup;

		// PlayerPrefs.GetInt returns 0 for a missing key. For 0, or for any value above 5, no
		// branch matches and totalOpp keeps its Inspector value. Levels 1 to 5 give 6 down to 2
		// opponents, that is 7 minus the level.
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
		gameoverCounterOnce = true;
		levelCompleteAdd = true;

		// A SoundOff value of 0 means sound is on. Any other value pauses this object's
		// AudioSource here and, further down, mutes the listener and disables the source.
		if (PlayerPrefs.GetInt("SoundOff") == 0)
		{
			audio.playOnAwake = true;
		}
		else
		{
			audio.Pause();
		}

		// Clears the zero time scale that the overlays leave behind, since several of their
		// buttons reload the scene with time still stopped.
		Time.timeScale = 1f;
		gameMode = "Idle";

		dpGrp = new Rect(Screen.width * 0.02f, Screen.height * 0.02f, Screen.width * 0.5f, Screen.width * 0.5f);
		pausePos = new Rect(Screen.width * 0.78f, 10f, Screen.width * 0.1f, Screen.width * 0.1f);
		// This is the pause button OnGUI actually draws: a square 5% of the width, near the
		// top-right corner.
		pausePosBtn = new Rect(Screen.width * 0.93f, Screen.height * 0.04f, Screen.width * 0.05f, Screen.width * 0.05f);

		grpRect = new Rect(0f, 0f, Screen.width, Screen.height);
		pauseDialoguePos = new Rect(0f, 0f, Screen.width, Screen.height);
		// Dialog buttons are 20% of the screen width wide with a 275:75 aspect. At 1280x720 that
		// is 256 by about 69.8 pixels, starting at x 512 and stacked at 45%, 55% and 65% of the
		// height.
		resumePos = new Rect(grpRect.width * 0.4f, grpRect.height * 0.45f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);
		pausenewGamePos = new Rect(grpRect.width * 0.4f, grpRect.height * 0.55f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);
		pausemenuPos = new Rect(grpRect.width * 0.4f, grpRect.height * 0.65f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);

		//levelcomplete positions
		menuPos = new Rect(grpRect.width * 0.4f, grpRect.height * 0.65f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);
		// The game-over buttons reuse the same spots as the pause menu's New Game and Menu
		// buttons.
		newGamePos = new Rect(grpRect.width * 0.4f, grpRect.height * 0.55f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);
		// The final-level screen places Replay and Menu side by side on one row instead of
		// stacking them.
		levelclearRestart = new Rect(grpRect.width * 0.45f, grpRect.height * 0.65f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);
		levelclearMenu = new Rect(grpRect.width * 0.68f, grpRect.height * 0.65f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);

		//call if sound off
		if (PlayerPrefs.GetInt("SoundOff") == 0)
		{
			AudioListener.volume = 1f;
		}
		else
		{
			AudioListener.volume = 0f;
		}
		//call if music is off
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
	/// Unity calls this several times per frame, once per GUI event, so the one-shot actions below
	/// (ads, the game-over counter, the bonus) each sit behind a flag.
	/// </summary>
	void OnGUI()
	{
		// Each call while the player is dead schedules another gameoverstatus two seconds later.
		// The overlay switches only when the first of these runs, and the later ones set the same
		// state again.
		if (PlayerControl.isdead)
		{
			Invoke("gameoverstatus", 2.0f);
		}
		switch (gameMode)
		{
			case "Idle":
				// The HUD draws only once the game has started and the player is alive. At any
				// other Idle moment nothing is drawn.
				if (PlayerControl.isdead != true && PlayerControl.startGame == true)
				{
					// The emptied-stamina flag is always cleared here, but a refill happens only
					// when the counter is 0 and 1000 points can be paid. A score of 1500 drops to
					// 500 and stamina returns to INITIAL_HEALTH; with 900 only the flag is
					// cleared.
					if (PlayerControl.emptyStamina)
					{
						PlayerControl.emptyStamina = false;
						if (PlayerControl.score >= 1000 && PlayerControl.staminaBarCounter == 0)
						{
							PlayerControl.emptyStamina = false;
							MAX_HEALTH = INITIAL_HEALTH;
							PlayerControl.staminaBarCounter = INITIAL_HEALTH;
							PlayerControl.score -= 1000;
						}
					}

					// At full stamina the bar uses its whole length of btnHealthWidth / 1.39.
					// Otherwise it scales by MAX_HEALTH / INITIAL_HEALTH: with btnHealthWidth 324
					// and half stamina the fill is about 116.5 pixels, against 233.1 when full.
					if (MAX_HEALTH == INITIAL_HEALTH)
					{
						newBarWidth = btnHealthWidth / 1.39f;
					}
					else
					{
						currentHealth = MAX_HEALTH;
						newBarWidth = (((currentHealth) / INITIAL_HEALTH) * btnHealthWidth) / 1.39f;
					}

					// The group is btnHealthHeight wide and btnHealthWidth tall, giving an upright
					// bar whose background is staminaBar.
					GUI.BeginGroup(new Rect(Screen.width * 0.01f, Screen.height * 0.27f, btnHealthHeight, btnHealthWidth), staminaBar);
					if (MAX_HEALTH > 0)
					{
						// The fill starts at 83% of the group height, and its height is negated so
						// it extends upward from there. It is skipped when stamina is zero or
						// below.
						GUI.DrawTexture(new Rect(btnHealthHeight * 0.3f, btnHealthWidth * 0.83f, btnHealthHeight * 0.4f, -(newBarWidth)), clockFG); // Draws the main content of the progress bar
					}

					GUI.EndGroup();

					GUI.BeginGroup(new Rect(0f, 0f, Screen.width, Screen.height));
					GUI.DrawTexture(new Rect(Screen.width * 0f, Screen.height * 0.03f, Screen.width * 0.15f, Screen.width * 0.15f * 55f / 215f), scoreTexture);
					GUI.DrawTexture(new Rect(Screen.width * 0f, Screen.height * 0.11f, Screen.width * 0.15f, Screen.width * 0.15f * 55f / 215f), distanceTexture);

					// The label font follows the screen width, rounded by Convert.ToInt32: 1280 ×
					// 0.022 = 28.16 gives 28.
					labels.fontSize = Convert.ToInt32(Screen.width * 0.022f);

					if (GUI.Button(pausePosBtn, "", pauseStyle))
					{
						audio.PlayOneShot(clickSound);

						// Only the first press since the last Resume, Menu or New Game shows an
						// interstitial.
						if (pauseadd == true)
						{
							print("paused ads");
							AdsManager.ShowAdmobInterstitial();
							pauseadd = false;
						}
						Time.timeScale = 0f;
						gameMode = "Pause";

						//call if sound off
						if (PlayerPrefs.GetInt("SoundOff") == 0)
						{
							// The pause mutes the listener only when sound is on, so a player who
							// turned sound off keeps volume 0 throughout.
							AudioListener.volume = 0f;
						}
					}

					// Distance is truncated toward zero before display, so 12.9 shows as 12.
					int distanceint = (int)PlayerControl.distance;
					string distanceString = distanceint.ToString();
					GUI.Label(new Rect(Screen.width * 0.02f, Screen.height * 0.125f, Screen.width * 0.05f, Screen.width * 0.05f), distanceString, labels);

					string scorestring = PlayerControl.score.ToString();
					GUI.Label(new Rect(Screen.width * 0.02f, Screen.height * 0.045f, Screen.width * 0.05f, Screen.width * 0.05f), scorestring, labels);

					GUI.EndGroup();
				}

				break;

			case "Pause":

				// Kept at 0 on every call while this menu is shown.
				Time.timeScale = 0f;

				showPauseAd = true;

				GUI.BeginGroup(grpRect);
				GUI.DrawTexture(pauseDialoguePos, pauseDialogue);

				// Resume restores time, restores full volume if sound is on, and re-arms the pause
				// interstitial.
				if (GUI.Button(resumePos, "", resumeStyle))
				{
					audio.PlayOneShot(clickSound);
					gameMode = "Idle";
					Time.timeScale = 1f;
					pauseadd = true;
					showPauseAd = false;
					//call if volume off
					if (PlayerPrefs.GetInt("SoundOff") == 0)
					{
						AudioListener.volume = 1f;
					}
				}

				// Going to the menu banks the run: the score becomes the saved cash, while the
				// saved score and level go back to 0 and 1.
				if (GUI.Button(pausemenuPos, "", menuStyle))
				{
					audio.PlayOneShot(clickSound);

					PlayerControl.cash = PlayerControl.score;
					PlayerPrefs.SetInt("cash", PlayerControl.cash);
					PlayerPrefs.Save();

					showPauseAd = false;
					pauseadd = true;
					PlayerPrefs.SetInt("KnockOutLevel", 1);
					PlayerPrefs.SetInt("score", 0);

					bikeSelection.backToMode = false;
					Application.LoadLevel("mainMenu3");

					// Code after LoadLevel still runs in this call, so time is unfrozen and the
					// volume restored here as well.
					Time.timeScale = 1f;

					//call if volume off
					if (PlayerPrefs.GetInt("SoundOff") == 0)
					{
						AudioListener.volume = 1f;
					}
				}

				// New Game reloads the current scene index, and Start then sets the mode back to
				// Idle and the time scale to 1.
				if (GUI.Button(pausenewGamePos, "", newGameStyle))
				{
					audio.PlayOneShot(clickSound);
					pauseadd = true;
					showPauseAd = false;

					PlayerControl.cash = PlayerControl.score;
					PlayerPrefs.SetInt("cash", PlayerControl.cash);
					PlayerPrefs.Save();

					Application.LoadLevel(Application.loadedLevel);

					PlayerPrefs.SetInt("score", 0);
					PlayerPrefs.SetInt("KnockOutLevel", 1);

					Time.timeScale = 1f;

					//call if volume off
					if (PlayerPrefs.GetInt("SoundOff") == 0)
					{
						AudioListener.volume = 1f;
					}
				}

				GUI.EndGroup();

				break;

			case "GameOver":
				showGameoverAd = true;
				Time.timeScale = 0f;
				labels.normal.textColor = new Color(200.0f / 255.0f, 230.0f / 255.0f, 255.0f / 255.0f, 1.0f);

				// The counter rises once per game-over screen, because gameoverCounterOnce is
				// re-armed only by Start.
				if (gameoverCounterOnce)
				{
					counterGameOver += 1;

					gameoverCounterOnce = false;
				}

				// An ad is armed on game overs 1, 4, 7 and so on; a count of 4 gives 4 % 3 == 1.
				// showOnce limits this to one check per scene load.
				if (counterGameOver % 3 == 1 && showOnce)
				{
					gameOverAd = true;
					showOnce = false;
				}

				if (showBanner)
				{
					showBanner = false;
				}
				// Shows the interstitial, then clears the static flag, so at most one ad appears
				// until the modulo check arms it again, even across reloads.
				if (gameOverAd)
				{
					print("show add");
					AdsManager.ShowUnityInterstitial();
					gameOverAd = false;
				}

				//call if sound off
				if (PlayerPrefs.GetInt("SoundOff") == 0)
				{
					// Disables the AudioSource only when sound is on; with sound off, Start has
					// already disabled it.
					audio.enabled = false;
				}

				GUI.BeginGroup(grpRect);
				GUI.DrawTexture(pauseDialoguePos, overDialogue);

				// A crash and a loss each draw their own caption, and if both flags are set both
				// are drawn.
				if (PlayerControl.carCrash)
				{
					GUI.DrawTexture(new Rect((Screen.width - Screen.width * 0.27f) / 2f, (Screen.height - Screen.width * 0.7f * 226f / 512f) / 2f, Screen.width * 0.3f, (Screen.width * 0.3f * 20f / 256f)), lifeEndtexture);
				}
				if (PlayerControl.lost)
				{
					GUI.DrawTexture(new Rect((Screen.width - Screen.width * 0.18f) / 2f, (Screen.height - Screen.width * 0.7f * 226f / 512f) / 2f, Screen.width * 0.2f, (Screen.width * 0.2f * 27f / 187f)), youloseTexture);
				}

				GUI.DrawTexture(new Rect(Screen.width * 0.35f, Screen.height * 0.405f, Screen.width * 0.07f, Screen.width * 0.07f * 45f / 57f), scoreDisplay);

				GUI.Label(new Rect(Screen.width * 0.39f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.width * 0.1f), PlayerControl.score.ToString(), labels);

				// Builds text from the position value of the Common component on the named object,
				// a slash and the opponent count, e.g. "3/6". The count comes from the styleGui on
				// the object named graphics, and both Find calls run on every GUI event while this
				// screen is up.
				string currentPos = GameObject.Find("Fatguy-on-harley_animated-FBX 1").transform.GetComponent<Common>().position + "/" + GameObject.Find("graphics").GetComponent<styleGui>().totalOpp;
				labels.fontSize = Convert.ToInt32(Screen.width * 0.03f);

				GUI.DrawTexture(new Rect(Screen.width * 0.52f, Screen.height * 0.4f, Screen.width * 0.08f, Screen.width * 0.08f * 30f / 57f), positionDisplay);
				GUI.Label(new Rect(Screen.width * 0.6f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.width * 0.1f), currentPos, labels);

				// Menu and Retry both bank the score as cash and reset the saved level to 1 and
				// the score to 0. Retry leaves the time scale to Start in the reloaded scene.
				if (GUI.Button(menuPos, "", menuStyle))
				{
					audio.PlayOneShot(clickSound);
					showGameoverAd = false;
					PlayerControl.cash = PlayerControl.score;
					PlayerPrefs.SetInt("cash", PlayerControl.cash);
					PlayerPrefs.Save();

					PlayerPrefs.SetInt("KnockOutLevel", 1);
					PlayerPrefs.SetInt("score", 0);

					bikeSelection.backToMode = false;
					//call if sound off
					if (PlayerPrefs.GetInt("SoundOff") == 0)
					{
						AudioListener.volume = 1f;
					}
					Application.LoadLevel("mainMenu3");
				}

				if (GUI.Button(newGamePos, "", retryStyle))
				{
					audio.PlayOneShot(clickSound);
					showGameoverAd = false;
					PlayerControl.cash = PlayerControl.score;
					PlayerPrefs.SetInt("cash", PlayerControl.cash);
					PlayerPrefs.Save();

					PlayerPrefs.SetInt("KnockOutLevel", 1);
					PlayerPrefs.SetInt("score", 0);
					//call if sound off
					if (PlayerPrefs.GetInt("SoundOff") == 0)
					{
						AudioListener.volume = 1f;
					}
					Application.LoadLevel(Application.loadedLevel);
				}

				GUI.EndGroup();

				break;

			case "LevelComplete":

				showLevelcompleteAd = true;

				labels.normal.textColor = new Color(200.0f / 255.0f, 230.0f / 255.0f, 255.0f / 255.0f, 1.0f);

				Time.timeScale = 0f;
				// The interstitial is shown once per scene load, on the first GUI call of this
				// screen.
				if (levelCompleteAdd)
				{
					print("LevelComplete ads");
					AdsManager.ShowUnityInterstitial();
					levelCompleteAdd = false;
				}

				//call if sound off
				if (PlayerPrefs.GetInt("SoundOff") == 0)
				{
					// When sound is on it is muted and the source disabled; with sound off, both
					// are already in that state from Start.
					AudioListener.volume = 0f;
					audio.enabled = false;
				}

				GUI.BeginGroup(grpRect);

				// Levels up to 4, and also 0 when the preference is missing, get the lap-clear
				// screen with Next. Level 5 or above gets the final screen, which offers only Menu
				// and Replay.
				if (klevel <= 4)
				{
					GUI.DrawTexture(pauseDialoguePos, lapclearDialog);

					GUI.DrawTexture(new Rect(Screen.width * 0.35f, Screen.height * 0.405f, Screen.width * 0.07f, Screen.width * 0.07f * 45f / 57f), scoreDisplay);

					GUI.Label(new Rect(Screen.width * 0.39f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.width * 0.1f), PlayerControl.score.ToString(), labels);

					// Unlike the game-over screen, the opponent count here comes from this
					// instance's own totalOpp.
					string currPos = GameObject.Find("Fatguy-on-harley_animated-FBX 1").transform.GetComponent<Common>().position + "/" + totalOpp;
					labels.fontSize = Convert.ToInt32(Screen.width * 0.03f);

					GUI.DrawTexture(new Rect(Screen.width * 0.52f, Screen.height * 0.4f, Screen.width * 0.08f, Screen.width * 0.08f * 30f / 57f), positionDisplay);
					GUI.Label(new Rect(Screen.width * 0.6f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.width * 0.1f), currPos, labels);

					if (GUI.Button(pausemenuPos, "", menuStyle))
					{
						audio.PlayOneShot(clickSound);
						showLevelcompleteAd = false;
						PlayerControl.cash = PlayerControl.score;
						PlayerPrefs.SetInt("cash", PlayerControl.cash);
						PlayerPrefs.Save();

						PlayerPrefs.SetInt("score", 0);

						Time.timeScale = 0f;

						PlayerPrefs.SetInt("KnockOutLevel", 1);
						bikeSelection.backToMode = false;
						Application.LoadLevel("mainMenu3");
						//call if sound off
						if (PlayerPrefs.GetInt("SoundOff") == 0)
						{
							AudioListener.volume = 1f;
						}
					}

					if (GUI.Button(pausenewGamePos, "", replayStyle))
					{
						audio.PlayOneShot(clickSound);
						showLevelcompleteAd = false;
						PlayerControl.cash = PlayerControl.score;
						PlayerPrefs.SetInt("cash", PlayerControl.cash);
						PlayerPrefs.Save();

						PlayerPrefs.SetInt("KnockOutLevel", 1);
						PlayerPrefs.SetInt("score", 0);

						Application.LoadLevel(Application.loadedLevel);

						Time.timeScale = 1f;
						//call if sound off
						if (PlayerPrefs.GetInt("SoundOff") == 0)
						{
							AudioListener.volume = 1f;
						}
					}

					// Next reloads the same scene and stores klevel + 1. From level 2, for
					// example, Start in the reloaded scene reads 3 and sets totalOpp to 4. The
					// write follows LoadLevel but still runs in this call.
					if (GUI.Button(resumePos, "", nextStyle))
					{
						audio.PlayOneShot(clickSound);
						showLevelcompleteAd = false;
						PlayerControl.cash = PlayerControl.score;
						PlayerPrefs.SetInt("cash", PlayerControl.cash);
						PlayerPrefs.Save();

						Time.timeScale = 0f;

						Application.LoadLevel(Application.loadedLevel);

						PlayerPrefs.SetInt("KnockOutLevel", klevel + 1);
						//call if sound off
						if (PlayerPrefs.GetInt("SoundOff") == 0)
						{
							AudioListener.volume = 1f;
						}
					}
				}
				else
				{
					GUI.DrawTexture(pauseDialoguePos, levelclearDialog);

					GUI.DrawTexture(new Rect(Screen.width * 0.35f, Screen.height * 0.55f, Screen.width * 0.07f, Screen.width * 0.07f * 45f / 57f), scoreDisplay);

					GUI.Label(new Rect(Screen.width * 0.39f, Screen.height * 0.565f, Screen.width * 0.1f, Screen.width * 0.1f), PlayerControl.score.ToString(), labels);

					// Here the Common component is taken from the first child of the named
					// object's root, not from the object itself.
					string currentPosition = GameObject.Find("Fatguy-on-harley_animated-FBX 1").transform.root.GetChild(0).GetComponent<Common>().position + "/" + totalOpp;
					labels.fontSize = Convert.ToInt32(Screen.width * 0.03f);

					GUI.DrawTexture(new Rect(Screen.width * 0.52f, Screen.height * 0.54f, Screen.width * 0.1f, Screen.width * 0.1f * 30f / 57f), positionDisplay);
					GUI.Label(new Rect(Screen.width * 0.6f, Screen.height * 0.565f, Screen.width * 0.1f, Screen.width * 0.1f), currentPosition, labels);

					Time.timeScale = 0f;
					// The 1000-point bonus is added once per scene load; without scoreOnce, every
					// GUI event would add it again.
					if (scoreOnce)
					{
						PlayerControl.score += 1000;
						scoreOnce = false;
					}

					// Saves the score as the high score when it exceeds PlayerControl.high, after
					// the bonus has been added.
					if (PlayerControl.score > PlayerControl.high)
					{
						PlayerPrefs.SetInt("high", PlayerControl.score);
						PlayerPrefs.Save();
					}

					if (GUI.Button(levelclearMenu, "", menuStyle))
					{
						audio.PlayOneShot(clickSound);
						showLevelcompleteAd = false;
						PlayerControl.cash = PlayerControl.score;
						PlayerPrefs.SetInt("cash", PlayerControl.cash);
						PlayerPrefs.Save();

						PlayerPrefs.SetInt("score", 0);

						Time.timeScale = 0f;

						PlayerPrefs.SetInt("KnockOutLevel", 1);
						bikeSelection.backToMode = false;
						Application.LoadLevel("mainMenu3");
						//call if sound off
						if (PlayerPrefs.GetInt("SoundOff") == 0)
						{
							AudioListener.volume = 1f;
						}
					}

					if (GUI.Button(levelclearRestart, "", replayStyle))
					{
						audio.PlayOneShot(clickSound);
						showLevelcompleteAd = false;
						PlayerControl.cash = PlayerControl.score;
						PlayerPrefs.SetInt("cash", PlayerControl.cash);
						PlayerPrefs.Save();

						PlayerPrefs.SetInt("KnockOutLevel", 1);
						PlayerPrefs.SetInt("score", 0);

						Application.LoadLevel(Application.loadedLevel);

						Time.timeScale = 1f;
						//call if sound off
						if (PlayerPrefs.GetInt("SoundOff") == 0)
						{
							AudioListener.volume = 1f;
						}
					}
				}

				GUI.EndGroup();

				break;

			default:
				// A null or unknown mode lands here and is reset to Idle, drawing nothing on this
				// call.
				gameMode = "Idle";
				break;
		}
	}

	/// <summary>
	/// Unity calls this every frame regardless of timeScale, so touch feedback and the Escape
	/// toggle still work while the game is frozen.
	/// </summary>
	void Update()
	{
		foreach (Touch t in Input.touches)
		{
			// For a touch still down, each button rectangle is rebuilt from grpRect.
			// levelclearMenu, levelclearRestart and pausePos grow slightly while the touch is
			// inside them, and the others get their Start values either way.
			if (t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled)
			{
				// The touch y is flipped because touch positions count from the bottom while GUI
				// rects count from the top.
				Vector2 tapPos = new Vector2(t.position.x, Screen.height - t.position.y);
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
					pausemenuPos = new Rect(grpRect.width * 0.4f, grpRect.height * 0.65f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);
				}
				else
				{
					pausemenuPos = new Rect(grpRect.width * 0.4f, grpRect.height * 0.65f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);
				}
				if (levelclearMenu.Contains(tapPos))
				{
					// Pressed size is 22% wide, moved 1% up and left so the larger button stays
					// around the same spot.
					levelclearMenu = new Rect(grpRect.width * 0.67f, grpRect.height * 0.64f, grpRect.width * 0.22f, grpRect.width * 0.22f * 75f / 275f);
				}
				else
				{
					levelclearMenu = new Rect(grpRect.width * 0.68f, grpRect.height * 0.65f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);
				}
				if (pausenewGamePos.Contains(tapPos))
				{
					pausenewGamePos = new Rect(grpRect.width * 0.4f, grpRect.height * 0.55f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);
				}
				else
				{
					pausenewGamePos = new Rect(grpRect.width * 0.4f, grpRect.height * 0.55f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);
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
					newGamePos = new Rect(grpRect.width * 0.4f, grpRect.height * 0.55f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);
				}
				else
				{
					newGamePos = new Rect(grpRect.width * 0.4f, grpRect.height * 0.55f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);
				}
				if (pausePos.Contains(tapPos))
				{
					pausePos = new Rect(Screen.width * 0.86f, 9f, Screen.width * 0.12f, Screen.width * 0.12f);
				}
				else
				{
					pausePos = new Rect(Screen.width * 0.87f, 10f, Screen.width * 0.1f, Screen.width * 0.1f);
				}
			}
			else if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled)
			{
				// A touch that ended or was cancelled puts every button back to its resting size.
				// With several touches, the last one in the list sets the sizes for this frame.
				resumePos = new Rect(grpRect.width * 0.4f, grpRect.height * 0.45f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);
				pausenewGamePos = new Rect(grpRect.width * 0.4f, grpRect.height * 0.55f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);
				pausemenuPos = new Rect(grpRect.width * 0.4f, grpRect.height * 0.65f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);

				menuPos = new Rect(grpRect.width * 0.4f, grpRect.height * 0.65f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);
				newGamePos = new Rect(grpRect.width * 0.4f, grpRect.height * 0.55f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);
				levelclearRestart = new Rect(grpRect.width * 0.45f, grpRect.height * 0.65f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);
				levelclearMenu = new Rect(grpRect.width * 0.68f, grpRect.height * 0.65f, grpRect.width * 0.2f, grpRect.width * 0.2f * 75f / 275f);

				pausePos = new Rect(Screen.width * 0.87f, 10f, Screen.width * 0.1f, Screen.width * 0.1f);
			}
		}

		//call if sound off
		if (PlayerPrefs.GetInt("SoundOff") != 0)
		{
			// With sound off, this object's AudioSource is paused every frame, so it cannot keep
			// playing.
			audio.Pause();
		}

		// Escape toggles between Idle and Pause only while the player is alive and the game has
		// started. It plays the click sound even when no toggle follows.
		if (PlayerControl.isdead == false)
		{
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				audio.PlayOneShot(clickSound);
				if (PlayerControl.startGame == true)
				{
					if (gameMode == "Idle")
					{
						Time.timeScale = 0f;
						gameMode = "Pause";

						if (pauseadd == true)
						{
							// An Escape pause clears pauseadd without showing the interstitial
							// that the on-screen pause button would show.
							pauseadd = false;
						}
						//call if sound off
						if (PlayerPrefs.GetInt("SoundOff") == 0)
						{
							AudioListener.volume = 0f;
						}
					}
					else if (gameMode.Equals("Pause"))
					{
						showPauseAd = false;
						gameMode = "Idle";
						Time.timeScale = 1f;
						//call if sound off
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
	/// Returns the smaller screen side divided by Ratio using integer division, e.g. 720 / 20 = 36
	/// on a 1280x720 screen. A Ratio of 0 throws DivideByZeroException.
	/// </summary>
	int GetFontSize(int Ratio)
	{
		return Mathf.Min(Screen.width, Screen.height) / Ratio;
	}

	/// <summary>
	/// Called through Invoke two seconds after death is seen: it mutes all audio, freezes time and
	/// switches OnGUI to the game-over screen.
	/// </summary>
	void gameoverstatus()
	{
		AudioListener.volume = 0f;
		gameMode = "GameOver";
		Time.timeScale = 0f;
	}
}
