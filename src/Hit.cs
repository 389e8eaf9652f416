/*
 * Swings the pillow: it checks a sphere around the pillow and hits the first collider tagged
 * "Enemy" it finds.
 */
using UnityEngine;

public class Hit : MonoBehaviour {

    public GameObject Pillow;
        
    public float MaxHitRange = .5f;

    public void Attack()
    {
        // The radius is MaxHitRange around the pillow's position, 0.5 units by default.
        Collider[] col = Physics.OverlapSphere(Pillow.transform.position, MaxHitRange);
        
        if (col.Length > 0)
        {            
            foreach (Collider c in col)
            {
                if (c.gameObject.tag == "Enemy")
                {
                    // The tagged object must have a RecieveHit component. The return limits each
                    // attack to one hit and one sound.
                    c.gameObject.GetComponent<RecieveHit>().Hit();
                    Fabric.EventManager.Instance.PostEvent("PillowHit", this.gameObject);
                    return;
                }
            }
        }
    }

}
