/*
 * Drives an on-screen steering wheel, pedal buttons and gear toggle for touch driving, and
 * publishes the results in public fields (difAngle, gazStatus, frenStatus, gearStatus) for other
 * scripts to read. The saved CONTROL preference picks one of three steering modes: dragging a
 * wheel (0), tilting the device (1) or holding left/right buttons (2). Start and OnEnable read the
 * preferences to show that mode's widgets, anchor the controls to the left or right side and size
 * the wheel. Each Update steers according to the mode and then calls GearTouch, which raycasts
 * every touch to set the pedal states and sprites and to ease the button-steering value. TouchIn
 * classifies a touch by the tag of the collider it hits, and both TouchTest and GearTouch rely on
 * it.
 */
using UnityEngine;

public class direksiyon_v1 : MonoBehaviour {
    /// <summary>
    /// Camera found for this object's layer in Start and used for every raycast and screen-to-world
    /// conversion, so Start must run before Update touches it.
    /// </summary>
    private Camera kamera;

    public GameObject direksiyon;

    public GameObject direksiyonTexture;

    /// <summary>
    /// Steering output. Wheel mode sets it to tAngle / sensWheel, which gives -45..45 because
    /// tAngle is held within ±360 and 360 / 8 = 45. Tilt mode sets acceleration.x * 60 and does not
    /// clamp it. Button mode copies LEFTRIGHT, which stays within ±45.
    /// </summary>
    public float difAngle;

    /// <summary>
    /// fingerId of the touch that last turned the wheel, or -1 when no finger owns it; it is
    /// compared on Ended/Canceled to start the return spin.
    /// </summary>
    private int TouchID = -1;
    /// <summary>
    /// Scale for each frame's wheel-angle change; Start replaces this 1 with 0.6.
    /// </summary>
    private float sensitive = 1f;
    private string yon = string.Empty;
    /// <summary>
    /// Degrees per frame that the wheel spins back toward centre after release; a full 360 turn
    /// takes 18 frames to return.
    /// </summary>
    private float backStep = 20f;
    /// <summary>
    /// Divisor from wheel degrees to difAngle: 360 / 8 = 45.
    /// </summary>
    private float sensWheel = 8f;
    /// <summary>
    /// True after the steering finger lifts or slides off the wheel; while it is set, Update spins
    /// the wheel back to zero.
    /// </summary>
    private bool touchOut;

    /// <summary>
    /// Euler z of the direksiyon object from the previous move event, so each event yields a delta
    /// rather than an absolute angle.
    /// </summary>
    private float firstAng;
    /// <summary>
    /// Accumulated wheel rotation in degrees, held between -360 and 360 while dragging and returned
    /// to 0 after release.
    /// </summary>
    private float tAngle;

    /// <summary>
    /// Rebuilt every frame by GearTouch; true while any finger rests on the collider tagged fren or
    /// gaz respectively.
    /// </summary>
    public bool frenStatus;
    public bool gazStatus;

    /// <summary>
    /// Sprite names shown on the gas button when released and when pressed.
    /// </summary>
    public string gazNorm;
    public string gazClick;

    /// <summary>
    /// Sprite names shown on the brake button when released and when pressed.
    /// </summary>
    public string frenNorm;
    public string frenClick;

    /// <summary>
    /// Flipped by OnClickVites; true shows the vites_r sprite and false shows vites_d.
    /// </summary>
    public bool gearStatus;

    public string vites_r;
    public string vites_d;

    public GameObject gazSprite;
    public GameObject frenSprite;
    public GameObject vitesSprite;
    public GameObject LeftRightButtons;

    /// <summary>
    /// Steering mode from the "CONTROL" preference: 0 wheel, 1 tilt, 2 buttons. Any other value
    /// leaves the widgets as they are, and Update then never sets difAngle.
    /// </summary>
    private int CONTROL;


    /// <summary>
    /// Accumulators that are filled during the touch loop so the public flags change only once,
    /// after every touch has been scanned.
    /// </summary>
    private bool frenStatus_temp;
    private bool gazStatus_temp;

    /// <summary>
    /// True after RightFit and false after LeftFit; rotateControls reads it to switch to the
    /// opposite side.
    /// </summary>
    private bool L_R;

    /// <summary>
    /// difAngle degrees per unit of sideways acceleration in tilt mode; for example, acceleration.x
    /// = 0.5 gives 30.
    /// </summary>
    private float g_steering = 60f;

    /// <summary>
    /// Button-steering value, eased toward -45, 45 or 0 in GearTouch and copied into difAngle in
    /// mode 2.
    /// </summary>
    private float LEFTRIGHT;

    // Use this for initialization
    private void Start()
    {
        kamera = NGUITools.FindCameraForLayer(gameObject.layer);
        // The default 0 selects wheel steering when no preference has been saved.
        CONTROL = PlayerPrefs.GetInt("CONTROL", 0);

        TouchID = -1;
        // Zeroes the wheel object so that firstAng starts at 0 and the first drag delta is
        // measured from the centre.
        direksiyon.transform.rotation = Quaternion.Euler(0, 0, 0);
        firstAng = direksiyon.transform.rotation.eulerAngles.z;
        // Each frame's angle change is multiplied by 0.6, so a 10 degree sweep of the finger turns
        // the wheel 6 degrees.
        sensitive = 0.6f;


        // Shows only the active mode's widgets: the wheel and its texture in mode 0, nothing in
        // mode 1, and the left/right buttons in mode 2.
        if (CONTROL == 0)
        {
            direksiyonTexture.SetActive(true);
            direksiyon.SetActive(true);
            LeftRightButtons.SetActive(false);
        }
        else if (CONTROL == 1)
        {
            direksiyonTexture.SetActive(false);
            direksiyon.SetActive(false);
            LeftRightButtons.SetActive(false);
        }
        else if (CONTROL == 2)
        {
            direksiyonTexture.SetActive(false);
            direksiyon.SetActive(false);
            LeftRightButtons.SetActive(true);
        }


        // ANCHOR 0, the default, puts the wheel bottom-left and the pedals bottom-right; any other
        // value mirrors the layout.
        if (PlayerPrefs.GetInt("ANCHOR", 0) == 0)
        {
            LeftFit();
        }
        else
        {
            RightFit();
        }



        // WSIZE selects a square wheel sprite of 200, 240 (the default, 2) or 280; any other value
        // keeps the size set in the scene.
        switch (PlayerPrefs.GetInt("WSIZE", 2))
        {
            case 1:
                    direksiyonTexture.GetComponent<UISprite>().width = 200;
                    direksiyonTexture.GetComponent<UISprite>().height = 200;
                    
                break;
            case 2:

                    direksiyonTexture.GetComponent<UISprite>().width = 240;
                    direksiyonTexture.GetComponent<UISprite>().height = 240;
                    
                    break;
            case 3:
                    direksiyonTexture.GetComponent<UISprite>().width = 280;
                    direksiyonTexture.GetComponent<UISprite>().height = 280;
                    
                    break;

        }
    }

    /// <summary>
    /// Re-runs Start so changed preferences take effect; this also recentres the wheel rotation and
    /// clears the owning finger.
    /// </summary>
    public void ReStart()
    {
        Start();
    }

    /// <summary>
    /// Mirrored layout: wheel and texture anchored bottom-right at offset (-0.15, 0.25), gas and
    /// brake bottom-left, gear top-left, and the left/right buttons bottom-right.
    /// </summary>
    private void RightFit()
    {
        L_R = true;
        direksiyon.GetComponent<UIAnchor>().relativeOffset.x = -0.15f;
        direksiyon.GetComponent<UIAnchor>().relativeOffset.y = 0.25f;
        direksiyon.GetComponent<UIAnchor>().side = UIAnchor.Side.BottomRight;
        direksiyon.GetComponent<UIAnchor>().enabled = true;

        direksiyonTexture.GetComponent<UIAnchor>().relativeOffset.x = -0.15f;
        direksiyonTexture.GetComponent<UIAnchor>().relativeOffset.y = 0.25f;
        direksiyonTexture.GetComponent<UIAnchor>().side = UIAnchor.Side.BottomRight;
        direksiyonTexture.GetComponent<UIAnchor>().enabled = true;

        gazSprite.GetComponent<UIAnchor>().relativeOffset.x = 0.06f;
        gazSprite.GetComponent<UIAnchor>().relativeOffset.y = 0.03f;
        gazSprite.GetComponent<UIAnchor>().side = UIAnchor.Side.BottomLeft;
        gazSprite.GetComponent<UIAnchor>().enabled = true;
        // Flips the gas sprite horizontally for the left-hand placement; LeftFit restores an x
        // scale of 1.
        gazSprite.transform.localScale = new Vector3(-1f, 1f, 0f);

        frenSprite.GetComponent<UIAnchor>().relativeOffset.x = 0.24f;
        frenSprite.GetComponent<UIAnchor>().relativeOffset.y = 0.03f;
        frenSprite.GetComponent<UIAnchor>().side = UIAnchor.Side.BottomLeft;
        frenSprite.GetComponent<UIAnchor>().enabled = true;

        vitesSprite.GetComponent<UIAnchor>().relativeOffset.x = 0.06f;
        vitesSprite.GetComponent<UIAnchor>().relativeOffset.y = -0.12f;
        vitesSprite.GetComponent<UIAnchor>().side = UIAnchor.Side.TopLeft;
        vitesSprite.GetComponent<UIAnchor>().enabled = true;


        LeftRightButtons.GetComponent<UIAnchor>().side = UIAnchor.Side.BottomRight;
        LeftRightButtons.GetComponent<UIAnchor>().relativeOffset.x = -0.34f;
        LeftRightButtons.GetComponent<UIAnchor>().relativeOffset.y = 0.24f;
        LeftRightButtons.GetComponent<UIAnchor>().enabled = true;
    }

    /// <summary>
    /// Default layout: wheel and texture bottom-left at (0.15, 0.25), gas and brake bottom-right,
    /// gear top-right, and the left/right buttons bottom-left.
    /// </summary>
    private void LeftFit()
    {
        L_R = false;
        direksiyon.GetComponent<UIAnchor>().relativeOffset.x = 0.15f;
        direksiyon.GetComponent<UIAnchor>().relativeOffset.y = 0.25f;
        direksiyon.GetComponent<UIAnchor>().side = UIAnchor.Side.BottomLeft;
        direksiyon.GetComponent<UIAnchor>().enabled = true;

        direksiyonTexture.GetComponent<UIAnchor>().relativeOffset.x = 0.15f;
        direksiyonTexture.GetComponent<UIAnchor>().relativeOffset.y = 0.25f;
        direksiyonTexture.GetComponent<UIAnchor>().side = UIAnchor.Side.BottomLeft;
        direksiyonTexture.GetComponent<UIAnchor>().enabled = true;

        gazSprite.GetComponent<UIAnchor>().relativeOffset.x = -0.06f;
        gazSprite.GetComponent<UIAnchor>().relativeOffset.y = 0.03f;
        gazSprite.GetComponent<UIAnchor>().side = UIAnchor.Side.BottomRight;
        gazSprite.GetComponent<UIAnchor>().enabled = true;
        gazSprite.transform.localScale = new Vector3(1f, 1f, 0f);


        frenSprite.GetComponent<UIAnchor>().relativeOffset.x = -0.24f;
        frenSprite.GetComponent<UIAnchor>().relativeOffset.y = 0.03f;
        frenSprite.GetComponent<UIAnchor>().side = UIAnchor.Side.BottomRight;
        frenSprite.GetComponent<UIAnchor>().enabled = true;

        vitesSprite.GetComponent<UIAnchor>().relativeOffset.x = -0.06f;
        vitesSprite.GetComponent<UIAnchor>().relativeOffset.y = -0.12f;
        vitesSprite.GetComponent<UIAnchor>().side = UIAnchor.Side.TopRight;
        vitesSprite.GetComponent<UIAnchor>().enabled = true;

        LeftRightButtons.GetComponent<UIAnchor>().side = UIAnchor.Side.BottomLeft;
        LeftRightButtons.GetComponent<UIAnchor>().relativeOffset.x = -0.05f;
        LeftRightButtons.GetComponent<UIAnchor>().relativeOffset.y = 0.24f;
        LeftRightButtons.GetComponent<UIAnchor>().enabled = true;
    }

    /// <summary>
    /// Moves the controls to the side opposite the current one, as recorded in L_R.
    /// </summary>
    private void rotateControls()
    {
        if (L_R)
        {

            LeftFit();

        }
        else
        {
            RightFit();
        }
    }



    // Update is called once per frame
    private void Update()
    {
        if (CONTROL == 0)
        {
            // Touches are handled first, so a finger that lifts this frame begins the return spin
            // in the same Update.
            TouchTest();

            // Return spin after release. With tAngle = -50, successive frames give -30, then -10,
            // then +10; the overshoot past zero is snapped to 0, both transforms are reset, and
            // touchOut is cleared.
            if (touchOut)
            {
                if (tAngle != 0f)
                {
                    if (tAngle < 0f)
                    {
                        // The texture rotates opposite in sign to tAngle, because dragging applies
                        // -endRot, so rotating by -backStep undoes backStep of a negative tAngle.
                        direksiyonTexture.transform.rotation *= Quaternion.Euler(0f, 0f, -backStep);
                        tAngle += backStep;
                        if (tAngle > 0f)
                        {
                            tAngle = 0f;
                            // Snaps to exact zero instead of leaving the overshoot, and zeroes
                            // firstAng so the next drag is measured from the centre.
                            direksiyonTexture.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                            direksiyon.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                            firstAng = direksiyon.transform.rotation.eulerAngles.z;
                            touchOut = false;
                        }
                    }
                    else
                    {
                        direksiyonTexture.transform.rotation *= Quaternion.Euler(0f, 0f, backStep);
                        tAngle -= backStep;
                        if (tAngle < 0f)
                        {
                            tAngle = 0f;
                            direksiyonTexture.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                            direksiyon.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                            firstAng = direksiyon.transform.rotation.eulerAngles.z;
                            touchOut = false;
                        }
                    }
                }
                else
                {
                    // Already centred, so the return simply ends.
                    touchOut = false;
                }
                // Recomputed on each return frame so steering eases with the wheel: from -6.25 it
                // becomes -3.75, then -1.25, then 0.
                difAngle = (tAngle / sensWheel);
            }
        }
        else if (CONTROL == 1)
        {
            // Tilt steering reads the live accelerometer every frame without smoothing.
            difAngle = Input.acceleration.x * g_steering;
        }
        else if (CONTROL == 2)
        {
            difAngle = LEFTRIGHT;
            Debug.Log(difAngle);
        }


        // Runs in every mode, so pedals and the left/right buttons work whichever steering mode is
        // active.
        GearTouch();
    }

    private void TouchTest()
    {
        // Scans every active touch; only a Moved touch over the wheel collider turns the wheel.
        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch drag = Input.GetTouch(i);
            if (drag.phase == TouchPhase.Began)
            {
                // A touch that begins off the wheel is skipped for this frame. A touch that begins
                // on it does nothing until it moves.
                if (TouchIn(drag) != 1)
                {
                    continue;
                }

            }

            if (drag.phase == TouchPhase.Moved)
            {
                // The raycast must hit the collider tagged direksiyon; sliding off it counts as
                // leaving the wheel.
                if (TouchIn(drag) == 1)
                {
                    // Taken from tAngle before this event's rotation is added, so difAngle trails
                    // the wheel by one move event.
                    difAngle = (tAngle / sensWheel);

                    // Any finger moving over the wheel takes ownership, so with two such fingers
                    // the last one scanned owns it.
                    TouchID = drag.fingerId;
                    touchOut = false;

                    Vector3 touchPoint = kamera.ScreenToWorldPoint(drag.position);

                    // Sets the wheel object's rotation from the x and y offset between its
                    // position and the finger; the Euler z read back next is used as this event's
                    // angle.
                    direksiyon.transform.rotation = new Quaternion((direksiyon.transform.position.x - touchPoint.x), (direksiyon.transform.position.y - touchPoint.y), 0, 0);
                    float secAng = direksiyon.transform.rotation.eulerAngles.z;

                    // Delta from the previous event, scaled by sensitive; for example, a 20 degree
                    // change gives endRot 12.
                    float difRot = secAng - firstAng;
                    float endRot = difRot * sensitive;

                    firstAng = secAng;

                    Quaternion lastRot = direksiyonTexture.transform.rotation;

                    // Scaled deltas of 50 or more are dropped, such as a jump when the Euler angle
                    // crosses the 0/360 boundary. firstAng has already been updated, so the next
                    // event starts from the new angle.
                    if (endRot < 50 && endRot > -50)
                    {
                        // Changes within ±0.01 count as no movement.
                        if (endRot < -0.01f)
                        {
                            yon = "<--";
                            // Limits the turn to one revolution. With tAngle -345 and endRot -8,
                            // the sum -353 passes -350, so tAngle is pinned at -360.
                            if (tAngle + endRot < -350)
                            {
                                yon += " Durdur";
                                direksiyonTexture.transform.rotation = Quaternion.Euler(0, 0, -360f);
                                tAngle = -360;
                            }
                            else
                            {
                                // The texture turns against tAngle's sign, which the return spin
                                // in Update mirrors.
                                direksiyonTexture.transform.rotation = lastRot * Quaternion.Euler(0, 0, -endRot);
                                tAngle += endRot;
                            }
                        }
                        else if (endRot > 0.01f)
                        {
                            yon = "-->";
                            if (tAngle + endRot > 350)
                            {
                                yon += " Durdur";
                                direksiyonTexture.transform.rotation = Quaternion.Euler(0, 0, 360f);
                                tAngle = 360;
                            }
                            else
                            {
                                direksiyonTexture.transform.rotation = lastRot * Quaternion.Euler(0, 0, -endRot);
                                tAngle += endRot;
                            }

                        }
                    }
                }
                else
                {
                    // A moving finger off the wheel releases it only when it is the sole touch, so
                    // a sliding pedal finger does not release the wheel while the steering finger
                    // is still down.
                    if (Input.touchCount == 1)
                    {
                        TouchID = -1;
                        touchOut = true;
                    }
                }
            }

            if (drag.phase == TouchPhase.Ended || drag.phase == TouchPhase.Canceled)
            {
                // Only the owning finger lifting or being cancelled starts the return; other
                // fingers ending are ignored.
                if (TouchID == drag.fingerId)
                {
                    touchOut = true;
                }
            }
        }

    }

    /// <summary>
    /// Returns a code for the nearest collider hit within 100 units: 2 fren, 3 gaz, 8 left, 9
    /// right, 1 direksiyon, and 0 for no hit or any other tag. A collider in front of a button
    /// therefore hides the button.
    /// </summary>
    private int TouchIn(Touch drag)
    {
        Ray ray = kamera.ScreenPointToRay(drag.position);
        RaycastHit hit;

        if (Physics.Raycast(ray.origin, ray.direction, out hit, 100))
        {
            if (hit.collider.gameObject.tag == "fren")
            {
                return (2);
            }
            else if (hit.collider.gameObject.tag == "gaz")
            {
                return (3);
            }
            else if (hit.collider.gameObject.tag == "left")
            {
                return (8);
            }
            else if (hit.collider.gameObject.tag == "right")
            {
                return (9);
            }
            else if (hit.collider.gameObject.transform.tag == "direksiyon")
            {
                return (1);
            }

        }

        return (0);
    }

    private void GearTouch()
    {
        // Cleared each frame and rebuilt from the current touches, so a button counts as pressed
        // exactly while some finger is on it.
        frenStatus_temp = false;
        gazStatus_temp = false;

        bool left = false;
        bool right = false;

        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch drag = Input.GetTouch(i);

            int resultHit = TouchIn(drag);

            // Each touch sets at most one flag, but several fingers can set several flags.
            if (resultHit == 2)
            {
                frenStatus_temp = true;
            }
            else if (resultHit == 3)
            {
                gazStatus_temp = true;
            }

            else if (resultHit == 8)
            {
                left = true;

            }
            else if (resultHit == 9)
            {
                right = true;
            
            }
        }

        // Right wins when both buttons are held. Lerp with t = deltaTime * 3.5 is about 0.058 at
        // 60 fps, so from 0 the first frame reaches about 2.6, then the value approaches 45. The
        // clamp to 0..45 makes a switch from left to right jump straight to 0.
        if (right)
        {
            LEFTRIGHT = Mathf.Lerp(LEFTRIGHT, 45f, Time.deltaTime * 3.5f);
            LEFTRIGHT = Mathf.Clamp(LEFTRIGHT, 0f, 45f);
   
        }
        else if (left)
        {
            LEFTRIGHT = Mathf.Lerp(LEFTRIGHT, -45f, Time.deltaTime * 3.5f);
            LEFTRIGHT = Mathf.Clamp(LEFTRIGHT, -45f, 0f);
   
        }else
        {
            // With neither button held, the value decays toward 0 faster and without a clamp. Lerp
            // caps t at 1, so at a frame time of about 0.049 s or more it lands on 0 at once.
            LEFTRIGHT = Mathf.Lerp(LEFTRIGHT, 0f, Time.deltaTime * 20.5f);
        }



        // Published only after every touch has been checked.
        gazStatus = gazStatus_temp;
        frenStatus = frenStatus_temp;

        if (gazStatus)
        {
            gazSprite.GetComponent<UISprite>().spriteName = gazClick;
        }
        else
        {
            gazSprite.GetComponent<UISprite>().spriteName = gazNorm;
        }

        if (frenStatus)
        {
            frenSprite.GetComponent<UISprite>().spriteName = frenClick;
        }
        else
        {
            frenSprite.GetComponent<UISprite>().spriteName = frenNorm;
        }
    }




    /// <summary>
    /// Each call flips gearStatus and shows vites_r when it becomes true and vites_d when it
    /// becomes false.
    /// </summary>
    private void OnClickVites()
    {
        if (!gearStatus)
        {
            gearStatus = true;
            vitesSprite.GetComponent<UISprite>().spriteName = vites_r;
        }
        else
        {
            gearStatus = false;
            vitesSprite.GetComponent<UISprite>().spriteName = vites_d;
        }
    }

    /// <summary>
    /// Repeats Start's preference-driven setup (mode widgets, side and wheel size) whenever the
    /// component is enabled. Unlike Start, it does not recentre the wheel, clear the owning finger
    /// or set sensitive.
    /// </summary>
    void OnEnable()
    {
        CONTROL = PlayerPrefs.GetInt("CONTROL", 0);

        if (CONTROL == 0)
        {
            direksiyonTexture.SetActive(true);
            direksiyon.SetActive(true);
            LeftRightButtons.SetActive(false);
        }
        else if (CONTROL == 1)
        {
            direksiyonTexture.SetActive(false);
            direksiyon.SetActive(false);
            LeftRightButtons.SetActive(false);
        }
        else if (CONTROL == 2)
        {
            direksiyonTexture.SetActive(false);
            direksiyon.SetActive(false);
            LeftRightButtons.SetActive(true);
        }

       

        if (PlayerPrefs.GetInt("ANCHOR", 0) == 0)
        {
            LeftFit();
        }
        else
        {
            RightFit();
        }


        switch (PlayerPrefs.GetInt("WSIZE", 2))
        {
            case 1:

                direksiyonTexture.GetComponent<UISprite>().width = 200;
                direksiyonTexture.GetComponent<UISprite>().height = 200;

                break;
            case 2:

                direksiyonTexture.GetComponent<UISprite>().width = 240;
                direksiyonTexture.GetComponent<UISprite>().height = 240;

                break;
            case 3:
                direksiyonTexture.GetComponent<UISprite>().width = 280;
                direksiyonTexture.GetComponent<UISprite>().height = 280;

                break;

        }
    }

   
}
