/*
 * Spawns traffic cars, enemy bikes and pickups from a spawner object that sweeps left and right
 * along x and, once a player bike is assigned, stays a fixed distance ahead of it along z. Start
 * picks a pickup pattern (GameBundles) from the saved mode and mission. StartSpannning must be
 * called to begin repeated car spawning and to assign the player, and ResetSpan restarts spawning
 * later. Each car spawn also schedules an enemy bike one second later, and all spawns share count_
 * to give each instance a distinct name suffix.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class EnemySpawn : MonoBehaviour
{
	/// <summary>
	/// Car prefabs, used in turn by sapwn_obj.
	/// </summary>
	public GameObject[] cars;

	/// <summary>
	/// Pickup prefabs; spawn_bos_nos reads indices 0 to 4, so case 4 and the default pattern need
	/// at least five entries.
	/// </summary>
	public GameObject[] bost_nos;

	public GameObject[] enemyBikes;

	/// <summary>
	/// Offset added to the player's z, keeping the spawner ahead of the player.
	/// </summary>
	public float distance;

	public GameObject player;

	/// <summary>
	/// Seconds between repeated sapwn_obj calls; it is read when InvokeRepeating is set up, so
	/// later changes only apply after a restart.
	/// </summary>
	public float time = 1f;

	/// <summary>
	/// Stays false until playerselect has assigned player, so Update does not read player before
	/// then.
	/// </summary>
	private bool start;

	public GameControl game_control;

	public float min_point;

	public float max_point;

	public bool increase;

	public float speed;

	/// <summary>
	/// Running counter appended to every spawned object's name; ResetSpan sets it back to zero.
	/// </summary>
	public int count_;

	/// <summary>
	/// Countdown to the next pickup wave, reset to 10 seconds each time a wave starts.
	/// </summary>
	public float ab_timer;

	/// <summary>
	/// Pickup pattern chosen in Start; 0 means no case was chosen and selects the default
	/// five-pickup wave.
	/// </summary>
	public int GameBundles;

	private int carIndex;

	private int enemyBikeIndex;

	public virtual void Update()
	{
		// Nothing moves or spawns from here until the GameStart pref is 1, which ResetSpan sets.
		if (PlayerPrefs.GetInt("GameStart") != 1)
		{
			return;
		}
		// Sweeps between min_point and max_point, switching direction on the first frame past
		// either bound.
		if (increase)
		{
			if (!(gameObject.transform.position.x < max_point))
			{
				increase = false;
			}
			else
			{
				Vector3 position = gameObject.transform.position;
				// Range with int arguments excludes the maximum, so the speed is a whole number
				// from 2 to 9 units per second, drawn again each frame.
				position.x += Time.deltaTime * UnityEngine.Random.Range(2, 10);
				gameObject.transform.position = position;
			}
		}
		else
		{
			if (!(gameObject.transform.position.x > min_point))
			{
				increase = true;
			}
			else
			{
				Vector3 position = gameObject.transform.position;
				position.x -= Time.deltaTime * UnityEngine.Random.Range(2, 10);
				gameObject.transform.position = position;
			}
			// The timer counts down only during the sweep toward min_point, so waves come every 10
			// seconds of that phase, not of real time.
			if (ab_timer > 0f)
			{
				ab_timer -= Time.deltaTime;
			}
			else
			{
				ab_timer = 10f;
				StartCoroutine(spawn_bos_nos());
			}
		}
		// While the game runs, z follows the player; after game over the repeating car spawn is
		// cancelled.
		if (!game_control.gameOver)
		{
			if (start)
			{
				Vector3 position = gameObject.transform.position;
				position.z = player.transform.position.z + distance;
				gameObject.transform.position = position;
			}
		}
		else
		{
			// The string must match the method name given to InvokeRepeating, or the cancel finds
			// nothing.
			CancelInvoke("sapwn_obj");
		}
	}

	public virtual void Start()
	{
		Debug.Log(RuntimeServices.op_Addition("tester:", UnityEngine.Random.Range(1, 4)));
		// Mode 0 uses a fixed table per mission; modes 1 to 3 pick a random pattern.
		int mode = PlayerPrefs.GetInt("selectedMode");
		if (mode == 0)
		{
			int mission = PlayerPrefs.GetInt("selectedMissioin");
			// A mission outside 1 to 10 leaves GameBundles unchanged.
			switch (mission)
			{
			case 1:
				GameBundles = 1;
				break;
			case 2:
				GameBundles = 2;
				break;
			case 3:
				GameBundles = 2;
				break;
			case 4:
				GameBundles = 3;
				break;
			case 5:
				GameBundles = 2;
				break;
			case 6:
				GameBundles = 2;
				break;
			case 7:
				GameBundles = 2;
				break;
			case 8:
				GameBundles = 4;
				break;
			case 9:
				GameBundles = 4;
				break;
			case 10:
				GameBundles = 4;
				break;
			}
		}
		else if (mode == 1)
		{
			// With int arguments this returns 1, 2 or 3, never 4.
			GameBundles = UnityEngine.Random.Range(1, 4);
		}
		else if (mode == 2)
		{
			GameBundles = UnityEngine.Random.Range(1, 4);
		}
		else if (mode == 3)
		{
			GameBundles = UnityEngine.Random.Range(1, 4);
		}
	}

	public virtual void StartSpannning()
	{
		// First car after 4 seconds, then every time seconds; playerselect runs alongside it.
		InvokeRepeating("sapwn_obj", 4f, time);
		StartCoroutine(playerselect());
	}

	public virtual void sapwn_obj()
	{
		// The index moves forward before use, so with three cars the order is 1, 2, 0, 1 and so
		// on, and index 0 is first used on the third spawn.
		carIndex = ((!(carIndex < cars.Length - 1)) ? 0 : (carIndex + 1));
		GameObject car = UnityEngine.Object.Instantiate(cars[carIndex], gameObject.transform.position, Quaternion.identity);
		// Appending count_ gives each clone a distinct name, for example a clone name followed by
		// 7.
		car.name = RuntimeServices.op_Addition(RuntimeServices.op_Addition(car.name, string.Empty), count_);
		count_++;
		StartCoroutine(InsEnemy());
	}

	public virtual IEnumerator spawn_bos_nos()
	{
		// Each case spawns a fixed sequence of pickups at the spawner's current x and z, with
		// waits between them, so later pickups appear where the spawner has moved to by then.
		switch (GameBundles)
		{
		case 1:
		{
			GameObject pickup1 = UnityEngine.Object.Instantiate(bost_nos[0], new Vector3(gameObject.transform.position.x, 96.68038f, gameObject.transform.position.z), Quaternion.identity);
			pickup1.name = RuntimeServices.op_Addition(RuntimeServices.op_Addition(pickup1.name, string.Empty), count_);
			count_++;
			yield return new WaitForSeconds(3f);
			GameObject pickup2 = UnityEngine.Object.Instantiate(bost_nos[1], new Vector3(gameObject.transform.position.x, 96.68038f, gameObject.transform.position.z), Quaternion.identity);
			pickup2.name = RuntimeServices.op_Addition(RuntimeServices.op_Addition(pickup2.name, string.Empty), count_);
			count_++;
			break;
		}
		case 2:
		{
			GameObject pickup1 = UnityEngine.Object.Instantiate(bost_nos[0], new Vector3(gameObject.transform.position.x, 96.68038f, gameObject.transform.position.z), Quaternion.identity);
			pickup1.name = RuntimeServices.op_Addition(RuntimeServices.op_Addition(pickup1.name, string.Empty), count_);
			count_++;
			yield return new WaitForSeconds(3f);
			GameObject pickup2 = UnityEngine.Object.Instantiate(bost_nos[1], new Vector3(gameObject.transform.position.x, 96.68038f, gameObject.transform.position.z), Quaternion.identity);
			pickup2.name = RuntimeServices.op_Addition(RuntimeServices.op_Addition(pickup2.name, string.Empty), count_);
			count_++;
			yield return new WaitForSeconds(2f);
			GameObject pickup3 = UnityEngine.Object.Instantiate(bost_nos[2], new Vector3(gameObject.transform.position.x, 96.68038f, gameObject.transform.position.z), Quaternion.identity);
			pickup3.name = RuntimeServices.op_Addition(RuntimeServices.op_Addition(pickup3.name, string.Empty), count_);
			count_++;
			break;
		}
		case 3:
		{
			GameObject pickup1 = UnityEngine.Object.Instantiate(bost_nos[3], new Vector3(gameObject.transform.position.x, 96.68038f, gameObject.transform.position.z), Quaternion.identity);
			pickup1.name = RuntimeServices.op_Addition(RuntimeServices.op_Addition(pickup1.name, string.Empty), count_);
			count_++;
			yield return new WaitForSeconds(2f);
			GameObject pickup2 = UnityEngine.Object.Instantiate(bost_nos[0], new Vector3(gameObject.transform.position.x, 96.68038f, gameObject.transform.position.z), Quaternion.identity);
			pickup2.name = RuntimeServices.op_Addition(RuntimeServices.op_Addition(pickup2.name, string.Empty), count_);
			count_++;
			GameObject pickup3 = UnityEngine.Object.Instantiate(bost_nos[1], new Vector3(gameObject.transform.position.x, 96.68038f, gameObject.transform.position.z), Quaternion.identity);
			pickup3.name = RuntimeServices.op_Addition(RuntimeServices.op_Addition(pickup3.name, string.Empty), count_);
			count_++;
			yield return new WaitForSeconds(1f);
			break;
		}
		case 4:
		{
			GameObject pickup1 = UnityEngine.Object.Instantiate(bost_nos[4], new Vector3(gameObject.transform.position.x, 96.68038f, gameObject.transform.position.z), Quaternion.identity);
			pickup1.name = RuntimeServices.op_Addition(RuntimeServices.op_Addition(pickup1.name, string.Empty), count_);
			count_++;
			yield return new WaitForSeconds(2f);
			GameObject pickup2 = UnityEngine.Object.Instantiate(bost_nos[0], new Vector3(gameObject.transform.position.x, 96.68038f, gameObject.transform.position.z), Quaternion.identity);
			pickup2.name = RuntimeServices.op_Addition(RuntimeServices.op_Addition(pickup2.name, string.Empty), count_);
			count_++;
			yield return new WaitForSeconds(2f);
			GameObject pickup3 = UnityEngine.Object.Instantiate(bost_nos[1], new Vector3(gameObject.transform.position.x, 96.68038f, gameObject.transform.position.z), Quaternion.identity);
			pickup3.name = RuntimeServices.op_Addition(RuntimeServices.op_Addition(pickup3.name, string.Empty), count_);
			count_++;
			yield return new WaitForSeconds(1f);
			break;
		}
		// Spawns all five prefabs in order with shrinking gaps of 3, 2, 2 and 1 seconds.
		default:
		{
			GameObject pickup1 = UnityEngine.Object.Instantiate(bost_nos[0], new Vector3(gameObject.transform.position.x, 96.68038f, gameObject.transform.position.z), Quaternion.identity);
			pickup1.name = RuntimeServices.op_Addition(RuntimeServices.op_Addition(pickup1.name, string.Empty), count_);
			count_++;
			yield return new WaitForSeconds(3f);
			GameObject pickup2 = UnityEngine.Object.Instantiate(bost_nos[1], new Vector3(gameObject.transform.position.x, 96.68038f, gameObject.transform.position.z), Quaternion.identity);
			pickup2.name = RuntimeServices.op_Addition(RuntimeServices.op_Addition(pickup2.name, string.Empty), count_);
			count_++;
			yield return new WaitForSeconds(2f);
			GameObject pickup3 = UnityEngine.Object.Instantiate(bost_nos[2], new Vector3(gameObject.transform.position.x, 96.68038f, gameObject.transform.position.z), Quaternion.identity);
			pickup3.name = RuntimeServices.op_Addition(RuntimeServices.op_Addition(pickup3.name, string.Empty), count_);
			count_++;
			yield return new WaitForSeconds(2f);
			GameObject pickup4 = UnityEngine.Object.Instantiate(bost_nos[3], new Vector3(gameObject.transform.position.x, 96.68038f, gameObject.transform.position.z), Quaternion.identity);
			pickup4.name = RuntimeServices.op_Addition(RuntimeServices.op_Addition(pickup4.name, string.Empty), count_);
			count_++;
			yield return new WaitForSeconds(1f);
			GameObject pickup5 = UnityEngine.Object.Instantiate(bost_nos[4], new Vector3(gameObject.transform.position.x, 96.68038f, gameObject.transform.position.z), Quaternion.identity);
			pickup5.name = RuntimeServices.op_Addition(RuntimeServices.op_Addition(pickup5.name, string.Empty), count_);
			count_++;
			break;
		}
		}
	}

	public virtual IEnumerator playerselect()
	{
		yield return new WaitForSeconds(0.4f);
		// Waits 0.4 seconds before reading game_control.bikes_, using the saved Bike_Num with 0 as
		// the default.
		player = game_control.bikes_[PlayerPrefs.GetInt("Bike_Num", 0)];
		yield return new WaitForSeconds(1f);
		// Turns on z-following in Update only after a further second.
		start = true;
	}

	public virtual IEnumerator ResetSpan()
	{
		yield return new WaitForSeconds(2f);
		// Spawning restarts 4 seconds after this call plus the 2-second wait above.
		InvokeRepeating("sapwn_obj", 4f, time);
		count_ = 0;
		// Setting GameStart reopens the gate at the top of Update.
		PlayerPrefs.SetInt("GameStart", 1);
		Debug.Log("spawn restareted");
	}

	public virtual IEnumerator InsEnemy()
	{
		yield return new WaitForSeconds(1f);
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("EnemyBike");
		// At most 12 objects tagged EnemyBike exist; when the cap is reached the call spawns
		// nothing and leaves the index where it is.
		if (enemies.Length < 12)
		{
			// Cycles through enemyBikes in the same step-then-use way as carIndex.
			enemyBikeIndex = ((!(enemyBikeIndex < enemyBikes.Length - 1)) ? 0 : (enemyBikeIndex + 1));
			GameObject enemyBike = UnityEngine.Object.Instantiate(enemyBikes[enemyBikeIndex], gameObject.transform.position, Quaternion.identity);
			enemyBike.name = RuntimeServices.op_Addition(RuntimeServices.op_Addition(enemyBike.name, string.Empty), count_);
			count_++;
		}
	}

	public EnemySpawn()
	{
	}

	public virtual void Main()
	{
	}
}
