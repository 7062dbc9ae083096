/// <summary>
/// An enemy tank drives toward "Player" on a CharacterController. It stops when within PlayerNear
/// or when its forward ray hits an "enemy"-tagged collider, then turns slowly and fires at the
/// player's camera. When stopping, it silences its audio and freezes its Rigidbody's x/z position
/// and rotation. GetDamage adds smoke once below half life. At zero life it counts a TanksKilled
/// kill, spawns an explosion, and destroys itself in the same frame.
/// </summary>
[System.Serializable]
public class Tank : UnityEngine.MonoBehaviour {
    public UnityEngine.Transform Explosion;

    public UnityEngine.Transform TopOfTank;

    public UnityEngine.Transform FirePointer;

    public UnityEngine.Transform FireEffect;

    public UnityEngine.Transform SmokeEffect;

    public UnityEngine.Transform Bullet;

    public int Damage = 16;

    public int Speed = 100;

    /// <summary>
    /// The distance to the player at which the tank stops and starts firing.
    /// </summary>
    public int PlayerNear = 150;

    public int life = 10;

    public int MaxLife;

    /// <summary>
    /// Seconds between shells.
    /// </summary>
    public float FireRate = 3;

    public bool StartMoving;

    public bool StartAttacking;

    public bool Died;

    private UnityEngine.Transform Target;

    private UnityEngine.Transform Spawns;
    
    private float CurrentPositionY;
    
    private float TimeFire;

    private UnityEngine.Vector3 MovingDirection;

    private bool SmokeCreated;

    public virtual void Start() {
        // Captures the starting life for the half-life smoke check.
        MaxLife = life;
        Target = UnityEngine.GameObject.Find("Player").transform;
        // Range with integer bounds excludes 7, so this picks one of spawn_1 to spawn_6. A missing
        // child makes this throw.
        Spawns = UnityEngine.GameObject.Find("Player").transform.Find(("spawn_" + UnityEngine.Random.Range(1,7))).transform;
    }
    
    public virtual void GetDamage(int damage) {
        if ((life > 0)) {
            life -= damage;
            // With integer division and MaxLife 10, smoke appears once life is below 5. It spawns
            // only once, unrotated, and is parented to the tank.
            if (((life < (MaxLife / 2)) && (SmokeCreated == false))) {
                UnityEngine.Transform smokeeffect = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate(SmokeEffect, this.transform.position, UnityEngine.Quaternion.identity)));
                smokeeffect.parent = this.transform;
                SmokeCreated = true;
            }
        }
    }
    
    public virtual void Update() {
        // A tank that falls below y -20 is removed, whether or not it is alive.
        if ((this.transform.position.y < -20)) {
            UnityEngine.Object.Destroy(this.gameObject);
        }
        UnityEngine.Transform particle;
        if (((life > 0) 
                    && (GamePlay.StopGame == false))) {
            if (((StartMoving 
                        && (StartAttacking == false)) 
                        == true)) {
                MoveCharacter();
            }
            if ((StartAttacking == true)) {
                Attack();
            }
        }
        else {
            // Died guards the kill count. The explosion is left in the scene while the tank is
            // destroyed at the end of the frame.
            if (((Died == false) 
                        && (life <= 0))) {
                ((PlayerScript)(UnityEngine.GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript)))).TanksKilled = (((PlayerScript)(UnityEngine.GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript)))).TanksKilled + 1);
                Died = true;
                particle = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate(Explosion, this.transform.position, UnityEngine.Quaternion.identity)));
                UnityEngine.Object.Destroy(this.gameObject);
            }
        }
    }

    public virtual void Attack() {
        UnityEngine.Vector3 targetpoint = Target.position;
        UnityEngine.Quaternion look = UnityEngine.Quaternion.LookRotation((targetpoint - this.transform.position), UnityEngine.Vector3.up);
        // Turns at deltaTime * 1, far slower than the tank turns while driving.
        this.transform.rotation = UnityEngine.Quaternion.Slerp(this.transform.rotation, look, (UnityEngine.Time.deltaTime * 1));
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
        // TimeFire is set to the current time when the attack starts, so the first shell fires on
        // the first Attack call.
        if ((UnityEngine.Time.time >= TimeFire)) {
            UnityEngine.Transform Ef = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate(FireEffect, FirePointer.transform.position, UnityEngine.Quaternion.identity)));
            TimeFire = (UnityEngine.Time.time + FireRate);
            UnityEngine.Transform bullet = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate(Bullet, FirePointer.transform.position, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, this.transform.forward))));
            ((BulletDamage)(bullet.GetComponent(typeof(BulletDamage)))).ShooterTag = this.transform.tag;
            ((BulletDamage)(bullet.GetComponent(typeof(BulletDamage)))).Damage = Damage;
            // Aims at the PlayerCamera child of Player. Adding 50 to Dis.y lowers the shot: a
            // camera 10 units above the tank gives -Dis a y of -40 instead of +10.
            UnityEngine.Vector3 Dis = (this.transform.position - Target.transform.Find("PlayerCamera").transform.position);
            Dis.y = (Dis.y + 50);
            bullet.rigidbody.AddForce(((-Dis.normalized * 3000)));
        }
    }
    
    public virtual void MoveCharacter() {
        UnityEngine.CharacterController characterController = ((UnityEngine.CharacterController)(this.GetComponent(typeof(UnityEngine.CharacterController))));
        // Steering and both stop checks run only on grounded frames.
        if ((characterController.isGrounded == true)) {
            UnityEngine.Quaternion rotation = UnityEngine.Quaternion.LookRotation((Target.position - this.transform.position), UnityEngine.Vector3.up);
            this.transform.rotation = UnityEngine.Quaternion.Slerp(this.transform.rotation, rotation, (UnityEngine.Time.deltaTime * 2));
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
            UnityEngine.Vector3 forward = this.transform.TransformDirection(UnityEngine.Vector3.forward);
            UnityEngine.RaycastHit hit = new UnityEngine.RaycastHit();
            UnityEngine.Vector3 Pos = this.transform.position;
            Pos.y = (Pos.y + 15);
            // Casts 100 units ahead from 15 units above the pivot.
            if ((UnityEngine.Physics.Raycast(Pos, forward, out hit, 100) 
                        && (hit.collider.tag == "enemy"))) {
                StartMoving = false;
                StartAttacking = true;
                TimeFire = UnityEngine.Time.time;
                this.audio.Stop();
                // Physics can no longer move the tank along x or z or rotate it, but y stays free.
                // Attack still turns it by setting the transform directly.
                this.rigidbody.constraints = (UnityEngine.RigidbodyConstraints.FreezePositionX | UnityEngine.RigidbodyConstraints.FreezePositionZ | UnityEngine.RigidbodyConstraints.FreezeRotation);
            }
            // This check and the raycast can both trigger in the same frame, which repeats the
            // same settings.
            if ((UnityEngine.Vector3.Distance(this.transform.position, Target.position) <= PlayerNear)) {
                StartMoving = false;
                StartAttacking = true;
                TimeFire = UnityEngine.Time.time;
                this.audio.Stop();
                this.rigidbody.constraints = (UnityEngine.RigidbodyConstraints.FreezePositionX | UnityEngine.RigidbodyConstraints.FreezePositionZ | UnityEngine.RigidbodyConstraints.FreezeRotation);
            }
        }
        UnityEngine.Vector3 position = this.transform.position;
        // Lowers the tank by 15 units per second through the transform itself, on every moving
        // frame, grounded or not.
        position.y -= 15 * UnityEngine.Time.deltaTime;
        this.transform.position = position;
        // Drives forward at Speed units per second.
        characterController.Move((((this.transform.forward * UnityEngine.Time.deltaTime) 
                        * Speed)));
    }
}
