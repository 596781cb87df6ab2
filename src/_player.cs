/*
 * Runs the player during a level: a three-second countdown, then forward running with tilt
 * steering and rate-limited shooting. Start launches WaitFor, which sets StartGame after three
 * seconds while Update counts TimerRun down for display, and the character idles while StartGame
 * is false. Setting SaveMe starts the same three-second wait again through WaitForWithSaveMe.
 * FindObj is the current aim target, used both for hit damage and for the animator's look-at IK,
 * and it falls back to TargetForShoot.
 */
using System.Collections;
using UnityEngine;

public class _player : MonoBehaviour
{
    public Animator anim;
    public Transform FindObj;
    public GameObject Camera;
    public GameObject ButtonFire;
    public GameObject MuzleFlash;
    public GameObject BulletUp, BulletUpSpawn, BulletFight;
    public GameObject SoundObjFire, SoundObjMove, SoundObjHit;
    public GameObject Character;
    public GameObject TargetForShoot;
    public GameObject HitEnemy;
    public GameObject TextHp;
    public GameObject Timer;
    public GameObject FireSound;
    public float LookIKWeight;
    public float headWeight;
    public float spineWeight, eyebWeight, climbWeight;
    public float Speed;
    public float FireTime;
    public float TimerRun;
    public float PosX;
    public bool StartGame = false;
    public bool SaveMe = false;

    private void Start()
    {
        Time.timeScale = 1;
        StartCoroutine(WaitFor());
        TimerRun = 3;
    }
    private void Update()
    {
        if (SaveMe == true)
        {
            // Cleared at once, so one revive starts one countdown.
            SaveMe = false;
            StartCoroutine(WaitForWithSaveMe());
        }
        if (StartGame == true)
        {
            if (FireTime > 0)
            {
                FireTime -= Time.deltaTime;
            }
            // Speed rises by 1 every 30 seconds and is capped at 10, reached after 300 seconds
            // from zero; the animator gets a scaled value, so 10 becomes about 1.67.
            Speed += Time.deltaTime / 30;
            Speed = Speed > 10 ? 10 : Speed;
            anim.SetFloat("Speed", Speed * 10 / 60);
            if (Camera.GetComponent<_gameInterface>().IsPause != true)
            {
                // Tilt steering adds the accelerometer x divided by 1.6 each frame; while paused,
                // PosX keeps its last value and the player stays put.
                PosX = transform.position.x + Input.acceleration.x / 1.6f;
            }
            // Clamps the lane to the x range -11 to -4.5.
            PosX = PosX < -11f ? -11f : PosX;
            PosX = PosX > -4.5f ? -4.5f : PosX;
            transform.position = new Vector3(PosX, transform.position.y, transform.position.z);
            Timer.SetActive(false);
            anim.SetBool("Idle", false);
            anim.SetBool("Run", true);
            TextHp.GetComponent<TextMesh>().text = string.Empty + GetComponent<_health>().Health;
            Character.transform.position += new Vector3(0, 0, Speed * Time.deltaTime);
            // FireTime of 0.1 limits shots to about ten per second while the fire button's IsClick
            // stays true.
            if (ButtonFire.GetComponent<_button>().IsClick == true && FireTime <= 0)
            {
                Instantiate(BulletUp, BulletUpSpawn.transform.position, Quaternion.identity);
                Instantiate(BulletFight, MuzleFlash.transform.position, Quaternion.identity);
                if (FindObj != null && FindObj.GetComponent<_health>() != null)
                {
                    // Damage is 10 plus this object's IsPower, the same figure _textDamage
                    // displays.
                    FindObj.GetComponent<_health>().Health -= 10 + GetComponent<_activator>().IsPower;
                    Instantiate(HitEnemy, new Vector3(FindObj.transform.position.x, FindObj.transform.position.y + 1, FindObj.transform.position.z), Quaternion.identity);
                }
                MuzleFlash.SetActive(true);
                Instantiate(FireSound, transform.position, Quaternion.identity);
                FireTime = .1f;
            }
            else
            {
                MuzleFlash.SetActive(false);
            }
            // A destroyed target compares equal to null in Unity, so aim falls back to
            // TargetForShoot.
            if (FindObj == null)
            {
                FindObj = TargetForShoot.transform;
            }

        
        }
        if (StartGame == false)
        {
            anim.SetBool("Idle", true);
            anim.SetBool("Run", false);
            Timer.SetActive(true);
            if (TimerRun > 0)
            {
                TimerRun -= Time.deltaTime;
            }
            Timer.GetComponent<TextMesh>().text = string.Empty + Mathf.Round(TimerRun);
            MuzleFlash.SetActive(false);
            FindObj = TargetForShoot.transform;
        }
    }
    private void OnAnimatorIK(int layerIndex)
    {
        anim.SetLookAtWeight(LookIKWeight, headWeight);
        if (FindObj != null)
        {
            // The look-at point is lowered 8.5 units below the target's position.
            anim.SetLookAtPosition(new Vector3(FindObj.position.x, FindObj.position.y - 8.5f, FindObj.position.z));
        }
    }

    IEnumerator WaitFor()
    {
        while (true)
        {
            yield return new WaitForSeconds(3);
            StartGame = true;
            StopCoroutine(WaitFor());
        }
    }
    IEnumerator WaitForWithSaveMe()
    {
        while (true)
        {
            // Resets the camera pitch to 16 degrees and clears its _lookAt target before the
            // three-second wait.
            Camera.transform.rotation = Quaternion.Euler(16, 0, 0);
            Camera.GetComponent<_lookAt>().Target = null;
            yield return new WaitForSeconds(3);
            StartGame = true;
            SaveMe = false;
            yield break;
        }
    }
}
