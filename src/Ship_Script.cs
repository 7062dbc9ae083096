/// <summary>
/// An enemy ship steers toward the object named "Player", then stops and fires at it on a timer.
/// Update chooses between MoveCharacter and Attack from the public StartMoving and StartAttacking
/// flags; StartMoving is never set true within this class. GetDamage lowers life and adds a smoke
/// effect once life drops below half of MaxLife. When life reaches zero, Update counts a kill on
/// the PlayerScript found under PlayerCamera/Weapons and spawns explosion and water effects. On
/// later frames the ship tilts and sinks, then destroys itself below y -380.
/// </summary>
[System.Serializable]
public class Ship_Script : UnityEngine.MonoBehaviour {
    public UnityEngine.Transform Explosion;

    public UnityEngine.Transform Water_Exp;

    public UnityEngine.Transform SmokeEffect;

    public UnityEngine.Transform FirePointer;

    public UnityEngine.Transform Bullet;

    public UnityEngine.Transform FireEffect;

    /// <summary>
    /// Copied onto the ShipDamage component of each bullet fired in Attack.
    /// </summary>
    public int Damage = 20;

    public UnityEngine.AudioClip FireSound;

    public int Speed = 100;
    
    public int life = 10;
    
    public int MaxLife;
    
    /// <summary>
    /// Seconds between shots. TimeFire starts at 0, so the first shot fires on the first Attack
    /// call.
    /// </summary>
    public float FireRate = 5;
    
    public bool StartMoving;
    
    public bool StartAttacking;
    
    public bool Died;
    
    public int SpawnNum = 1;
    
    /// <summary>
    /// MoveCharacter does anything only while this equals "Go". Start resets it to "Go", so a value
    /// set in the Inspector is overwritten.
    /// </summary>
    public string WalkToSpawn = "Go";
    
    private UnityEngine.Transform Target;
    
    private float TimeStay;
    
    private UnityEngine.Vector3 StartPosition = new UnityEngine.Vector3(0, 0, 0);
    
    private UnityEngine.Transform Spawns;
    
    private UnityEngine.Vector3 MovingDirection;
    
    private float TimeFire;
    
    private bool SmokeCreated;
    
    public virtual void Start() {
        // Records the starting life, which GetDamage uses as the base for the half-life smoke
        // threshold.
        MaxLife = life;
        // GameObject.Find returns null when no object is named "Player", so reading transform here
        // would then throw.
        Target = UnityEngine.GameObject.Find("Player").transform;
        MovingDirection = Target.position;
        StartPosition = this.transform.position;
        WalkToSpawn = "Go";
    }
    
    public virtual void GetDamage(int damage) {
        if ((life > 0)) {
            life -= damage;
            // MaxLife / 2 uses integer division: with MaxLife 10 the threshold is 5, so a hit that
            // leaves life at 4 adds smoke. SmokeCreated limits this to one effect per ship, even
            // when the hit is fatal.
            if (((life < (MaxLife / 2)) && (SmokeCreated == false))) {
                // Rotation comes from the first child. Parenting makes the smoke follow the ship.
                UnityEngine.Transform smokeeffect = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate(SmokeEffect, this.transform.position, this.transform.GetChild(0).transform.rotation)));
                smokeeffect.parent = this.transform;
                SmokeCreated = true;
            }
        }
    }
    
    public virtual void Update() {
        // The else branch also runs while the game is stopped. With life still above zero, neither
        // inner case matches, so the ship just freezes.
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
            if ((Died == false)) {
                if ((life <= 0)) {
                    // Died is set before the effects. The kill count and explosions therefore
                    // happen once, and later frames take the sinking branch instead.
                    Died = true;
                    ((PlayerScript)(UnityEngine.GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript)))).ShipsKilled = (((PlayerScript)(UnityEngine.GameObject.Find("PlayerCamera").transform.Find("Weapons").GetComponent(typeof(PlayerScript)))).ShipsKilled + 1);
                    UnityEngine.Transform EffectNow = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate(Explosion, this.transform.position, UnityEngine.Quaternion.identity)));
                    UnityEngine.Transform Effect_Water = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate(Water_Exp, this.transform.position, UnityEngine.Quaternion.identity)));
                    // Lifts the wreck 2 units once, at the moment of death.
                    UnityEngine.Vector3 position = this.transform.position;
                    position.y += 2;
                    this.transform.position = position;
                }
            }
            else {
                if ((life <= 0)) {
                    this.transform.Rotate((-35 * UnityEngine.Time.deltaTime), 0, 0);
                    if ((this.transform.position.y > -380)) {
                        UnityEngine.Vector3 position = this.transform.position;
                        position.y -= 5;
                        this.transform.position = position;
                    }
                    else {
                        // Once y reaches -380 the object is destroyed without further effects.
                        UnityEngine.Object.Destroy(this.gameObject);
                    }
                }
            }
        }
    }
    
    public virtual void MoveCharacter() {
        // The ship approaches while farther than 2200 units from the player. Inside that range,
        // the else branch switches it straight to attacking.
        if (((WalkToSpawn == "Go") 
                    && (UnityEngine.Vector3.Distance(this.transform.position, Target.position) > 2200))) {
            UnityEngine.Quaternion rotation = UnityEngine.Quaternion.LookRotation((Target.position - this.transform.position), UnityEngine.Vector3.up);
            // Turns toward the player at a rate of deltaTime * 3 per frame.
            this.transform.rotation = UnityEngine.Quaternion.Slerp(this.transform.rotation, rotation, (UnityEngine.Time.deltaTime * 3));
            {
                // Zeroing the x and z quaternion components strips pitch and roll, so the ship
                // only yaws.
                UnityEngine.Quaternion AbsRotation = this.transform.rotation;
                AbsRotation.x = 0;
                this.transform.rotation = AbsRotation;
            }
            {
                UnityEngine.Quaternion AbsRotation = this.transform.rotation;
                AbsRotation.z = 0;
                this.transform.rotation = AbsRotation;
            }
            // Moves forward at Speed units per second.
            this.transform.position = (this.transform.position + ((this.transform.forward * UnityEngine.Time.deltaTime) * Speed));
            UnityEngine.Vector3 forward = this.transform.TransformDirection(UnityEngine.Vector3.forward);
            UnityEngine.RaycastHit hit = new UnityEngine.RaycastHit();
            UnityEngine.Vector3 Pos = this.transform.position;
            Pos.y = (Pos.y + 15);
            // Casts 50 units ahead from 15 units above the pivot. Hitting a collider tagged
            // "enemy" also stops movement and starts the attack.
            if ((UnityEngine.Physics.Raycast(Pos, forward, out hit, 50) 
                        && (hit.collider.tag == "enemy"))) {
                StartAttacking = true;
                StartMoving = false;
                // TimeStay is set to 8 seconds ahead.
                TimeStay = (UnityEngine.Time.time + 8);
                Target = UnityEngine.GameObject.Find("Player").transform;
            }
        }
        else {
            if ((WalkToSpawn == "Go")) {
                StartAttacking = true;
                StartMoving = false;
                TimeStay = (UnityEngine.Time.time + 8);
                Target = UnityEngine.GameObject.Find("Player").transform;
            }
        }
    }
    
    public virtual void Attack() {
        UnityEngine.Vector3 targetpoint = Target.position;
        UnityEngine.Quaternion look = UnityEngine.Quaternion.LookRotation((targetpoint - this.transform.position), UnityEngine.Vector3.up);
        // Turns much faster while attacking (deltaTime * 20) than while moving.
        this.transform.rotation = UnityEngine.Quaternion.Slerp(this.transform.rotation, look, (UnityEngine.Time.deltaTime * 20));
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
        // Fires when the clock passes TimeFire, then schedules the next shot FireRate seconds
        // later.
        if ((UnityEngine.Time.time >= TimeFire)) {
            UnityEngine.Transform Ef = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate(FireEffect, FirePointer.transform.position, UnityEngine.Quaternion.identity)));
            TimeFire = (UnityEngine.Time.time + FireRate);
            // The bullet's up axis is aligned with the player's own forward direction, not with
            // the direction from the ship to the player.
            UnityEngine.Transform bullet = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate(Bullet, FirePointer.transform.position, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, Target.transform.forward))));
            ((ShipDamage)(bullet.GetComponent(typeof(ShipDamage)))).ShooterTag = this.transform.tag;
            ((ShipDamage)(bullet.GetComponent(typeof(ShipDamage)))).Damage = Damage;
            // Dis points from the player to the ship, so the force along -Dis pushes the bullet
            // toward the player. The direction is taken from the ship's position, not from the
            // bullet's position, which has been lowered by 40. The bullet prefab needs a
            // Rigidbody.
            UnityEngine.Vector3 Dis = (this.transform.position - Target.position);
            UnityEngine.Vector3 position = bullet.position;
            position.y -= 40;
            bullet.position = position;
            bullet.rigidbody.AddForce(((-Dis.normalized * 7000)));
        }
    }
    
    /// <summary>
    /// Removes the ship at once, with no effects and no kill counted.
    /// </summary>
    public virtual void DestroySelf() {
        UnityEngine.Object.Destroy(this.gameObject);
    }
}
