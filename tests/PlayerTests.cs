/*
 * Tests the player controller inside a freshly built level. They cover how body velocity feeds the
 * animator, the per-step damping of horizontal speed and the jump flag. They also cover damage
 * with its knockback, the stop that follows and the dead state, plus the audio helpers.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : GameTest {
	/// <summary>
	/// Builds a level with the player at the origin and returns the first player controller found
	/// in the scene.
	/// </summary>
	private static TabascoThiefPlayerController LevelPlayer () {
		Level(Vector3.zero);
		return Object.FindObjectOfType<TabascoThiefPlayerController>();
	}

	[Fact]
	public void MovementSetsTheAnimationDampsTheSpeedAndAllowsJumpsOnlyWhenLevel () {
		var player = LevelPlayer();
		var body = player.characterRigidBody;
		var animator = player.characterAnimator;
		body.velocity = new Vector2(-3, -2);
		Engine.Step();
		// One step at 60 steps per second moves 3 / 60 = 0.05 horizontally, so absDeltaX tracks
		// the distance moved that frame.
		Assert.Equal(0.05f, animator.GetFloat("absDeltaX"), 4);
		Assert.Equal(3, animator.GetFloat("absVelocityX"));
		Assert.Equal(2, animator.GetFloat("absVelocityY"));
		Assert.Equal(-2, animator.GetFloat("velocityY"));
		// After the move the horizontal speed is divided by 1.2, so -3 becomes -2.5.
		Assert.Equal(-2.5f, body.velocity.x, 4);
		Assert.False(player.playerCanJump);
		// A vertical speed of 0.009 counts as level and allows a jump, while -2 did not.
		body.velocity = new Vector2(body.velocity.x, 0.009f);
		Engine.Step();
		Assert.Equal(2.5f / 60, animator.GetFloat("absDeltaX"), 4);
		Assert.Equal(-2.5f / 1.2f, body.velocity.x, 4);
		Assert.True(player.playerCanJump);
	}

	[Fact]
	public void DamageKnocksBackAndStopsThePlayerForHalfASecondButNotOnceDead () {
		var player = LevelPlayer();
		var level = player.manager;
		var body = player.characterRigidBody;
		var spike = Make("Spike", new Vector3(1, 5));
		body.velocity = new Vector2(0, 1);
		// The hit takes 30 from the full 100 life and zeroes the velocity at once, before any
		// step.
		player.ReceiveDamage(spike, 30);
		Assert.Equal(70, level.playerLife);
		Assert.Equal(Vector2.zero, body.velocity);
		Engine.Step();
		// 200 per unit of horizontal distance, away from the source, then damped.
		Assert.Equal(-200f / 60 / 1.2f, body.velocity.x, 3);
		Assert.Equal(0, body.velocity.y);
		Assert.True(player.characterAnimator.GetBool("damage"));
		// With the first step, 30 steps have passed and the player is still stopped; the 31st
		// frees it.
		Engine.Step(29);
		Assert.False(player.playerCanBeMoved);
		Engine.Step();
		Assert.True(player.playerCanBeMoved);

		// An 80 hit on 70 life ends at 0 rather than going negative.
		player.ReceiveDamage(spike, 80);
		Engine.Step(31);
		Assert.Equal(0, level.playerLife);
		Assert.True(player.characterAnimator.GetBool("die"));
		Assert.False(player.playerCanBeMoved);
		var velocity = body.velocity;
		// Once dead, a further hit neither lowers life nor changes the velocity.
		player.ReceiveDamage(spike, 10);
		Assert.Equal(0, level.playerLife);
		Assert.Equal(velocity, body.velocity);
	}

	[Fact]
	public void ThePlayerPlaysAndStopsASound () {
		var player = LevelPlayer();
		var source = player.GetComponent<AudioSource>();
		var clip = new AudioClip();
		// Loop is set beforehand so the assertion shows PlayAudio clears it.
		source.loop = true;
		player.PlayAudio(clip);
		Assert.Same(clip, source.clip);
		Assert.False(source.loop);
		Assert.True(source.isPlaying);
		// Set again so the assertion shows StopAudio clears loop as well as stopping.
		source.loop = true;
		player.StopAudio();
		Assert.False(source.loop);
		Assert.False(source.isPlaying);
	}
}
