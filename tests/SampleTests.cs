/*
 * Tests the sample components, each in its own scene built through Scenes.Load. Its callback
 * creates GameObjects and fills in their fields before the first frame, so Awake and Start already
 * see them. The components covered are Items spawning enemies, CameraSwitch cycling, LevelReset,
 * MenuSceneLoader, SceneAndURLLoader, PlaceTargetWithMouse and Depth. Classes whose tests share a
 * setup build the scene in their constructor, so each test still starts from a new scene.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandardAssets.SceneUtils;
using Xunit;

public class ItemsTests
{
    [Fact]
    public void TheElevenEnemiesTakeElevenDistinctSpawnPoints()
    {
        // Each name in Level.Creatures is also a public field of Items, which is filled by
        // reflection below.
        var names = Level.Creatures;
        Scenes.Load(() =>
        {
            var items = new GameObject("Items").AddComponent<Items>();
            // Twenty spawn points sit at x 0 to 19, so an enemy's x tells which point it took.
            items.EnemySpawn = Enumerable.Range(0, 20).Select(i => new GameObject("EnemySpawn") { transform = { position = new Vector3(i, 0, 0) } }.transform).ToArray();
            foreach (var name in names)
                typeof(Items).GetField(name).SetValue(items, new GameObject(name, prefab: true) { tag = "Enemy" });
        });
        var enemies = GameObject.FindGameObjectsWithTag("Enemy");
        Assert.Equal(names.Select(n => n + "(Clone)").OrderBy(n => n), enemies.Select(e => e.name).OrderBy(n => n));
        // Eleven distinct x values means no two enemies share a spawn point.
        Assert.Equal(11, enemies.Select(e => e.transform.position.x).Distinct().Count());
        Assert.All(enemies, e => Assert.InRange(e.transform.position.x, 0, 19));
    }
}

public class CameraSwitchTests
{
    [Fact]
    public void NextCameraLeavesOnlyTheNextObjectActiveAndWraps()
    {
        CameraSwitch cameraSwitch = null;
        Scenes.Load(() =>
        {
            cameraSwitch = new GameObject("Switch").AddComponent<CameraSwitch>();
            cameraSwitch.text = new GameObject("Label").AddComponent<Text>();
            cameraSwitch.objects = new[] { new GameObject("Left"), new GameObject("Right") };
        });
        // After the first frame the label already shows the first object's name.
        Assert.Equal("Left", cameraSwitch.text.text);
        cameraSwitch.NextCamera();
        Assert.Equal(new[] { false, true }, cameraSwitch.objects.Select(o => o.activeInHierarchy));
        Assert.Equal("Right", cameraSwitch.text.text);
        cameraSwitch.NextCamera();
        // The second call wraps back to the first object.
        Assert.Equal(new[] { true, false }, cameraSwitch.objects.Select(o => o.activeInHierarchy));
        Assert.Equal("Left", cameraSwitch.text.text);
    }
}

public class LevelResetTests
{
    [Fact]
    public void AClickLoadsTheSceneAgain()
    {
        // Counts how many times the scene is built: 1 from Scenes.Load, and 2 once the click has
        // loaded it again.
        int builds = 0;
        LevelReset reset = null;
        Scenes.Load(() =>
        {
            builds++;
            reset = new GameObject("Reset").AddComponent<LevelReset>();
        });
        reset.OnPointerClick(new PointerEventData());
        Assert.Equal(2, builds);
    }
}

public class MenuTests
{
    [Fact]
    public void AwakeCreatesTheMenuCanvas()
    {
        // The canvas is made as a prefab, so the name ending in "(Clone)" proves it was
        // instantiated and not just found.
        Scenes.Load(() => new GameObject("Menu").AddComponent<MenuSceneLoader>().menuUI = new GameObject("MenuCanvas", prefab: true) { tag = "Menu" });
        Assert.Equal("MenuCanvas(Clone)", GameObject.FindGameObjectWithTag("Menu").name);
    }
}

public class SceneAndURLLoaderTests
{
    SceneAndURLLoader m_Loader;
    GameObject m_PauseMenu;

    public SceneAndURLLoaderTests()
    {
        Scenes.Load(() =>
        {
            m_Loader = new GameObject("Loader").AddComponent<SceneAndURLLoader>();
            // The pause menu is made a child of the loader.
            m_PauseMenu = new GameObject("PauseMenu") { transform = { parent = m_Loader.transform } };
            m_PauseMenu.AddComponent<PauseMenu>();
        });
    }

    [Fact]
    public void SceneLoadTurnsThePauseMenuOffAndLoadsTheScene()
    {
        bool loaded = false;
        Engine.AddScene("Assets/Scenes/Other.unity", () => loaded = true);
        // Setting timeScale to 0 stands for a paused game, and SceneLoad must set it back to 1.
        Time.timeScale = 0;
        m_Loader.SceneLoad("Other");
        Assert.False(m_PauseMenu.activeInHierarchy);
        Assert.Equal(1, Time.timeScale);
        Assert.True(loaded);
    }

    [Fact]
    public void LoadURLOpensTheAddress()
    {
        // Console output is captured so the address LoadURL writes can be checked, and the real
        // output is restored before asserting.
        var output = new StringWriter();
        var standard = System.Console.Out;
        System.Console.SetOut(output);
        m_Loader.LoadURL("http://localhost/fondue");
        System.Console.SetOut(standard);
        Assert.Equal("http://localhost/fondue", output.ToString().Trim());
    }
}

// Receives SetTarget from PlaceTargetWithMouse.
class TargetReceiver : MonoBehaviour
{
    public Transform target;

    /// <summary>
    /// Matches the SetTarget name, so a message sent under that name stores the transform it
    /// carries.
    /// </summary>
    void SetTarget(Transform value) => target = value;
}

public class PlaceTargetWithMouseTests
{
    PlaceTargetWithMouse m_Place;
    TargetReceiver m_Receiver;

    public PlaceTargetWithMouseTests()
    {
        Scenes.Load(() =>
        {
            var camera = new GameObject("Main Camera") { tag = "MainCamera" };
            camera.AddComponent<Camera>();
            // The camera sits at z -10 in front of the wall.
            camera.transform.position = new Vector3(0, 0, -10);
            // The wall's box is 1 deep at z 5, so its front face is at z 4.5.
            new GameObject("Wall") { transform = { position = new Vector3(0, 0, 5) } }.AddComponent<Collider>().size = new Vector3(10, 10, 1);
            m_Place = new GameObject("Target").AddComponent<PlaceTargetWithMouse>();
            m_Receiver = new GameObject("Receiver").AddComponent<TargetReceiver>();
            m_Place.setTargetOn = m_Receiver.gameObject;
        });
    }

    void ClickAt(float x, float y)
    {
        Input.mousePosition = new Vector3(x, y, 0);
        Program.Press("mouse 0");
    }

    [Fact]
    public void AClickOnASurfacePlacesTheObjectOffItAndSendsSetTarget()
    {
        ClickAt(2, 3);
        // The hit on the front face at z 4.5 puts the object 1.5 back toward the camera, at z 3.
        Assert.Equal(new Vector3(2, 3, 4.5f - 1.5f), m_Place.transform.position);
        Assert.Same(m_Place.transform, m_Receiver.target);
    }

    [Fact]
    public void AClickThatHitsNothingLeavesTheObject()
    {
        // An x of 50 lies outside the wall's 10-unit width, so the ray hits nothing.
        ClickAt(50, 3);
        Assert.Equal(new Vector3(0, 0, 0), m_Place.transform.position);
        Assert.Null(m_Receiver.target);
    }
}

public class DepthTests
{
    [Fact]
    public void StartSetsTheGuiDepth()
    {
        // GUI.depth is reset first so that -10 can only come from Depth's Start.
        GUI.depth = 0;
        Scenes.Load(() => new GameObject("Depth").AddComponent<Depth>());
        Assert.Equal(-10, GUI.depth);
    }
}
