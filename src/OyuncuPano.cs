/*
 * Shows the player billboard with FacebookManager's profile picture as the material's main
 * texture, or shows the sponsor billboard when there is no picture.
 */
using UnityEngine;

public class OyuncuPano : MonoBehaviour {

    public Material oyuncuPanoMaterial;
    public GameObject billboard;
    public GameObject sponsorbillboard;
	
    public string[] sozler;
    


    private int rastgeleSoz;
    


	void Start () {
        
	}

    void PanoHazirla()
    {
        if(FacebookManager.Instance.ProfilePic == null)
        {
            billboard.SetActive(false);
            sponsorbillboard.SetActive(true);
        }
        else
        {
            billboard.SetActive(true);
            sponsorbillboard.SetActive(false);
        oyuncuPanoMaterial.mainTexture = FacebookManager.Instance.ProfilePic;
        // Integer Random.Range excludes its upper bound, so the index runs from 0 to sozler.Length
        // - 1.
        rastgeleSoz = Random.Range(0, sozler.Length);
        }
        
    }

}
