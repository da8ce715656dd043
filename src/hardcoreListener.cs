using UnityEngine;

/// <summary>
/// Has no behaviour of its own. It only holds the relaxed reference for the Inspector.
/// </summary>
public class hardcoreListener : MonoBehaviour
{
    public GameObject relaxed;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
