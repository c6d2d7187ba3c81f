/*
 * Drives one melee unit in a two-team lane fight. Start reads the unit's tag to pick its own and
 * enemy homes, its raycast layers and its facing, and copies its death bounty from the home's
 * PlayerSkripts. Each frame Update runs the attack cooldown, checks for an ally ahead, then
 * follows the home's act string: in "def" it retreats, in "attack" it advances and strikes. The
 * motion flag (false while an enemy is in reach) and the motion2 flag (false while an ally blocks
 * the way) are set by these steps and drive AnimSwitch. At zero hp the unit pays the enemy home
 * and tears itself down.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class UnitController : MonoBehaviour
{
    /// <summary>
    /// Start point of the ray that looks for allies ahead.
    /// </summary>
    public GameObject ObgRay;
    /// <summary>
    /// Reach of the enemy ray; a hit whose centre is closer than this stops the unit and lets it
    /// strike.
    /// </summary>
    public float distansDestroy;
    public float distansAttack;
    public float distansLine;
    public int unitDamage;
    /// <summary>
    /// Spread around unitDamage. With 10 and 3 the integer Random.Range gives 7 to 12, since its
    /// upper bound is exclusive.
    /// </summary>
    public int unitDamageRandom;
    public int unitHp;
    public bool motion;
    /// <summary>
    /// Cooldown in seconds between strikes, shifted by up to 0.03 either way in Start so units
    /// don't strike in step.
    /// </summary>
    public float timeAttack;
    /// <summary>
    /// Seconds waited while standing still; reset whenever the unit walks.
    /// </summary>
    private float _timeAttack;
    public GameObject Home;
    private GameObject enemyHome;
    private Rigidbody2D rb2d;
    /// <summary>
    /// Enemy layer mask used by the attack ray.
    /// </summary>
    public int Layer;
    private int LayerMyTeam;
    public int team;
    /// <summary>
    /// +1 for Team1 and -1 for Team2; sets the sign of speed and the direction of the enemy ray.
    /// </summary>
    public float teamRotate;
    public bool attack;
    public float speed = -0.4f;
    public bool motion2 = true;
    /// <summary>
    /// Facing state. In "attack" or "Home" Team1 ends with true and Team2 with false; in "def" this
    /// is reversed.
    /// </summary>
    private bool rotate = true;
    /// <summary>
    /// Sign of the ally ray; flipped together with localScale.x so the ray follows the sprite's
    /// facing.
    /// </summary>
    private float rayRot = 1;
    public string tipeCat;
    public int costCat;
    public int opitToCat;

    /// <summary>
    /// When true in attack mode, Attack is skipped and the unit stands idle.
    /// </summary>
    public bool stop;

    // Анимация 
    private Animator anim;

    /// <summary>
    /// Pair of flags that let AnimSwitch write the "attack" parameter only when motion changes, not
    /// every frame.
    /// </summary>
    private bool animFlag = true;
    private bool animFlag2 = true;

    public void Awake()
    {
    }

    private void Start()

    {
        anim = GetComponent<Animator>();


        if (gameObject.transform.tag == "Team1")
        {
            Home = GameObject.FindGameObjectWithTag("Home1");
            enemyHome = GameObject.FindGameObjectWithTag("Home2");
            Layer = LayerMask.GetMask("Team2");
            LayerMyTeam = LayerMask.GetMask("Team1");
            teamRotate = 1;
            rotate = true;
        }

        if (gameObject.transform.tag == "Team2")
        {
            Home = GameObject.FindGameObjectWithTag("Home2");
            enemyHome = GameObject.FindGameObjectWithTag("Home1");
            Layer = LayerMask.GetMask("Team1");
            teamRotate = -1;
            rotate = true;
            gameObject.layer = 9;
            LayerMyTeam = LayerMask.GetMask("Team2");
            GetComponent<SpriteRenderer>().color = new Color(0.5f, 0.8f, 0.8f, 1f);
        }

        rb2d = GetComponent<Rigidbody2D>();

        // Сменим знак, если смотрит в другую сторону

        speed *= teamRotate;

        // Moved before the tipeCat switch, because the bounty values are read from the same home
        // component.
        PlayerSkripts homeScript = Home.GetComponent<PlayerSkripts>();

        // A unit spawned while its home is in "Home" mode is turned at once; act is not checked
        // here for other modes.
        if (homeScript.act == "Home")
        {
            Debug.Log("home");
            actHome(); // Функция поворота 
            attack = false;
        }

        // Bounty the enemy home gets when this unit dies, chosen by tipeCat; an unknown type keeps
        // the inspector values.
        switch (tipeCat)
        {
            case "Cat1":
                costCat = homeScript.Cat1Money;
                opitToCat = homeScript.catOpit[0];
                break;
            case "Cat2":
                costCat = homeScript.Cat2Money;
                opitToCat = homeScript.catOpit[1];
                break;
            case "Cat3":
                costCat = homeScript.Cat3Money;
                opitToCat = homeScript.catOpit[2];
                break;
            default:
                Debug.Log("Ошибка в присвоении коты опыта или денег за смерть");
                break;
        }


        stop = false;
        timeAttack = Random.Range(timeAttack - 0.03f, timeAttack + 0.03f);
    }

    private void Update()
    {
        // The cooldown grows only while the unit stands still, and stops just past timeAttack so
        // it can't grow without end.
        if (!motion)
        {
            if (_timeAttack <= timeAttack)
            {
                _timeAttack += Time.deltaTime;
            }
        }
        else
        {
            _timeAttack = 0f;
        }

        PlayerSkripts homeScript = Home.GetComponent<PlayerSkripts>();

        // Runs before the mode checks so that motion2 is current when Def and Attack read it.
        DistanseLine();


        // If neither "def" nor "attack" is set, no velocity is written this frame.
        if (homeScript.act == "def" && motion2 == true)
        {
            Def();
        }

        if (homeScript.act == "attack")
        {
            attack = true;
        }
        else
        {
            attack = false;
        }

        if (attack == true)
        {
            if (motion2 == true && stop == false)
            {
                Attack();
            }
            else
            {
                motion2 = false;
            }
        }

        // Half the cost goes to the enemy, rounded down by integer division: 75 gives 37.
        // Disabling this script at the end stops Update, so the bounty is paid only once. The
        // colliders and Rigidbody2D are removed so the body stops blocking rays during the
        // two-second death animation.
        if (unitHp <= 0)
        {
            homeScript.numberUnits--;
            PlayerSkripts enemyHomeScript = enemyHome.GetComponent<PlayerSkripts>();
            enemyHomeScript.money += costCat / 2;
            enemyHomeScript.opitInt += opitToCat;
            
            Destroy(gameObject, 2);
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            gameObject.GetComponent<CircleCollider2D>().enabled = false;
            Destroy(gameObject.GetComponent<Rigidbody2D>());
            anim.SetBool("destroy", true);
            gameObject.GetComponent<UnitController>().enabled = false;
        }

       AnimSwitch(motion, motion2);
    }

    /// <summary>
    /// The idle parameter follows motion2; the attack parameter turns on when the unit stops and
    /// off when it walks.
    /// </summary>
    private void AnimSwitch(bool motions, bool motions2)
    {
        // Idle анимация 
        if (motions2 && anim.GetBool("idle"))
        {
            anim.SetBool("idle", false);
        }
        else if (!motions2 && !anim.GetBool("idle"))
        {
            anim.SetBool("idle", true);
        }

        if (!motions && animFlag == true)
        {
            anim.SetBool("attack", true);
            animFlag = false;
            animFlag2 = true;
        }

        if (motion && animFlag2 == true) // Если оббьект не стоит 
        {
            anim.SetBool("attack", false);
            animFlag2 = false;
            animFlag = true;
        }
    }

    /// <summary>
    /// Метод поворота объекта 
    /// </summary>
    private void actHome()
    {
        // Same turn as at the end of Attack, so "Home" units face the same way as attacking ones.
        if (gameObject.transform.tag == "Team1" && rotate == false)
        {
            rotate = !rotate;
            Vector3 characterScale = transform.localScale;
            characterScale.x *= -1;
            transform.localScale = characterScale;
            rayRot = rayRot * -1;
        }

        if (gameObject.transform.tag == "Team2" && rotate == true)
        {
            rotate = !rotate;
            Vector3 characterScale = transform.localScale;
            characterScale.x *= -1;
            transform.localScale = characterScale;
            rayRot = rayRot * -1;
        }
    }

    private void DistanseLine()
    {
        /*
         * Метод проверки если перед воином обьект моей команды то и я стою
         */

        // vector2:Right означает что это 2d луч
        Debug.DrawRay(ObgRay.transform.position, Vector2.right * rayRot);

        // The ray hits only the unit's own team layer. Catapults, kings, mines and
        // ProverkaNaVihodSkript objects are ignored, so only ordinary same-tag units block the
        // way.
        RaycastHit2D hit = Physics2D.Raycast(ObgRay.transform.position,
            Vector2.right * rayRot, distansLine,
            LayerMyTeam);

        if (hit.collider != null && hit.transform.tag == transform.tag && hit.transform.GetComponent<Katapult>() == null && hit.transform.GetComponent<ProverkaNaVihodSkript>() == null && hit.transform.GetComponent<KingSkript>() == null && hit.transform.GetComponent<MineSkript>() == null)
        {
            float distance = Vector2.Distance(transform.position, hit.transform.position);
            // The distance is measured from this unit's centre, not from ObgRay, so a hit near the
            // end of the ray can still leave the unit free to move.
            if (distance <= distansLine)
            {
                motion2 = false;
            }
            else
            {
                motion2 = true;
            }
        }
        else
        {
            motion2 = true;
        }
    }

    private void Def()
    {
        if (motion == true)
        {
            // The retreat goes against speed: Team1 moves at +0.4 and Team2 at -0.4 with the
            // default value.
            rb2d.velocity = new Vector2(speed * -1f, rb2d.velocity.y);
        }

        if (gameObject.transform.tag == "Team1" && rotate == true)
        {
            rotate = !rotate;
            Vector3 characterScale = transform.localScale;
            characterScale.x *= -1;
            transform.localScale = characterScale;
            rayRot = rayRot * -1;
        }

        if (gameObject.transform.tag == "Team2" && rotate == false)
        {
            rotate = !rotate;
            Vector3 characterScale = transform.localScale;
            characterScale.x *= -1;
            transform.localScale = characterScale;
            rayRot = rayRot * -1;
        }
    }

    private void Attack()
    {
        Debug.DrawRay(gameObject.transform.position, Vector2.right * teamRotate);

        // The enemy ray always points toward the enemy side (teamRotate), whatever the current
        // facing.
        RaycastHit2D hit = Physics2D.Raycast(transform.position,
            Vector2.right * teamRotate, distansDestroy,
            Layer);

        if (hit.collider != null)
        {
            float distance = Vector2.Distance(transform.position, hit.transform.position);
            // Strict less-than, so a target exactly at distansDestroy does not stop the unit.
            if (distance < distansDestroy)
            {
                motion = false;
                KingSkript enemyKing = hit.transform.gameObject.GetComponent<KingSkript>();
                UnitController unit = hit.transform.gameObject.GetComponent<UnitController>();
                VorotaSkript vorota = hit.transform.gameObject.GetComponent<VorotaSkript>();
                Katapult katapult = hit.transform.gameObject.GetComponent<Katapult>();
                MineSkript mine = hit.transform.gameObject.GetComponent<MineSkript>();
                Debug.Log("Вижу врага" + hit.transform.name);

                // The first matching component strikes and resets _timeAttack, so later checks
                // fail and one target takes at most one hit per cooldown. The check order is king,
                // unit, gates, catapult, mine. Gates, catapults and mines take double damage.
                if (enemyKing != null && _timeAttack > timeAttack)
                {
                    enemyKing.kingHp -= Random.Range(unitDamage - unitDamageRandom, unitDamage + unitDamageRandom);
                    _timeAttack = 0f;
                }

                if (unit != null && _timeAttack > timeAttack)
                {
                    unit.unitHp -= Random.Range(unitDamage - unitDamageRandom, unitDamage + unitDamageRandom);
                    _timeAttack = 0f;
                }

                if (vorota != null && _timeAttack > timeAttack)
                {
                    vorota.vorotaHp -= Random.Range(unitDamage - unitDamageRandom, unitDamage + unitDamageRandom) * 2;
                    _timeAttack = 0f;
                }

                if (katapult != null && _timeAttack > timeAttack)
                {
                    katapult.katapultHp -= Random.Range(unitDamage - unitDamageRandom, unitDamage + unitDamageRandom) *
                                           2;
                    _timeAttack = 0f;
                }

                if (mine != null && _timeAttack > timeAttack)
                {
                    mine.mineHp -= Random.Range(unitDamage - unitDamageRandom, unitDamage + unitDamageRandom) *
                                   2;
                    _timeAttack = 0f;
                }
            }
        }
        // Если нет ничего перед объектом
        else
        {
            motion = true;
        }

        // With no hit, motion was set to true just above, so the unit walks forward at speed.
        if (motion == true)
        {
            rb2d.velocity = new Vector2(speed, rb2d.velocity.y);
        }

        // Turns the unit back to face the enemy if "def" or "Home" turned it away.
        if (gameObject.transform.tag == "Team1" && rotate == false)
        {
            rotate = !rotate;
            Vector3 characterScale = transform.localScale;
            characterScale.x *= -1;
            transform.localScale = characterScale;
            rayRot = rayRot * -1;
        }

        if (gameObject.transform.tag == "Team2" && rotate == true)
        {
            rotate = !rotate;
            Vector3 characterScale = transform.localScale;
            characterScale.x *= -1;
            transform.localScale = characterScale;
            rayRot = rayRot * -1;
        }
    }
}
