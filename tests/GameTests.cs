/*
 * Runs the example scene through scripted frames and checks launch, steering in flight, grabbing,
 * the two-hand catch, camera follow and mouse drag. Launch is the shared opening: 60 frames
 * holding Horizontal, then Fire1 at 0.5 and then at 1.
 */
using UnityEngine;
using Xunit;

public class GameTests
{
    /// <summary>
    /// xUnit creates a new GameTests for each test, so each test gets a fresh Program, whose
    /// constructor clears the shared scene.
    /// </summary>
    Program game = new();

    void Launch()
    {
        // 60 frames at 0.02 s hold Horizontal for 1.2 simulated seconds.
        for (int i = 0; i < 60; i++)
        {
            game.Frame("Horizontal=1");
        }
        game.Frame("Horizontal=1 Fire1=0.5");
        game.Frame("Fire1=1");
    }

    Vector2 Velocity() => game.player.GetComponent<Rigidbody2D>().velocity;

    [Fact]
    public void Fire1AtOneLaunchesAlongTheSwingingMeter()
    {
        Launch();
        var velocity = Velocity();
        Assert.Equal(6.82204f, velocity.x, 0.00001f);
        Assert.Equal(3.78152f, velocity.y, 0.00001f);
        Assert.True(game.player.launching);
        Assert.False(game.meter.gameObject.activeSelf);
    }

    [Fact]
    public void HorizontalSteersInFlight()
    {
        Launch();
        game.Frame("Horizontal=1");
        // The stub's rotation.z is sin(degrees·π/360), so -0.00873 ≈ sin(-π/360) is a turn of -1
        // degree in one frame.
        Assert.Equal(-0.00873f, game.player.transform.rotation.z, 0.00001f);
    }

    [Fact]
    public void GrabbedHandSwingsThePlayer()
    {
        Launch();
        game.Frame("enter=hand");
        game.Frame("exit=hand");
        // The hand exited on the frame before, so Grab alone must not grab.
        game.Frame("Grab=1");
        Assert.False(game.player.grabbing);
        game.Frame("enter=hand Grab=1");
        Assert.Equal(RigidbodyConstraints2D.FreezePosition, game.hand.GetComponent<Rigidbody2D>().constraints);
        var x = game.player.transform.position.x;
        game.Frame("Horizontal=1");
        // The player must advance less than one straight step of its velocity.
        Assert.True(game.player.transform.position.x < x + Velocity().x * 0.02f);
        // +0.00873 is a turn of +1 degree, the opposite of the turn in flight.
        Assert.Equal(0.00873f, game.player.transform.rotation.z, 0.00001f);
    }

    [Fact]
    public void BothHandsCatchAndTheMeterReturns()
    {
        Launch();
        game.Frame("enter=hand Grab=1");
        game.Frame("enter=hand1");
        Assert.Equal(new Vector2(0, 0), Velocity());
        Assert.False(game.player.launching);
        Assert.True(game.meter.gameObject.activeSelf);
        game.Frame("Fire1=1");
        Assert.False(game.player.grabbing);
        // ~FreezeAll lacks the FreezePosition bits, so Program moves the hand again.
        Assert.Equal(~RigidbodyConstraints2D.FreezeAll, game.hand.GetComponent<Rigidbody2D>().constraints);
    }

    [Fact]
    public void CameraJumpsToThePlayerMoreThanFiveAway()
    {
        Launch();
        // The loop stops on the first frame where the player's y passes 5, and the camera must
        // stay put until then.
        while (game.player.transform.position.y <= 5)
        {
            Assert.Equal(new Vector3(0, 0, -10), game.camera.transform.position);
            game.Frame("");
        }
        Assert.Equal(new Vector3(0, game.player.transform.position.y, -10), game.camera.transform.position);
    }

    [Fact]
    public void DragMovesThePointUnderTheMouse()
    {
        game.Frame("mouse=460,360");
        // (460−400)/60 and (360−300)/60 both give 1 with the camera at the origin.
        Assert.Equal(new Vector3(1, 1, 0), game.dragPoint.transform.position);
    }
}
