/*
 * Drives a wheel-collider car in every physics step, in one of three states. After onfinish it
 * cuts torque, brakes and fades the engine sound. Before StartCar runs, one second after Start, it
 * only holds the wheels with brake torque. Otherwise it reads throttle, brake and steering, from
 * the keyboard in the OSX or Windows editor and from a direksiyon_v1 component elsewhere, and
 * applies torque or brakes to four or six wheels. It then steers the front colliders, spins the
 * wheel meshes by wheel type and raycasts the four main meshes onto the ground; braking also
 * shifts the center of mass and shows far.
 */
using UnityEngine;

public class car : MonoBehaviour {

    public GameObject arka_sag,
    arka_sol,
    on_sag,
    on_sol,
    arka_sag_extra,
    arka_sol_extra;

    public WheelCollider wArka_sag,
    wArka_sol,
    wOn_sag,
    wOn_sol,
    wArka_sag_extra,
    wArka_sol_extra;

    /// <summary>
    /// Drive torque is cut above this speed, measured in the same units as cSpeed; Start overwrites
    /// any inspector value with 40.
    /// </summary>
    public float speedLimit;
    
    private GameObject camkit;

    public GameObject direksiyon;
	
	public AudioSource motor;

    /// <summary>
    /// centerOfMass is the driving value; breakOfMass is the point the center of mass is eased
    /// toward while braking.
    /// </summary>
    public Vector3 centerOfMass;
    public Vector3 breakOfMass;

    public GameObject far;
    public GameObject backlight;

    public wheel_type wheelType;

    [System.Serializable]
    public enum wheel_type
    {
        vw,
        hotroad,
        truck,
        wheel6
    }

	
	/// <summary>
	/// Accumulated spin in degrees for the front meshes, kept apart because their rotation is
	/// rebuilt each step from the collider rotation plus the steer angle.
	/// </summary>
	float RotationValueFL = 0;
	float RotationValueFR = 0;
	
	
    public float pitch;
    public float pitchMax;
    public float pitchMin;

	float cSpeed;

    /// <summary>
    /// Set by onfinish; FixedUpdate checks it before anything else.
    /// </summary>
    bool gameover = false;

    /// <summary>
    /// Stays false until StartCar, so the car is held in place by brakes until then.
    /// </summary>
    bool isStart = false;
	
	CarPlay CPlay;

    public bool _6Wheel;
    public float MaxSteeringAngle = 25; // maximum steer angle the wheel can have

    public float MaxEngineSpeed = 15;  // maximum engine torque

	Vector3 ColliderCenterPointFL = new Vector3();
	Vector3 ColliderCenterPointFR = new Vector3();
	Vector3 ColliderCenterPointRL = new Vector3();
	Vector3 ColliderCenterPointRR = new Vector3();

	Vector3 susOnSol;
	Vector3 susOnSag;
	Vector3 susArkaSol;
	Vector3 susArkaSag;
	
	/// <summary>
	/// Set together with isStart in StartCar; engine sound is handled only once it is true.
	/// </summary>
	bool isValid=false;
	
	
	public bool isSport;

	
	
	
    void FixedUpdate() {

		if (gameover)
		{

		// Moves the volume 5×deltaTime of the way toward zero each step, a gradual fade rather
		// than a cut.
		motor.volume = Mathf.Lerp(motor.volume, 0,Time.deltaTime * 5);
		
		wArka_sag.motorTorque = 0;
		wArka_sol.motorTorque = 0;
		wOn_sag.motorTorque = 0; 
		wOn_sol.motorTorque = 0;

         if (_6Wheel)
         {
             wArka_sag_extra.motorTorque = 0;
             wArka_sol_extra.motorTorque = 0;
         }
		
		wArka_sag.brakeTorque=20;
		wArka_sol.brakeTorque=20;
		wOn_sag.brakeTorque=20; 
		wOn_sol.brakeTorque=20; 

         if (_6Wheel)
         {
             wArka_sag_extra.brakeTorque = 20;
             wArka_sol_extra.brakeTorque = 20;
         }
		
		far.SetActive(true);
		}

        else if (!isStart)
        {
            //araba önü dönmesin diye parkalı araba geldiğinde çalıştırıyorum

            wArka_sag.brakeTorque = 30;
            wArka_sol.brakeTorque = 30;
            wOn_sag.brakeTorque = 30;
            wOn_sol.brakeTorque = 30;

            if (_6Wheel)
            {
                wArka_sag_extra.brakeTorque = 30;
                wArka_sol_extra.brakeTorque = 30;
            }
        }
        else
{
	
	     // Turns front-wheel rpm into speed as circumference 2πr times rpm times 60, divided by
	     // 1000, which is km/h when the radius is in meters; e.g. r 0.4 and rpm 300 give about
	     // 45.2.
	     cSpeed = 2 * Mathf.PI * wOn_sag.radius * wOn_sol.rpm * 60 / 1000;
         // Abs makes reversing count toward the speed limit and engine pitch just as driving
         // forward does.
         cSpeed = System.Math.Abs(cSpeed);
		 
		 if(isValid)
		 {
		 
		 
		 if(CPlay.getSFX())
		 { 
		 if(!motor.isPlaying)
		 { motor.Play(); }
		  
		  motor.volume=1f; 
		  // Pitch rises linearly with speed; e.g. cSpeed 30 with pitch 0.5 gives 1.0, which is
		  // then clamped to pitchMin..pitchMax.
		  motor.pitch = Mathf.Clamp(cSpeed / 15 * pitch, pitchMin, pitchMax); }
	  else
		  { 
		  motor.Stop();
		  }
		 }
		
		
        if (!GetBrake())
        {
            // Above speedLimit the torque drops to zero but the brakes stay released, so the car
            // coasts back under the limit.
            if (cSpeed > speedLimit)
            {
                wArka_sag.motorTorque = 0;
                wArka_sol.motorTorque = 0;
                wOn_sag.motorTorque = 0;
                wOn_sol.motorTorque = 0;

                if (_6Wheel)
                {
                    wArka_sag_extra.motorTorque = 0;
                    wArka_sol_extra.motorTorque = 0;
                }

            }
            else
            {
                // GetSpeed is -1, 0 or 1 on device and the Vertical axis in the editor, so torque
                // is MaxEngineSpeed scaled by it, and a negative value drives in reverse.
                wArka_sag.motorTorque = MaxEngineSpeed * GetSpeed();
                wArka_sol.motorTorque = MaxEngineSpeed * GetSpeed();
                wOn_sag.motorTorque = MaxEngineSpeed * GetSpeed();
                wOn_sol.motorTorque = MaxEngineSpeed * GetSpeed();

                if (_6Wheel)
                {
                    wArka_sag_extra.motorTorque = MaxEngineSpeed * GetSpeed();
                    wArka_sol_extra.motorTorque = MaxEngineSpeed * GetSpeed();
                }

            }
            // The brakes are cleared here because the holding and braking branches leave brake
            // torque set.
            wArka_sag.brakeTorque = 0;
            wArka_sol.brakeTorque = 0;
            wOn_sag.brakeTorque = 0;
            wOn_sol.brakeTorque = 0;

            if (_6Wheel)
            {
                wArka_sag_extra.brakeTorque = 0;
                wArka_sol_extra.brakeTorque = 0;
            }

            far.SetActive(false);
            // The center of mass is eased back toward centerOfMass, at 10×deltaTime of the gap per
            // step, only while its z is above 0.2.
            if (rigidbody.centerOfMass.z > 0.2f) { rigidbody.centerOfMass = Vector3.Lerp(rigidbody.centerOfMass, centerOfMass, Time.deltaTime * 10); }

        }
        else
        {

            wArka_sag.motorTorque = 0;
            wArka_sol.motorTorque = 0;
            wOn_sag.motorTorque = 0;
            wOn_sol.motorTorque = 0;

            if (_6Wheel)
            {
                wArka_sag_extra.motorTorque = 0;
                wArka_sol_extra.motorTorque = 0;
            }

            wArka_sag.brakeTorque = 30;
            wArka_sol.brakeTorque = 30;
            wOn_sag.brakeTorque = 30;
            wOn_sol.brakeTorque = 30;

            if (_6Wheel)
            {
                wArka_sag_extra.brakeTorque = 30;
                wArka_sol_extra.brakeTorque = 30;
            }

            far.SetActive(true);
            // Braking eases the center of mass toward breakOfMass at the same rate the driving
            // branch uses to ease it back.
            rigidbody.centerOfMass = Vector3.Lerp(rigidbody.centerOfMass, breakOfMass, Time.deltaTime * 10);
        }



        // On device, difAngle is used directly as degrees; in the editor the Horizontal axis is
        // scaled by MaxSteeringAngle, e.g. 0.5 gives 12.5 with the default 25.
        wOn_sol.steerAngle = GetInputLR();
        wOn_sag.steerAngle = GetInputLR();

        // wheel_type.truck matches no branch, so its meshes get no spin or steering here and are
        // only repositioned below.
        if (wheelType == wheel_type.vw)
        { 
		meshApp_vw(); 
		}
        else if (wheelType == wheel_type.hotroad)
        {
            meshApp_hotroad();
        }
        else if (wheelType == wheel_type.wheel6)
        {
            meshApp_wheel6();
        }
	
        // World-space collider centers are recomputed every step as the car moves; they are the
        // ray origins for susTest.
        ColliderCenterPointFL=wOn_sol.transform.TransformPoint(wOn_sol.center);
        ColliderCenterPointFR=wOn_sag.transform.TransformPoint(wOn_sag.center);
        ColliderCenterPointRR=wArka_sag.transform.TransformPoint(wArka_sag.center);
        ColliderCenterPointRL=wArka_sol.transform.TransformPoint(wArka_sol.center);

			susOnSol = susTest(wOn_sol, on_sol.transform, ColliderCenterPointFL);
			susOnSag = susTest(wOn_sag, on_sag.transform, ColliderCenterPointFR);
			susArkaSag = susTest(wArka_sag, arka_sag.transform, ColliderCenterPointRR);
			susArkaSol = susTest(wArka_sol, arka_sol.transform, ColliderCenterPointRL);

			// Only the four main meshes are placed; the extra rear meshes are not repositioned.
			on_sol.transform.position = susOnSol;
			on_sag.transform.position = susOnSag;
			arka_sag.transform.position = susArkaSag;
			arka_sol.transform.position = susArkaSol;
	}


    }

    public bool GetBrake()
    {

        // In the OSX and Windows editors the space key brakes; on any other platform braking comes
        // from frenStatus on the direksiyon_v1 component.
        if ((Application.platform != RuntimePlatform.OSXEditor) &&
          (Application.platform != RuntimePlatform.WindowsEditor))
        {
            return direksiyon.GetComponent<direksiyon_v1>().frenStatus;
        }
        else
        {
            return Input.GetKey(KeyCode.Space);
        }
    }

    public float GetInputLR()
    {
        if ((Application.platform != RuntimePlatform.OSXEditor) &&
          (Application.platform != RuntimePlatform.WindowsEditor))
        {
            return direksiyon.GetComponent<direksiyon_v1>().difAngle;
        }
        else
        {
            return MaxSteeringAngle * (Input.GetAxis("Horizontal"));
        }
    }

    public float GetSpeed()
    {
        if ((Application.platform != RuntimePlatform.OSXEditor) &&
          (Application.platform != RuntimePlatform.WindowsEditor))
        {
            float speed = 0;

            // gearStatus true selects reverse: gas then gives -1, and in the other gear gas gives
            // 1; with no gas the result is 0 either way.
            if (direksiyon.GetComponent<direksiyon_v1>().gearStatus)
            {
                if (direksiyon.GetComponent<direksiyon_v1>().gazStatus) { speed = -1; }
                return speed;
            }
            else
            {
                if (direksiyon.GetComponent<direksiyon_v1>().gazStatus) { speed = 1; }
                return speed;
            }
        }
        else
        {
            return Input.GetAxis("Vertical");
        }
    }

	/// <summary>
	/// Sets 70 on the four main wheels only; the six-wheel extras are left unchanged.
	/// </summary>
	void HardBreak(){
		
		wArka_sag.brakeTorque=70;
		wArka_sol.brakeTorque=70;
		wOn_sag.brakeTorque=70; 
		wOn_sol.brakeTorque=70; 
		
		}

    /// <summary>
    /// rpm×6×deltaTime is the angle in degrees turned this step (rpm×360/60 per second); e.g. rpm
    /// 100 over 0.02 s gives 12. The front Rotate calls are then replaced by rotation assignments
    /// that combine the accumulated spin with steering.
    /// </summary>
    void meshApp_hotroad()
    {
        arka_sag.transform.Rotate(wArka_sag.rpm * 6 * Time.deltaTime, 0, 0);
        arka_sol.transform.Rotate(wArka_sol.rpm * 6 * Time.deltaTime, 0, 0);
        on_sag.transform.Rotate(wOn_sag.rpm * 6 * Time.deltaTime, 0, 0);
        on_sol.transform.Rotate(wOn_sol.rpm * 6 * Time.deltaTime, 0, 0);


        on_sol.transform.rotation = wOn_sol.transform.rotation * Quaternion.Euler(RotationValueFL, wOn_sol.steerAngle, 0);
        on_sag.transform.rotation = wOn_sag.transform.rotation * Quaternion.Euler(RotationValueFR, wOn_sag.steerAngle, 0);
        RotationValueFL += wOn_sol.rpm * 6 * Time.deltaTime;
        RotationValueFR += wOn_sag.rpm * 6 * Time.deltaTime;
    }

	/// <summary>
	/// Like meshApp_hotroad but spins around z: rear meshes turn with the opposite sign, and front
	/// yaw is the steer angle plus 270.
	/// </summary>
	void meshApp_vw()
	{
        arka_sag.transform.Rotate(0, 0, -(wArka_sag.rpm * 6 * Time.deltaTime));
        arka_sol.transform.Rotate(0, 0, -(wArka_sol.rpm * 6 * Time.deltaTime));
        on_sag.transform.Rotate(0, 0, (wOn_sag.rpm * 6 * Time.deltaTime));
        on_sol.transform.Rotate(0, 0, (wOn_sol.rpm * 6 * Time.deltaTime));

        on_sol.transform.rotation = wOn_sol.transform.rotation * Quaternion.Euler(0, wOn_sol.steerAngle + 270, -RotationValueFL);
        on_sag.transform.rotation = wOn_sag.transform.rotation * Quaternion.Euler(0, wOn_sag.steerAngle + 270, -RotationValueFR);

        RotationValueFL += wOn_sol.rpm * 6 * Time.deltaTime;
        RotationValueFR += wOn_sag.rpm * 6 * Time.deltaTime;
	}


    /// <summary>
    /// Like meshApp_hotroad, and the extra rear meshes also spin using the rpm of the main rear
    /// colliders.
    /// </summary>
    void meshApp_wheel6()
    {

        arka_sag.transform.Rotate(wArka_sag.rpm * 6 * Time.deltaTime, 0, 0);
        arka_sol.transform.Rotate(wArka_sol.rpm * 6 * Time.deltaTime, 0, 0);
        on_sag.transform.Rotate(wOn_sag.rpm * 6 * Time.deltaTime, 0, 0);
        on_sol.transform.Rotate(wOn_sol.rpm * 6 * Time.deltaTime, 0, 0);

        arka_sag_extra.transform.Rotate(wArka_sag.rpm * 6 * Time.deltaTime, 0, 0);
        arka_sol_extra.transform.Rotate(wArka_sol.rpm * 6 * Time.deltaTime, 0, 0);


        on_sol.transform.rotation = wOn_sol.transform.rotation * Quaternion.Euler(RotationValueFL, wOn_sol.steerAngle, 0);
        on_sag.transform.rotation = wOn_sag.transform.rotation * Quaternion.Euler(RotationValueFR, wOn_sag.steerAngle, 0);
        RotationValueFL += wOn_sol.rpm * 6 * Time.deltaTime;
        RotationValueFR += wOn_sag.rpm * 6 * Time.deltaTime;

   
    }


	
	void OnEnable() {
        ResetCenterOfMass();
		
	}
	
	/// <summary>
	/// Once set, FixedUpdate runs only the stopping branch; nothing in this class clears the flag.
	/// </summary>
	public void onfinish(){
     gameover=true;
			}
	 
	void onPause()
    {
    }
	
	/// <summary>
	/// Starts or stops the engine sound according to CarPlay.getSFX; StartCar invokes this one
	/// second after it runs.
	/// </summary>
	void OnSound()
    {
	   if(CPlay.getSFX()){
		   
         motor.volume = 1f;
		 motor.Play();
	
        }
        else
        { 
		motor.Stop();
         motor.volume = 0f;
		
        }
    }

    void playCont()
    {
     
    }

	public void resetCenter() {
        rigidbody.centerOfMass = centerOfMass;
    }
	
	
    void ResetCenterOfMass()
    {
          rigidbody.centerOfMass = centerOfMass;
    }

    void Start()
    {
		
		// Replaces the inspector value, so every car is limited to 40.
		speedLimit=40;
		
		
		CPlay=GetComponent<CarPlay>();
		
        rigidbody.centerOfMass = centerOfMass;
	
		backlight.SetActive(false); 
		far.SetActive(false);
		// Replaces any inspector value; on device, GetBrake, GetInputLR and GetSpeed all read from
		// the object found here.
		direksiyon=GameObject.Find("direksiyonControl");

        ResetCenterOfMass();
	 
        // Until StartCar runs a second later, FixedUpdate keeps the wheels braked.
        Invoke("StartCar", 1);
		
        ColliderCenterPointFL = wOn_sol.transform.TransformPoint(wOn_sol.center);
        ColliderCenterPointFR = wOn_sag.transform.TransformPoint(wOn_sag.center);
        ColliderCenterPointRR = wArka_sag.transform.TransformPoint(wArka_sag.center);
        ColliderCenterPointRL = wArka_sol.transform.TransformPoint(wArka_sol.center);

    }

    /// <summary>
    /// Sets the flags that take FixedUpdate out of its holding branch, then schedules OnSound a
    /// second later.
    /// </summary>
    public void StartCar()
    {
		isValid=true;
         isStart = true;
		
        Invoke("OnSound", 1);
    }

	
	/// <summary>
	/// Casts a ray of length suspensionDistance + radius down from the collider center; e.g. 0.3 +
	/// 0.4 = 0.7, and a hit 0.5 below puts the mesh center 0.1 below the collider center. With no
	/// hit, the mesh hangs at full suspension travel.
	/// </summary>
	public Vector3 susTest(WheelCollider Wheel, Transform WheelMesh, Vector3 coll)
		{
		//if wheel is touching ground
		RaycastHit hit;
		if (Physics.Raycast(coll,-Wheel.transform.up, out hit, Wheel.suspensionDistance + Wheel.radius))
			{
			//set the wheel mesh to hit point
			return hit.point + (Wheel.transform.up * Wheel.radius);
			}

		else{
		//else if wheel is not touching ground then put it in the suspension travel limit
		return coll - (Wheel.transform.up * Wheel.suspensionDistance);
		
		}
		}
	
	/// <summary>
	/// Rear lights follow gearStatus, which GetSpeed treats as reverse; this waits for isStart and
	/// a found direksiyon.
	/// </summary>
	void Update(){
		if(isStart)
		{
		if(direksiyon!=null){
		backlight.SetActive(direksiyon.GetComponent<direksiyon_v1>().gearStatus); }
        }
		
		
		}
	
    
}
