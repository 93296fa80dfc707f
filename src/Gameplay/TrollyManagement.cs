/*
 * Builds per-level tables in Start: twenty level paths of indices 0 to 7, a matching 0/1 mix for
 * each slot, a zero-filled Trolly table of the same shape, and four-entry load and arrow-offset
 * tables. It also passes status updates and level failure to the GamePlay on the same object.
 */
using UnityEngine;

public class TrollyManagement : MonoBehaviour {

	public GameObject[] trollies;
	public GameObject objContainer;
	[HideInInspector]
	public int totalObjectsLeft;

	public int[][] levelPath;
	public int[][] levelModeMix;
	public int[][] Trolly;
	public int[] LoadType;
	public GameObject[][] modeTwoLoad;
	public Vector3[][] arrowDistance;

	public void Start ()
	{
		levelPath = new int[][]
		{
			new int[] {0,1,2},
			new int[] {0,2,4},
			new int[] {1,3,5,7},
			new int[] {2,4,6,0},
			new int[] {3,5,7,1},
			new int[] {0,1,2,3,4},
			new int[] {7,6,5,4,3},
			new int[] {4,2,0,6,1},
			new int[] {5,3,1,7,2},
			new int[] {6,0,2,4,7,1},
			new int[] {1,5,3,7,0,4},
			new int[] {2,6,4,0,5,3},
			new int[] {3,7,1,5,2,6},
			new int[] {0,4,1,5,2,6,3},
			new int[] {7,3,6,2,5,1,4},
			new int[] {4,0,5,1,6,2,7},
			new int[] {5,1,6,2,7,3,0},
			new int[] {6,2,7,3,0,4,1},
			new int[] {1,6,3,0,5,2,7},
			new int[] {2,7,4,1,6,3,0}
		};
		// Each row has as many 0/1 entries as the levelPath row with the same index, so the two
		// tables line up slot by slot.
		levelModeMix = new int[][]
		{
			new int[] {0,1,0},
			new int[] {0,0,0},
			new int[] {0,1,0,1},
			new int[] {0,1,0,0},
			new int[] {0,0,0,1},
			new int[] {0,1,0,1,0},
			new int[] {0,0,0,1,0},
			new int[] {0,1,0,0,0},
			new int[] {0,1,0,1,0},
			new int[] {0,0,0,1,0,1},
			new int[] {0,1,0,0,0,1},
			new int[] {0,1,0,1,0,0},
			new int[] {0,0,0,1,0,1},
			new int[] {0,1,0,1,0,0,0},
			new int[] {0,1,0,0,0,1,0},
			new int[] {0,0,0,1,0,1,0},
			new int[] {0,1,0,1,0,1,0},
			new int[] {0,1,0,0,0,1,0},
			new int[] {0,0,0,1,0,1,0},
			new int[] {0,1,0,1,0,1,0}
		};
		Trolly = new int[levelPath.Length][];
		for(int i = 0; i < levelPath.Length; i++)
		{
			Trolly[i] = new int[levelPath[i].Length];
		}
		LoadType = new int[] {0,1,2,2};
		// All four entries refer to the same trollies array, not to copies of it.
		modeTwoLoad = new GameObject[][] {trollies, trollies, trollies, trollies};
		arrowDistance = new Vector3[][]
		{
			new Vector3[] {new Vector3(0,3,0)},
			new Vector3[] {new Vector3(0,3.5f,0)},
			new Vector3[] {new Vector3(0,4,0)},
			new Vector3[] {new Vector3(0,4.5f,0)}
		};
	}

	public void CheckTarget()
	{
		// Fails the level when no objects are left, a negative count included; this needs a
		// GamePlay on the same object.
		if(totalObjectsLeft <= 0)
		{
			GetComponent<GamePlay>().levelFailed();
		}
	}

	public void updateGameStatus()
	{
		GetComponent<GamePlay>().updateStatus();
	}
}
