/*
 * Reports a player entering this trigger to NGUI_Control, either as a checkpoint answer or as the
 * singleplayer finish.
 */
using UnityEngine;

public class Checkpoint : MonoBehaviour
{

    public int checkpointID;
    public bool endGamePoint;

    private void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Player"))
        {
            if (!endGamePoint)
            {
                NGUI_Control.Static.CheckpointAnswer(checkpointID);
            }
            else
            {
                // This writes the same "Checkpoint" key that CheckpointManager reads back as an
                // index into its checkpoints array.
                PlayerPrefs.SetInt("Checkpoint", checkpointID);
                NGUI_Control.Static.SingleplayerFinish();
            }
        }
    }
}
