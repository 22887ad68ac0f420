/*
 * Each frame, snaps this object to the followed transform plus a fixed offset.
 */
using UnityEngine;

[System.Serializable]

public partial class Shadow : MonoBehaviour
{
	public Transform objectToFollow;
	public Vector3 offset;
	public void  Update (){
	
	// The offset is in world space, so the target's rotation is ignored.
	transform.position = objectToFollow.position + offset;
	
	}
	public void  Main (){
	}
}
