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
}
