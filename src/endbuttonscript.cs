using UnityEngine;

public class EndButtonScript : MonoBehaviour
{
    public GameObject floor;
    public bool activated;
    public float pressdistance;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerStay(Collider other)
    {
        // Compares against the first Player-tagged object only. The fire button must be held while
        // inside the trigger.
        if(other.gameObject == GameObject.FindGameObjectWithTag("Player") && Input.GetButton("Fire1"))
        {
            // activated latches, so the press offset and the floor removal happen only once.
            if (activated==false)
            {
                activated = true;
                // Lowers the parent by pressdistance to show the press.
                transform.parent.position = new Vector3(transform.parent.position.x, transform.parent.position.y - pressdistance, transform.parent.position.z);
                Destroy(floor);
            }
        }
    }
}
