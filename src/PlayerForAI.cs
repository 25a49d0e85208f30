/*
 * Lets a Monster check its line of sight when its "eyes" child enters this trigger.
 */
using UnityEngine;

public class PlayerForAI : MonoBehaviour {

public bool alive = true;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "eyes") {
				other.transform.parent.GetComponent<Monster>().CheckSight();
			}
    }

}
