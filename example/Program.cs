// Plays the game's part: sets up a level of chapter 1's B side, opens the room chooser over it and
// types a room's name into it, frame by frame. Usage: dotnet run --project example -- [room name]
using System;
using System.Collections.Generic;
using Celeste;
using Celeste.Editor;
using Celeste.Mod;
using Celeste.Mod.MenuTools;
using Celeste.Mod.MovementLinter;
using Monocle;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

string roomName = args.Length > 0 ? args[0] : "b-02";
AreaKey area = new AreaKey(1, AreaMode.BSide);
MapEditor.Rooms[area] = new List<(string Name, Rectangle Bounds)>
{
    ("a-00", new Rectangle(0, 0, 320, 184)),
    ("a-01", new Rectangle(320, 0, 320, 184)),
    ("b-02", new Rectangle(640, 0, 320, 184)),
    ("c-03", new Rectangle(0, 184, 320, 184)),
};

Session session = new Session { Level = "a-01", RespawnPoint = new Vector2(360, 160) };
session.VisitedRooms.UnionWith(new[] { "a-00", "a-01", "b-02" });
Level level = new Level { Session = session };
Player player = new Player();
Trigger trigger = new Trigger();
player.triggersInside.Add(trigger);
level.Entities.Add(player);
level.Entities.Add(trigger);
Engine.Scene = level;

Console.WriteLine($"Button label: {DialogIds.ChooseRoom} ({DialogIds.ShortIdForSide(area.Mode)}, {DialogIds.FullIdForSide(area.Mode)})");
RoomChooserMap.EnterMap(area, room => Console.WriteLine($"Chosen room: {room}"));

Frame("", Keys.F1);
foreach (char c in roomName)
{
    Frame(c.ToString());
}

Console.WriteLine("Screen:");
Draw.Screen.ForEach(line => Console.WriteLine("  " + line));
Frame("", Keys.Enter);
if (Engine.Scene is RoomChooserMap)
{
    Console.WriteLine($"Sounds: {string.Join(", ", Audio.Played)}");
    Frame("", Keys.Escape);
    Frame("");
    Frame("", Keys.Escape);
}

Console.WriteLine($"Level is the scene again: {Engine.Scene == level}; entities: {level.Entities.entities.Count}; " +
    $"player's trigger back: {player.triggersInside.Contains(trigger)}");

// One frame of the game loop: the devices' states, the characters typed, then update and render.
static void Frame(string typed, params Keys[] keys)
{
    MInput.Update(new KeyboardState(keys), new MouseState(), new GamePadState());
    foreach (char c in typed)
    {
        TextInput.Type(c);
    }

    Engine.Scene.Update();
    Draw.Screen.Clear();
    Engine.Scene.Render();
}
