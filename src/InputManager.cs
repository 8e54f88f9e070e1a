/*
 * Runs the game's state machine and click input. Update moves from intro to playing on a Fire1
 * press. While playing, it checks life and the shared static Targets list each frame to choose a
 * dead, won or perfect ending and set gameOver, after which GameOver runs every frame. Clicks
 * raycast into the scene and alternate red and blue arrows between unpartnered targets; the second
 * arrow connects the pair and spawns a laser between them. OnGUI draws the compatibility banner,
 * the intro text and, once the game is over, a sorted score list that includes the player's score.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System;

public class InputManager : MonoBehaviour {

    static bool inputEnabled = true;
    public GameObject arrowRedPrefab;
    public GameObject arrowBluePrefab;
    public GameObject laserbeamPrefab;

    public AudioClip goodMatch;
    public AudioClip badMatch;

    /// <summary>
    /// Each Target adds itself in its Start and removes itself in its OnDestroy; Update reads the
    /// count to decide the win states.
    /// </summary>
    public static List<Target> Targets = new List<Target>();

    /// <summary>
    /// Set by Target.Connect; OnGUI draws the bottom banner only while this is non-empty.
    /// </summary>
    public static string compatText = string.Empty;

    /// <summary>
    /// Assigned in Awake so Target and Laser can reach the prefabs and sounds held here.
    /// </summary>
    public static InputManager Instance;

    public bool gameOver = false;
    /// <summary>
    /// GameOver runs every frame once gameOver is set, so this guard keeps the "YOU" entry from
    /// being added twice; a second Dictionary.Add with the same key would throw.
    /// </summary>
    bool addedPlayerScore = false;

    Dictionary<string, int> scores;

    public enum gameState
    {
        intro,
        dead,
        won,
        perfect,
        playing
    }

    public gameState myState = gameState.playing;

	void Awake()
	{
        Instance = this;
        // Overrides the field's initial playing value, so the first Update shows the intro.
        myState = gameState.intro;
	}

	// Use this for initialization
	void Start () 
    {
        // Fixed score table; keys become the labels and the values are sorted in OnGUI.
        scores = new Dictionary<string, int>();
        scores.Add("CBP", 10000000);
        scores.Add("DLP", 1000000);
        scores.Add("DCF", 100000);
        scores.Add("MDF", 10000);
	}
	
	void Update () 
    {
        if (gameOver)
        {
            GameOver();
        }
        else if (myState == gameState.intro)
        {
            // Turns the intro screen back on whenever it is found inactive, so it stays up until
            // the click below.
            if (GUIthings.Instance.IntroScreen.active == false)
            {
                GUIthings.Instance.IntroScreen.active = true;
            }
            if (Input.GetButtonDown("Fire1"))
            {
                GUIthings.Instance.IntroScreen.active = false;
                myState = gameState.playing;
            }
        }
        else if (myState == gameState.playing)
        {
            if (GUIthings.Instance.GetLife() <= 0)
            {
                myState = gameState.dead;
                gameOver = true;
            }
            else 
            {
                // A single remaining target counts as a lonely win only at a y of exactly 1, which
                // Pair and Triangle set; a target in flight is higher. No targets left means every
                // one paired off.
                if (Targets.Count == 1)
                {
                    if (Targets[0].transform.position.y == 1)
                    {
                        myState = gameState.won;
                        gameOver = true;
                    }
                }
                else if (Targets.Count == 0)
                {
                    myState = gameState.perfect;
                    gameOver = true;
                }
            }
            if (Input.GetButtonDown("Fire1"))
            {
                CheckTargets();
            }
        }
	}

    /// <summary>
    /// Calls action with delay and target to build the coroutine, then starts it on this component,
    /// so the caller only supplies the factory.
    /// </summary>
    public void DestroyLater(Func<float, GameObject, IEnumerator> action, float delay, GameObject target)
    {
        StartCoroutine(action(delay, target));
    }

    void OnGUI()
    {
        if (compatText != string.Empty)
        {
            GUI.Button(new Rect(0f, Screen.height * 0.9f, Screen.width, Screen.height * 0.1f), compatText);
        }

        if (gameOver)
        {
            GUILayout.BeginArea(new Rect(0, 0, Screen.width * 0.25f, Screen.height));
            // Keys are copied to an array so they can be sorted by score and then rewritten as
            // "name score" labels.
            string[] highScores = new string[scores.Keys.Count];
            scores.Keys.CopyTo(highScores, 0);

            System.Array.Sort(highScores, delegate(string x, string y)
            {
                // The negated comparison sorts highest first, e.g. CBP (10000000) before MDF
                // (10000).
                return -(scores[x].CompareTo(scores[y]));
            });

            for (int i = 0; i < highScores.Length; i++)
            {
                highScores[i] = highScores[i] + " " + scores[highScores[i]];
            }
            // Selection index -1 highlights no cell, and one column lists the entries top to
            // bottom.
            GUILayout.SelectionGrid(-1, highScores, 1);
            GUILayout.EndArea();
        }

        if (myState == gameState.intro)
        {
         
            // This changes the shared skin's button style, so later GUI buttons wrap as well.
            GUI.skin.button.wordWrap = true;
            GUI.Button(new Rect(0, 0, Screen.width, Screen.height), "Good morning!  Welcome to the best and brightest team of gods this side of the river Styx!  I think I speak for the whole pantheon when I say we're delighted to have you on board.  We're expecting great things from you!\n\nAs you know, our primary aim here at Olympus is to fuck with mankind, which should be no problem for a cherub with your qualifications.  Deity Resources has stationed you in a store that specializes in natural and organic foods.  Before you report for work, please review our employee handbook.\nInstructions:\n\nCongratulations!  You are psychic!\nUsing store patrons' thoughts as a guide, match them up.  If you create incompatible couples or a third person touches the laser, you will lose life.\n\nYou are Cupid, you must find compatible partners. One arrow in each partner, connected with lasers. If any NPC touches laser, game over\nPeter Molydeux, July 29, 2011\n\n(Back to Zeus)\nDo not fail me.  I will eat you whole if I am disappointed.");
        }
    }

    void GameOver()
    {
        GUIthings gui = GUIthings.Instance;
        // First pass only: records the player's score, then deactivates the whole GUI hierarchy
        // and re-enables just its root, so the end screens below start hidden and are switched on
        // individually.
        if (!addedPlayerScore)
        {
            scores.Add("YOU", gui.GetScore());
            addedPlayerScore = true;
            gui.gameObject.SetActiveRecursively(false);
            gui.gameObject.active = true;
        }
        if (!gui.playAgainButton.active)
        {
            gui.playAgainButton.active = true;
        }

        if (myState == gameState.dead)
        {
            if (gui.deadScreen.active == false)
            {
                gui.deadScreen.active = true;
            }
        }
        else if (myState == gameState.perfect)
        {
            if (gui.perfectWin.active == false)
            {
                gui.perfectWin.active = true;
            }
        }
        else if (myState == gameState.won)
        {
            if (gui.lonelyWin.active == false)
            {
                gui.lonelyWin.active = true;
                // The last target's hierarchy is reactivated with its thought bubble kept hidden.
                Targets[0].gameObject.SetActiveRecursively(true);
                Targets[0].bubble.SetActiveRecursively(false);
            }
        }
    }

    void CheckTargets()
    {
        Ray clickRay = Camera.main.ScreenPointToRay(Input.mousePosition);

        if (Input.GetButtonDown("Fire1"))
        {
            RaycastHit hit;

            if (Physics.Raycast(clickRay, out hit, Mathf.Infinity))
            {
                Debug.DrawLine(clickRay.origin, hit.point);
                Target hitTarget = hit.transform.gameObject.GetComponent<Target>();
                // Only targets without a partner can be shot; clicks on partnered ones do nothing.
                if (hitTarget != null) 
                {
                    if (hitTarget.connectedGuy == null)
                    {
                        ShootTarget(hitTarget);
                    }
                }
            }
        }
        
    }

    /// <summary>
    /// firedRed, set and cleared by ArrowHitTarget, makes the first shot of a pair red and the next
    /// one blue.
    /// </summary>
    void ShootTarget(Target hitTarget)
    {
        if (!firedRed)
        {
            Arrow.Fire(hitTarget, arrowRedPrefab);
            ArrowHitTarget(hitTarget, true);
        }
        else
        {
            Arrow.Fire(hitTarget, arrowBluePrefab);
            ArrowHitTarget(hitTarget, false);
            
        }
    }

    /// <summary>
    /// State between the two clicks of a pairing: firedRed marks a waiting red arrow, and redGuy is
    /// its target.
    /// </summary>
    bool firedRed;
    Target redGuy;
    Target blueGuy;

    /// <summary>
    /// A red hit stores its target. A blue hit on that same target returns early with firedRed
    /// still true, so the next click fires blue again. Example: click A gives red and stores A;
    /// click B gives blue, then A.Connect(B), a laser from A to B, and cleared state.
    /// </summary>
    public void ArrowHitTarget(Target hitTarget, bool redArrow)
    {
        if (hitTarget.connectedGuy == null)
        {
            if (redArrow)
            {
                firedRed = true;
                redGuy = hitTarget;
                return;
            }
            else 
            {
                if (redGuy == hitTarget)
                {
                    return;
                }

                firedRed = false;
                blueGuy = hitTarget;
                redGuy.Connect(blueGuy);
                Laser.Connect(redGuy, blueGuy, laserbeamPrefab);
                ClearHits();
            }
        }
    }

    void ClearHits()
    {
        blueGuy = null;
        redGuy = null;
        firedRed = false;
    }

    /// <summary>
    /// The static list would otherwise outlive the scene, so a fresh list keeps old targets out of
    /// the next load.
    /// </summary>
    void OnDestroy()
    {
        Targets = new List<Target>();
    }


}
