/*
 * Catapult projectile. It hits units, catapults and gates once on trigger contact, drains a
 * touched archer every frame while it is near, and on a solid collision spawns particles and
 * destroys itself.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class whizbangSkript : MonoBehaviour
{
    public GameObject patikalSistem;
    private int kos;
    private AudioSource source;
    public AudioClip clipWhizbang1;
    public AudioClip clipWhizbang2;
    /// <summary>
    /// Archer last touched by the trigger; used by Update.
    /// </summary>
    private GameObject gObg ;
    private string homeTag;
    
    
    private void Start()
    {
        kos = 0;
    }

    private void Update()
    {
        source = GetComponent<AudioSource>();
        source.loop = false;
        source.playOnAwake = false;
        
        // The archer loses 100 hp on every frame while within 0.22 units, so the total damage
        // depends on how many frames the shell stays close.
        if (gObg != null && Vector2.Distance(transform.position, gObg.transform.position)<0.22f)
        {
            gObg.GetComponent<ArcherSkript>().archerHp -= 100;
            gObg.GetComponent<SpriteRenderer>().enabled = false;
        } 
        
     
    }

    void OnCollisionEnter2D()
    {
        // Particles are placed at the impact point and removed after two seconds, independently of
        // the projectile's own removal.
        GameObject particles = Instantiate(patikalSistem);
        particles.transform.position = gameObject.transform.position;
        Destroy(particles, 2);
        Destroy(gameObject, 0.1f);
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.GetComponent<UnitController>() != null)
        {
            // Fixed trigger damage: 200 to units, 100 to catapults, 300 to gates. One object with
            // several of these components takes each amount.
            col.gameObject.GetComponent<UnitController>().unitHp -= 200;
        }

        if (col.gameObject.GetComponent<Katapult>() != null)
        {
            col.gameObject.GetComponent<Katapult>().katapultHp -= 100;
        }

        if (col.gameObject.GetComponent<VorotaSkript>() != null)
        {
            col.gameObject.GetComponent<VorotaSkript>().vorotaHp -= 300;
        }
        
        if (col.gameObject.GetComponent<ArcherSkript>() != null)
        {
            gObg = col.gameObject;
        } 
    }
}
