/*
 * A lever the player presses with Fire1 while inside its trigger; the first press sinks the parent
 * by pressdistance and starts the claw's grab movement.
 */
using UnityEngine;

public class activatemachine : MonoBehaviour
{
    public GameObject claw;
    private bool activated;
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
        if (other.gameObject == GameObject.FindGameObjectWithTag("Player") && Input.GetButton("Fire1"))
        {
            // The activated flag makes this one-shot, since OnTriggerStay repeats every physics
            // step while the button is held.
            if (activated == false)
            {
                activated = true;
                transform.parent.position = new Vector3(transform.parent.position.x, transform.parent.position.y - pressdistance, transform.parent.position.z);
                claw.GetComponent<grab>().moving = true;
            }
        }
    }
}
