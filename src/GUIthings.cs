/*
 * Shows lives as three heart objects and the score in a TextMesh, and exposes itself through a
 * static Instance set in Awake. The score is static, so it survives when Update reloads the
 * current scene after the play-again button is clicked, unless the game state is dead, which
 * resets it to 0. While the state is won and targets remain, the first target is pinned to the
 * loser anchor every frame.
 */
using UnityEngine;

public class GUIthings : MonoBehaviour {
	
	public static GUIthings Instance = null;
	
	public GameObject heart1;
	public GameObject heart2;
	public GameObject heart3;	
	public Transform loserAnchor;
	public GameObject IntroScreen;
	
	public GameObject playAgainButton;
	public GameObject deadScreen;
	public GameObject perfectWin;
	public GameObject lonelyWin;
	
	private int life=3;
	
	public static int score;
	public TextMesh scoreText;
	
	void Awake () {
		Instance = this;
    }
	
	void Update()
	{	
		if(Input.GetButtonDown("Fire1")&&playAgainButton.active)
		{
			//fire a ray to see what was clicked
			Ray clickRay = camera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit = new RaycastHit();	
			if(Physics.Raycast(clickRay, out hit))
			{
				Debug.Log(hit.transform.name);
				if(hit.collider.gameObject == playAgainButton)
				{
					//you clicked it
					if(InputManager.Instance.myState == InputManager.gameState.dead)
						score = 0;
					
					InputManager.Instance.gameOver = false;
					Application.LoadLevel(Application.loadedLevel);
				}
			}
		}
		
	
		// This runs every frame while the state is won, so the first target keeps being reset to
		// the anchor's position, scale and rotation.
		if(InputManager.Instance.myState == InputManager.gameState.won&&InputManager.Targets.Count>0)
		{	
			InputManager.Targets[0].transform.position = loserAnchor.position;
			InputManager.Targets[0].transform.localScale = new Vector3(3.201747f, 3.201747f, 3.201747f);
			InputManager.Targets[0].transform.parent = loserAnchor;
			InputManager.Targets[0].transform.localEulerAngles = Vector3.zero;
			InputManager.Targets[0].bubble.SetActiveRecursively(false);
		}
	}
	
	void Start () 
	{
		// Adding 0 only writes the carried-over static score into the text.
		ChangeScore(0);
		UpdateLifeIcons();
	}	
	
	public void LoseLife()
	{
		life--;
		
		UpdateLifeIcons();
	}
	
	public void GainLife()
	{
		life++;	
		UpdateLifeIcons();
	}
	
	public void ChangeScore(int changeValue)
	{	score+=changeValue;
		scoreText.text = "SCORE: "+score;
	}
	
	void UpdateLifeIcons()
	{
		//update gui icons
		if(life<=0)
		{
			heart1.active = false;							
			heart2.active = false;							
			heart3.active = false;		
		}
		else
		
		if(life==1)
		{
			heart1.active = true;							
			heart2.active = false;							
			heart3.active = false;		
		}
		else
		
		if(life==2)
		{
			heart1.active = true;							
			heart2.active = true;							
			heart3.active = false;		
		}
		else
		
		if(life>=3)
		{
			heart1.active = true;							
			heart2.active = true;							
			heart3.active = true;		
		}	
	}	
	
	public int GetLife()
	{
		return life;
	}
	
	public int GetScore()
	{
		return score;
	}
}
