using UnityEngine;

public class ParticleHit : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    
    void OnParticleCollision(GameObject other)
    {
        
        var body = other.GetComponent<Rigidbody>();
        if (body)
        {
            Debug.Log("Particlehit");
        }
    }
}
