/*
 * Marks this object's position in the editor view with an icon gizmo.
 */
using UnityEngine;
 
public class SpawnPoint : MonoBehaviour
{
	public void OnDrawGizmos() {
		Gizmos.DrawIcon (transform.position, "playerIcon.tiff");
	}
}
