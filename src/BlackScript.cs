using UnityEngine;

public class BlackScript : MonoBehaviour
{
    private SpriteRenderer spriteRenderer;
    private Color color;
    private bool darken;

    public GameObject endButton;
    // Start is called before the first frame update
    void Start()
    {
        darken = false;
    }

    // Update is called once per frame
    void Update()
    {
        // The component is fetched every frame. This object must have a SpriteRenderer.
        spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        color = spriteRenderer.color;

        if (endButton.gameObject.GetComponent<EndButtonScript>().activated)
        {
            // darken latches, so the fade continues even if activated becomes false later.
            darken = true;
        }

        if (darken) {
            // Alpha goes up by 0.01 per frame. Going from 0 to opaque takes 100 frames.
            color.a = color.a + 0.01f;
        }

        spriteRenderer.color = color;
    }

}
