using System.Collections.Generic;
using System.Linq;
using Celeste;
using Celeste.Editor;
using Celeste.Mod;
using Celeste.Mod.MenuTools;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Monocle;
using Xunit;

namespace MovementLinter.Tests;

/// <summary>Drives the chooser as the game would: scene set, device states handed in, then update and render.</summary>
public class RoomChooserMapTests
{
    private static readonly AreaKey area = new AreaKey(1, AreaMode.BSide);
    private readonly Level level = new Level
    {
        Session = new Session { Level = "a-01", RespawnPoint = new Vector2(360, 160), VisitedRooms = { "a-00", "a-01", "b-02" } }
    };
    private readonly Player player = new Player();
    private readonly Trigger trigger = new Trigger();
    private readonly List<string> accepted = new List<string>();
    private MouseState mouse;
    private GamePadState pad;

    public RoomChooserMapTests()
    {
        MapEditor.Rooms[area] = new List<(string Name, Rectangle Bounds)>
        {
            ("a-00", new Rectangle(0, 0, 320, 184)),
            ("a-01", new Rectangle(320, 0, 320, 184)),
            ("b-02", new Rectangle(640, 0, 320, 184)),
            ("c-03", new Rectangle(0, 184, 320, 184)),
        };
        player.triggersInside.Add(trigger);
        player.temp.Add(trigger);
        level.Entities.Add(player);
        level.Entities.Add(trigger);
        Audio.Played.Clear();
    }

    private RoomChooserMap Open(Scene over)
    {
        Engine.Scene = over;
        MInput.Update(new KeyboardState(), mouse, pad);
        RoomChooserMap.EnterMap(area, accepted.Add);
        return (RoomChooserMap)Engine.Scene;
    }

    private void Frame(params Keys[] keys)
    {
        MInput.Update(new KeyboardState(keys), mouse, pad);
        Engine.Scene.Update();
        Draw.Screen.Clear();
        Engine.Scene.Render();
    }

    /// <summary>Presses the keys for a frame, then lets them go for one.</summary>
    private void Press(params Keys[] keys)
    {
        Frame(keys);
        Frame();
    }

    private void Type(string text)
    {
        foreach (char c in text)
        {
            TextInput.Type(c);
            Frame();
        }
    }

    private void SetMouse(Vector2? at = null, int wheel = 0, bool left = false, bool middle = false)
    {
        Vector2 position = at ?? new Vector2(mouse.X, mouse.Y);
        mouse = new MouseState((int)position.X, (int)position.Y, mouse.ScrollWheelValue + wheel,
            left ? ButtonState.Pressed : ButtonState.Released, middle ? ButtonState.Pressed : ButtonState.Released,
            ButtonState.Released, ButtonState.Released, ButtonState.Released);
    }

    /// <summary>Moves the mouse over the middle of a room, for a frame.</summary>
    private void PointAt(RoomChooserMap chooser, string room)
    {
        LevelTemplate template = chooser.levels.Find(level => level.Name == room);
        SetMouse(Vector2.Transform(new Vector2(template.X + template.Width / 2f, template.Y + template.Height / 2f),
            chooser.Camera.Matrix));
        Frame();
    }

    /// <summary>The text of the name box as rendered, or null where the box is closed.</summary>
    private static string NameBox() =>
        Draw.Screen.FirstOrDefault(line => line.StartsWith("Text \"/"))?.Split('"')[1];

    private static string ManualText() => Draw.Screen.Single(line => line.Contains("Select room")).Split('"')[1];

    [Fact]
    public void EnterMapShowsTheRoomsTheHelpAndTheCurrentRoom()
    {
        Open(level);
        Frame();
        Frame();

        Assert.Equal(new[] { "Room a-00", "Room a-01", "Room b-02", "Room c-03 unvisited" },
            Draw.Screen.Where(line => line.StartsWith("Room ")).Select(line => string.Join(' ', line.Split(' ').TakeWhile(word => !word.Contains(',')))));
        Assert.Contains("F2:", ManualText());
        Assert.Contains(Draw.Screen, line => line.StartsWith("Highlight a-01 "));
    }

    [Fact]
    public void ClickOnAVisitedRoomHandsItsNameBack()
    {
        RoomChooserMap chooser = Open(level);
        PointAt(chooser, "b-02");
        SetMouse(left: true);
        Frame();

        Assert.Equal(new[] { "b-02" }, accepted);
        Assert.Same(level, Engine.Scene);
    }

    [Fact]
    public void TypedNameIsHandedBackOnEnter()
    {
        Open(level);
        Press(Keys.F1);
        Type("b-02");
        Frame(Keys.Enter);

        Assert.Equal(new[] { "b-02" }, accepted);
        Assert.Same(level, Engine.Scene);
    }

    [Fact]
    public void CancelReturnsToTheLevelAsItWas()
    {
        Open(level);
        Frame(Keys.Escape);

        Assert.Empty(accepted);
        Assert.Same(level, Engine.Scene);
        Assert.Equal(new Entity[] { player, trigger }, level.Entities);
        Assert.All(level.Entities, entity => Assert.Same(level, entity.Scene));
        Assert.Same(level, player.level);
        Assert.Equal(new[] { trigger }, player.triggersInside);
        Assert.Equal(new Entity[] { trigger }, player.temp);
    }

    [Fact]
    public void ArrowsWheelF2AndCtrlSpaceMoveTheView()
    {
        Camera camera = Open(level).Camera;
        Frame(Keys.Right);
        Assert.Equal(5f, camera.Position.X, 3);

        SetMouse(wheel: 120);
        Frame();
        Assert.Equal(7f, camera.Zoom);

        Press(Keys.F2);
        Assert.Equal(new Vector2(45, 20), camera.Position);

        Press(Keys.LeftControl, Keys.Space);
        Assert.Equal(6f, camera.Zoom);
        Assert.Equal(Vector2.Zero, camera.Position);
    }

    [Fact]
    public void RightStickZoomsOneStepEachInterval()
    {
        Camera camera = Open(level).Camera;
        pad = new GamePadState(new GamePadThumbSticks(Vector2.Zero, Vector2.UnitX), new GamePadTriggers(),
            new GamePadButtons(), new GamePadDPad());
        List<float> zooms = new List<float>();
        for (int frame = 0; frame <= 2 * MapEditor.ZoomIntervalFrames; frame++)
        {
            Frame();
            zooms.Add(camera.Zoom);
        }

        Assert.Equal(zooms.Select((_, frame) => 7f + frame / MapEditor.ZoomIntervalFrames), zooms);
    }
}
