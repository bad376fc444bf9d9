/*
 * Drives one creature each frame while the game is in the Play state. It wanders with random
 * turning, chases and bites the player, or flees. It removes itself when it is too far from the
 * player, has been outside its border too long, is a non-fish that has dropped below the water, or
 * has died. Update reads the player transform from GameController and calls ChangeState to choose
 * animations and turn rates. GetHit lowers HealthCurrent from outside; the next Update at zero
 * health runs Death, and later frames run DelayedDestroy. Every path that destroys the object
 * first removes it from BotSpawnPoint.Bots.
 */
using UnityEngine;

public class BotController : MonoBehaviour
{
    [Header("Тип бота")]
    public BotType Type;
    /// <summary>
    /// Only Walk and Run move the bot in Update; Idle, Attack and Death leave its position alone.
    /// </summary>
    public BotState State = BotState.Walk;
    /// <summary>
    /// Calm turns into Aggressive, and Weak into Flee, as soon as HealthCurrent falls below
    /// HealthMax. Nothing here switches it back.
    /// </summary>
    public BotAggressiveness BehaviourType = BotAggressiveness.Aggressive;
    /// <summary>
    /// Death passes each entry to LootTheItem, so a repeated entry is looted twice.
    /// </summary>
    public ItemType[] BonusItems = { ItemType.FriedMeat };
    public GameObject BonusGameObject;

    [Header("Тип анимации")]
    public bool WithAnimation;
    /// <summary>
    /// True uses the legacy Animation component with named clips; false uses an Animator on the
    /// same AnimationObject.
    /// </summary>
    public bool IsAnimation;
    public GameObject AnimationObject;
  
    [Header("Настройка бота")]
    public int Scores = 50;
    public int HealthMax = 10;
    public int HealthCurrent;
    /// <summary>
    /// OnEnable sets runSpeed to half of this, and it becomes the full value once the player is
    /// within DistanceToFollow. Walking moves at 2.5 × runSpeed and running at 4.5 × runSpeed; with
    /// MoveSpeed 1, a wandering walk is 1.25 units/s and a chasing walk is 2.5 units/s.
    /// </summary>
    public float MoveSpeed = 1f;
    /// <summary>
    /// A player more than 0.5 below this makes the bot turn away instead of following. A non-fish
    /// more than 2.5 below it is destroyed, and a fish is held at or below it.
    /// </summary>
    public float WaterHeight;
    public float FarDistance = 120f;
    public float DistanceToFollow = 60f;
    /// <summary>
    /// Every range check measures from this object's position, not from the bot's own transform.
    /// </summary>
    public GameObject AttackingPlace;
    public float CurrentDistance;
    /// <summary>
    /// The bot bites inside this range and stops moving inside half of it. A fish only steers or
    /// changes depth toward the player while farther than twice this range.
    /// </summary>
    public float DistanceToAttack = 2.2f;
    /// <summary>
    /// On death this unlocks all Rigidbody constraints and applies an upward push and a spin.
    /// </summary>
    public bool AddForceWhenBotDie;

    public int Damage = 2;
    /// <summary>
    /// Cooldown in seconds between bites.
    /// </summary>
    public float AttackTime = 1.5f;

    [Header("Звуки Атаки/Урона/Смерти")]
    public AudioClip SoundAttack;
    public AudioClip SoundGetHit;
    public AudioClip SoundDeath;

    /// <summary>
    /// Only true when all three clips are assigned; PlaySound is silent otherwise.
    /// </summary>
    bool hasSound;
    private float runSpeed;
    /// <summary>
    /// Yaw drift in degrees per second, rolled anew on each switch to Walk or Run and set to 0 on
    /// every turn-away.
    /// </summary>
    private float turnSpeed;
    private bool isAlive = true;
    /// <summary>
    /// Seconds between death and removal.
    /// </summary>
    private float deadTimer = 1.5f;
    float attackTimer;
    private bool canAttack = true;
    /// <summary>
    /// Set and cleared by House triggers; while it is true the bot cannot attack.
    /// </summary>
    private bool inHouse;
    /// <summary>
    /// While turnAwayTimer is positive, random state changes and chasing are suspended. stateTimer
    /// builds up to the 2-second state roll. outsideBorderTimer stays 0 until OnTriggerExit seeds
    /// it.
    /// </summary>
    private float turnAwayTimer, stateTimer, outsideBorderTimer;
    Transform pltr;
    private Quaternion tq;
    AudioSource sound;
    Animator animator;
    Animation animation;
    Rigidbody rb;
    Vector3 v0;

    /// <summary>
    /// Needs GameController.Instance to exist and AnimationObject to be assigned, since an
    /// Animation or Animator is fetched from it even when WithAnimation is false.
    /// </summary>
    void Awake() {
        HealthCurrent = HealthMax;
        pltr = GameController.Instance.pltr;
        tq = transform.rotation;
        sound = GetComponent<AudioSource>();

        if(SoundAttack != null && SoundDeath != null && SoundGetHit != null) {
            hasSound = true;
        }

        if (IsAnimation) {
            animation = AnimationObject.GetComponent<Animation>();
        }
        else {
            animator = AnimationObject.GetComponent<Animator>();
        }
        rb = GetComponent<Rigidbody>();
        v0 = transform.position;
    }

    /// <summary>
    /// Each time the object is enabled the bot returns to Walk at half speed, so it wanders slowly
    /// until the player comes near. ChangeState also rolls a fresh turnSpeed.
    /// </summary>
    void OnEnable() {
        State = BotState.Walk;
        if (WithAnimation) {
            if (IsAnimation) {
                animation.CrossFade("Walk");
            }
            else {
                animator.SetInteger("State", (int)State);
            }
           
        }
        ChangeState(BotState.Walk);
        runSpeed = MoveSpeed / 2;
    }



    /// <summary>
    /// Sets State and, for animated bots, plays the matching clip; Walk and Run share the Animator
    /// "Motion" state. Walk rolls a drift within ±45°/s and Run within ±65°/s. Idle, Attack and
    /// Death keep the previous turnSpeed, but Update only applies it while in Walk or Run.
    /// </summary>
    private void ChangeState(BotState state) {

        State = state;
        if (WithAnimation) {
            if (State == BotState.Idle) {
                if (IsAnimation) {
                    animation.CrossFade("Idle");
                }
                else {
                    animator.Play("Idle");
                }
            }
            else if (State == BotState.Walk) {
                if (IsAnimation) {
                    animation.CrossFade("Walk");
                }
                else {
                    animator.Play("Motion");
                }
                turnSpeed = Random.Range(-45f, 45f);

            }
            else if (State == BotState.Run) {
                if (IsAnimation) {
                    animation.CrossFade("Run");
                }
                else {
                    animator.Play("Motion");
                }
                turnSpeed = Random.Range(-65f, 65f);

            }
            else if (State == BotState.Attack) {
                if (IsAnimation) {
                    animation.CrossFade("Attack");
                }
                else {
                    animator.Play("Attack");
                }
            }
            else if (State == BotState.Death) {
                if (IsAnimation) {
                    animation.CrossFade("Death");
                }
                else {
                    animator.Play("Death");
                }
            }
        }
        else {
            if (State == BotState.Walk) {
                turnSpeed = Random.Range(-45f, 45f);
            }
            else if (State == BotState.Run) {
                turnSpeed = Random.Range(-65f, 65f);
            }
        }
    }


    /// <summary>
    /// Does nothing unless the game state is Play. A living bot with health runs its behaviour. At
    /// zero health Death runs once and clears isAlive, and every frame after that goes to
    /// DelayedDestroy.
    /// </summary>
    private void Update() {

        if (GameController.Instance.playerData.gameState == GameState.Play) {
            if (isAlive) {
                if (HealthCurrent > 0) {
                    // Once OnTriggerExit seeds a positive value, this grows by frame time, so the
                    // bot is destroyed about 3 seconds after leaving a botBorder trigger. Nothing
                    // in this class sets it back to 0.
                    outsideBorderTimer = outsideBorderTimer > 0 ? outsideBorderTimer + Time.deltaTime : 0;
                    if (outsideBorderTimer > 3)
                    {
                        if (BotSpawnPoint.Bots.Contains(gameObject))
                            BotSpawnPoint.Bots.Remove(gameObject);
                        Destroy(gameObject);
                    }
                    CurrentDistance = Vector3.Distance(GameController.Instance.pltr.position, AttackingPlace.transform.position);
                    if (CurrentDistance > FarDistance)
                    {
                        if (BotSpawnPoint.Bots.Contains(gameObject))
                            BotSpawnPoint.Bots.Remove(gameObject);
                        Destroy(gameObject);
                    }

                    // Any damage at all is enough to change the behaviour type, because the check
                    // is below HealthMax, not below some threshold.
                    if (HealthCurrent < HealthMax)
                    {
                        if (BehaviourType == BotAggressiveness.Calm)
                        {
                            BehaviourType = BotAggressiveness.Aggressive;
                        }
                        else if (BehaviourType == BotAggressiveness.Weak)
                        {
                            BehaviourType = BotAggressiveness.Flee;
                        }
                    }

                    if (State == BotState.Run) {
                        // Keeps only yaw, so pitch and roll are set to zero every frame, and moves
                        // forward along the new facing. For example, MoveSpeed 2 gives runSpeed 1
                        // while wandering (a 4.5 units/s run) and 2 while chasing (9 units/s).
                        transform.rotation = Quaternion.Euler(new Vector3(0f, transform.rotation.eulerAngles.y + turnSpeed * Time.deltaTime, 0f));
                        transform.position += transform.forward * runSpeed * 4.5f * Time.deltaTime;
                    }
                    else if (State == BotState.Walk) {
                        transform.rotation = Quaternion.Euler(new Vector3(0f, transform.rotation.eulerAngles.y + turnSpeed * Time.deltaTime, 0f));
                        transform.position += transform.forward * runSpeed * 2.5f * Time.deltaTime;
                    }
                    // Counts down to exactly 0, which the equality checks below depend on.
                    turnAwayTimer = turnAwayTimer > 0 ? turnAwayTimer - Time.deltaTime : 0;

                    // While turning away, the bot keeps moving on its new heading but skips random
                    // state changes, chasing and fleeing.
                    if (turnAwayTimer == 0f) {
                        stateTimer += Time.deltaTime;
                        if (stateTimer > 2) {
                            stateTimer = 0;
                            // The roll gives 0 to 9. A 1 picks Walk (Idle for Smiley), a 2 picks
                            // Run and a 3 picks Walk. The other seven values keep the current
                            // state, so every 2 seconds there is a 30% chance of a change.
                            int r = Random.Range(0, 10);
                            if (r == 1) {
                                if (Type != BotType.Smiley) {
                                    ChangeState(BotState.Walk);
                                }
                                else {
                                    ChangeState(BotState.Idle);
                                }

                            }
                            else if (r == 2) {
                                ChangeState(BotState.Run);
                            }
                            else if (r == 3) {
                                ChangeState(BotState.Walk);
                            }
                        }
                        if (CurrentDistance < DistanceToFollow) {
                            // When the player is more than 0.5 below WaterHeight, the bot turns
                            // 180° and ignores them for 5 seconds instead of following.
                            if (turnAwayTimer == 0f && pltr.position.y < (WaterHeight - 0.5f)) {
                                turnAwayTimer = 5f;
                                turnSpeed = 0;
                                tq = transform.rotation;
                                transform.rotation = Quaternion.Euler(new Vector3(0f, tq.eulerAngles.y + 180, 0f));
                            }
                            else if (BehaviourType == BotAggressiveness.Aggressive) {
                                runSpeed = MoveSpeed;
                                // A fish first matches the player's depth by pushing its
                                // Rigidbody, and only while it is more than 1 unit off vertically
                                // and farther than twice the attack range. It turns toward the
                                // player once within that vertical band. Other bots face the
                                // player directly.
                                if (Type == BotType.Fish) {
                                    if (Mathf.Abs(transform.position.y - pltr.position.y) > 1)
                                    {
                                        if (CurrentDistance > DistanceToAttack * 2)
                                        {
                                            if (transform.position.y > (pltr.position.y - 0.5f))
                                            {
                                                // The push is scaled by frame time: down while above
                                                // the player's height minus 0.5, up otherwise.
                                                rb.AddForce(new Vector3(0, - 100 * Time.deltaTime, 0));
                                            }
                                            else
                                            {
                                                rb.AddForce(new Vector3(0, 100 * Time.deltaTime, 0));
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (CurrentDistance > DistanceToAttack * 2)
                                        { transform.rotation = Quaternion.LookRotation(GameController.Instance.pltr.position - transform.position, Vector3.up);}                   
                                    }  
                                }
                                else {
                                    transform.rotation = Quaternion.LookRotation(GameController.Instance.pltr.position - transform.position, Vector3.up);              
                                }
                                // Flattens the look rotation to yaw, so the bot stays upright when
                                // the player is above or below it.
                                tq = transform.rotation;
                                transform.rotation = Quaternion.Euler(new Vector3(0f, tq.eulerAngles.y, 0f));

                                // The cooldown only ticks while the bot is chasing.
                                attackTimer = attackTimer > 0 ? attackTimer - Time.deltaTime : 0;

                                if (attackTimer == 0f && !inHouse) {
                                    canAttack = true;
                                }
                                else {
                                    canAttack = false;
                                }

                                if (canAttack) {
                                    // In bite range: play the sound, switch to Attack, restart the
                                    // cooldown and take Damage from the player. With the defaults
                                    // (Damage 2, AttackTime 1.5), that is at most 2 health every
                                    // 1.5 seconds. Out of range, an Attack or Idle state goes back
                                    // to Walk.
                                    if (CurrentDistance < DistanceToAttack) {
                                        PlaySound(SoundAttack);
                                        ChangeState(BotState.Attack);
                                        canAttack = false;
                                        attackTimer = AttackTime;
                                        GameController.Instance.playerData.ChangeHealth(-Damage);
                                    }
                                    else if (State == BotState.Attack || State == BotState.Idle) {
                                        ChangeState(BotState.Walk);
                                    }
                                }
                                // Within half the attack range (1.1 units at the default 2.2)
                                // runSpeed is 0, so the bot holds its position while it still
                                // faces and bites the player.
                                if (CurrentDistance < (DistanceToAttack * 0.5f)) {
                                    runSpeed = 0;
                                }
                                else {
                                    runSpeed = MoveSpeed;
                                }
                            }
                            else if (CurrentDistance < DistanceToFollow && BehaviourType == BotAggressiveness.Flee) {
                                transform.rotation = Quaternion.Euler(new Vector3(0f, tq.eulerAngles.y, 0f));
                                // Faces the player, then turns 180°, so the forward step carries
                                // the bot straight away at full speed.
                                transform.rotation = Quaternion.LookRotation(GameController.Instance.pltr.position - transform.position, Vector3.up);
                                tq = transform.rotation;
                                transform.rotation = Quaternion.Euler(new Vector3(0f, tq.eulerAngles.y + 180f, 0f));

                                runSpeed = MoveSpeed;
                            }
                            else {
                                // Calm and unhurt Weak bots only speed up to MoveSpeed and keep
                                // their current heading.
                                runSpeed = MoveSpeed;
                            }
                        }
                        if (Type != BotType.Fish) {
                            if (transform.position.y < WaterHeight - 2.5f) {
                                if (BotSpawnPoint.Bots.Contains(gameObject))
                                    BotSpawnPoint.Bots.Remove(gameObject);
                                Destroy(gameObject);
                            }
                        }
                        else {
                            // A fish cannot rise above WaterHeight; its y is clamped each frame.
                            if (transform.position.y > WaterHeight)
                            {
                                transform.position = new Vector3(transform.position.x, WaterHeight, transform.position.z);
                            }


                        }
                    }
                }
                else { 
                    Death();
                }
            }
            else {
                DelayedDestroy();
            }
        }
    }

    /// <summary>
    /// Plays through the cached AudioSource and swaps the clip only when the name differs. Does
    /// nothing unless hasSound is true.
    /// </summary>
    private void PlaySound(AudioClip clip) {
        if (hasSound) {
            if (sound.clip == null || sound.clip.name != clip.name) {
                sound.clip = clip;
            }
            sound.Play();
    }
    }

    /// <summary>
    /// Runs once, because clearing isAlive keeps Update from calling it again. It credits the kill
    /// counter, score and XP, sends a "Kill Animal" event with the object name, loots the bonus
    /// items, and spawns BonusGameObject at the body. Turning on gravity lets the body fall. For an
    /// Animator, death is signalled through the "State" integer rather than Play.
    /// </summary>
    private void Death() {
        isAlive = false;
        GameController.Instance.AddBotCounter();
        GameController.Instance.scores += Scores;
        GameController.Instance.PlayerXPAdd(Scores);
        GameObject.Find("LANRIDORFlurry").GetComponent<LANRIDORFlurry>().pSetEventKeyVal("Kill Animal", gameObject.name);
        foreach (ItemType t in BonusItems) {
            GameController.Instance.LootTheItem(t);
        }

        if (BonusGameObject != null) {
            Instantiate(BonusGameObject, transform.position, Quaternion.identity);
        }

        GetComponent<Rigidbody>().useGravity = true;
        State = BotState.Death;
        if (hasSound) {
            PlaySound(SoundDeath);
        }
        if (AddForceWhenBotDie)
        {
                GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                GetComponent<Rigidbody>().AddForce(0f, 100f, 0f);
                GetComponent<Rigidbody>().AddTorque(200f, 100f, 375f);
        }

        if (WithAnimation) {
            
            if (IsAnimation) {
                animation.CrossFade("Death");
            }
            else {
                animator.SetInteger("State", (int)State);
            }
        }

    }

    /// <summary>
    /// Public entry point for damage. Health is held at 0 so the next Update sees no health and
    /// runs Death; for example, 3 health and dmg 5 gives 0.
    /// </summary>
    public void GetHit(int dmg) {
        HealthCurrent -= dmg;
        if (HealthCurrent < 0) {
            HealthCurrent = 0;
        }
        PlaySound(SoundGetHit);
    }

    /// <summary>
    /// Waits deadTimer (1.5 s) before removal. The timer only counts while the game is in Play,
    /// because Update is gated on that state.
    /// </summary>
    private void DelayedDestroy() {
        deadTimer -= Time.deltaTime;
        if (deadTimer < 0) {
            if (BotSpawnPoint.Bots.Contains(gameObject))
                BotSpawnPoint.Bots.Remove(gameObject);
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// While the bot is alive, a Water trigger makes a non-fish turn 180° and keep that heading for
    /// 5 seconds. Otherwise, an unanimated non-Smiley bot turns 180° plus a random -50 to 49
    /// degrees. House tracking runs whatever the health.
    /// </summary>
    void OnTriggerEnter(Collider col) {
        if (col.tag != "Player" && HealthCurrent > 0) {
            if (col.tag == "Water" && Type != BotType.Fish) {
                turnAwayTimer = 5f;
                turnSpeed = 0;
                tq = transform.rotation;
                transform.rotation = Quaternion.Euler(new Vector3(0f, tq.eulerAngles.y + 180, 0f));
            }
            else
            if (!WithAnimation && Type != BotType.Smiley) {
                turnAwayTimer = 5f;
                turnSpeed = 0;
                tq = transform.rotation;
                transform.rotation = Quaternion.Euler(new Vector3(0f, tq.eulerAngles.y + 180 + Random.Range(-50, 50), 0f));
            }

        }
        if (col.tag == "House")
        {
            inHouse = true;
        }
    }

    void OnTriggerExit(Collider col) {
        if (col.tag != "Player" && HealthCurrent > 0)
        {
            // The 0.01 seed only has to be positive, so that Update's counter starts growing.
            if (col.tag == "botBorder" && Type!=BotType.Fish)
            {
                outsideBorderTimer = 0.01f;
            }
        }
        if (col.tag == "House")
        {
            inHouse = false;
        }
    }
    void OnCollisionEnter(Collision col) {
        // Only reacts when the bot is not already turning away, so repeated contacts during the
        // 3-second turn do not flip it back.
        if (!WithAnimation && Type != BotType.Smiley && turnAwayTimer == 0f) {
            turnAwayTimer = 3f;
            turnSpeed = 0;

            tq = transform.rotation;
            transform.rotation = Quaternion.Euler(new Vector3(0f, tq.eulerAngles.y + 180 + Random.Range(-50, 50), 0f));
        }
    }

    /// <summary>
    /// Only sets isAlive. Passing false sends Update down the DelayedDestroy path, so the bot is
    /// removed after deadTimer rather than paused.
    /// </summary>
    public void SetActive(bool on)
    {
        isAlive = on;
    }


}
