/*
 * Holds one prefab reference that is set in the Unity inspector.
 */
using UnityEngine;

public class ConteinerEnemyPrefab : MonoBehaviour {

	public GameObject prefab;
}
