/*
 * Drives the player through Program.Frame, one text line per frame, and checks walking, jumping,
 * trigger tags and scene changes. The constructor restages before each test. The helper properties
 * reread Program.Player, since a scene change builds a new player.
 */
using UnityEngine;
using Xunit;

public class PlayerTests
{
    static string Scene => Program.Player.gameObject.scene.name;
    static Vector2 Velocity => Program.Player.GetComponent<Rigidbody2D>().velocity;
    /// <summary>
    /// Reads a bool from the player's Animator; a name never set gives false.
    /// </summary>
    static bool Flag(string name) => Program.Player.GetComponent<Animator>().GetBool(name);

    public PlayerTests() => Program.Stage();

    static void Run(string line, int frames = 1)
    {
        while (frames-- > 0) Program.Frame(line);
    }

    [Fact]
    public void Walk()
    {
        Run("D");
        // The key is only held for that frame, so an empty line stops the walk, while facing keeps
        // the last direction, here left.
        Assert.True(Velocity.x == 15 && Flag("Walk"));
        Run("LeftArrow");
        Assert.Equal(-15, Velocity.x);
        Run("");
        Assert.True(Velocity.x == 0 && !Flag("Walk") && Program.Player.transform.localScale.x == -1);
    }

    [Fact]
    public void JumpOnlyFromTheGround()
    {
        Run("Space");
        float rising = Velocity.y;
        // The stub's GetKeyDown stays true while Space is held, so only the ground check keeps the
        // second frame from jumping again. Gravity has lowered the velocity by then.
        Run("Space");
        Assert.True(rising > 0 && Velocity.y < rising && Flag("Jump"));
        // Thirty frames are enough to fall back to y = 0, where Frame sends the foot its Ground
        // enter.
        Run("", 30);
        Assert.True(Program.Player.foot.IsGround && !Flag("Jump"));
    }

    [Fact]
    public void EnemiesAndUnagiLoadTheirScenesAtOnce()
    {
        foreach (var tag in new[] { "Enemy1", "Enemy2", "Enemy3", "Enemy4", "Enemy suren", "Unagi" })
        {
            // Restaging for each tag starts it from SampleScene.
            Program.Stage();
            Run("+" + tag);
            Assert.Equal(tag == "Unagi" ? "titleScene" : tag == "Enemy suren" ? "BlackScene2" : "BlackScene", Scene);
        }
    }

    [Fact]
    public void WoodHidesAndOtherTagsChangeNothing()
    {
        Run("+wood");
        // In the stub's layer list, 2 is "Hide" and 1 is "player".
        Assert.Equal(2, Program.Player.gameObject.layer);
        // The flag is static and outlives Stage, so it is reset here.
        PlayerController.CameraCheckFlag = false;
        Run("-wood, +rock, -rock");
        Assert.True(Program.Player.gameObject.layer == 1 && Scene == "SampleScene" && !PlayerController.CameraCheckFlag);
    }

    [Fact]
    public void CameraCheckSetsTheFlag()
    {
        Run("+CameraCheck");
        Assert.True(PlayerController.CameraCheckFlag);
    }

    [Theory]
    [InlineData("Door", "Truescene")]
    [InlineData("tonneruChange", "womanScene")]
    public void DoorFadesIntoItsScene(string tag, string scene)
    {
        Run("+" + tag + ", D");
        Run("D", 3);
        // After four frames, the fade is still running.
        Assert.Equal("SampleScene", Scene);
        Run("D", 5);
        // The new player is built at the end of the frame and starts at zero velocity.
        Assert.True(Scene == scene && Velocity.x == 0);
        Run("D");
        Assert.Equal(15, Velocity.x);
    }

    [Fact]
    public void TrapReloadsTheSceneOnce()
    {
        var trapped = Program.Player;
        Run("D");
        Run("+Trap, D", 9);
        // For nine frames, the trap holds the same player still.
        Assert.True(trapped == Program.Player && Velocity.x == 0);
        Run("D", 11);
        Assert.True(trapped != Program.Player && Velocity.x == 15);
    }
}
