/*
 * Checks the game through the example's scene and input path: each test reloads the scene, runs
 * 1/60 s frames with Program.Play and reads the player, animals, projectiles and score back from
 * the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// One class, so the tests run one at a time on the engine's static scene.
public class GameTests
{
    /// <summary>
    /// xUnit makes a new instance per test, so each test starts from a fresh scene at time 0.
    /// </summary>
    public GameTests() { Program.LoadScene(); }

    static Transform Player => GameObject.FindGameObjectWithTag("Player").transform;
    static AnimalsManager[] Animals => Object.FindObjectsOfType<AnimalsManager>();
    static Rigidbody[] Projectiles => Object.FindObjectsOfType<Rigidbody>();
    static string Score => Object.FindObjectOfType<Text>().text;

    // The mouse defaults to straight ahead of the player.
    static void Run(int frames, float h = 0, float v = 0, float mouseX = 400, float mouseY = 600, bool click = false) =>
        Program.Play(frames, h, v, mouseX, mouseY, click);

    static void Near(Vector3 expected, Vector3 actual) => Assert.True((expected - actual).magnitude < 0.01, $"{actual} is not {expected}");

    [Fact]
    public void PlayerMovesAtItsSpeedAndStopsAtTheEdges()
    {
        // Reaching x = 5 in half a second means 10 units a second.
        Run(30, h: 1);
        Near(new Vector3(5, 0, 0), Player.position);
        // At 10/60 ≈ 0.17 a frame, the 0.2 allowance holds one step past ±10.
        Run(120, h: 1, v: -1);
        // Clamped before it moves, so at most a step past the edge.
        Assert.InRange(Player.position.x, 10, 10.2);
        Assert.InRange(Player.position.z, -10.2, -10);
    }

    [Fact]
    public void PlayerFacesTheMouse()
    {
        // (700, 300) maps to (300 / 15, 0), which is 20 along +x.
        Run(1, mouseX: 700, mouseY: 300);
        Near(Vector3.right, Player.rotation * Vector3.forward);
    }

    [Fact]
    public void ClickFiresOneProjectileTheWayThePlayerFaces()
    {
        Run(10, mouseX: 700, mouseY: 300);
        Assert.Empty(Projectiles);
        Run(1, mouseX: 700, mouseY: 300, click: true);
        var shot = Assert.Single(Projectiles).transform;
        Near(Player.position, shot.position);
        // The shot made in the click frame first moves in the next one, so 15 moves cover 10
        // units, which is 40 a second.
        Run(15);
        Near(Player.position + Vector3.right * 10, shot.position);
    }

    [Fact]
    public void AnimalsSpawnFromTwoSecondsEveryHalfSecondNearThePlayer()
    {
        // From a corner, where spawns around the origin would often be out of range.
        Run(120, h: 1, v: -1);
        Assert.Empty(Animals);
        // Spawns fall in frame 121, the first to start at 2 s, then every 30 frames; each pass
        // checks one spawn frame and the 29 frames after it.
        for (int count = 1; count <= 6; count++)
        {
            Run(1);
            Assert.Equal(count, Animals.Length);
            // New objects are appended to the scene list, so the last one found is the newest.
            var newest = Animals[count - 1].transform.position - Player.position;
            Assert.InRange(newest.x, -20, 20);
            Assert.InRange(newest.z, -20, 20);
            Run(29);
            Assert.Equal(count, Animals.Length);
        }
    }

    [Fact]
    public void NewAnimalFacesThePlayerAndComesCloser()
    {
        Run(122);
        var animal = Assert.Single(Animals).transform;
        float distance = (Player.position - animal.position).magnitude;
        Near((Player.position - animal.position) * (1 / distance), animal.rotation * Vector3.forward);
        Run(5);
        Assert.True((Player.position - animal.position).magnitude < distance);
    }

    [Fact]
    public void ShotAtAnimalRemovesBothAndScoresItsPoints()
    {
        Run(1);
        Assert.Equal("Score: 0", Score);
        Run(121);
        var animal = Assert.Single(Animals);
        // Put it 5 from the player on its own path, and click on it.
        var at = animal.transform.position = animal.transform.rotation * Vector3.forward * -5;
        Run(11, mouseX: 400 + at.x * 15, mouseY: 300 + at.z * 15, click: true);
        Assert.Empty(Animals);
        Assert.Empty(Projectiles);
        Assert.Equal("Score: " + animal.points, Score);
    }

    [Fact]
    public void ProjectileIsGoneOncePastThirty()
    {
        // 44 moves of 2/3 put it near 29.3, and two more near 30.7.
        Run(45, mouseX: 700, mouseY: 300, click: true);
        Assert.True(Assert.Single(Projectiles).transform.position.x > 29);
        Run(2);
        Assert.Empty(Projectiles);
    }

    [Fact]
    public void CameraStaysFifteenAboveThePlayer()
    {
        Run(30, h: 1, v: 1);
        Near(Player.position + new Vector3(0, 15, 0), Camera.main.transform.position);
    }
}
