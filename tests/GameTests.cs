// One test a job, each through a fresh scene of the example's Host
using UnityEngine;
using Xunit;

//the stand-in's scene and Input are shared
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests {
	/// <summary>
	/// xUnit makes a new GameTests for each test, so each test gets its own Host and scene.
	/// </summary>
	readonly Host host = new Host ();
	Vector2 Velocity => host.player.GetComponent<Rigidbody2D> ().velocity;
	Animator Animator => host.player.GetComponent<Animator> ();

	/// <summary>
	/// Empty frames carry no input, and each moves time on by the stub's 1/60 s.
	/// </summary>
	void Frames (int count) {
		for (int i = 0; i < count; i++) {
			host.Frame ("");
		}
	}

	[Fact]
	public void MoveAndFace () {
		host.Frame ("right");
		// 5 is the speed the Host sets by reflection.
		Assert.Equal (5, Velocity.x);
		Assert.Equal (1, Animator.GetFloat ("speed"));
		Assert.Equal (1, host.player.transform.localScale.x);
		host.Frame ("left");
		Assert.Equal (-5, Velocity.x);
		Assert.Equal (-1, host.player.transform.localScale.x);
		// Stopping keeps the last facing.
		host.Frame ("");
		Assert.Equal (0, Velocity.x);
		Assert.Equal (-1, host.player.transform.localScale.x);
	}

	[Fact]
	public void AttackWaitsForCooldown () {
		host.Frame ("space");
		Assert.True (Animator.GetBool ("attack"));
		host.Frame ("");
		Assert.False (Animator.GetBool ("attack"));
		// This is a new press, since the frame before held nothing, but it comes too soon after
		// the first attack.
		host.Frame ("space");
		Assert.False (Animator.GetBool ("attack"));
		Frames (60);    //attackSpeed 1 s from Start
		host.Frame ("space");
		Assert.True (Animator.GetBool ("attack"));
	}

	[Fact]
	public void BlockStopsMovingUntilReleased () {
		host.Frame ("right");
		host.Frame ("e");
		Assert.Equal (0, Velocity.x);
		Assert.True (Animator.GetBool ("block"));
		// E was held last frame too, so this is no new press, and the left input still gives no
		// movement while blocking.
		host.Frame ("e left");
		Assert.Equal (0, Velocity.x);
		// Releasing E ends the block.
		host.Frame ("");
		Assert.False (Animator.GetBool ("block"));
		host.Frame ("right");
		Assert.Equal (5, Velocity.x);
	}

	[Fact]
	public void JumpOnlyAfterLanding () {
		// There has been no landing yet, so no jump.
		host.Frame ("w");
		Assert.Equal (0, Velocity.y);
		host.Frame ("ground");
		host.Frame ("w");
		// Compared to 3 decimal places.
		Assert.Equal (6, Velocity.y, 3);
		host.Frame ("");
		// The stub has no gravity, so velocity.y keeps its value between frames unless something
		// changes it.
		host.Frame ("w");
		Assert.Equal (6, Velocity.y, 3);
	}

	[Fact]
	public void ShopShowsAndSelectsWeapons () {
		for (int i = 0; i < host.buttons.Length; i++) {
			WeaponStats weapon = host.control.weapons[i];
			Assert.Equal (weapon.weaponName, host.buttons[i].wepName.text);
			Assert.Equal (weapon.weaponDescription, host.buttons[i].description.text);
			Assert.Equal (weapon.cost.ToString (), host.buttons[i].cost.text);
		}
		host.Frame ("buy 1");
		Assert.Equal (1, host.control.currentWeapon);
		host.Frame ("space");
		// 35 frames at 1/60 s each come to about 0.583 s.
		Frames (35);    //the dagger's 0.5 s, not the first weapon's 1 s
		host.Frame ("space");
		Assert.True (Animator.GetBool ("attack"));
	}

	[Fact]
	public void LooksStepAndWrap () {
		// legs0 appears twice, once for each leg.
		Assert.Contains ("sprites face0 head0 legs0 legs0", host.Frame (""));
		host.Frame ("face");
		host.Frame ("face");
		Assert.Equal ("face2", host.Part ("face").sprite.name);
		// Three face presses from face0 give face1, face2, then back to face0. One legs press
		// gives legs1 on both legs.
		host.Frame ("face legs");
		Assert.Equal ("face0", host.Part ("face").sprite.name);
		Assert.Equal ("legs1", host.Part ("legR").sprite.name);
		Assert.Equal ("legs1", host.Part ("legL").sprite.name);
	}

	[Fact]
	public void UprightWithinTheWalls () {
		// Each expected text ends in a space, so "rotation 30" cannot match 300 or 30.5.
		Assert.Contains ("rotation 30 ", host.Frame ("at 0 tilt 30"));
		Assert.Contains ("rotation 330 ", host.Frame ("tilt 330"));
		Assert.Contains ("rotation 0 ", host.Frame ("tilt 100"));
		Assert.Contains ("rotation 0 ", host.Frame ("tilt 200"));
		Assert.Contains ("rotation 0 ", host.Frame ("at 6 tilt 30"));
	}

	/// <summary>
	/// Through the stub's HSVToRGB at full saturation and value, hue 0 gives Channel(5) k 5,
	/// clamped to 0, so r is 1. Channel(3) and Channel(1) clamp to 1, so g and b are 0.
	/// </summary>
	[Theory]
	[InlineData ("hue 0", 1, 0, 0)]
	[InlineData ("hue 0.33333334", 0, 1, 0)]
	public void HueTintsEveryPartAndStays (string line, float r, float g, float b) {
		host.Frame (line);
		// Changing the face after setting the hue checks that the tint stays with the new sprite.
		host.Frame ("face");
		Assert.Equal ("face1", host.Part ("face").sprite.name);
		foreach (string part in Host.parts) {
			Color colour = host.Part (part).color;
			Assert.Equal (r, colour.r, 3);
			Assert.Equal (g, colour.g, 3);
			Assert.Equal (b, colour.b, 3);
		}
	}
}
