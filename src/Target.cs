/*
 * Controls one customer. Start registers it in InputManager.Targets, picks a random table entry
 * and its dialogue, and begins idling. FixedUpdate halts once the game is over; otherwise it runs
 * a state machine. Idle and walking alternate on random timers, paired targets walk together and
 * fly off when close, triangled targets circle before leaving, and flying targets rise until
 * destroyed. Connect links two targets and scores their compatibility. StartTriangle links three
 * when a laser crosses a third, and flying adds or subtracts score.
 */
using UnityEngine;

public enum TargetStates
{
    idle,
    walking,
    paired,
    triangled,
    flying
}

public class Target : MonoBehaviour 
{
    public int tableEntry;

    public Target connectedGuy;
    /// <summary>
    /// Set in Connect; 5 is the good match, and Pair bends the walk by its distance from 5.
    /// </summary>
    public int compatibilityScore;
    public GameObject bubble;
    public string myDialog;

    public TargetStates myState = TargetStates.idle;
    float currentIdleTimer = 1f;
    float maxIdleTime = 10f;
    float minIdleTime = 2f;
    Vector3 wanderDest;

    public Target triangle1;
    public Target triangle2;

    float incompatibleTimer = 0;
    float incompatibleTime = 10;
    float triangleTimer = 0f;
    float triangleTime = 5f;

    float wanderSpeed = 5f;

    Arrow myArrow;

    void Start()
    {
        InputManager.Targets.Add(this);
        // Integer Random.Range excludes the upper bound, so entries run from 1 to 10.
        tableEntry = Random.Range(1, 11);
        myDialog = CompatibilityTable.GetDialogue(tableEntry);
        TextMesh temp = bubble.GetComponentInChildren<TextMesh>();
        temp.text = myDialog;
        bubble.SetActiveRecursively(false);
        StartIdle();
    }

    void OnDestroy()
    {
        InputManager.Targets.Remove(this);
    }

   


    void FixedUpdate()
    {
        if (InputManager.Instance.gameOver)
        {
            return;
        }

        // The thought bubble is visible only while idle.
        if (myState != TargetStates.idle)
        {
            if (bubble.active == true)
            {
                bubble.SetActiveRecursively(false);
            }
        }

        if (myState == TargetStates.walking)
        {
            Wander();
        }
        else if (myState == TargetStates.idle)
        {
            Idle();
        }
        else if (myState == TargetStates.paired)
        {
            Pair();
        }
        else if (myState == TargetStates.triangled)
        {
            Triangle();
        }
        else if (myState == TargetStates.flying)
        {
            Fly();
        }
    }

    public void StartTriangle(Target guy1, Target guy2)
    {
        // Ignores a repeat crossing by the same pair, which would otherwise spawn more beams and
        // cost more life.
        if (guy1 == triangle1 || guy1 == triangle2 || guy2 == triangle1 || guy2 == triangle2)
        {
            return;
        }
        triangle1 = guy1;
        triangle2 = guy2;
        Laser.Connect(this, guy1, InputManager.Instance.laserbeamPrefab);
        Laser.Connect(this, guy2, InputManager.Instance.laserbeamPrefab);

        // Forms a cycle: each target's triangle fields point at the other two, and connectedGuy
        // runs this → guy1 → guy2 → this.
        triangle1.triangle1 = triangle2;
        triangle1.triangle2 = this;
        triangle2.triangle1 = triangle1;
        triangle2.triangle2 = this;
        triangle1.myState = TargetStates.triangled;
        triangle2.myState = TargetStates.triangled;
        triangle1.connectedGuy = triangle2;
        triangle2.connectedGuy = this;
        connectedGuy = triangle1;
        GUIthings.Instance.LoseLife();
        myState = TargetStates.triangled;
    }

    /// <summary>
    /// A far point straight up that flyers head toward.
    /// </summary>
    Vector3 targetLoc = new Vector3(0, 1, 0) * 1000;
    private void Wander()
    {
        Vector3 dest = wanderDest - transform.position;
        float threshold = 0.25f;
        // A partner above 2 has already taken off, so this target follows it.
        if (connectedGuy != null)
        {
            if (connectedGuy.transform.position.y > 2)
            {
                StartFlying();
                return;
            }
        }
        if (dest.magnitude < threshold)
        {
            StartIdle();
        }
        else
        {
            
            // Lerping toward a point one unit ahead moves deltaTime × wanderSpeed units; at 0.02 s
            // and speed 5 that is 0.1.
            Vector3 newPos = Vector3.Lerp(transform.position, transform.position + dest.normalized, Time.deltaTime * wanderSpeed);

            newPos.x = Mathf.Clamp(newPos.x, -10, 10);
            newPos.z = Mathf.Clamp(newPos.z, -10, 10);

            transform.position = newPos;
        }
    }

    void StartWander()
    {
        wanderDest = new Vector3(Random.Range(-10f, 10f), 1, Random.Range(-10f, 10f));
        myState = TargetStates.walking;
    }

    float distanceTraveled = 0f;
    void Pair()
    {
        wanderDest = connectedGuy.transform.position;
        wanderDest.x = Mathf.Clamp(wanderDest.x, -10, 10);
        wanderDest.z = Mathf.Clamp(wanderDest.z, -10, 10);

        Vector3 dest = wanderDest - transform.position;
        float threshold = 2f;
        if (dest.magnitude < threshold)
        {
            StartFlying();
        }
        else
        {
            // For incompatible pairs, the cross with up gives a horizontal sideways vector scaled
            // by score − 5. A score of 5 walks straight, while a score of 2 adds −3 times it. The
            // detour runs while the timer, which starts at the score, climbs to 10.
            if (incompatibleTimer < incompatibleTime)
            {
                Vector3 cross = Vector3.Cross(dest, Vector3.up);

                cross.y = 0;

                dest += cross * (compatibilityScore - 5);

                incompatibleTimer += Time.deltaTime;
            }
            Vector3 newPos = Vector3.Lerp(transform.position, transform.position + dest.normalized, Time.deltaTime * wanderSpeed);

            newPos.x = Mathf.Clamp(newPos.x, -10, 10);
            newPos.z = Mathf.Clamp(newPos.z, -10, 10);
            newPos.y = 1;

            transform.position = newPos;
        }
    }

    void Fly()
    {
        Vector3 dest = targetLoc - transform.position;
        transform.position = Vector3.Slerp(transform.position, transform.position + dest.normalized, Time.deltaTime * wanderSpeed * 3);
        if (transform.position.y > 30)
        {
            Destroy(gameObject);
        }
    }

    void StartFlying()
    {
        // A triangled target loses 10 points; any other earns ten times its compatibility score.
        if (myState == TargetStates.triangled)
        {
            GUIthings.Instance.ChangeScore(-10);
        }
        else
        {
            GUIthings.Instance.ChangeScore(compatibilityScore * 10);
        }
        myState = TargetStates.flying;
        if (connectedGuy == null)
        {
            Debug.Log("flying off alone");
        }
        else
        {
            Debug.Log("flying off with: " + connectedGuy.transform);

        }
    }

    void StartPair()
    {
        myState = TargetStates.paired;
        // Because the timer starts at the score, Pair's detour lasts 10 minus the score in
        // seconds, e.g. 8 s for a score of 2.
        incompatibleTimer = compatibilityScore;
        Debug.Log("pairing up with: " + connectedGuy.transform);
    }

    void Idle()
    {
        if (connectedGuy != null)
        {
            if (connectedGuy.transform.position.y > 2)
            {
                StartFlying();
                return;
            }
        }
        currentIdleTimer -= Time.deltaTime;
        if (currentIdleTimer <= 0)
        {
            StartWander();
        }
    }

    void StartIdle()
    {
        if (bubble.active == false)
        {
            if (Random.Range(0, 2) == 0)
            {
                bubble.SetActiveRecursively(true);
            }
        }
        // The float Random.Range gives an idle time of 2 to 10 seconds.
        currentIdleTimer = Random.Range(minIdleTime, maxIdleTime);
        myState = TargetStates.idle;
    }

    void Triangle()
    {
        // A destroyed partner compares equal to null in Unity, so this target leaves once either
        // partner has flown away.
        if (triangle1 == null || triangle2 == null)
        {
            StartFlying();
            return;
        }
        // Aims for a point 2 units beyond triangle1, on the line running from triangle2 through
        // triangle1.
        wanderDest = triangle1.transform.position - triangle2.transform.position;
        wanderDest = triangle1.transform.position + (wanderDest.normalized * 2);
        wanderDest.z = Mathf.Clamp(wanderDest.z, -10, 10);
        wanderDest.x = Mathf.Clamp(wanderDest.x, -10, 10);
        
        Vector3 dest = wanderDest - transform.position;
        float threshold = 2f;
        // Near that spot, or once its partner is airborne, the target backs away for the first 5
        // seconds and then flies off; only the sign of the −2 matters, since dest is normalized
        // below.
        if (dest.magnitude < threshold || connectedGuy.transform.position.y > 2)
        {
            if (triangleTimer < triangleTime)
            {
                dest = dest * -2;
            }
            else
            {
                StartFlying();
            }
        }
        
        triangleTimer += Time.deltaTime;
        Vector3 newPos = Vector3.Lerp(transform.position, transform.position + dest.normalized, Time.deltaTime * wanderSpeed);

        newPos.y = 1;
        newPos.x = Mathf.Clamp(newPos.x, -10, 10);
        newPos.z = Mathf.Clamp(newPos.z, -10, 10);

        transform.position = newPos;
    }

    /// <summary>
    /// Only an idle or walking target can be connected, and only to a different target; it returns
    /// itself then, and null otherwise.
    /// </summary>
    public Target GotShot(Target otherguy = null)
    {
        if (myState == TargetStates.walking || myState == TargetStates.idle)
        {
            if (otherguy != this)
            {
                Connect(otherguy);
                return this;
            }
        }
        return null;
    }

    public void AddArrow(Arrow newArrow)
    {
        myArrow = newArrow;
        myArrow.SetParticle(0);
    }

    /// <summary>
    /// Links both ways, but the scoring, sound, banner and StartPair apply only to this target. The
    /// other target keeps its state until its Idle or Wander sees this one rise above 2.
    /// </summary>
    public void Connect(Target otherguy)
    {
        if (otherguy != null)
        {
            connectedGuy = otherguy;
            otherguy.connectedGuy = this;
            compatibilityScore = CompatibilityTable.GetScore(tableEntry, otherguy.tableEntry);
            // A score of 5 is the good match and restores a life.
            if (compatibilityScore == 5)
            {
                GUIthings.Instance.GainLife();
                AudioManager.PlaySFX(InputManager.Instance.goodMatch);
            }
            else
            {
                AudioManager.PlaySFX(InputManager.Instance.badMatch);
            }
            InputManager.compatText = CompatibilityTable.GetConnectionText(compatibilityScore, tableEntry);
            myArrow.SetParticle(compatibilityScore);
            otherguy.myArrow.SetParticle(compatibilityScore);
            StartPair();
        }
    }
}
