/*
 * Resolves a projectile's hits by tag. An enemy shot that hits the player destroys both and
 * reports game over to GamePlay. A player shot that hits an enemy destroys both and reports it to
 * GamePlay. A wall stops any shot with a strike effect. A hit on a target of the shooter's own
 * side leaves the bomb in flight.
 */
using UnityEngine;

public class Bomb : MonoBehaviour
{
    internal bool IsPlayerBullet;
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
    }

    void OnCollisionEnter(Collision other)
    {
        // Tags are matched by substring, so any tag that contains these words counts.
        if (other.gameObject.tag.Contains("Player")) 
        {
            if (!IsPlayerBullet)
            {
                // Destroy takes effect after the frame, so the effect calls below can still read
                // this transform's position.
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
            if (IsPlayerBullet)
            {
                Destroy(gameObject);

                Destroy(other.gameObject); 
                ShowTankExplodeEffect();
                if (FindObjectOfType<GamePlay>())
                {
                    FindObjectOfType<GamePlay>().EnemyTankExplodes();
                }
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

        // Each spawned effect is removed after two seconds, so instances do not build up.
        Destroy(effect, 2f);
    }

    /// <summary>
    /// This object goes at the end of the frame, so the sound plays from a point of its own.
    /// </summary>
    void ShowTankExplodeEffect()
    {
        AudioSource.PlayClipAtPoint(ExplodeTankAudio, transform.position);
        var effect = Instantiate(TankExplodeEffect, transform.position, Quaternion.identity);

        Destroy(effect, 2f);
    }
}
