/*
 * Spawns enemies at spawnPos in three timed waves while the game is not paused. The timer keeps
 * running during a pause, so a spawn can fire right after play resumes.
 */
using UnityEngine;

public class Spawner : MonoBehaviour {

	private DataHandler dh;
	public GameObject[] enemy;
	public GameObject[] enemy1;
	public GameObject[] enemy2;
	public GameObject spawnPos;
	public int enemyCount;
	public float spawnWait;
	public float startWait;
	public float waveWait;
	public int waveCount;
	float startSpeed = 6;
	private float timer;
	private bool wave1 = true;
	private bool wave2 = false;
	private bool wave3 = false;
	void Awake() {
		dh = GameObject.FindGameObjectWithTag ("DataHandler").GetComponent<DataHandler> ();
	}

	void Update () {
		timer += Time.deltaTime;

		// Wave 1 spawns enemy[0] every 4 seconds, and after 10 spawns it switches to wave 2.
		if (timer > 4.0f && !dh.getGamePause () && wave1) {
			int whichEnemy = 0;
			Instantiate (enemy[whichEnemy], spawnPos.transform.position, Quaternion.Euler (new Vector3 (0, 90, 0)));
			timer = 0;
			enemyCount ++;
			if(enemyCount == 10){
				wave1 = false;
				wave2 = true;
				enemyCount = 0;
			}
		} else if (timer > 3.5 && !dh.getGamePause () && wave2) {
			// The integer Random.Range excludes its upper bound, so this picks index 0 or 1. Wave
			// 2 spawns every 3.5 seconds and ends after 20.
			int whichEnemy = Random.Range (0,2);
			Instantiate (enemy1[whichEnemy], spawnPos.transform.position, Quaternion.Euler (new Vector3 (0, 90, 0)));
			timer = 0;
			enemyCount ++;
			if(enemyCount == 20){
				wave2 = false;
				wave3 = true;
				enemyCount = 0;
			}
		} else if (timer > 3 && !dh.getGamePause () && wave3) {
			// Wave 3 picks among indices 0 to 2 every 3 seconds and never ends.
			int whichEnemy = Random.Range (0,3);
			Instantiate (enemy2[whichEnemy], spawnPos.transform.position, Quaternion.Euler (new Vector3 (0, 90, 0)));
			timer = 0;
		}

	}
}
