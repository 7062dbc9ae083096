/// <summary>
/// A foot soldier runs to a randomly chosen spawn point attached to "Player", then stands and
/// shoots at the player. Update first destroys any soldier that has fallen below y -10. While alive
/// and the game is not stopped, it resets the animation to Standing; MoveCharacter or Attack may
/// then replace it with Run or StandingFire, and Update cross-fades to that clip. On death it adds
/// to SoildersKilled, plays Died, and removes the object once no animation is playing.
/// </summary>
[System.Serializable()]
public class Soilder : UnityEngine.MonoBehaviour {
    public UnityEngine.Transform FirePointer;
    
    public UnityEngine.Transform FireEffect;
    
    public UnityEngine.Transform Bullet;
    
    public UnityEngine.AudioClip FireSound;
    
    public int Speed = 50;
    
    /// <summary>
    /// The distance to the chosen spawn point, not to the player, at which running stops and firing
    /// begins.
    /// </summary>
    public int PlayerNear = 150;
    
    public int life = 10;
    
    /// <summary>
    /// Seconds between shots. It also delays the first shot, because MoveCharacter sets TimeFire
    /// when the attack begins.
    /// </summary>
    public float FireRate = 0.8f;
    
    public int Damage = 3;
	
    public bool StartMoving;
	
    public bool StartAttacking;
    
    public bool SoilderDied;
    
    private UnityEngine.Transform Target;
    
    private UnityEngine.Transform Spawns;

    private float CurrentPositionY;

    private float TimeFire;

    /// <summary>
    /// Animation clip names. CurrentAnimations holds the clip chosen for the current frame.
    /// </summary>
    private string Stand = "Standing";

    private string Run = "Run";

    private string StandingFire = "StandingFire";

    private string Died = "Died";

    private string CurrentAnimations = "";

    private UnityEngine.Vector3 MovingDirection;
    
    public virtual void Start() {
        Target = UnityEngine.GameObject.Find("Player").transform;
        // Range with integer bounds excludes the maximum, so this picks one of spawn_1 to spawn_4.
        // If that child is missing, Find returns null and reading transform throws.
        Spawns = UnityEngine.GameObject.Find("Player").transform.Find(("spawn_" + UnityEngine.Random.Range(1,5))).transform;
    }
    
    public virtual void GetDamage(int damage) {
        if ((life > 0)) {
            life -= damage;
        }
    }
	
    public virtual void Update() {
        // This runs whether the soldier is alive or dead. Destroy takes effect after the frame, so
        // the rest of Update still runs.
        if ((this.transform.position.y < -10)) {
            UnityEngine.Object.Destroy(this.gameObject);
        }
        if (((life > 0) 
                    && (GamePlay.StopGame == false))) {
            // The clip resets to Standing every frame and only stays Run or StandingFire while
            // those methods keep setting it.
            CurrentAnimations = Stand;
            if (((StartMoving 
                        && (StartAttacking == false)) 
                        == true)) {
                MoveCharacter();
            }
            if ((StartAttacking == true)) {
                Attack();
            }
            // Cross-fades only when the chosen clip isn't already playing, so a running clip isn't
            // restarted every frame.
            if ((this.animation.IsPlaying(CurrentAnimations) != true)) {
                this.animation.CrossFade(CurrentAnimations);
            }
        }
        else {
            // When the game is stopped and the soldier is alive, neither case matches and it stays
            // idle.
            if (((SoilderDied == false) 
                        && (life <= 0))) {
                ((PlayerScript)(UnityEngine.GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript)))).SoildersKilled = (((PlayerScript)(UnityEngine.GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript)))).SoildersKilled + 1);
                SoilderDied = true;
                CurrentAnimations = Died;
                this.animation.CrossFade(CurrentAnimations);
            }
            else {
                // The object is removed once the Died clip, or any other playing clip, has
                // finished.
                if (((SoilderDied == true) 
                            && (this.animation.isPlaying != true))) {
                    UnityEngine.Object.Destroy(this.gameObject);
                }
            }
        }
    }
    
    public virtual void Attack() {
        CurrentAnimations = StandingFire;
        // Aims 3 units to the positive-x side of the player's position.
        UnityEngine.Vector3 targetpoint = new UnityEngine.Vector3((Target.position.x + 3), Target.position.y, Target.position.z);
        UnityEngine.Quaternion look = UnityEngine.Quaternion.LookRotation((targetpoint - this.transform.position), UnityEngine.Vector3.up);
        this.transform.rotation = UnityEngine.Quaternion.Slerp(this.transform.rotation, look, (UnityEngine.Time.deltaTime * 10));
        {
            UnityEngine.Quaternion AbsRotation = this.transform.rotation;
            AbsRotation.x = 0;
            this.transform.rotation = AbsRotation;
        }
        {
            UnityEngine.Quaternion AbsRotation = this.transform.rotation;
            AbsRotation.z = 0;
            this.transform.rotation = AbsRotation;
        }
        if ((UnityEngine.Time.time >= TimeFire)) {
            UnityEngine.Transform Ef = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate(FireEffect, FirePointer.transform.position, UnityEngine.Quaternion.identity)));
            TimeFire = (UnityEngine.Time.time + FireRate);
            // The bullet's up axis follows the soldier's own forward direction.
            UnityEngine.Transform bullet = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate(Bullet, FirePointer.transform.position, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, this.transform.forward))));
            ((BulletDamage)(bullet.GetComponent(typeof(BulletDamage)))).ShooterTag = this.transform.tag;
            ((BulletDamage)(bullet.GetComponent(typeof(BulletDamage)))).Damage = Damage;
            UnityEngine.Vector3 Dis = (this.transform.position - Target.position);
            // The force points from the soldier toward the player, with 10000 as its magnitude.
            bullet.rigidbody.AddForce(((-Dis.normalized * 10000)));
        }
    }
    
    public virtual void MoveCharacter() {
        // MoveCharacter requires a CharacterController on the same object.
        UnityEngine.CharacterController charactercontroller = ((UnityEngine.CharacterController)(this.GetComponent(typeof(UnityEngine.CharacterController))));
        // Steering happens only when grounded. In the air, MovingDirection keeps its last
        // horizontal value and only its y part changes.
        if ((charactercontroller.isGrounded == true)) {
            CurrentAnimations = Run;
            MovingDirection = this.transform.forward;
            UnityEngine.Quaternion rotation = UnityEngine.Quaternion.LookRotation((Spawns.position - this.transform.position), UnityEngine.Vector3.up);
            this.transform.rotation = UnityEngine.Quaternion.Slerp(this.transform.rotation, rotation, (UnityEngine.Time.deltaTime * 10));
            {
                UnityEngine.Quaternion AbsRotation = this.transform.rotation;
                AbsRotation.x = 0;
                this.transform.rotation = AbsRotation;
            }
            {
                UnityEngine.Quaternion AbsRotation = this.transform.rotation;
                AbsRotation.z = 0;
                this.transform.rotation = AbsRotation;
            }
            if ((UnityEngine.Vector3.Distance(this.transform.position, Spawns.position) <= PlayerNear)) {
                StartMoving = false;
                StartAttacking = true;
                // Sets the first shot to FireRate seconds after the switch to attacking.
                TimeFire = (UnityEngine.Time.time + FireRate);
            }
        }
        // Adds gravity. The y component drops by 20 per second until the next grounded frame
        // resets it. Because Move also multiplies by Speed, 0.5 s airborne gives y -10, which
        // means a fall of 500 units per second at Speed 50.
        MovingDirection.y = (MovingDirection.y - (20 * UnityEngine.Time.deltaTime));
        charactercontroller.Move((((MovingDirection * UnityEngine.Time.deltaTime) 
                        * Speed)));
    }
}
