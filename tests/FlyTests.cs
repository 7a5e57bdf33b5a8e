/*
 * Drives the scene built by Game.New through Program commands and checks where 飞机 ends up:
 * keyboard steps and edge limits, the time scale that the start button toggles, touch drags with
 * their delay, speed cap and hand-dependent offset, and mouse drags unlocked by Space.
 */
using UnityEngine;
using Xunit;
using static Game;

public class FlyTests
{
	[Fact]
	public void Keyboard_moves_by_speed_each_tick_and_stops_at_the_edges()
	{
		New();
		Play();
		float y = At("飞机").y;
		Run("key W 10");
		float moved = At("飞机").y - y;
		Assert.True(moved > 0 && moved % 8 == 0, "moved " + moved);
		Run("key W+D 200");
		// After 200 frames of W+D the position sits within one step of 8 above 640 on y and 340 on
		// x, so movement has stopped at the edges.
		Assert.InRange(At("飞机").y, 640.01f, 648);
		Assert.InRange(At("飞机").x, 340.01f, 348);
	}

	[Fact]
	public void Game_is_held_until_the_start_button_and_a_second_press_pauses_it()
	{
		New();
		Assert.Equal(0, Time.timeScale);
		float y = At("飞机").y;
		Run("key W 20");
		Assert.Equal(y, At("飞机").y);
		Play();
		Assert.Equal(1, Time.timeScale);
		Play();
		Assert.Equal(0, Time.timeScale);
		Run("key W 20");
		Assert.Equal(y, At("飞机").y);
	}

	[Fact]
	public void Touch_drag_waits_ten_ticks_is_speed_capped_and_keeps_the_hand_offset()
	{
		New();
		Run("test-mode");
		Run("frames 20");
		var start = At("飞机");
		Run("touch 0 0 6");
		Assert.Equal(start, At("飞机"));
		Run("touch 0 0 10");
		float step = At("飞机").y - start.y;
		Assert.InRange(step, 1, 2 * 20 * 10);
		Run("touch 0 0 60");
		Assert.Equal(new Vector3(60, 120, 0), At("飞机"));

		Run("hand");
		Run("touch 0 0 60");
		Assert.Equal(new Vector3(-60, 120, 0), At("飞机"));
	}

	[Fact]
	public void Space_enables_mouse_drag_and_a_click_leaves_a_tap_mark()
	{
		New();
		Play();
		Run("hold 100 100 30");
		Assert.Equal(-468, At("飞机").y);
		Assert.Equal(new Vector3(100, 100, 0), At("触摸点(Clone)"));
		Run("key Space 1");
		Run("hold 100 100 60");
		Assert.Equal(new Vector3(100, 100, 0), At("飞机"));
	}
}
