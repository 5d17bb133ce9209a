/*
 * Drives an enemy boat with a NavMeshAgent. It spawns at a random starting point and wanders
 * between random points on the mesh. Once within 50 units of the player, it steers to whichever of
 * two player-side markers is closer. Start and the waittime coroutine choose and apply wander
 * targets, while Update watches for arrival and player distance. Static flags shared by every boat
 * record which side of the player is taken, and one write of destroy removes all boats.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.AI;

public class boatAiNavMesh : MonoBehaviour {

	public GameObject[] startingpoints;
	Vector3 destination;
	/// <summary>
	/// Static, so setting it true makes every boat destroy itself on its next Update; Start clears
	/// it again.
	/// </summary>
	public static bool destroy;
	NavMeshAgent agent;
	/// <summary>
	/// True while a waittime coroutine is pending, which stops Update from starting another
	/// coroutine every frame before the new path is applied.
	/// </summary>
	bool destinationreach;
	bool chasingplayer;
	public GameObject[] playersides;
	float distanceFromPlayer;
	GameObject player;
	/// <summary>
	/// Shared by all boats; each boat's Start resets all four, clearing claims made by boats
	/// already present.
	/// </summary>
	static bool RightSideAreaOccupied = false;
	static bool LeftSideAreaOccupied = false;
static bool FrontSideAreaOccupied = false;
static bool backSideAreaOccupied = false;
	bool left;
	bool right;
	bool front;
	bool back;
	bool leftreset;
	bool rightreset;
	bool frontreset;
	bool backreset;

	public int speed;

	// Use this for initialization
	void Start () {


		// Integer Random.Range excludes its maximum, so index is always a valid slot of
		// startingpoints.
		int index = Random.Range(0,startingpoints.Length);
		gameObject.transform.position = startingpoints[index].transform.position;
		destroy = false;
		RightSideAreaOccupied = false;
		LeftSideAreaOccupied = false;
		FrontSideAreaOccupied = false;
		backSideAreaOccupied = false;
player = GameObject.FindGameObjectWithTag ("player");
	
		StartCoroutine (waittime());

		// Integer ranges exclude the maximum, so x falls in -150..149 and z in -70..69, at height
		// 0.
		destination = new Vector3 (Random.Range(-150,150), 0 ,Random.Range(-70,70));
		agent = gameObject.GetComponent<NavMeshAgent>();

	}


	/// <summary>
	/// After two seconds, applies a fully complete path and restores speed; an invalid or partial
	/// path draws a new point and restarts the coroutine, repeating until one succeeds.
	/// </summary>
	IEnumerator waittime(){

		yield return new WaitForSeconds (2f);
		NavMeshPath path = new NavMeshPath();
		agent.CalculatePath(destination, path);
		if (path.status == NavMeshPathStatus.PathComplete)
		{
			// Resumes an agent that was stopped when a chase ended.
			agent.Resume ();
			agent.SetPath (path);
			speed = 50 ;
		destinationreach = false;
		}
		if (path.status == NavMeshPathStatus.PathInvalid)
		{
			destination = new Vector3 (Random.Range(-150,150), 0 ,Random.Range(-70,70));
			StartCoroutine (waittime());
			destinationreach = true;
		}
		if (path.status == NavMeshPathStatus.PathPartial)
		{
			destination = new Vector3 (Random.Range(-150,150), 0 ,Random.Range(-70,70));
			StartCoroutine (waittime());
			destinationreach = true;
		}
	}
	// Update is called once per frame
	void Update () {
		if (destroy ) {
			Destroy (gameObject);
		}
		if (!destinationreach) {
			if (!destroy) {
				// Arrival while wandering: a new target is drawn, and the flag blocks repeats
				// during the two-second wait.
				if (agent.remainingDistance <= float.Epsilon) {

					 destination = new Vector3 (Random.Range(-150,150), 0 ,Random.Range(-70,70));
					StartCoroutine (waittime());
					destinationreach = true;
				}
			}
		}


		if (player != null) {
			if (!destroy) {
				distanceFromPlayer = Vector3.Distance (transform.position, player.transform.position);
				if (distanceFromPlayer < 50) {
				
					// Picks the closer marker: distances of 12 and 20 choose playersides[0] as
					// left; a tie goes to playersides[1].
					if (Vector3.Distance (transform.position, playersides [0].transform.position) < Vector3.Distance (transform.position, playersides [1].transform.position)) {
					
					
					
						destination = playersides [0].transform.position;
						left = true;
						right = false;
						back = false;
						front = false;
					} else {
					
						destination = playersides [1].transform.position;
						left = false;
						right = true;
						back = false;
						front = false;
					}

					agent.SetDestination (destination);
					chasingplayer = true;
					// At the marker the boat halts, turns toward the player's heading by 1% per
					// frame and claims that side.
					if (agent.remainingDistance <= 0) {
					
						speed = 0;
						transform.rotation = Quaternion.Lerp (transform.rotation, player.transform.rotation, 0.01f);
						if (left) {
							LeftSideAreaOccupied = true;
						leftreset = true;

						} else if (right) {
							RightSideAreaOccupied = true;
						rightreset = true;

						} else if (front) {
							FrontSideAreaOccupied = true;
						frontreset = true;

						} else if (back) {
							backSideAreaOccupied = true;
						backreset = true;
						}
					} else {
						// While still moving, this releases one side it claimed earlier, checked
						// in left, right, front, back order.
						if (leftreset) {
							LeftSideAreaOccupied = false;
						leftreset = false;
						} else if (rightreset) {
							RightSideAreaOccupied = false;
						rightreset = false;
						} else if (frontreset) {
							FrontSideAreaOccupied = false;
						frontreset = false;
						} else if (backreset) {
							backSideAreaOccupied = false;
						backreset = false;
					}
					}
				}
				// This runs once when the boat leaves chase range: it stops the agent and goes
				// back to wandering; waittime resumes the agent with the new path.
				if (chasingplayer && distanceFromPlayer > 50) {
					agent.Stop ();
					speed = 0;
				
					destination = new Vector3 (Random.Range (-150, 150), 0, Random.Range (-70, 70));
					StartCoroutine (waittime ());
					destinationreach = true;
					chasingplayer = false;
				}
			}
		}
		}
		}
