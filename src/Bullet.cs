/*
 * Moves a projectile forward every frame and bounces it off walls found by a short raycast until
 * its bounce count runs out. It resolves hits by tag in the same way as Bomb. The difference is
 * that an enemy struck by a player shot is first told through TankShoots, and then both are
 * destroyed.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    internal bool IsPlayerBullet;
    /// <summary>
    /// Units per second along the bullet's local forward axis.
    /// </summary>
    internal float ShootSpeed = 10f;
    internal int BulletDamage;
    internal int WallCollisions;
    public LayerMask collisionmask;
    public GameObject blade;
    internal bool ChaseMode;
    public GameObject GunMuzzleEffect;
    public GameObject WallStrikeEffect;
    public GameObject TankExplodeEffect;
    public AudioSource SoundManager;
    public AudioClip ExplodeTankAudio;

    void Start()
    {
    }

    private void Awake()
    {
        SoundManager = GetComponent<AudioSource>();
    }

    void Update()
    {
        transform.Translate(Vector3.forward * Time.deltaTime * ShootSpeed);
        // Runs after the move and looks ahead from the new position, so walls on collisionmask
        // layers can turn the bullet before a physics collision occurs.
        HitRayCastForWallStrikeBounce();
    }

    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag.Contains("Player"))
        {
            if (!IsPlayerBullet)//if bullet is fired from enemy and collided
            {
                Destroy(gameObject);
                Destroy(other.gameObject);  //destroy the player

                ShowTankExplodeEffect();
                if (FindObjectOfType<GamePlay>())
                {
                    FindObjectOfType<GamePlay>().GameOver(false);
                }
            }
        }
        else if (other.gameObject.tag.Contains("Enemy"))
        {
            if (IsPlayerBullet)//if bullet is fired from player and collided
            {
                if (other.gameObject.GetComponent<TankShoots>())
                {
                    other.gameObject.GetComponent<TankShoots>().EnemyTankGotHit();
                }

                Destroy(gameObject);
                Destroy(other.gameObject);  //destroy enemy
                ShowTankExplodeEffect();
            }
        }
        else if (other.gameObject.tag.Contains("Wall"))
        {
            Destroy(gameObject);
            ShowWallStrikeEffect();
        }

    }


    void ShowWallStrikeEffect()
    {
        var effect = Instantiate(WallStrikeEffect, transform.position, Quaternion.identity);

        Destroy(effect, 2f); //destroy the effect
    }

    void ShowTankExplodeEffect()
    {
        // This object goes at the end of the frame, so the sound plays from a point of its own.
        AudioSource.PlayClipAtPoint(ExplodeTankAudio, transform.position);
        var effect = Instantiate(TankExplodeEffect, transform.position, Quaternion.identity);

        Destroy(effect, 2f);
    }

    void HitRayCastForWallStrikeBounce()
    {
        float speed = 10f;
        Ray ray = new Ray(transform.position, transform.forward);
        RaycastHit hit;

        // The ray covers one frame of travel at a fixed 10 units per second, plus 0.1. At 60 fps
        // that is about 0.167 + 0.1 = 0.267 units.
        if (Physics.Raycast(ray, out hit, Time.deltaTime * speed + .1f, collisionmask))
        {
            // With WallCollisions at 2, the first hit leaves 1 and reflects the bullet, and the
            // second reaches 0 and destroys it. A starting value of 0 or less destroys it on the
            // first hit.
            WallCollisions--;
            if (WallCollisions <= 0)
            {
                Destroy(gameObject);
                return;
            }

            Debug.DrawRay(transform.position, transform.TransformDirection(Vector3.forward) * hit.distance, Color.blue);

            Vector3 bounceDirection = Vector3.Reflect(ray.direction, hit.normal);
            // Converts the reflected direction into a yaw about Y. Direction (1,0,0) gives 90
            // degrees, facing +X, and (0,0,1) gives 0, facing +Z.
            float rot = 90 - Mathf.Atan2(bounceDirection.z, bounceDirection.x) * Mathf.Rad2Deg;
            transform.eulerAngles = new Vector3(0, rot, 0);
        }

    }

}
