/*
 * Turns on the snow particles and the inner trigger object when a collider named Tiger_Rigged
 * enters this trigger, then switches this object off.
 */
using UnityEngine;

public class CaveParticlesController : MonoBehaviour
{
    public GameObject Snowparticles;
    public GameObject InsideTrigerOfParticle;


    // Use this for initialization
    void Start()
    {
        gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.name == "Tiger_Rigged")
        {
            Snowparticles.SetActive(true);
            InsideTrigerOfParticle.SetActive(true);
            // Deactivating itself means the switch happens once each time this object is
            // activated.
            gameObject.SetActive(false);
        }
    }
}
