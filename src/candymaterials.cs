/*
 * Assigns one random material from MaterialArray at start; the int Random.Range excludes its upper
 * bound, so three materials give index 0, 1 or 2.
 */
using System;
using UnityEngine;

public class candymaterials : MonoBehaviour
{
    public Material[] MaterialArray;
    private int ChosenMaterial;
    private void Start()
    {
        ChosenMaterial = UnityEngine.Random.Range(0, MaterialArray.Length);
        GetComponent<Renderer>().material = MaterialArray[ChosenMaterial];
    }

    private void Update()
    {

    }

}
