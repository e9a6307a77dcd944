/*
 * Drives the Player car through HUD messages, tilt, steering-wheel drags and keyboard axes. It
 * then reads back the wheel colliders' torques, steer angles and gear, and a free camera's
 * velocities.
 */
using UnityEngine;
using Xunit;

public class DrivingTests : GameTest
{
	[Fact]
	public void PedalsSetTheWheelTorquesForwardOverBrakeOverReverse()
	{
		Open(2);
		CarControlScript car = Get<CarControlScript>("Player");
		// Each pedal message is read after one frame. Reverse gives motor torque -100/3 with no
		// brake, the brake gives zero motor torque and 60 brake torque, and forward gives +100/3.
		Run("frames 1", "send Hud OnBackward", "frames 1");
		Assert.Equal((-100f / 3, 0f), (car.RearLeftWheel.motorTorque, car.RearLeftWheel.brakeTorque));
		Run("send Hud OnBreak", "frames 1");
		Assert.Equal((0f, 60f), (car.RearLeftWheel.motorTorque, car.RearLeftWheel.brakeTorque));
		Run("send Hud OnForward", "frames 1");
		Assert.Equal((100f / 3, 0f), (car.FrontRightWheel.motorTorque, car.FrontRightWheel.brakeTorque));
	}

	[Fact]
	public void TiltModeHidesTheWheelAndSteersUpTo35Degrees()
	{
		Open(0);
		// The tilt choice is made in the menu scene and carried into level 1 by the later load,
		// which then has no steering wheel.
		Run("send GUI OnTilt");
		Application.LoadLevel(2);
		// Tilt 0.2 gives 20 degrees. Tilt -0.5 would give -50 at the same rate but stops at -35.
		Run("frames 1", "tilt 0.2", "frames 1");
		WheelCollider wheel = Get<CarControlScript>("Player").FrontLeftWheel;
		Assert.Null(GameObject.Find("Steering"));
		Assert.Equal(20f, wheel.steerAngle, 4);
		Run("tilt -0.5", "frames 1");
		Assert.Equal(-35f, wheel.steerAngle);
	}

	[Fact]
	public void DraggingTheWheelSteersAndReleasingCentresIt()
	{
		Open(2);
		CarControlScript car = Get<CarControlScript>("Player");
		Transform wheel = GameObject.Find("Steering").transform;
		// A 20-unit drag steers both front wheels 20 degrees and turns the wheel graphic too. Its
		// up vector's x of 0.34 is about sin 20°.
		Run("frames 1", "drag Steering 20 0", "frames 1");
		Assert.Equal((20f, 20f), (car.FrontLeftWheel.steerAngle, car.FrontRightWheel.steerAngle));
		Assert.Equal(0.34f, wheel.up.x, 2);
		// A further 30-unit drag goes past the limit and holds at 35 degrees.
		Run("drag Steering 30 0", "frames 1");
		Assert.Equal(35f, car.FrontLeftWheel.steerAngle);
		// Releasing the press puts both the front wheels and the wheel graphic back to straight.
		Run("send Steering OnPress false", "frames 1");
		Assert.Equal((0f, 0f), (car.FrontLeftWheel.steerAngle, wheel.up.x));
	}

	[Fact]
	public void KeyboardAxesDriveWhenTouchIsOff()
	{
		Open(2);
		CarControlScript car = Get<CarControlScript>("Player");
		// Turning touch off hands driving to the Vertical and Horizontal axes. Full Vertical gives
		// the same 100/3 motor torque as the forward pedal, and Horizontal -0.5 steers -15
		// degrees.
		car.EnableTouch = false;
		Run("axis Vertical 1", "axis Horizontal -0.5", "frames 1");
		Assert.Equal((100f / 3, -15f), (car.RearRightWheel.motorTorque, car.FrontRightWheel.steerAngle));
	}

	[Fact]
	public void GearShiftsUpPastTopRpmAndDownUnderMinimum()
	{
		Open(2);
		CarControlScript car = Get<CarControlScript>("Player");
		// Setting all four wheels to the same rpm gives the gearbox one value to shift on: 200
		// shifts up to gear 1, and 40 drops back to 0.
		void Spin(float rpm) { car.FrontLeftWheel.rpm = car.FrontRightWheel.rpm = car.RearLeftWheel.rpm = car.RearRightWheel.rpm = rpm; }
		Spin(200);
		Run("frames 1");
		Assert.Equal(1, car.VehilcleCurrentGear);
		Spin(40);
		Run("frames 1");
		Assert.Equal(0, car.VehilcleCurrentGear);
	}

	[Fact]
	public void FreeCameraDragsTurnPanAndZoom()
	{
		Open(0);
		// MoveCamera is added to a new object, and its body is read at once. Each mouse button
		// then drags 400 or 240 pixels over one frame.
		Rigidbody body = new GameObject("FreeCamera").AddComponent<MoveCamera>().rigidbody;
		Run("mouse 0 0 0", "frames 1", "mouse 0 400 0", "frames 1", "mouseup 0");
		// Button 0, dragged 400 pixels sideways, spins the body about y.
		Assert.Equal(17.5f / 30, body.angularVelocity.y, 4);
		Run("mouse 1 0 0", "frames 1", "mouse 1 400 0", "frames 1", "mouseup 1");
		// Button 1 pans along x and leaves the drag at 3.5.
		Assert.Equal(6f, body.velocity.x, 4);
		Assert.Equal(3.5f, body.drag);
		Run("mouse 2 0 0", "frames 1", "mouse 2 0 240", "frames 1");
		// Button 2, dragged 240 pixels vertically, moves the body along z and sets the drag to
		// 3.3.
		Assert.Equal(250f / 30, body.velocity.z, 4);
		Assert.Equal(3.3f, body.drag);
	}
}
