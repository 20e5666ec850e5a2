using UnityEngine;

public class HealthManager : MonoBehaviour {

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Player")
		{
			// Fires on each trigger entry, so re-entering deals another 30.
			FunctionScript.healthPower -=30;
		}
	}
}
