/*
 * On each 2D trigger contact with an EnemyBaseController, logs the hit and calls that controller's
 * GetBase.
 */
using UnityEngine;

public class BaseController : MonoBehaviour {

	void OnTriggerEnter2D (Collider2D other) {
		Debug.Log ("HIT");
		if (other.gameObject.GetComponent<EnemyBaseController>() != null) {
			EnemyBaseController controller = other.GetComponent<EnemyBaseController>();
			if (controller != null) {
				controller.GetBase ();
			}
		}
	}
}
