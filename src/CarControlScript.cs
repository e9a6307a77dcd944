/*
 * Drives a four-wheel vehicle through WheelColliders, using on-screen button flags plus tilt or a
 * steering control on touch devices, or the keyboard axes otherwise. Awake sets up the scene,
 * center of mass and control mode once. Each Update turns the static click flags into a direction
 * and brake state, derives an engine RPM from wheel speed and the current gear ratio, and lets
 * ShiftGearUpDown pick a gear before applying pitch, torque and steering.
 */
using UnityEngine;

public class CarControlScript : MonoBehaviour {

public bool EnableTouch;


public WheelCollider FrontLeftWheel;
public WheelCollider FrontRightWheel;
public WheelCollider RearLeftWheel;
public WheelCollider RearRightWheel;

public float[] vehilcleGearsRatio;
public int VehilcleCurrentGear;
private float CurrentRPM;
public int InputControl;
private int Movevehicle;
public static bool OnForwardClick = false;
public static bool OnBackwardClick;
public static bool OnBreakClick;

public float VehicleTorque = 100f;
public float TopRPM = 500f;
public float MinmumRPM = 100f;

public float MassValueMobile = -0.75f;
public float MassValueEditor = -1f;

void Awake () {
		// Static flags outlive a scene load, so they are cleared here to keep a held button from
		// carrying into the new level.
		OnForwardClick =false;
		OnBackwardClick =false;
		OnBreakClick = false;
	Application.LoadLevelAdditive("Hud");
	if(EnableTouch){
		Input.multiTouchEnabled = true;
		this.gameObject.rigidbody.centerOfMass = new Vector3 (rigidbody.centerOfMass.x,MassValueMobile,rigidbody.centerOfMass.z);
	}else{
		this.gameObject.rigidbody.centerOfMass = new Vector3 (rigidbody.centerOfMass.x,MassValueEditor,rigidbody.centerOfMass.z);

	}

	// A Controls value of 1 selects tilt steering and hides the on-screen steering object; 0, also
	// read when the key is missing, uses Steering.angle.
	InputControl = PlayerPrefs.GetInt("Controls");
	if(InputControl == 1){
		GameObject.Find("Steering").SetActive(false);
	}

}

void Update () {
		// Forward wins over brake and brake over backward when several flags are set; with no
		// flag, Movevehicle is zeroed but brake torque keeps its last value.
		if(OnForwardClick ){
			Movevehicle = 1;
			FrontLeftWheel.brakeTorque = 0;
			FrontRightWheel.brakeTorque = 0;
			RearLeftWheel.brakeTorque = 0;
			RearRightWheel.brakeTorque = 0;
		}else if(OnBreakClick){
			Movevehicle = 0;
			FrontLeftWheel.brakeTorque = 60;
			FrontRightWheel.brakeTorque = 60;
			RearLeftWheel.brakeTorque = 60;
			RearRightWheel.brakeTorque = 60;
		}else if(OnBackwardClick){
			Movevehicle = -1;
			FrontLeftWheel.brakeTorque = 0;
			FrontRightWheel.brakeTorque = 0;
			RearLeftWheel.brakeTorque = 0;
			RearRightWheel.brakeTorque = 0;
			
		}else{
			Movevehicle = 0;	
		}

		// Drag grows with speed: 9 m/s gives a drag of 3.
		rigidbody.drag = rigidbody.velocity.magnitude / 3;
		// Wheels averaging 100 rpm in a ratio-3 gear give 300.
		CurrentRPM = (FrontLeftWheel.rpm+FrontRightWheel.rpm+RearRightWheel.rpm+RearLeftWheel.rpm) / 4 * vehilcleGearsRatio[VehilcleCurrentGear];
		ShiftGearUpDown();

		if(PlayerPrefs.GetInt("SOUND") == 1){
			// Pitch is RPM against TopRPM plus 0.5, so 250 of 500 gives 1.0, capped at 2.0.
			audio.pitch = Mathf.Abs(CurrentRPM/TopRPM) + .5f;
			if (audio.pitch > 2.0f){
				audio.pitch = 2.0f;
			}
		}

	if(EnableTouch){
		// Torque is divided by the gear ratio and signed by Movevehicle: 100 in a ratio-2 gear
		// gives 50 forward, -50 reverse, 0 idle.
		FrontLeftWheel.motorTorque = VehicleTorque / vehilcleGearsRatio[VehilcleCurrentGear] * Movevehicle;
		FrontRightWheel.motorTorque = VehicleTorque / vehilcleGearsRatio[VehilcleCurrentGear]* Movevehicle;
		RearRightWheel.motorTorque = VehicleTorque / vehilcleGearsRatio[VehilcleCurrentGear]* Movevehicle;
		RearLeftWheel.motorTorque = VehicleTorque / vehilcleGearsRatio[VehilcleCurrentGear]* Movevehicle;

		if(InputControl == 0){
			FrontLeftWheel.steerAngle = Steering.angle;
			FrontRightWheel.steerAngle = Steering.angle;
		}else if(InputControl == 1){
			// Sideways acceleration is scaled by 100 and clamped to ±35 degrees, so a reading of
			// 0.5 already hits the limit.
			FrontLeftWheel.steerAngle = 100 * Input.acceleration.x;
			FrontRightWheel.steerAngle = 100 * Input.acceleration.x;
			if(FrontLeftWheel.steerAngle > 35 && FrontRightWheel.steerAngle > 35){
				FrontLeftWheel.steerAngle = 35;
				FrontRightWheel.steerAngle = 35;
			}
			if(FrontLeftWheel.steerAngle < -35 && FrontRightWheel.steerAngle < -35){
				FrontLeftWheel.steerAngle = -35;
				FrontRightWheel.steerAngle = -35;
			}
		}


	}else{
		FrontLeftWheel.motorTorque = VehicleTorque/ vehilcleGearsRatio[VehilcleCurrentGear] * Input.GetAxis ("Vertical");
		FrontRightWheel.motorTorque = VehicleTorque/ vehilcleGearsRatio[VehilcleCurrentGear] * Input.GetAxis ("Vertical");
		RearRightWheel.motorTorque = VehicleTorque/ vehilcleGearsRatio[VehilcleCurrentGear] * Input.GetAxis ("Vertical");
		RearLeftWheel.motorTorque = VehicleTorque/ vehilcleGearsRatio[VehilcleCurrentGear] * Input.GetAxis ("Vertical");
		FrontLeftWheel.steerAngle = 30 * Input.GetAxis ("Horizontal");
		FrontRightWheel.steerAngle = 30 * Input.GetAxis ("Horizontal");

	}
	
}

/// <summary>
/// At or above TopRPM it takes the lowest-indexed gear that puts the front-left rpm times ratio
/// under TopRPM; at or below MinmumRPM, the highest-indexed gear keeping it above MinmumRPM;
/// otherwise the gear stays.
/// </summary>
void ShiftGearUpDown(){
		int index;
		if (CurrentRPM >= TopRPM) {
			index = VehilcleCurrentGear;
			for(int i = 0;i < vehilcleGearsRatio.Length;i++){
				if(FrontLeftWheel.rpm*vehilcleGearsRatio[i] < TopRPM){

					index = i;
					break;
				}
			}

			VehilcleCurrentGear = index;

		}

		if(CurrentRPM <=  MinmumRPM) {
			index = VehilcleCurrentGear;
			for(int i = vehilcleGearsRatio.Length-1;i >=0;i--){
				if(FrontLeftWheel.rpm*vehilcleGearsRatio[i] > MinmumRPM){
					index =i;
					break;
				}
			}

			VehilcleCurrentGear = index;

		}

	} 
}
