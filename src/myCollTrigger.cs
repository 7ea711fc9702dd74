/*
 * When a colliding object's tag equals collTag, calls the method named by function on target
 * through SendMessage.
 */
using UnityEngine;

public class myCollTrigger : MonoBehaviour {

    public GameObject target;
    public string function;
    public string collTag;


    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == collTag)
        {
            target.SendMessage(function);
        }
    }
}
