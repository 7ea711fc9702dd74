/*
 * Loops a tweened obstacle back and forth until a car hits it. Start sets up the first tween and
 * schedules close. close and open each restart the tween in one direction and schedule the other
 * through Invoke, so the two form an endless cycle. anmType chooses the tween and its values:
 * types 01 and 03 move tp between startPos_y and stopPos_y, and types 02 and 04 rotate tr. A
 * collision with a car-tagged object disables the tween and cancels all pending invokes, which
 * ends the cycle.
 */
using UnityEngine;

public class mechanic_anm : MonoBehaviour
{
    public enum anm_type { mechanic_01, mechanic_02, mechanic_03,mechanic_04 };
    public anm_type anmType;

    public TweenPosition tp;
    public TweenRotation tr;

    /// <summary>
    /// Endpoints of the movement: mechanic_03 applies them to local y, and mechanic_01 applies them
    /// to local z.
    /// </summary>
    public float startPos_y;
    public float stopPos_y;

    /// <summary>
    /// Delays in seconds used only by mechanic_02 and mechanic_04. openTime is the wait after close
    /// before open, and closeTime the wait after open before close; the other types use fixed 6 and
    /// 10 second delays.
    /// </summary>
    public float openTime;
    public float closeTime;



    /// <summary>
    /// Plays the return leg and schedules open. Example for mechanic_03 with startPos_y 0 and
    /// stopPos_y 5: the tween runs y from 5 to 0, and open follows 6 seconds later, so a full cycle
    /// takes 12 seconds.
    /// </summary>
    void close()
    {

        //mechanic_03
        //big tent post down
        if (anmType == anm_type.mechanic_03)
        {
            tp.ResetToBeginning();
            // from is written before to, so to reuses the x and z just kept in from.
            tp.from = new Vector3(tp.from.x, stopPos_y, tp.from.z);
            tp.to = new Vector3(tp.from.x, startPos_y, tp.from.z);
            tp.PlayForward();

            Invoke("open", 6.0f);

        }

        //mechanic_02
        //middle bar down
        else if (anmType == anm_type.mechanic_02)
        {
            tr.ResetToBeginning();
            tr.from = new Vector3(-90, tr.from.y, 270);
            tr.to = new Vector3(0, tr.from.y, 270);
            tr.PlayForward();

            Invoke("open", openTime);
        }


        //mechanic_01
        //left and right pole
        else if (anmType == anm_type.mechanic_01)
        {
            tp.ResetToBeginning();
            // Built from the current local x and y, so only z changes.
            tp.from = new Vector3(transform.localPosition.x, transform.localPosition.y, stopPos_y);
            tp.to =   new Vector3(transform.localPosition.x, transform.localPosition.y, startPos_y);
            tp.PlayForward();

            Invoke("open", 10.0f);
        }


        //mechanic_04
        //door down
        else if (anmType == anm_type.mechanic_04)
        {
            tr.ResetToBeginning();
            tr.from = new Vector3(0, 0, 0);
            tr.to = new Vector3(0, 0, 31);
            tr.PlayForward();

            Invoke("open", openTime);
        }

    }


    //car
    void OnCollisionEnter(Collision collision)
    {
        // The tag comparison is exact. CancelInvoke with no argument drops both a pending open and
        // a pending close, and nothing in this class schedules them again.
        if (collision.gameObject.tag == "car")
        {

            //mechanic_03
            if (anmType == anm_type.mechanic_03)
            {
                tp.enabled = false;
                CancelInvoke();
            }

            //mechanic_02
            else if ( anmType == anm_type.mechanic_02)
            {
                tr.enabled = false;
                CancelInvoke();
            }


            //mechanic_01
            else if (anmType == anm_type.mechanic_01)
            {
                tp.enabled = false;
                CancelInvoke();
            }


            //mechanic_04
            else if (anmType == anm_type.mechanic_04)
            {
                tr.enabled = false;
                CancelInvoke();
            }

           
        }


    }



    /// <summary>
    /// Mirror of close: plays the outward leg and schedules close, so the two always alternate.
    /// </summary>
    void open()
    {

        //middle pole
        //mechanic_03
        if (anmType == anm_type.mechanic_03)
        {
            tp.ResetToBeginning();
            tp.from = new Vector3(tp.from.x, startPos_y, tp.from.z);
            tp.to = new Vector3(tp.from.x, stopPos_y, tp.from.z);
            tp.PlayForward();
            Invoke("close", 6.0f);

        }


        //mechanic_02
        else if (anmType == anm_type.mechanic_02)
        {
            tr.ResetToBeginning();
            tr.from = new Vector3(0, tr.from.y, tr.from.z);
            tr.to = new Vector3(-90, tr.from.y, tr.from.z);
            tr.PlayForward();
            Invoke("close", closeTime);
        }



        //mechanic_01
        else if (anmType == anm_type.mechanic_01)
        {
            tp.ResetToBeginning();
            tp.from = new Vector3(transform.localPosition.x, transform.localPosition.y, startPos_y);
            tp.to = new Vector3(transform.localPosition.x, transform.localPosition.y, stopPos_y);
            tp.PlayForward();
            Invoke("close", 10.0f);
        }


        //mechanic_04
        else if (anmType == anm_type.mechanic_04)
        {
            tr.ResetToBeginning();
            tr.from = new Vector3(0, 0, 31);
            tr.to = new Vector3(0, 0, 0);
            tr.PlayForward();
            Invoke("close", closeTime);
        }


    }





	// Use this for initialization
	void Start ()
    {
        //mechanic_03
        if (anmType == anm_type.mechanic_03)
        {
             tp.ResetToBeginning();
            tp.from = new Vector3(transform.localPosition.x, startPos_y, transform.localPosition.z);
            tp.to = new Vector3(transform.localPosition.x, stopPos_y, transform.localPosition.z);
            // Duration is set only in Start, so every later leg for this type reuses 1 second;
            // mechanic_02 gets 2 seconds and mechanic_01 gets 3.
            tp.duration= 1;
            Invoke("close", 6.0f);

        }


        //mechanic_02
        else if (anmType == anm_type.mechanic_02)
        {
            tr.ResetToBeginning();
            tr.from = new Vector3(0, 0, 270);
            tr.to = new Vector3(-90, 0, 270);
            tr.duration = 2.0f;
            Invoke("close", closeTime);
        }


        //mechanic_01
        else if (anmType == anm_type.mechanic_01)
        {
            tp.ResetToBeginning();
            tp.from = new Vector3(transform.localPosition.x, transform.localPosition.y, startPos_y);
            tp.to = new Vector3(transform.localPosition.x, transform.localPosition.y, stopPos_y);
            tp.duration = 3.0f;
            Invoke("close", 10.0f);
        }


        //mechanic_04
        else if (anmType == anm_type.mechanic_04)
        {
            tr.ResetToBeginning();
            tr.from = new Vector3(0, 0, 31);
            tr.to = new Vector3(0, 0, 0);
            // Only this type calls PlayForward in Start. Every type schedules close as its first
            // timed step.
            tr.PlayForward();
            Invoke("close", closeTime);
        }


	}
	
	
}
