/*
 * Drives the turret and its ball types through real frames on a small test field: plain, rock,
 * boomerang and magic balls, plus a bomb area and the mouse drag events. Field builds a fixed
 * playground with 100-hp stone blocks in a column at x 0. Shoot clicks and then steps frames until
 * the turret leaves the shooting state. Hps reads every block's hp back so damage can be compared
 * as a plain array. Turret state, ball activity and LevelManager.WaveLevel are checked after the
 * shots to confirm that each finished shot moves the game on.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShootingTests : GameTest
{
    /// <summary>
    /// A playground from (-5, 0) to (5, 10) with the turret at (0, 1) and blocks of 100 hp.
    /// </summary>
    static Turret Field(Ball ball, params float[] blockRows)
    {
        Playground playground = Add<Playground>();
        (playground.transform.position, playground.size) = (new Vector3(0, 5), new Vector2(10, 10));
        Abilities();
        // Each row becomes one block at x 0, straight above the turret, so a vertical shot meets
        // them in order.
        foreach (float y in blockRows)
            BlockCreator.CreateBlock(new Vector3(0, y), Kind("Stone"), 100, 100);
        Turret turret = Add<Turret>();
        turret.transform.position = new Vector3(0, 1);
        turret.ball = ball;
        // The ball starts on the turret, so every shot leaves from the same point.
        ball.transform.position = new Vector3(0, 1);
        return turret;
    }

    static int[] Hps()
    {
        return Object.FindObjectsOfType<BlockMB>().Select(b => b.hp).ToArray();
    }

    static void Shoot(Turret turret, Vector2 at)
    {
        PlayerLoop.Click(at);
        // The 300-frame cap ends the loop even if the turret never returns from shooting, so a
        // stuck ball fails the assertions instead of hanging the test.
        for (int i = 0; i < 300 && turret.turretState == TurretState.shooting; i++)
            PlayerLoop.RunFrame();
    }

    [Fact]
    public void APlaygroundClickShootsTheBallAndItsEndBringsTheNextWave()
    {
        GameObject ball = Make(false);
        ball.AddComponent<Movement>();
        Turret turret = Field(ball.AddComponent<UniversallBall>(), 6);
        BlockCreator.CreateBlock(new Vector3(3, 6), Kind("Stone"), 100, 100);
        int shots = 0, completedAtWave = 0;
        OnTurretShoot relay = Add<OnTurretShoot>();
        relay.actions.AddListener(() => shots++);
        Add<OnTurretShootCompleted>().actions.AddListener(() => completedAtWave = LevelManager.WaveLevel);

        PlayerLoop.Click(new Vector2(0, 8));
        // The first click fires at once: the turret is shooting, the ball is active and the relay
        // has counted one shot.
        Assert.Equal((TurretState.shooting, true, 1), (turret.turretState, ball.activeSelf, shots));
        // This click comes while the ball is still out, and the count staying at 1 shows it is
        // ignored; the relay is then destroyed so later shots are not counted.
        PlayerLoop.Click(new Vector2(0, 8));
        relay.DestroyIt();
        Shoot(turret, new Vector2(9, 8));
        Shoot(turret, new Vector2(-3, 8));
        Assert.Equal(1, shots);

        // Two shots have completed, so the wave is expected to be 2 both when the completion event
        // fired and now; one stone lost 4 hp and the other none.
        Assert.Equal((TurretState.ready, false, 2, 2), (turret.turretState, ball.activeSelf, completedAtWave, LevelManager.WaveLevel));
        Assert.Equal(new[] { 96, 100 }, Hps());
    }

    [Fact]
    public void ARockBallRollsThroughFiveBlocksShrinkingAndDiesOnTheSixth()
    {
        GameObject ball = Make(false);
        Make(true, ball.transform);
        RockBall rock = ball.AddComponent<RockBall>();
        (rock.movement, rock.audioSource, rock.hitVfx) = (ball.AddComponent<Movement>(), ball.AddComponent<AudioSourcePlayOnEnable>(), Make(false));
        // Seven stacked blocks run from y 3 to 9; the first five are expected to lose 2 hp each
        // and the last two none, while the rock's model shrinks to between 0.3 and 0.5 scale and
        // the hit effect is shown.
        Turret turret = Field(rock, 3, 4, 5, 6, 7, 8, 9);

        Shoot(turret, new Vector2(0, 8));

        Assert.Equal(new[] { 98, 98, 98, 98, 98, 100, 100 }, Hps());
        Assert.Equal((true, true, 1), (rock.model.localScale.x is > 0.3f and < 0.5f, rock.hitVfx.activeSelf, LevelManager.WaveLevel));
    }

    [Fact]
    public void ABoomerangBouncesOffBlocksAndIsCalledBack()
    {
        GameObject ball = Make(false);
        BounceMovement movement = ball.AddComponent<BounceMovement>();
        BoomerangBall boomerang = ball.AddComponent<BoomerangBall>();
        boomerang.aSource = ball.AddComponent<AudioSourcePlayOnEnable>();
        Turret turret = Field(boomerang, 6);

        PlayerLoop.Click(new Vector2(0, 8));
        // Forty frames let the boomerang hit the block once for 4 and bounce back below y 4 while
        // still active.
        PlayerLoop.RunFrames(40);
        Assert.Equal(new[] { 96 }, Hps());
        Assert.Equal((true, true), (ball.activeSelf, ball.transform.position.y < 4));
        // OnPress calls the ball back; after 60 frames it must sit on the turret, inactive, with
        // its sound playing.
        boomerang.OnPress();
        PlayerLoop.RunFrames(60);

        Assert.Equal((TurretState.ready, false, new Vector3(0, 1), true), (turret.turretState, ball.activeSelf, ball.transform.position, ball.GetComponent<AudioSource>().isPlaying));
        // The next click after the ball is back must shoot again and hit the same block for
        // another 4, taking it from 96 to 92.
        boomerang.OnPress();
        PlayerLoop.Click(new Vector2(0, 8));
        PlayerLoop.RunFrames(40);
        Assert.Equal(new[] { 92 }, Hps());
    }

    [Fact]
    public void AMagicBallsCollidersDamageTheBlocksTheyTouch()
    {
        GameObject ball = Make(false);
        ball.AddComponent<Movement>();
        VerticalMagicBall magic = ball.AddComponent<VerticalMagicBall>();
        GameObject damager = Make(true, ball.transform);
        damager.AddComponent<Collider2D>().isTrigger = true;
        magic.damagers = new[] { damager.AddComponent<BlockDamagableCollider>() };
        Turret turret = Field(magic, 6);
        // The magic ball ability is set to level 1 after the field is built; the damager collider
        // is expected to take 3 hp off the block.
        SaveLoad.LoadingData.abilitiesData[(int)AbilityType.magicBall].level = 1;

        Shoot(turret, new Vector2(0, 8));

        Assert.Equal(new[] { 97 }, Hps());
    }

    [Fact]
    public void ABombAreaHurtsTheBreakableThingsItTouches()
    {
        BlockMB near = BlockCreator.CreateBlock(new Vector3(0, 0), Kind("Stone"), 5, 5);
        BlockMB weak = BlockCreator.CreateBlock(new Vector3(1, 0), Kind("Stone"), 1, 1);
        BlockMB far = BlockCreator.CreateBlock(new Vector3(5, 5), Kind("Stone"), 5, 5);
        // Near's cursor is expected to stay shown even after its child collider has moved out of
        // the bomb's 3 by 3 area.
        near.cursor = Make(false);
        Collider2D part = Make(true, near.transform).AddComponent<Collider2D>();
        DamageObject bomb = Add<DamageObject>();
        bomb.gameObject.AddComponent<Collider2D>().size = new Vector2(3, 3);
        PlayerLoop.RunFrame();
        part.transform.position = new Vector3(9, 9);
        PlayerLoop.RunFrame();
        Assert.True(near.cursor.activeSelf);

        // DamageIt(2) returns only near; weak, with 1 hp, is expected to be destroyed after a
        // frame, which Unity's bool conversion reports as false, while far keeps 5 hp and the bomb
        // deactivates.
        Assert.Equal(new SolidThingBreakable[] { near }, bomb.DamageIt(2));
        PlayerLoop.RunFrame();

        Assert.Equal((3, false, 5, false), (near.hp, (bool)weak, far.hp, bomb.gameObject.activeSelf));
    }

    [Fact]
    public void MouseDragEventsFireWhileTheButtonIsHeld()
    {
        Add<Turret>();
        Add<MouseManager>();
        int moved = 0, cells = 0;
        MouseManager.onMousePositionChanged.AddListener(() => moved++);
        MouseManager.onMouseRoundedPositionChanged.AddListener(() => cells++);

        // The press starts at (1.2, 2.7), which rounds to cell (1,3); moving to (2.2, 2.7) gives
        // cell (2,3), so two cell changes are expected before the release.
        Input.mousePosition = new Vector3(1.2f, 2.7f);
        PlayerLoop.SetMouseButton(0, true);
        PlayerLoop.RunFrames(2);
        Input.mousePosition = new Vector3(2.2f, 2.7f);
        PlayerLoop.RunFrame();
        PlayerLoop.SetMouseButton(0, false);
        PlayerLoop.RunFrame();

        Assert.Equal((3, 2, new Vector3(2, 3)), (moved, cells, MouseManager.Instance.lastRoundedPosition));
    }
}
