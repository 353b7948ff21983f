// The effects a scene puts on objects, each put on an object as the example's add does.
using UnityEngine;
using Xunit;

public class EffectTests : Play {

	[Fact]
	public void SlideEffectTurnsAfterHalfASecondThenRemovesItself () {
		// At 0.4 s the box has not turned. By 1.0 s it is part way, anywhere from 10 to 80
		// degrees, so the ease curve does not matter. By 1.6 s it sits at 90, and the effect has
		// removed its own component.
		Do ("add Box SlideEffect angle=90 time=1 speed=90 axis=z", "wait 0.4");
		Assert.False (SlideEffect.isSlideEffectDone);
		Assert.Equal (0, RotZ ("Box"), 1);
		Do ("wait 0.6");
		Assert.InRange (RotZ ("Box"), 10, 80);
		Assert.False (SlideEffect.isSlideEffectDone);
		Do ("wait 0.6");
		Assert.Equal (90, RotZ ("Box"), 1);
		Assert.True (SlideEffect.isSlideEffectDone);
		Assert.Null (Get ("Box").GetComponent<SlideEffect> ());
	}

	[Fact]
	public void ArrowEffectPulsesTheWidth () {
		Do ("add Arrow ArrowEffect", "wait 0.2");
		// The width is 0.98 at 0.2 s and back to 1 at 0.4 s, both to three decimal places.
		Assert.Equal (0.98f, Get ("Arrow").transform.localScale.x, 3);
		Do ("wait 0.2");
		Assert.Equal (1, Get ("Arrow").transform.localScale.x, 3);
	}

	[Fact]
	public void ButtonEffectSwingsBetweenPlusAndMinusFive () {
		Do ("add Button ButtonEffect");
		float low = 0, high = 0;
		for (int i = 0; i < 60; i++) {
			Host.Frame ();
			// RotZ reads 0..360, so an angle past 180 is folded below zero: 355 becomes -5. Low
			// and high start at 0, so each moves only once the swing passes zero on its side.
			float z = RotZ ("Button") > 180 ? RotZ ("Button") - 360 : RotZ ("Button");
			low = System.Math.Min (low, z);
			high = System.Math.Max (high, z);
		}
		Assert.Equal (-5, low, 1.0);
		Assert.Equal (5, high, 1.0);
	}

	[Fact]
	public void ArrowEffectsBobDownAndRight () {
		Do ("add Down DownArrowEffect", "add Left LeftArrowEffect", "wait 0.5");
		// Half a second in, Down is 0.2 lower and Left is 0.2 further right; a second in, both are
		// back at the origin.
		At ("Down", 0, -0.2f);
		At ("Left", 0.2f, 0);
		Do ("wait 0.5");
		At ("Down", 0, 0);
		At ("Left", 0, 0);
	}

	[Fact]
	public void SpinsKeepTheirSpeed () {
		Do ("add Loop LoopRotate", "add Spin Rotation", "wait 1");
		// After one second of spin, rounded to whole degrees, 315 matches a turn of -45 and 345 a
		// turn of -15.
		Assert.Equal (315, RotZ ("Loop"), 0);
		Assert.Equal (345, RotZ ("Spin"), 0);
	}

	[Fact]
	public void ScaleBtnEffectPulsesToOnePointOne () {
		Do ("add Item ScaleBtnEffect", "wait 0.5");
		Assert.Equal (1.1f, Get ("Item").transform.localScale.x, 3);
		Do ("wait 0.5");
		Assert.Equal (1, Get ("Item").transform.localScale.y, 3);
	}

	[Fact]
	public void ScrollScriptMovesBySpeedTimesDirection () {
		Do ("add Cloud ScrollScript", "wait 1");
		At ("Cloud", -3, 0);
	}

	[Fact]
	public void BlinkEffectShowsAndHides () {
		Do ("add Star tk2dSprite", "add Star BlinkEffect", "wait 0.01");
		// The star starts hidden. Hidden counts only after shown, so the 300 frames must hold a
		// show followed later by a hide.
		Assert.Equal (0, Alpha ("Star"));
		bool shown = false, hidden = false;
		for (int i = 0; i < 300; i++) {
			Host.Frame ();
			shown |= Alpha ("Star") == 1;
			hidden |= shown && Alpha ("Star") == 0;
		}
		Assert.True (shown && hidden);
	}

	[Fact]
	public void BgScrolllingScrollsAndRestoresTheOffset () {
		Do ("add Sky Renderer", "add collision ParticleSystem", "add partical1 ParticleSystem", "wait 1");
		Material material = Get ("Sky").GetComponent<Renderer> ().sharedMaterial;
		material.SetTextureOffset ("_MainTex", new Vector2 (0.5f, 0));
		Do ("add Sky bgScrollling speed=0.1", "wait 1");
		// The scroll does not build on the 0.5 set above: one second at speed 0.1 leaves 0.2,
		// where building on it would give 0.6. Turning the effect off then puts back exactly 0.5.
		Assert.Equal (0.2f, material.GetTextureOffset ("_MainTex").x, 2);
		Assert.True (Sparkles ("collision") && Sparkles ("partical1"));
		Assert.Equal (50, Get ("partical1").GetComponent<Renderer> ().sortingOrder);
		Get ("Sky").GetComponent<bgScrollling> ().enabled = false;
		Assert.Equal (0.5f, material.GetTextureOffset ("_MainTex").x);
	}
}
