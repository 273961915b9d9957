/*
 * xUnit tests that lay out the title or the range through example, play frames, and then check
 * positions, label text and alpha, scores, printed sounds, focus and the viewport rect. Since
 * xUnit builds a new instance per test, the constructor resets shoot.loose, score and
 * bullseyeCount before each test and captures the console.
 */
using System;
using System.IO;
using System.Numerics;
using UnityEngine;
using Xunit;

// One class: the objects and statics are shared.
public class gameTests {
	// What the sounds print.
	StringWriter output = new();

	public gameTests () {
		shoot.loose = false;
		gameControl.score = gameControl.bullseyeCount = 0;
		// PlayOneShot prints "sound: " and the clip name, so the sounds land in output for the
		// Contains checks.
		Console.SetOut(output);
	}

	[Fact]
	public void titleRaisesThePropThenFadesOut () {
		var title = example.layTitle();
		example.run(420);
		var prop = title.arrowProp.transform;
		Assert.False(arrowPropRotate.rotating);
		Assert.Equal(new Vector3(0, 0, -0.23f), prop.position);
		Assert.Equal(Quaternion.Euler(90, 0, 0), prop.rotation);
		Assert.Equal(-1.5f, title.transform.position.z, 0.001f);
		Assert.Equal(1, title.GetComponent<cameraFade>().level, 0.02f);
	}

	[Fact]
	public void releaseLoosesTheArrowAlongItsForwardAxis () {
		var arrow = example.layRange("0,1")[0].transform.parent;
		// The arrow's rotation is the identity, so its forward axis is +z, which the normalized
		// offset checks.
		Input.released = 0;
		example.run(6);
		Assert.True(shoot.loose);
		Assert.False(arrow.GetComponent<Rigidbody>().useGravity);
		Assert.Equal(Vector3.UnitZ, Vector3.Normalize(arrow.position - new Vector3(0, 1, 0)));
	}

	[Fact]
	public void targetHitsScoreAndRideWithTheTarget () {
		var heads = example.layRange("0,1", "0.45,1");
		// The head at x 0 hits the target dead centre. The second head at x 0.45 is still inside
		// the target's ±0.5, but it earns 1 point, which makes 10 + 1 = 11 in total.
		example.loose(heads[0]);
		Assert.Equal("10 points", example.label.text);
		// Setting alpha to 0 makes the assert below show that the second hit restores it to 1.
		example.label.alpha = 0;
		example.loose(heads[1]);
		Assert.Contains("thud", output.ToString());
		Assert.Equal("1 point ", example.label.text);
		Assert.Equal(1, example.label.alpha);
		Assert.Equal(11, gameControl.score);
		Assert.Equal(1, gameControl.lastShotScore);
		Assert.Equal(1, gameControl.bullseyeCount);
		Assert.Equal(10, heads[1].transform.position.z, 0.001f);
		// The target moves one unit, so the stuck head must follow it to z 11 after one frame.
		example.lens.target.position = new Vector3(0, 1, 11);
		example.run(1);
		Assert.Equal(11, heads[1].transform.position.z, 0.001f);
	}

	[Fact]
	public void obstacleHitIsBadLuck () {
		// At x 2 and y 1 the arrow lines up with the obstacle, which it reaches at z 5 before the
		// target at z 10.
		var head = example.layRange("2,1")[0];
		example.loose(head);
		Assert.Contains("clatter", output.ToString());
		Assert.Equal("Bad luck!", example.label.text);
		Assert.Equal(0, gameControl.score);
		Assert.Equal(5, head.transform.position.z, 0.001f);
		Assert.True(head.transform.parent.GetComponent<Rigidbody>().isKinematic);
	}

	[Fact]
	public void labelHoldsForASecondThenFades () {
		example.layRange();
		// 105 frames of 1/60 s are 1.75 s.
		example.run(105);
		Assert.Equal(0.5f, example.label.alpha, 0.03f);
	}

	[Fact]
	public void depthOfFieldFollowsTheLooseArrow () {
		// At (4, 4) the head is 4 from the target and 3 from the obstacle, beyond their 0.5 half
		// widths, so it flies on to the backstop, whose half width is 50.
		var head = example.layRange("4,4")[0];
		Assert.Equal(head.transform.parent, example.loose(head));
		Assert.Equal(example.lens.target, example.lens.DOF34.objectFocus);
	}

	[Fact]
	public void viewportFramesTheMarkers () {
		example.layRange();
		example.run(1);
		// The expected rect is the markers as the main camera at (0, 1, -1) with size 5 projects
		// them, at 60 px per unit: (280, 420) and (520, 180) on 800 by 600, which gives x 0.35, y
		// 0.3, width 0.3 and height 0.4.
		Assert.Equal(new Rect(0.35f, 0.3f, 0.3f, 0.4f), example.view.rect);
		Assert.Equal(0.4f, example.view.orthographicSize);
	}
}
