using UnityEngine;

/// <summary>
/// While this object exists, the hardcore track stays silent.
/// </summary>
public class relaxedListener : MonoBehaviour
{
    public GameObject hardcore;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // This runs every frame, so any volume set elsewhere is overwritten before it is heard.
        hardcore.gameObject.GetComponent<AudioSource>().volume = 0;
    }

}
