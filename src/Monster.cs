/*
 * Runs a state machine held in a string. In idle it picks a random NavMesh point and walks there;
 * arriving leads to a two-second search and then back to idle. CheckSight, called when its eyes
 * reach the player, switches to a running chase. Losing sight turns the chase into a hunt to the
 * last seen spot, which ends in a search and a spell of high alert.
 */
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Roams between random NavMesh points, chases the player while it sees them and then hunts
/// where it last saw them.
/// </summary>
public class Monster : MonoBehaviour {
	public GameObject player;
	public AudioClip[] footSounds;
    public Transform eyes;
    public AudioSource growl;
	public GameObject deathCam;
	public Transform camPos;

	public float regularSpeed;
	public float runSpeed;
	public float regularAnimSpeed;
	public float runAnimSpeed;
	public float maxNavDistance;


	private AudioSource sound;
	private Animator anim;
	private NavMeshAgent nav;
    private float wait;
	private bool highAlert;

	private string state = "idle";
	private bool alive = true;
	private float alertless = 50.0f;
	private bool takipteKal = true;

	// Use this for initialization
	void Start () {

		nav = GetComponent<NavMeshAgent>();
		nav.speed = regularSpeed;
		sound = GetComponent<AudioSource>();
		anim = GetComponent<Animator>();
		anim.speed = regularAnimSpeed;
	}

	public void FootStep(int _num) {
		sound.clip = footSounds[_num];
		sound.Play ();
	}

	public void CheckSight() {
			
		RaycastHit hit;
		// Sight counts only when the line from the eyes to the player first hits an object named
		// exactly "Player"; anything in between blocks it.
		if(alive && (Physics.Linecast(eyes.position, player.transform.position, out hit)) && hit.collider.gameObject.name == "Player"){
			Debug.Log("Hit Player");
			if(state != "kill"){
			state = "chase";
			nav.speed = runSpeed;
			anim.speed = runAnimSpeed;
			growl.pitch = 1.2f;
			growl.Play ();
			}
		}
	}

	void Update () {
	
        Debug.DrawLine(eyes.position, player.transform.position, Color.green);
		if(alive && state == "idle"){

			Vector3 randomDirection = Random.insideUnitSphere * alertless;
			NavMeshHit navHit;
			NavMesh.SamplePosition (transform.position + randomDirection, out navHit, maxNavDistance, NavMesh.AllAreas);

			// High alert samples points around the player with a radius that grows by 5 on each
			// idle pass. Starting from 5 after a hunt, the radii are 5, 10, 15 and 20. On the
			// fourth pass alertless reaches 25, high alert ends and walking speed returns.
			if (highAlert) {
				NavMesh.SamplePosition (player.transform.position + randomDirection, out navHit, maxNavDistance, NavMesh.AllAreas);
				alertless += 5;
				if(alertless > 20){
					highAlert = false;
					nav.speed = regularSpeed;
					anim.speed = regularAnimSpeed;
				}
			}
			
			nav.SetDestination (navHit.position);
			state = "walk";
		}

		if (state == "walk" && nav.remainingDistance <= nav.stoppingDistance + 2f && !nav.pathPending) { //SERBEST GEZINME MODU +
			state = "search";
			wait = 2.0f;
		}
		if (state == "search") {
			if(wait > 0){
				wait -= Time.deltaTime;
			}else{
				state = "idle";
			}
		}
	if (state == "chase") {
			// Once the player is out of its sight, it hunts: it runs on to where it last saw them.
			RaycastHit hit;
			if (Physics.Linecast (eyes.position, player.transform.position, out hit) && hit.collider.gameObject.name == "Player")
				nav.SetDestination (player.transform.position);
			else
				state = "hunt";
	}
	if (state == "hunt" && nav.remainingDistance <= nav.stoppingDistance + 2f && !nav.pathPending) {
			state = "search";
			wait = 2.0f;
			highAlert = true;
			alertless = 5.0f;
			CheckSight ();
		}
	anim.SetFloat ("velocity", nav.velocity.magnitude);
	}
}
