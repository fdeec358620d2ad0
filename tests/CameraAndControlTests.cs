/*
 * Drives the gameplay scene's camera, help, arrow, steering, destination and camera-follow
 * scripts, and checks what they change. Each test opens a fresh level through Game.Level, which
 * resets the shared static engine state. It then advances simulated time with Engine.Frame or
 * Engine.Run and reads active flags, transforms and component fields. Two helpers turn camera
 * activity into 1-based index lists and compare vectors within 0.01.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class CameraAndControlTests
{
	/// <summary>
	/// Returns the 1-based positions of the active cameras, in argument order. For example, if only
	/// the third of three is active it gives {3}, and if none is active it gives an empty array, so
	/// a whole cycle can be written as index lists.
	/// </summary>
	static int[] Shown(params GameObject[] cameras) => Enumerable.Range(1, cameras.Length).Where(i => cameras[i - 1].activeSelf).ToArray();

	/// <summary>
	/// Compares by the length of the difference vector rather than component by component, so
	/// rounding from Euler and quaternion conversions passes if the total error stays under 0.01
	/// units.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual) => Assert.True((expected - actual).magnitude < 0.01f, $"expected {expected}, got {actual}");

	[Fact]
	public void CameraClick_CyclesExcavatorThenTruckCameras()
	{
		var gp = Game.Level(0);
		// Select is lazy, so the clicks only happen when ToArray enumerates it on the assert line.
		// Each click is followed at once by reading which camera is active.
		var seen = Enumerable.Range(0, 4).Select(_ => { gp.CameraClick(); return Shown(gp.ExCamera1, gp.ExCamera2, gp.ExCamera3); });
		// The excavator cameras run first, then third, then second, then none active, so the
		// fourth click returns to the default view.
		Assert.Equal(new[] { new[] { 1 }, new[] { 3 }, new[] { 2 }, new int[0] }, seen.ToArray());
		gp.isTruckDriveModeEnabled = true;
		seen = Enumerable.Range(0, 4).Select(_ => { gp.CameraClick(); return Shown(gp.TruckCamera1, gp.TruckCamera2, gp.TruckCamera3); });
		// With the truck drive flag set, the same button walks the truck cameras in plain order 1,
		// 2, 3 and then none.
		Assert.Equal(new[] { new[] { 1 }, new[] { 2 }, new[] { 3 }, new int[0] }, seen.ToArray());
	}

	[Fact]
	public void Help_TriggersDirtAndDismissButtons()
	{
		var gp = Game.Level(0);
		var help = gp.helpController;
		// Each trigger name is paired with its OnTriggerEnter, so the same enter, deactivate,
		// delayed help and dismiss sequence runs for both help-trigger components.
		var triggers = new (string, Action<Collider>)[]
		{
			("ModeSwitchHelpTrigger", Game.Find<HelpColider>("ModeSwitchHelpTrigger").OnTriggerEnter),
			("ModeSwitchHelpTrigger1", Game.Find<HelpColider1>("ModeSwitchHelpTrigger1").OnTriggerEnter)
		};
		foreach (var (trigger, enter) in triggers)
		{
			// The dump truck's collider leaves the trigger active; only the excavator body makes
			// it deactivate itself.
			enter(Game.Collider("DumpTruck"));
			Assert.True(Engine.Find(trigger).activeSelf);
			enter(Game.Collider("ExcavatorBodyMain"));
			Assert.False(Engine.Find(trigger).activeSelf);
			// The mode-switch help is expected to be showing once 1.1 s of simulated time has
			// passed after the trigger.
			Engine.Run(1.1f);
			Assert.True(help.ExcavatorModeSwitchHelp.activeSelf);
			help.ExcavatorModeSwitchButton();
			Assert.False(help.ExcavatorModeSwitchHelp.activeSelf);
		}
		// Dirt help is raised by calling HelpDirt on the bucket's DirtCollisionDetection directly,
		// not through a trigger.
		Engine.Find("Bucket").GetComponent<DirtCollisionDetection>().HelpDirt();
		Assert.True(help.AboutDirtHelp.activeSelf);
		help.AboutDirtButton();
		Assert.False(help.AboutDirtHelp.activeSelf);
	}

	[Fact]
	public void Arrow_TurnsLevelTowardItsTargetAndFollowsSetters()
	{
		var gp = Game.Level(0);
		// Moving the dirt area to (10, 5, 0) is expected to turn the arrow to yaw 90 with zero
		// pitch after one frame. The height difference does not tilt the arrow, so it stays level.
		gp.DirtArea.transform.position = new Vector3(10f, 5f, 0f);
		Engine.Frame();
		Near(new Vector3(0f, 90f, 0f), gp.Arrow.transform.eulerAngles);
		// ReturnArrow reports the arrow's current target transform, here the level's Dummy set by
		// DummySetter.
		gp.DummySetter();
		Engine.Frame();
		Assert.Same(gp.currentlevelStatus.Dummy.transform, gp.ReturnArrow());
		// After DeactiveDummy, the arrow follows a target assigned directly on ArrowHandler.
		gp.DeactiveDummy();
		gp.ArrowHandler.Target = gp.ExitPoint.transform;
		Engine.Frame();
		Assert.Same(gp.ExitPoint.transform, gp.ReturnArrow());
		// When DestinationSetter is called after DummySetter, the Destination becomes the target,
		// so the later setter wins.
		gp.DummySetter();
		gp.DestinationSetter();
		Engine.Frame();
		Assert.Same(gp.currentlevelStatus.Destination.transform, gp.ReturnArrow());
	}

	[Fact]
	public void Steering_RampsToItsValueWithinASecondAndReleasesToZero()
	{
		var gp = Game.Level(0);
		var car = gp.Excavator.GetComponent<CarControl>();
		foreach (var (button, target) in new[] { ("SteerLeft", -1f), ("SteerRight", 1f) })
		{
			var steer = Game.Find<ArrowControl>(button);
			steer.ButtonPressed();
			// Holding for half a second is expected to give half the target (±0.5) to three
			// decimals, a linear ramp of one unit per second. After another 0.6 s the input must
			// equal the target exactly, so it stops at ±1 rather than passing it.
			Engine.Run(0.5f);
			Assert.Equal(target * 0.5f, car.horizontalInput, 3);
			Engine.Run(0.6f);
			Assert.Equal(target, car.horizontalInput);
			// Releasing the button sets the input back to 0 within one frame; it does not ramp
			// down.
			steer.ButtonReleased();
			Engine.Frame();
			Assert.Equal(0f, car.horizontalInput);
		}
	}

	[Fact]
	public void DestinationPoint_StillForTwoSecondsShowsDialogueAndLeavingResets()
	{
		var gp = Game.Level(0);
		var point = Game.Find<DestinationPoint>("DestinationPoint");
		var body = Game.Collider("ExcavatorBodyMain");
		// Each pass advances one frame and then sends OnTriggerStay, treating a frame as 0.02 s.
		// For example, Stay(1.5f) makes 75 calls.
		void Stay(float seconds)
		{
			for (var i = 0; i < seconds / 0.02f; i++)
			{
				Engine.Frame();
				point.OnTriggerStay(body);
			}
		}
		point.OnTriggerEnter(body);
		Stay(1.5f);
		// Moving at 5 units/s along z for 0.1 s breaks the stillness, so the two-second count
		// starts over. 1.9 s of stillness afterwards is not enough, but 2.1 s is.
		gp.Excavator.rigidbody.velocity = new Vector3(0f, 0f, 5f);
		Stay(0.1f);
		gp.Excavator.rigidbody.velocity = Vector3.zero;
		Stay(1.9f);
		Assert.False(point.Dialogue.activeSelf);
		Stay(0.2f);
		Assert.True(point.Dialogue.activeSelf);
		// An exit by a different collider (the bucket) keeps both the dialogue and Reached set;
		// only the excavator body's exit clears them.
		point.OnTriggerExit(Game.Collider("Bucket"));
		Assert.True(point.Dialogue.activeSelf && point.Reached);
		point.OnTriggerExit(body);
		Assert.False(point.Dialogue.activeSelf || point.Reached);
	}

	[Fact]
	public void ParkingCamera_TowTruckHandsThePivotOverAndBack()
	{
		var gp = Game.Level(3);
		gp.InitTruck();
		var zone = Game.Find<ChangeCameraOnTrigger>("ParkingZone");
		// The dump truck entering the parking zone does not swap pivots; only the tow truck does.
		zone.OnTriggerEnter(Game.Collider("DumpTruck"));
		Assert.False(zone.ParkingCameraPivot.activeSelf);
		zone.OnTriggerEnter(Game.Collider("TowTruck"));
		Assert.True(zone.ParkingCameraPivot.activeSelf && !zone.DefaultPivot.activeSelf);
		// The CameraPivot tag moves with activation: the parking pivot has it while active and
		// goes back to Untagged on exit.
		Assert.Equal("CameraPivot", zone.ParkingCameraPivot.tag);
		zone.OnTriggerExit(Game.Collider("TowTruck"));
		Assert.True(!zone.ParkingCameraPivot.activeSelf && zone.DefaultPivot.activeSelf);
		Assert.Equal("Untagged", zone.ParkingCameraPivot.tag);
	}

	[Fact]
	public void SmoothFollow_ChangeTargetAndFollowBehindThePivot()
	{
		var gp = Game.Level(0);
		var follow = gp.mSmoothFollow;
		// With the follower disabled and its target cleared, the target is still expected to be
		// set back to the camera pivot 1.1 s later.
		follow.enabled = false;
		follow.target = null;
		Engine.Run(1.1f);
		Assert.Same(gp.camPivot.transform, follow.target);
		follow.enabled = true;
		Engine.Run(5f);
		// After 5 s enabled, the camera is expected to settle 5 units above and 10 behind the
		// pivot, facing it.
		Near(new Vector3(0f, 5f, -10f), follow.transform.position);
		Near((gp.camPivot.transform.position - follow.transform.position).normalized, follow.transform.forward);
		Assert.DoesNotContain(Engine.Log, line => line.StartsWith("[error] Trying to Invoke"));
	}

	[Fact]
	public void FollowOrbitHandler_TouchAwayFromEdgesSwitchesToDragOrbit()
	{
		var gp = Game.Level(0);
		var camera = gp.MainCamera.transform;
		var orbit = camera.GetComponent<DragMouseOrbit>();
		// After two seconds the default is smooth follow, with drag orbit off.
		Engine.Run(2f);
		Assert.True(gp.mSmoothFollow.enabled && !orbit.enabled);
		// A touch near the left edge at x 150, or a hover at the centre without the button down,
		// keeps follow mode. Only a button press at the centre switches to drag orbit.
		Engine.SetMousePosition(new Vector3(150f, 360f, 0f));
		Engine.Frame();
		Assert.True(gp.mSmoothFollow.enabled && !orbit.enabled);
		Engine.SetMousePosition(new Vector3(640f, 360f, 0f));
		Engine.Frame();
		Assert.True(gp.mSmoothFollow.enabled && !orbit.enabled);
		Engine.SetMouseButton(true);
		Engine.Frame();
		Assert.True(!gp.mSmoothFollow.enabled && orbit.enabled);
		var distance = (camera.position - gp.camPivot.transform.position).magnitude;
		var yaw = camera.eulerAngles.y;
		// A 100-pixel drag to the right is expected to add 25 degrees of yaw, which is 0.25
		// degrees per pixel. The distance to the pivot stays the same and the camera keeps facing
		// it.
		Engine.SetMousePosition(new Vector3(740f, 360f, 0f));
		Engine.Frame();
		Assert.Equal(distance, (camera.position - gp.camPivot.transform.position).magnitude, 3);
		Assert.Equal(yaw + 25f, camera.eulerAngles.y, 1);
		Near((gp.camPivot.transform.position - camera.position).normalized, camera.forward);
		// With the button up, further mouse movement no longer rotates the camera.
		Engine.SetMouseButton(false);
		Engine.SetMousePosition(new Vector3(840f, 360f, 0f));
		Engine.Frame();
		Assert.Equal(yaw + 25f, camera.eulerAngles.y, 1);
	}

	[Fact]
	public void CameraScripts_FixToLookAtAndLookFromPos()
	{
		var gp = Game.Level(0);
		// After one frame, ExCamera1 copies the mount's position and rotation exactly.
		var mount = Engine.Find("ExCameraMount").transform;
		mount.position = new Vector3(1f, 2f, 3f);
		mount.rotation = Quaternion.Euler(0f, 90f, 0f);
		gp.CameraClick();
		Engine.Frame();
		Assert.Equal(mount.position, gp.ExCamera1.transform.position);
		Assert.Equal(mount.rotation, gp.ExCamera1.transform.rotation);

		var lookAt = gp.ExCamera2.GetComponent<CamSmoothLookAt>();
		var lens = gp.ExCamera2.GetComponent<Camera>();
		gp.ExCamera2.transform.position = new Vector3(0f, 0f, -10f);
		// Two more clicks select ExCamera2, following the 1, 3, 2 order checked above.
		gp.CameraClick();
		gp.CameraClick();
		// Scrolling one way for 3 s drives the field of view to minFov, and the other way to
		// maxFov, so it is held at both ends. The Sideways axis moves the camera along +x.
		Engine.SetAxis("Mouse ScrollWheel", 10f);
		Engine.SetAxis("Sideways", 1f);
		Engine.Run(3f);
		Assert.Equal(lookAt.minFov, lens.fieldOfView, 1);
		Assert.True(gp.ExCamera2.transform.position.x > 1f);
		Engine.SetAxis("Mouse ScrollWheel", -10f);
		Engine.Run(3f);
		Assert.Equal(lookAt.maxFov, lens.fieldOfView, 1);
		Engine.SetAxis("Mouse ScrollWheel", 1f);
		Engine.Run(1f);
		// Switching away from the camera puts its field of view back to 60 after the scroll.
		gp.CameraClick();
		Assert.Equal(60f, lens.fieldOfView);

		var fromPos = gp.ExCamera3.GetComponent<CamSmoothLookAtFromPos>();
		fromPos.target = new GameObject("Ahead").transform;
		fromPos.target.position = new Vector3(0f, 0f, 100f);
		gp.ExCamera3.SetActive(true);
		Engine.Run(1f);
		var camera = gp.ExCamera3.transform;
		// ExCamera3 is expected to sit 2 units above its pos transform and 10 back along its own
		// forward, looking at the target.
		Near(fromPos.pos.position + Vector3.up * 2f - camera.forward * 10f, camera.position);
		Assert.True(Vector3.Dot(camera.forward, (fromPos.target.position - camera.position).normalized) > 0.99f);
	}
}
