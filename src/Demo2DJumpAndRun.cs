/*
 * Only the master client spawns six networked "Physics Box" scene objects on joining a Photon
 * room, so other clients that join later don't create duplicates.
 */
using UnityEngine;

public class Demo2DJumpAndRun : MonoBehaviour {

	void OnJoinedRoom()
	{
		if (!PhotonNetwork.isMasterClient)
		{
			//Only spawn physics boxes once
			return;
		}
		
		// Two columns of three at x = -4.5 and x = 4.5, with y from 5.5 down to 3.5 one unit
		// apart, in group 0 with no instantiation data.
		PhotonNetwork.InstantiateSceneObject("Physics Box", new Vector3(-4.5f, 5.5f, 0), Quaternion.identity, 0, null);
		PhotonNetwork.InstantiateSceneObject("Physics Box", new Vector3(-4.5f, 4.5f, 0), Quaternion.identity, 0, null);
		PhotonNetwork.InstantiateSceneObject("Physics Box", new Vector3(-4.5f, 3.5f, 0), Quaternion.identity, 0, null);
		
		PhotonNetwork.InstantiateSceneObject("Physics Box", new Vector3(4.5f, 5.5f, 0), Quaternion.identity, 0, null);
		PhotonNetwork.InstantiateSceneObject("Physics Box", new Vector3(4.5f, 4.5f, 0), Quaternion.identity, 0, null);
		PhotonNetwork.InstantiateSceneObject("Physics Box", new Vector3(4.5f, 3.5f, 0), Quaternion.identity, 0, null);
	}
}
