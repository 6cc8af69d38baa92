/*
 * Drives RoomChooserMap through the stubbed engine and checks what it does by its results: the
 * names passed to the accept callback, the camera, the current scene, Audio.Played and the text
 * lines that Draw.Screen records in each frame. Each test opens the chooser over a Level or an
 * Overworld with Open, then hands in keyboard, mouse and pad states one frame at a time through
 * Frame, Press, Type and SetMouse. xUnit builds a fresh instance for each test, so the level,
 * player and trigger are new each time. MapEditor.Rooms, Audio.Played, MInput and Draw.Screen are
 * static, however, so the constructor sets up the room table again and clears the sounds. The
 * mouse and pad states live in fields and carry over from frame to frame until a test changes
 * them.
 */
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
    /// <summary>
    /// This is the key both for the room table in MapEditor.Rooms and for EnterMap, so the chooser
    /// finds the four rooms set up in the constructor.
    /// </summary>
    private static readonly AreaKey area = new AreaKey(1, AreaMode.BSide);
    /// <summary>
    /// The player is in a-01 with a respawn point at (360, 160) in pixels, and c-03 is the only
    /// room not visited, so it is the one the chooser marks unvisited and refuses.
    /// </summary>
    private readonly Level level = new Level
    {
        Session = new Session { Level = "a-01", RespawnPoint = new Vector2(360, 160), VisitedRooms = { "a-00", "a-01", "b-02" } }
    };
    private readonly Player player = new Player();
    private readonly Trigger trigger = new Trigger();
    /// <summary>
    /// This is the callback given to EnterMap, and each room the chooser accepts is appended here;
    /// an empty list means nothing was accepted.
    /// </summary>
    private readonly List<string> accepted = new List<string>();
    /// <summary>
    /// These are handed in unchanged on every frame until SetMouse or a test replaces them, so a
    /// button held here stays held from frame to frame.
    /// </summary>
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
        // In the stub, Level.End clears both of these sets when the chooser replaces the level,
        // and CancelReturnsToTheLevelAsItWas expects them back once the chooser closes.
        player.triggersInside.Add(trigger);
        player.temp.Add(trigger);
        level.Entities.Add(player);
        level.Entities.Add(trigger);
        // This list is static and would otherwise still hold the sounds played by earlier tests.
        Audio.Played.Clear();
    }

    private RoomChooserMap Open(Scene over)
    {
        // The scene is set before EnterMap because the editor's constructor reads the session from
        // the current scene, or clears the snow of an Overworld.
        Engine.Scene = over;
        // A frame with every key up comes first, so that a key pressed on the next frame counts as
        // a new press, and MInput.Frame moves past any press consumed earlier.
        MInput.Update(new KeyboardState(), mouse, pad);
        RoomChooserMap.EnterMap(area, accepted.Add);
        // This cast throws unless EnterMap has made the chooser the current scene.
        return (RoomChooserMap)Engine.Scene;
    }

    private void Frame(params Keys[] keys)
    {
        MInput.Update(new KeyboardState(keys), mouse, pad);
        Engine.Scene.Update();
        // The screen is cleared right before Render, so Draw.Screen holds only what this frame
        // drew.
        Draw.Screen.Clear();
        Engine.Scene.Render();
    }

    /// <summary>Presses the keys for a frame, then lets them go for one.</summary>
    private void Press(params Keys[] keys)
    {
        // The release frame is needed because VirtualButton and Keyboard.Pressed fire only when
        // the key was up in the previous state; two Frame(Keys.Left) calls in a row would move
        // only once.
        Frame(keys);
        Frame();
    }

    private void Type(string text)
    {
        foreach (char c in text)
        {
            // Each character goes through TextInput and is followed by a frame with no keys held,
            // which gives the chooser an Update in which to handle it.
            TextInput.Type(c);
            Frame();
        }
    }

    private void SetMouse(Vector2? at = null, int wheel = 0, bool left = false, bool middle = false)
    {
        // Leaving out the position keeps the last one. The wheel value adds to the running
        // ScrollWheelValue, so WheelDelta on the next frame equals wheel, for example 120 for one
        // notch. Buttons go back to released unless they are passed in.
        Vector2 position = at ?? new Vector2(mouse.X, mouse.Y);
        mouse = new MouseState((int)position.X, (int)position.Y, mouse.ScrollWheelValue + wheel,
            left ? ButtonState.Pressed : ButtonState.Released, middle ? ButtonState.Pressed : ButtonState.Released,
            ButtonState.Released, ButtonState.Released, ButtonState.Released);
    }

    /// <summary>Moves the mouse over the middle of a room, for a frame.</summary>
    private void PointAt(RoomChooserMap chooser, string room)
    {
        LevelTemplate template = chooser.levels.Find(level => level.Name == room);
        // The template is in tiles, and the camera matrix turns it into screen pixels; b-02 is 80,
        // 0, 40, 23 in tiles, so its centre is (100, 11.5).
        SetMouse(Vector2.Transform(new Vector2(template.X + template.Width / 2f, template.Y + template.Height / 2f),
            chooser.Camera.Matrix));
        Frame();
    }

    /// <summary>The text of the name box as rendered, or null where the box is closed.</summary>
    private static string NameBox() =>
        Draw.Screen.FirstOrDefault(line => line.StartsWith("Text \"/"))?.Split('"')[1];

    /// <summary>
    /// Single throws unless exactly one drawn line contains the help's "Select room".
    /// </summary>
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
        // a-01 is the session's room, so it gets the current-room highlight.
        Assert.Contains(Draw.Screen, line => line.StartsWith("Highlight a-01 "));
    }

    [Fact]
    public void ClickOnAVisitedRoomHandsItsNameBack()
    {
        RoomChooserMap chooser = Open(level);
        PointAt(chooser, "b-02");
        // The mouse already rests over b-02 from PointAt's frame, so this frame is a fresh left
        // press and not a move.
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
        // Escape on the very first frame has to leave the chooser and put the level back with its
        // entities, scenes and player sets untouched.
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
        // F2 centres the view on the respawn point, in tiles: (360, 160) / 8 = (45, 20).
        Assert.Equal(new Vector2(45, 20), camera.Position);

        // Ctrl+Space resets the view to the opening zoom of 6, centred on the origin.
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
        // The loop runs 13 frames, 0 to 12, while the right stick stays pushed right.
        for (int frame = 0; frame <= 2 * MapEditor.ZoomIntervalFrames; frame++)
        {
            Frame();
            zooms.Add(camera.Zoom);
        }

        // This uses integer division, so frames 0 to 5 expect zoom 7, frames 6 to 11 expect 8 and
        // frame 12 expects 9: the first step comes on the very first frame and one more every six
        // frames after it.
        Assert.Equal(zooms.Select((_, frame) => 7f + frame / MapEditor.ZoomIntervalFrames), zooms);
    }

    [Fact]
    public void UnvisitedOrUnknownRoomsAreRefused()
    {
        RoomChooserMap chooser = Open(level);
        PointAt(chooser, "c-03");
        SetMouse(left: true);
        Frame();
        SetMouse(left: false);
        // The Enter key is pressed while the mouse still hovers over c-03.
        Press(Keys.Enter);
        Assert.Empty(accepted);

        Press(Keys.F1);
        Type("c-03");
        Press(Keys.Enter);
        // Ctrl+Back removes all of "c-03", hyphen included, because the box ends up holding only
        // "/zz".
        Press(Keys.LeftControl, Keys.Back);
        Type("zz");
        Press(Keys.Enter);

        Assert.Empty(accepted);
        Assert.Same(chooser, Engine.Scene);
        // Across all these refusals the test expects exactly two invalid-button sounds.
        Assert.Equal(new[] { "event:/ui/main/button_invalid", "event:/ui/main/button_invalid" }, Audio.Played);
        Assert.Equal("/zz", NameBox());
    }

    [Fact]
    public void ConfirmAcceptsTheHoveredRoomAndMiddleOrSpaceClickPans()
    {
        RoomChooserMap chooser = Open(level);
        SetMouse(new Vector2(100, 100));
        Frame();
        SetMouse(middle: true);
        Frame();
        // Dragging with the middle button 60 pixels right at zoom 6 moves the camera 10 tiles
        // left, to (-10, 0).
        SetMouse(new Vector2(160, 100), middle: true);
        Frame();
        Assert.Equal(new Vector2(-10, 0), chooser.Camera.Position);

        SetMouse();
        Frame();
        PointAt(chooser, "a-00");
        SetMouse(left: true);
        Frame(Keys.Space);
        // With Space held, a left drag pans instead of choosing: moving 60 pixels up shifts the
        // camera 10 tiles down, and a-00 under the press is not accepted.
        SetMouse(new Vector2(mouse.X, mouse.Y - 60), left: true);
        Frame(Keys.Space);
        Assert.Equal(new Vector2(-10, 10), chooser.Camera.Position);
        Assert.Empty(accepted);

        SetMouse();
        Frame();
        PointAt(chooser, "a-00");
        // Confirm with no click accepts the room under the mouse.
        Frame(Keys.Enter);
        Assert.Equal(new[] { "a-00" }, accepted);
    }

    [Fact]
    public void NameBoxEditsAtTheCursor()
    {
        Open(level);
        Press(Keys.F1);
        Type("ac");
        Press(Keys.Left);
        Type("b");
        // "ac", Left, then "b" gives "abc", so typing inserts at the cursor.
        Assert.Equal("/abc", NameBox());

        Press(Keys.Left);
        Press(Keys.Left);
        Press(Keys.Left);
        Type("<");
        // The fourth Right press goes past the end of "<abc" and the cursor stays there.
        Press(Keys.Right);
        Press(Keys.Right);
        Press(Keys.Right);
        Press(Keys.Right);
        Type(">");
        Assert.Equal("/<abc>", NameBox());

        Press(Keys.Home);
        Type("h");
        Press(Keys.End);
        Type("e");
        // Up moves the cursor to the start like Home, and Down moves it to the end like End.
        Press(Keys.Up);
        Type("u");
        Press(Keys.Down);
        Type("d");
        Assert.Equal("/uh<abc>ed", NameBox());

        Press(Keys.Left);
        Press(Keys.Left);
        // The cursor stands before "ed", so Back removes ">" and Delete removes "e", leaving
        // "uh<abcd".
        Press(Keys.Back);
        Press(Keys.Delete);
        Assert.Equal("/uh<abcd", NameBox());

        Press(Keys.Left);
        Press(Keys.Left);
        Press(Keys.Left);
        // The cursor is before "a", so Ctrl+Delete removes "abcd" up to the end. One Left then
        // puts it before "<", and Ctrl+Back removes "uh".
        Press(Keys.LeftControl, Keys.Delete);
        Press(Keys.Left);
        Press(Keys.RightControl, Keys.Back);
        // The tab is typed, but the box does not keep it.
        Type("x\t");
        Assert.Equal("/x<", NameBox());

        // F1, the slash key and Escape each close the box while the chooser stays open. Reopening
        // with F1 gives an empty box, even though "a" was typed before.
        foreach (Keys close in new[] { Keys.F1, Keys.OemQuestion, Keys.Escape })
        {
            Press(close);
            Assert.Null(NameBox());
            Press(Keys.F1);
            Assert.Equal("/", NameBox());
            Type("a");
        }

        Assert.IsType<RoomChooserMap>(Engine.Scene);
    }

    [Fact]
    public void TypedVisitedRoomIsCentredAndHighlightedWithABlinkingCursor()
    {
        RoomChooserMap chooser = Open(level);
        Press(Keys.F1);
        Type("b-02");

        // Typing the full name of a visited room moves the view to its centre in tiles, (100,
        // 11.5), with no confirm.
        Assert.Equal(new Vector2(100, 11.5f), chooser.Camera.Position);
        Assert.Contains(Draw.Screen, line => line.StartsWith("Highlight b-02 "));
        Assert.Equal("/b-02", NameBox());

        List<int> blinks = new List<int>();
        bool shown = Draw.Screen.Any(line => line.StartsWith("Line "));
        for (int frame = 0; frame < 100; frame++)
        {
            Frame();
            if (shown != Draw.Screen.Any(line => line.StartsWith("Line ")))
            {
                shown = !shown;
                blinks.Add(frame);
            }
        }

        // The cursor is the drawn Line, and the gaps between its on-and-off changes must each be
        // 30 frames.
        Assert.Equal(new[] { 30, 30 }, blinks.Zip(blinks.Skip(1), (first, next) => next - first));
    }

    [Fact]
    public void HelpHasNoF2LineWithoutARespawnAndTheOverworldGetsSnowBack()
    {
        Overworld overworld = new Overworld { Snow = new HiresSnow(0.45f) };
        // The overworld has no session and so no respawn point, which leaves F2 out of the help.
        Open(overworld);
        Frame();
        Assert.DoesNotContain("F2:", ManualText());

        Frame(Keys.Escape);
        Assert.Same(overworld, Engine.Scene);
        // The editor's constructor sets the overworld's snow to null, and the test expects it back
        // after Escape.
        Assert.NotNull(overworld.Snow);

        // A level whose session has no respawn point leaves F2 out of the help too.
        level.Session.RespawnPoint = null;
        Open(level);
        Frame();
        Assert.DoesNotContain("F2:", ManualText());
    }

    [Fact]
    public void WheelStepsByOneAboveOneAndByAQuarterBelowWithinBounds()
    {
        Camera camera = Open(level).Camera;
        List<float> zooms = new List<float>();
        foreach (int step in new[] { -1, -1, -1, -1, -1, -1, -1, -1, -1, 1, 1, 1, 1 })
        {
            SetMouse(wheel: step * 120);
            Frame();
            zooms.Add(camera.Zoom);
        }

        // The zoom starts at 6. Each notch below 1 changes it by 0.25, it stops at 0.25 and it
        // climbs back the same way.
        Assert.Equal(new[] { 5f, 4f, 3f, 2f, 1f, 0.75f, 0.5f, 0.25f, 0.25f, 0.5f, 0.75f, 1f, 2f }, zooms);
        // Zoom 24 is the top, and one more notch up leaves it at 24.
        camera.Zoom = 24f;
        SetMouse(wheel: 120);
        Frame();
        Assert.Equal(24f, camera.Zoom);
    }
}
