/*
 * Handles firing for both the player tank and enemy tanks. For the player, a press read through
 * ControlFreak2 aims the gun at the raycast point and fires a volley. For an enemy, each frame
 * turns the gun toward the Player-tagged object, fires a volley when a forward ray meets a player
 * collider, and lobs bombs on a timer. Each volley spawns one projectile per spawn point, and the
 * keepShooting flags allow one volley coroutine of each kind per ShootDelay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class TankShoots : MonoBehaviour
{
    public int TankHealth;
    public bool IsPlayer;
    /// <summary>
    /// Number of spawn points fired per volley; SpawnPoints, BulletType, BulletDamage,
    /// WallCollisions and ChaseMode are read in parallel at indexes 0 to Size-1, so each needs at
    /// least Size entries.
    /// </summary>
    public int Size;
    public Transform[] SpawnPoints;
    public GameObject[] BulletType;
    public int[] BulletDamage;
    public int[] WallCollisions;
    public bool[] ChaseMode;
    public GameObject EnemyGun;
    public GameObject BulletMuzzleEffect;
    public AudioClip MissileShootAudio;
    public AudioClip BombShootAudio;
    public AudioSource SoundManager;
    
    GameObject Player;
    bool seePlayer;
    RaycastHit hit;
    bool EnemyGotHit;
    
    public float ShootDelay=0.4f;//delay between each volley of bullets
    public float ShootSpeed=20;
    public float BombSpeed=20;
    /// <summary>
    /// Cleared when a volley starts and set again after ShootDelay, so Update cannot start
    /// overlapping volleys.
    /// </summary>
    bool keepShooting=true,keepShootingBomb=true;
    internal string gunmode = "SingleShot";
    /// <summary>
    /// Last point the player's pointer ray hit, used as the bomb target; a press whose ray hits
    /// nothing leaves it unchanged.
    /// </summary>
    Vector3 playerAim = Vector3.zero;
    void Start()
    {
      Player=GameObject.FindGameObjectWithTag("Player");
      SoundManager=GetComponent<AudioSource>();
    }

    void Awake() {
        SoundManager = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
         //shoot the bullet 
        if (IsPlayer)
        ShootOnMouseDown();
        else
        {
        // Turns off the PlayerController on this same object every frame, so input never drives an
        // enemy tank.
        gameObject.GetComponent<PlayerController>().enabled=false;
            LookAtPlayer();
  
            if(keepShootingBomb)
            {
                StartCoroutine(shootBomb());
            }

        }
    }

    /// <summary>
    /// Swaps the clip on the one AudioSource, so each call cuts off whatever this tank was playing.
    /// </summary>
    void PlayAudio(AudioClip Aclip)
    {
      SoundManager.clip=Aclip;
      SoundManager.Play();
    }


    /// <summary>
    /// Spawns only the Bomb-tagged projectiles of a volley, each on a ballistic arc toward the aim
    /// point or the player, and removes them after 6 seconds.
    /// </summary>
    IEnumerator shootBomb()
    {
      keepShootingBomb=false;
      
      for (int i = 0; i < Size; i++)
      {
        Transform SpawnPoint=SpawnPoints[i];
        GameObject bullet=null;
        if(BulletType[i].tag=="Bomb")//bomb rigidbody set
        {
          PlayAudio(BombShootAudio);
          bullet=Instantiate(BulletType[i],SpawnPoint.position,SpawnPoint.rotation);
          if(IsPlayer)
          {
            bullet.GetComponent<Rigidbody>().velocity=BallisticVel(playerAim,60f,bullet);

          }else if(Player!=null)
          bullet.GetComponent<Rigidbody>().velocity=BallisticVel(Player.transform.position,60f,bullet);
          Destroy(bullet,6.0f);
          //this is for if player is out tank not enemy
          bullet.GetComponent<Bomb>().IsPlayerBullet=IsPlayer;
      
        }
       
        
      }
      yield return new WaitForSeconds(ShootDelay);
      keepShootingBomb=true;

    }
    /// <summary>
    /// Spawns every projectile type: bombs get a ballistic velocity, missiles and bullets keep the
    /// spawn point's rotation and last 20 seconds, and a plain bullet also leaves a muzzle effect
    /// lasting 0.5 seconds.
    /// </summary>
    IEnumerator shootBullet()
    {
      keepShooting=false;
      for (int i = 0; i < Size; i++)
      {
        Transform SpawnPoint=SpawnPoints[i];
        GameObject bullet=null;
        if(BulletType[i].tag=="Bomb")//bomb rigidbody set
        {
          PlayAudio(BombShootAudio);
          bullet=Instantiate(BulletType[i],SpawnPoint.position,SpawnPoint.rotation);
          if(IsPlayer)
          {
            bullet.GetComponent<Rigidbody>().velocity=BallisticVel(playerAim,60f,bullet);
            
          }
          else bullet.GetComponent<Rigidbody>().velocity=BallisticVel(Player.transform.position,60f,bullet);
          Destroy(bullet,6.0f);
          //this is for if player is out tank not enemy
          bullet.GetComponent<Bomb>().IsPlayerBullet=IsPlayer;
      
        }
        else if(BulletType[i].tag=="Missile")
        {
          PlayAudio(MissileShootAudio);
          bullet=Instantiate(BulletType[i],SpawnPoint.position,SpawnPoint.rotation);
          Destroy(bullet,20.0f);
        }
        else if(BulletType[i].tag=="Bullet")
        {
          GameObject muzzleEffect=Instantiate(BulletMuzzleEffect,SpawnPoint.position,SpawnPoint.rotation);
          Destroy(muzzleEffect,0.5f);
          bullet=Instantiate(BulletType[i],SpawnPoint.position,SpawnPoint.rotation);
          Destroy(bullet,20.0f);
        }
        //all others must have bullet script
        if(bullet.GetComponent<Bullet>())
        {
           // is player bullet?
          bullet.GetComponent<Bullet>().IsPlayerBullet=IsPlayer;
          // Per-slot values go into the Bullet script, so each spawn point can have its own
          // damage, wall-collision count and chase setting.
          bullet.GetComponent<Bullet>().BulletDamage=BulletDamage[i];
          bullet.GetComponent<Bullet>().WallCollisions=WallCollisions[i];
          bullet.GetComponent<Bullet>().ChaseMode=ChaseMode[i];//only valid for missiles
          bullet.GetComponent<Bullet>().ShootSpeed=ShootSpeed;

        }
      }
      //give some delay b/w each bullet
      yield return new WaitForSeconds(ShootDelay);
      keepShooting=true;
    }

    /// <summary>
    /// Returns a launch velocity that lands a projectile on target under Physics.gravity, with the
    /// angle argument always replaced by 60 degrees. The horizontal heading is tilted up by that
    /// angle, the range is corrected by height/tan(angle), and speed is sqrt(range·g/sin(2·angle)).
    /// For a target 10 units away at the same height with g 9.81, speed is sqrt(98.1/0.866), about
    /// 10.6.
    /// </summary>
    Vector3 BallisticVel(Vector3 target, float angle,GameObject projectile)
    {
      angle=60;
      //target is the position of enemy
      var dir = target - projectile.transform.position;  // get target direction
       var h = dir.y; //save height temporary
       dir.y = 0; //make dir horizontal
       var dist = dir.magnitude; //save distance
       var a = angle * Mathf.Deg2Rad; //convert angle to radiants
       dir.y = dist * Mathf.Tan(a); //set vertical size of dir triangle
       dist += h/Mathf.Tan(a);
       var vel = Mathf.Sqrt(dist * Physics.gravity.magnitude / Mathf.Sin(2*a));
       return vel * dir.normalized;
    }

    /// <summary>
    /// Reports the enemy explosion to GamePlay only on the first hit, because EnemyGotHit is never
    /// cleared here.
    /// </summary>
    internal void EnemyTankGotHit()
	{
		if (!EnemyGotHit)
		{
			EnemyGotHit = true;
			if(FindObjectOfType<GamePlay>()){
				FindObjectOfType<GamePlay>().EnemyTankExplodes();
			}
			
		}
	}

    void ShootOnFingerTouch()
    {
    }

    /// <summary>
    /// The pointer ray reaches at most 100 units, and the gun turns only about its vertical axis. A
    /// volley starts on each press, even when the ray misses and the aim stays as it was.
    /// </summary>
    void ShootOnMouseDown()
    {
        if (ControlFreak2.CF2Input.GetMouseButtonDown(0))
        {
            //rotate the gun based on the mouse handle
           GameObject Gun=GameObject.FindGameObjectWithTag("PlayerGun");
           //the position of mouse
           Debug.DrawRay(Camera.main.transform.position, Camera.main.transform.TransformDirection(Vector3.forward), Color.yellow);
           RaycastHit hit;
           if (Physics.Raycast(Camera.main.ScreenPointToRay(ControlFreak2.CF2Input.mousePosition),out hit,100))
           {
                playerAim=hit.point;
                Gun.transform.LookAt(new Vector3(hit.point.x,Gun.transform.position.y,hit.point.z));//look at the point at the gun's own height
            }
           
           if(keepShooting)
           {
            StartCoroutine(shootBullet());
           }   
        } 
    }

     void LookAtPlayer()
     {
       //look at the player position
       if(Player!=null)
       {
       EnemyGun.transform.LookAt(Player.transform);
       }
       // Inverting the bit gives a mask of every layer except layer 8, so the sight ray passes
       // through objects on that layer.
       int layerMask=1<<8;//player layer
       layerMask=~layerMask;
       // The ray has no length limit; a volley starts only when the first collider hit has a tag
       // containing Player.
       if (Physics.Raycast(EnemyGun.transform.position, EnemyGun.transform.TransformDirection(Vector3.forward), out hit, Mathf.Infinity,layerMask)) 
       {
              Debug.DrawRay(EnemyGun.transform.position, EnemyGun.transform.TransformDirection(Vector3.forward) * hit.distance, Color.yellow);
              //meaning i am looking at the player
              if(hit.collider.tag.Contains("Player")|| hit.collider.tag.Contains("PlayerBody")) //body tag used for firstperson enemy
              {
                //shoot bullet
                if(keepShooting)
                {
                StartCoroutine(shootBullet());
                }
               
              }
              else
              {
                seePlayer=false;
              }
       }
     } 

     /// <summary>
     /// Leaves keepShootingBomb true only when one of the first Size projectile types is tagged
     /// Bomb.
     /// </summary>
     void IfBombEnemy()
     {
       keepShootingBomb=false;
       for (int i = 0; i < Size; i++)
       {
         if(BulletType[i].tag=="Bomb")
         {
           keepShootingBomb=true;
           break;
         }
       }
     }

     /// <summary>
     /// Repeats every ShootDelay seconds while seePlayer stays true, and ends the first time it is
     /// false.
     /// </summary>
     IEnumerator EnemyShootBullets()
     {
       bool keepshooting=true;
       while(keepshooting)
       {
         if(seePlayer)
         {
         shootBullet();
         yield return new WaitForSeconds(ShootDelay);
         }else break;
       }
     }
     
     
}
