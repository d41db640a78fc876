/*
 * Builds a fixed scene of a player, a camera, a spawner holding three animal prefabs and a score
 * display, then drives it from standard input. Each input line gives a frame count, two movement
 * axes, a mouse position and an optional click. Play holds those inputs for the whole run, and
 * Main then prints the time, the player, the camera, each animal, the projectile count and the
 * score.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

// Does the engine's part: loads the scene the scripts expect and runs frames from typed input.
public static class Program
{
    public static void LoadScene()
    {
        Engine.Reset();
        // Prefabs pass true, so they stay out of the scene and run no scripts, while copies made
        // by Instantiate join it.
        var projectile = new GameObject("Projectile", true);
        projectile.AddComponent<MoveForward>();
        projectile.AddComponent<SphereCollider>();
        // This is the only Rigidbody in the scene, so a projectile can touch an animal while two
        // animals never touch, and projectiles can be counted by it.
        projectile.AddComponent<Rigidbody>();
        projectile.AddComponent<DestroyOutOfBounds>();

        var player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<PlayerController>().projectilePrefab = projectile;

        var camera = new GameObject("Main Camera");
        camera.transform.position = new Vector3(0, 15, 0);
        camera.AddComponent<Camera>();
        camera.AddComponent<FollowPlayer>().player = player;

        new GameObject("Spawn Manager").AddComponent<SpawnManager>().animalPrefabs =
            new[] { Animal("Dog", 5, 10), Animal("Fox", 7, 20), Animal("Moose", 3, 30) };

        var score = new GameObject("Score");
        score.AddComponent<ScoreManager>().scoreDisplay = score.AddComponent<Text>();
    }

    static GameObject Animal(string name, float speed, int points)
    {
        var animal = new GameObject(name, true);
        animal.AddComponent<MoveForward>().speed = speed;
        animal.AddComponent<SphereCollider>();
        animal.AddComponent<AnimalsManager>().points = points;
        animal.AddComponent<DetectCollisions>();
        animal.AddComponent<DestroyOutOfBounds>();
        return animal;
    }

    // Runs frames of 1/60 s; a click presses the left button in the first.
    public static void Play(int frames, float horizontal, float vertical, float mouseX, float mouseY, bool click)
    {
        Input.axes["Horizontal"] = horizontal;
        Input.axes["Vertical"] = vertical;
        Input.mousePosition = new Vector3(mouseX, mouseY, 0);
        for (int i = 0; i < frames; i++)
        {
            // Engine.Frame clears pressed keys at its end, so a click lasts one frame while the
            // axes and mouse hold for all of them.
            if (click && i == 0) Input.keysDown.Add(KeyCode.Mouse0);
            Engine.Frame(1 / 60f);
        }
    }

    public static void Main()
    {
        LoadScene();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            var values = new float[4];
            // For example, "60 1 0 700 300 click" runs one second along +x with one click. A
            // non-number or a sixth word other than click prints the usage and leaves the scene as
            // it was.
            if (words.Length < 5 || words.Length > 6 || !int.TryParse(words[0], out int frames)
                || !Enumerable.Range(0, 4).All(i => float.TryParse(words[i + 1], out values[i]))
                || (words.Length == 6 && words[5] != "click"))
            {
                Console.WriteLine("expected: frames horizontal vertical mouseX mouseY [click]");
                continue;
            }
            Play(frames, values[0], values[1], values[2], values[3], words.Length == 6);
            var player = GameObject.FindGameObjectWithTag("Player").transform;
            // Projectiles are counted by Rigidbody, and t reads 1.00 after 60 frames.
            Console.WriteLine($"t={Time.timeAsDouble:F2} player {player.position} facing {player.rotation * Vector3.forward}"
                + $" camera {Camera.main.transform.position}"
                + string.Concat(Object.FindObjectsOfType<AnimalsManager>().Select(a => $" {a.gameObject.name} {a.transform.position}"))
                + $" projectiles {Object.FindObjectsOfType<Rigidbody>().Length} {Object.FindObjectOfType<Text>().text}");
        }
    }
}
