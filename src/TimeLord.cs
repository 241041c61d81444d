using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Records its target's movements, the target's position each frame.
/// </summary>
public class TimeLord : MonoBehaviour {

	public Transform target;
	public List<Vector3> targetMovements = new List<Vector3>();

	void Update () {
		targetMovements.Add(target.position);
	}

	public void ClearTargetMovements()
	{
		targetMovements.Clear();
	}
}
