/*
 * Holds shared state only, set from outside: a game-over flag and the player bikes.
 */
using UnityEngine;

public class GameControl : MonoBehaviour
{
	public bool gameOver;

	public GameObject[] bikes_;
}
