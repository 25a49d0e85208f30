using Photon;
using UnityEngine;

public class Enemy_Serialize : Photon.MonoBehaviour
{
    Transform chest;
    Quaternion chestRotation;
    bool chestReceived;
    public Animator playerAnimator;

    void Start()
    {
        chest = playerAnimator.GetBoneTransform(HumanBodyBones.Chest);
    }

    /// <summary>
    /// The owner sends the chest bone's world rotation; other clients keep it and put it on their
    /// local chest in LateUpdate, after the Animator has posed the bones.
    /// </summary>
    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        if (stream.isWriting)
        {
            stream.SendNext(chest.rotation);
        }
        else
        {
            chestRotation = (Quaternion)stream.ReceiveNext();
            chestReceived = true;
        }
    }

    void LateUpdate()
    {
        if (chestReceived)
        {
            chest.rotation = chestRotation;
        }
    }

}
