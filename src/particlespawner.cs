/*
 * Spawns particles around this object while corpsebody moves fast enough, keeping at most
 * maxamountofparticles alive by reusing slots in a circular array.
 */
using System;
using UnityEngine;

public class particlespawner : MonoBehaviour
{
    private GameObject[] ParticleArray;
    private int counter;
    public int maxamountofparticles;
    public GameObject corpsebody;
    public GameObject particlefab;
    public float velocitytospawn;
    public float spawnoffset;
    private Vector3 velocity;
    // Start is called before the first frame update
    void Start()
    {
        ParticleArray = new GameObject[maxamountofparticles];
        counter = 0;
    }

    // Update is called once per frame
    void Update()
    {
        velocity = corpsebody.GetComponent<Rigidbody>().velocity;
        // The test multiplies all three velocity components, so a velocity of (2, -1, 3) gives -6
        // and fails any positive threshold.
        if (velocity.x * velocity.y * velocity.z >= velocitytospawn)
        {
            Debug.Log(counter);
            if(ParticleArray[counter] != null)
            {
                Destroy(ParticleArray[counter]);
            }
            Debug.Log("live");
            // Each axis offset is drawn between -spawnoffset and spawnoffset.
            ParticleArray[counter] = Instantiate(particlefab, this.transform.position + new Vector3(UnityEngine.Random.Range(spawnoffset, -spawnoffset), UnityEngine.Random.Range(spawnoffset, -spawnoffset), UnityEngine.Random.Range(spawnoffset, -spawnoffset)), this.transform.rotation);
            Debug.Log("live");
            counter += 1;
            // With a maximum of 3 the counter runs 0, 1, 2, then wraps to 0, so the next spawn
            // replaces the oldest particle.
            if (counter > maxamountofparticles - 1) {
                counter = 0;
            }
        }
    }
}
