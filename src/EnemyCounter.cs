using UnityEngine;

public class EnemyCounter : MonoBehaviour {
	public static int DeadEnemy;

	public int EnemyToKill;

	// Use this for initialization
	void Start () {
		// Static, so it must be reset on each scene load.
		DeadEnemy = 0;
	
	}
	
	// Update is called once per frame
	void Update () {
	if (DeadEnemy >= EnemyToKill && ! FunctionScript.isGameOver) {
			// This blocks the timeout or health fail during the two-second delay.
			FunctionScript.LevelFinished = true;
			Invoke("LevelComplete",2f);
		}
	}
	void LevelComplete()
	{
		FunctionScript.isLevelCompleted = true;
		FunctionScript.isGameOver = false;
	}
}
