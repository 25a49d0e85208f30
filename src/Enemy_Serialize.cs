using Photon;
using UnityEngine;

public class Enemy_Serialize : Photon.MonoBehaviour
{
    Transform chest;
    public Animator playerAnimator;

    void Start()
    {
        chest = playerAnimator.GetBoneTransform(HumanBodyBones.Chest);
    }

    /// <summary>
    /// The owner sends the chest bone's world rotation; other clients overwrite their local chest
    /// with it.
    /// </summary>
    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        if (stream.isWriting)
        {
            stream.SendNext(chest.rotation);
        }
        else
        {
            chest.rotation = (Quaternion)stream.ReceiveNext();
        }
    }

}
