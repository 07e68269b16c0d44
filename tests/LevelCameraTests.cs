using UnityEngine;
using Xunit;

/// <summary>
/// The level's camera under the player's fingers, pinch zoom and the sorting scripts.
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

        // Half a pixel closer zooms out a quarter unit, once; the zoom stops at the limits.
        Pinch(200, 199.5f);
        Assert.Equal(4.25f, _camera.orthographicSize);
        Pinch(100, 200);
        Assert.Equal(3.75f, _camera.orthographicSize);
        Pinch(300, 200);
        Assert.Equal(5.625f, _camera.orthographicSize);

        // The level's sprites are sorted by height, its particles drawn above the enemies.
        Assert.Equal(340, LevelScene.BaseSprite.sortingOrder);
        Assert.Equal("Above enemies", LevelScene.FxRenderer.sortingLayerName);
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
    public void GameMenuSwitchesTheCamerasInputOffUntilItIsHidden()
    {
        BuildCamera();
        Host.Tap(GameObject.Find("Menu"));
        Drag(new Vector2(840, 450), new Vector2(800, 450));
        Pinch(300, 200);
        TapTile(LevelScene.SimpleTile);
        Assert.Equal(0f, _camera.transform.position.x);
        Assert.Equal(4f, _camera.orthographicSize);
        Assert.False(LevelScene.SimpleCloud.gameObject.activeSelf);

        Host.Tap(GameObject.Find("Resume"));
        Host.Frames(2);
        Drag(new Vector2(840, 450), new Vector2(800, 450));
        TapTile(LevelScene.SimpleTile);
        Assert.Equal(1.78f, _camera.transform.position.x, 2);
        Assert.True(LevelScene.SimpleCloud.gameObject.activeSelf);
    }

    /// <summary>
    /// Level_01 and its camera on a 16:9 phone: the level is 20 by 12 units.
    /// </summary>
    void BuildCamera()
    {
        Host.SetScreen(1600, 900, 320);
        LoadLevel();
        _camera = Camera.main;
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
