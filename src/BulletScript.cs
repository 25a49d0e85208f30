using UnityEngine;

/// <summary>
/// Slot 0 carries bulletDamage (50 unless the designer sets another) sent with DamageGhost; slot 1
/// stays 0.
/// </summary>
public class BulletScript : MonoBehaviour
{
    public int bulletDamage = 50;

    float[] ghostMessage = new float[2];

    void Start()
    {
        ghostMessage[0] = bulletDamage;
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            col.gameObject.GetComponent<PlayerNetwork>().DamageGhost(ghostMessage, gameObject.transform.position);
            gameObject.SetActive(false);
        }
    }
}
