using UnityEngine;

namespace DranoVel
{
    /// <summary>
    /// The body's parts; MemberObject makes the body whole again.
    /// </summary>
    public class Enemy_Dismemberment : MonoBehaviour
    {
        public GameObject[] bodyParts;

        public void MemberObject()
        {
            for (int i = 0; i < bodyParts.Length; i++)
            {
                bodyParts[i].SetActive(true);
            }
        }
    }
}
