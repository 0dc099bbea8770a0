/*
 * Scrolls the attached transform leftward while a run is in progress, at a speed set by the
 * selected bike and by whether the opponent has crashed. Start reads the tutorial flag, level name
 * and bike choice once. Update copies the start, crash and death flags from the control script for
 * that level, then moves. FixedUpdate keeps a slow drift after the player dies until game over.
 */
using System;
using UnityEngine;
using Random = System.Random;

public class endlessTranslate : MonoBehaviour
{
    public Transform childplayer;
    private bool playerCrashed;
    private bool playerDeath;
    private int showTutorial;
    private bool start;
    public Transform player;
    public Transform itself;
    private float normalSpeed;
    private float crashedSpeed;
    private int levelID;

    void Start()
    {
        // A value of 1 moves at the bike speed; 0 moves at a fixed 1.2 only while the tutorial is
        // in play mode.
        showTutorial = PlayerPrefs.GetInt("show");
        if (Application.loadedLevelName.Equals("endlessMode"))
        {
            levelID = 0;
        }
        else if (Application.loadedLevelName.Equals("heavybikeGame"))
        {
            levelID = 1;
        }
        
        // Each tier adds 0.2 and crashedSpeed stays 0.2 below normalSpeed, so bike 9 gives 1.8 and
        // 1.6. Any other count leaves both at zero, so the bike-based moves do nothing.
        if (bikeSelection.bikeCount == 2 || bikeSelection.bikeCount == 1)
        {
            normalSpeed = 1.2f;
            crashedSpeed = 1.0f;
        }
        else if (bikeSelection.bikeCount == 4 || bikeSelection.bikeCount == 3 || bikeSelection.bikeCount == 7)
        {
            normalSpeed = 1.4f;
            crashedSpeed = 1.2f;
        }
        else if (bikeSelection.bikeCount == 5 || bikeSelection.bikeCount == 6 || bikeSelection.bikeCount == 8)
        {
            normalSpeed = 1.6f;
            crashedSpeed = 1.4f;
        }
        else if (bikeSelection.bikeCount == 9)
        {
            normalSpeed = 1.8f;
            crashedSpeed = 1.6f;
        }
        else if (bikeSelection.bikeCount == 10)
        {
            normalSpeed = 2.0f;
            crashedSpeed = 1.8f;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // For any other level name levelID stays 0, so the endless mode script is read.
        if (levelID == 0)
        {
            start = endlessmodeControl.startGame;
            playerCrashed = player.GetComponent<endlessmodeControl>().crash;
            playerDeath = endlessmodeControl.isdead;
        }
        else if (levelID == 1)
        {
            start = endlessTallguyControl.startGame;
            playerCrashed = player.GetComponent<endlessTallguyControl>().crash;
            playerDeath = endlessTallguyControl.isdead;
        }

        if (start && !playerCrashed && !childplayer.GetComponent<Opponentendless>().crashed && endlessmodeGraphics.gameMode == "Idle")
        {
            if (showTutorial == 1)
            {
                itself.Translate(Vector3.left * normalSpeed);
            }
            else if (showTutorial == 0 && tutorialScript.demoMode == "play")
            {
                itself.Translate(Vector3.left * 1.2f);
            }
            
        }
        else if (start && !playerCrashed && childplayer.GetComponent<Opponentendless>().crashed && endlessmodeGraphics.gameMode == "Idle")
        {
            itself.Translate(Vector3.left * crashedSpeed);
        }

    }

    void FixedUpdate()
    {
        // start and playerDeath hold the values last copied in Update, so this depends on Update
        // having run.
        if (start && playerDeath && endlessmodeGraphics.gameMode != "GameOver")
        {
            itself.Translate(Vector3.left * 0.5f);
        }
    }
}
