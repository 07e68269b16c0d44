using UnityEngine;
using Xunit;

/// <summary>
/// Job 20: the level's camera under the player's fingers, pinch zoom and the sorting scripts.
/// </summary>
public class LevelCameraTests : LevelTest
{
    Camera _camera;

    [Fact]
    public void CameraPansAndPinchZoomsWhileInputIsOn()
    {
        BuildCamera();
        // A 40 pixel flick of the finger glides the view 1.78 units the other way.
        Drag(new Vector2(840, 450), new Vector2(800, 450));
        Assert.Equal(1.78f, _camera.transform.position.x, 2);

        CameraController.StaticDisableInput();
        Drag(new Vector2(800, 450), new Vector2(840, 450));
        Assert.Equal(1.78f, _camera.transform.position.x, 2);
        CameraController.StaticEnableInput();
        Drag(new Vector2(800, 450), new Vector2(840, 450));
        Assert.Equal(0f, _camera.transform.position.x, 2);

        Pinch(100, 200);
        Assert.Equal(3.75f, _camera.orthographicSize);
        Pinch(300, 200);
        Assert.Equal(5.625f, _camera.orthographicSize);
    }

    [Fact]
    public void CameraStaysInsideTheLevelsAnchors()
    {
        // Pushed to each edge and zoomed all the way out there, the view stays inside the level.
        BuildCamera();
        Vector2 centre = new Vector2(800, 450);
        Vector2[] drags = { new Vector2(-700, 0), new Vector2(0, -400), new Vector2(700, 0), new Vector2(0, 400) };
        foreach (Vector2 drag in drags)
        {
            Drag(centre, centre + drag);
            Pinch(300, 200);
            float height = _camera.orthographicSize;
            float width = height * 16f / 9f;
            Vector3 view = _camera.transform.position;
            Assert.InRange(view.x - width, -10.001f, 10f);
            Assert.InRange(view.x + width, -10f, 10.001f);
            Assert.InRange(view.y - height, -6.001f, 6f);
            Assert.InRange(view.y + height, -6f, 6.001f);
            Pinch(100, 200);
        }
    }

    [Fact]
    public void PinchZoomClampsAndSortingScriptsOrderTheirRenderers()
    {
        SpriteRenderer sprite = null;
        Renderer particles = null;
        Host.Build(() =>
        {
            _camera = SceneKit.Make("MapCamera").AddComponent<Camera>();
            _camera.orthographic = true;
            _camera.orthographicSize = 4;
            _camera.gameObject.AddComponent<PinchZoomController>();
            GameObject drone = SceneKit.Make("Drone", null, new Vector3(0, 1.5f, 0));
            sprite = drone.AddComponent<SpriteRenderer>();
            drone.AddComponent<LayerOrderController>();
            GameObject fx = SceneKit.Make("Fx");
            fx.AddComponent<ParticleSystem>();
            particles = fx.AddComponent<Renderer>();
            fx.AddComponent<ParticleController>();
        });
        Host.Frames(1);
        Assert.Equal(-150, sprite.sortingOrder);
        Assert.Equal("Above enemies", particles.sortingLayerName);
        Pinch(300, 200);
        Assert.Equal(6f, _camera.orthographicSize);
        Pinch(100, 200);
        Assert.Equal(3.2f, _camera.orthographicSize);
    }

    /// <summary>
    /// A level 20 by 12 units and its camera on a 16:9 phone.
    /// </summary>
    void BuildCamera()
    {
        Host.SetScreen(1600, 900, 320);
        Host.Build(() =>
        {
            LevelSettingsInitializer settings = SceneKit.Make("Level").AddComponent<LevelSettingsInitializer>();
            settings.TopAnchor = new Vector2(0, 6);
            settings.BottomAnchor = new Vector2(0, -6);
            settings.LeftAnchor = new Vector2(-10, 0);
            settings.RightAnchor = new Vector2(10, 0);
            _camera = SceneKit.Make("Main Camera", null, new Vector3(0, 0, -10)).AddComponent<Camera>();
            _camera.orthographic = true;
            _camera.orthographicSize = 4;
            _camera.gameObject.AddComponent<CameraController>();
        });
        Host.Frames(1);
    }

    /// <summary>
    /// Two fingers land from apart around the screen's centre and move to apart.
    /// </summary>
    static void Pinch(float from, float to)
    {
        Vector2 centre = new Vector2(800, 450);
        Vector2 start = new Vector2(from / 2, 0);
        Vector2 end = new Vector2(to / 2, 0);
        Host.SetTouches(new Touch { position = centre - start, phase = TouchPhase.Began },
            new Touch { position = centre + start, phase = TouchPhase.Began });
        Host.Frames(1);
        Host.SetTouches(new Touch { position = centre - end, deltaPosition = start - end, phase = TouchPhase.Moved },
            new Touch { position = centre + end, deltaPosition = end - start, phase = TouchPhase.Moved });
        Host.Frames(1);
        Host.SetTouches();
        Host.Frames(1);
    }
}
