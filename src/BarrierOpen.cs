/*
 * Opens a barrier when a PlayerTruck or Traffic tagged collider enters the trigger and closes it
 * when one leaves, by playing the same BarrierOpenClose clip forward or backward.
 */
using UnityEngine;

public class BarrierOpen : MonoBehaviour
{

    public Animation barrierAnim;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "PlayerTruck" || col.gameObject.tag == "Traffic")
        {
            barrierAnim.GetComponent<Animation>()["BarrierOpenClose"].speed = 1;
            barrierAnim.GetComponent<Animation>().Play("BarrierOpenClose");
        }



    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "PlayerTruck" || col.gameObject.tag == "Traffic")
        {
            barrierAnim.GetComponent<Animation>()["BarrierOpenClose"].speed = -1;
            // Playing backward needs the clip time set to its end first, so the close starts from
            // the fully open frame.
            barrierAnim.GetComponent<Animation>()["BarrierOpenClose"].time = barrierAnim.GetComponent<Animation>()["BarrierOpenClose"].length;
            barrierAnim.GetComponent<Animation>().Play("BarrierOpenClose");
        }

    }
}
