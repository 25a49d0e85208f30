// Stand-in for PUN's PhotonView and RPCs: an RPC calls the [PunRPC] methods on the view's
// GameObject at once when its targets include this client (the only client here).
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;

public enum PhotonTargets { All, Others, MasterClient, AllBuffered, OthersBuffered, AllViaServer, AllBufferedViaServer }

[AttributeUsage(AttributeTargets.Method)]
public sealed class PunRPC : Attribute { }

public class PhotonMessageInfo { }

public class PhotonStream
{
	public bool isWriting { get; internal set; }
	/// <summary>
	/// Written values are dropped and reads give null, whereas PUN's stream carries them between
	/// clients.
	/// </summary>
	public void SendNext(object obj) { }
	public object ReceiveNext() { return null; }
}

public class PhotonView : UnityEngine.MonoBehaviour
{
	static int nextViewID = 1;
	public int viewID = nextViewID++;
	/// <summary>
	/// Always the local player here; in PUN the owner is whichever player owns the view.
	/// </summary>
	public PhotonPlayer owner { get { return PhotonNetwork.player; } }
	public bool isMine { get { return true; } }

	public void RPC(string methodName, PhotonTargets target, params object[] parameters)
	{
		if (target == PhotonTargets.Others || target == PhotonTargets.OthersBuffered) return;
		if (target == PhotonTargets.MasterClient && !PhotonNetwork.isMasterClient) return;
		object[] args = parameters ?? new object[0];
		bool found = false;
		foreach (UnityEngine.MonoBehaviour mb in gameObject.GetComponents<UnityEngine.MonoBehaviour>())
			foreach (MethodInfo m in mb.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (m.Name != methodName || !m.IsDefined(typeof(PunRPC), true) || m.GetParameters().Length != args.Length) continue;
				found = true;
				object result;
				try { result = m.Invoke(mb, args); }
				catch (TargetInvocationException e) { Debug.LogException(e.InnerException); continue; }
				if (result is IEnumerator) mb.StartCoroutine((IEnumerator)result);
			}
		if (!found) Debug.LogError("PhotonView with ID " + viewID + " has no method \"" + methodName + "\" marked with the [PunRPC](C#) property!");
	}
}

namespace Photon
{
	public partial class MonoBehaviour
	{
		public PhotonView photonView { get { return GetComponent<PhotonView>(); } }
	}
}
