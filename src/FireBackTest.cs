/*
 * Handles an enemy's side of a gunfight. Bullet hits on this collider pass scaled damage to the
 * root's DamageManager and raise the static isHitBody flag, which every instance of this component
 * shares. Once that flag is up, Update counts down a random timer, then halts the root's iMove,
 * plays a firing animation and aims at a random fire position. FixedUpdate then calls Attack each
 * physics step; Attack fires rate-limited bullets, spawns a muzzle flame and raycasts toward the
 * target to take player health. BulletFire ends the burst, restarts movement and rearms the timer.
 */
using UnityEngine;

[RequireComponent(typeof(CapsuleCollider))]
public class FireBackTest : AS_BulletHiter {

    //Variables
    public static bool isHitBody = false;
    private int count;
    public int Suffix;
    public DamageManager damageManage;
    private float fireRate = 0.4f;
    private float delaytime = 7f;
    private string[] FB_Anim = new string[] { "mp40MP40SqatFire", "Standing_Fire_Gun" };
    public Transform Myself;
    private Transform player;
    public Transform[] FirePositions;
    private float holdFireUntil;
    private float nextFire;
    public Transform bullet;
    public Transform bulletPosition;
    private int countBullets;
    public Transform flamePos;
    public GameObject flame;
    public GameObject raycastpos;
    private int checkValue = 10;

    //Values
    public float DamageMult = 1f;

    private bool isattack;
    private bool isDrawBloodTexture;
    public Texture bloodTexture;
    private Vector3 position;
    public static float timevalue;

    //For random Shoot
    public float timer;
    public AnimationClip TrigAnim;
    public static AnimationClip PanIdle;
    private bool once;

    //Methods
    void Start()
    {
        once = true;
        isHitBody = false;
        PanIdle = TrigAnim;
        timer = Random.Range(4f, 10f);

        if (damageManage == null)
        {
            damageManage = RootObject.GetComponent<DamageManager>();
        }

        if (Myself == null)
        {
            Myself = transform;
        }
    }

    void Update()
    {

        if (damageManage == null)
        {
            damageManage = RootObject.GetComponent<DamageManager>();
        }

        if (isHitBody == true)
        {
            timer -= Time.deltaTime;
            if (timer <= 0)
            {
                RootObject.GetComponent<iMove>().Stop();
                RootObject.GetComponent<Animation>().Play(FB_Anim[Random.Range(0, FB_Anim.Length)], PlayMode.StopAll);

                // The target is set before isattack, so Attack, which aims at player, already has
                // it when FixedUpdate first calls it.
                player = FirePositions[Random.Range(0, FirePositions.Length)];
                RootObject.transform.LookAt(player);
                isattack = true;
                timer = delaytime;
            }
        }


    }
    public override void OnHit(RaycastHit hit, AS_Bullet bullet)
    {
        if (MyMenu.levels6no != 2 || MyMenu.levelsno > 0 || MyMenu.levels2no > 0
            || MyMenu.levels3no > 0 || MyMenu.levels4no > 0 || MyMenu.levels5no > 0)
        {
            isHitBody = true;
        }

        float dist = Vector3.Distance(bullet.pointShoot, hit.point);
        if (damageManage)
        {
            // The cast truncates: Damage 50 with DamageMult 1.25 gives 62.
            int dmg = (int)(bullet.Damage * DamageMult);
            damageManage.ApplyDamage(dmg, bullet.transform.forward * bullet.HitForce, dist, Suffix);
        }
        AddAudio(hit.point);
        base.OnHit(hit, bullet);
        position = hit.point;
    }

    void FixedUpdate()
    {
        if (isattack)
        {
            // A zero-delay Invoke, so Attack runs once per physics step for as long as isattack
            // stays true.
            Invoke("Attack", 0);
        }
        else
        {
            isDrawBloodTexture = false;
        }
    }

    public void OnGUI()
    {
        if (isDrawBloodTexture)
        {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), bloodTexture);
        }
    }

    void Attack()
    {
        if (Time.time > holdFireUntil)
        {
            Invoke("BulletFire", 0);
        }
        Invoke("Spark", 0);


        //=====================从施放点发ray到玩家========
        Vector3 direction = player.position - RootObject.transform.position;
        RaycastHit hit;
        // The ray starts 0.2 units above the root and counts only if the first collider it meets
        // is tagged Player or MainCamera.
        if (Physics.Raycast(RootObject.transform.position + new Vector3(0, 0.2f, 0), direction, out hit))
        {
            Vector3 hitDirection = hit.point - transform.position;
            Vector3 reflectDir = Vector3.Reflect(hitDirection, hit.normal);
            Debug.DrawLine(transform.position, hit.point, Color.red); //debug 画线
            Debug.DrawRay(hit.point, reflectDir, Color.green); //debug 画线
            if (hit.collider.tag == "Player" || hit.collider.tag == "MainCamera")
            {
                if (once)
                {
                    // The deductions add up. With levelsno 3 the first two rules apply and health
                    // drops by 0.25 + 0.08 = 0.33. With levelsno 8 the first and last give 0.26.
                    // With every level counter at 0 only 0.08 is taken.
                    if (MyMenu.levelsno > 0 || MyMenu.levels2no > 0 || MyMenu.levels3no > 0 || MyMenu.levels4no > 0 || MyMenu.levels5no > 0)
                    {
                        ScoreManager.PlayerHealth -= 0.25f;
                    }
                    if (MyMenu.levelsno <= 6)
                    {
                        ScoreManager.PlayerHealth -= 0.08f;
                    }
                    if (MyMenu.levelsno >= 7)
                    {
                        ScoreManager.PlayerHealth -= 0.01f;
                    }

                    isDrawBloodTexture = true;

                    once = false;
                    // once limits damage to one hit per 5 seconds; while it is false each call
                    // clears the overlay, so the blood shows only briefly.
                    Invoke("Once", 5f);
                }
                else
                {
                    isDrawBloodTexture = false;
                }


            }

            else
            {
                isDrawBloodTexture = false;
            }

        }

        //=====================从施放点发ray到玩家========
    }

    void Once()
    {
        once = true;
    }

    void BulletFire()
    {
        if (Time.time > nextFire)
        {
            // Each shot faces from the root toward the target, cannot collide with this collider,
            // and is destroyed after half a second.
            Transform BulletObj = Instantiate(bullet, bulletPosition.position, Quaternion.LookRotation(player.position - RootObject.transform.position));

            Physics.IgnoreCollision(BulletObj.GetComponent<Collider>(), GetComponent<Collider>(), true);
            Destroy(BulletObj.gameObject, 0.5f);
            nextFire = Time.time + fireRate;
            countBullets++;
            AddFireAudio(position);
            // The threshold is rerolled each shot from 4 to 9 because the integer Range excludes
            // 10, so a burst lasts at least 5 and at most 10 shots before a 3 second hold.
            if (countBullets > Random.Range(4, 10))
            {
                countBullets = 0;
                holdFireUntil = 3 + Time.time;
                isattack = false;


                timer = Random.Range(7f, 10f);
                RootObject.GetComponent<Animation>().Stop();
                RootObject.GetComponent<iMove>().Start();
            }
        }
    }
    void Spark()
    {
        // The flame copy is destroyed almost at once.
        Destroy(Instantiate(flame, flamePos.position, flamePos.rotation), 0.000007f);
    }
}
