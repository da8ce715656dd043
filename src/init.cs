/*
 * Holds static values that any script can reach and that outlive scene loads, such as player,
 * brains and corpse positions and rotations and progress flags.
 */
using UnityEngine;

public class init : MonoBehaviour
{
    public static bool RadioOn;
    public static float player_x;
    public static float player_y;
    public static float player_z;
    public static bool AutomaatTriggered;
    public static float brains_x;
    public static float brains_y;
    public static float brains_z;
    public static float brainsrot_x;
    public static float brainsrot_y;
    public static float brainsrot_z;
    public static bool GotClub;
    public static float corpse_x;
    public static float corpse_y;
    public static float corpse_z;
    public static float corpserot_x;
    public static float corpserot_y;
    public static float corpserot_z;
    public static bool EndButton;
    public static Collider carrycollider;


    /// <summary>
    /// Each time an init component wakes, carrycollider is cleared, while the other fields keep
    /// their values or their defaults of false and zero.
    /// </summary>
    void Awake()
    {
        carrycollider = null;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
