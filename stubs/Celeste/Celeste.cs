// Stand-in for the game's own classes: only the members the add-on calls, public where the game keeps
// them private, as a publicized game assembly shows them. There is no sound: Audio keeps what is played.
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Monocle;

namespace Celeste;

public enum AreaMode
{
    Normal,
    BSide,
    CSide
}

public record struct AreaKey(int ID, AreaMode Mode = AreaMode.Normal);

public class Session
{
    /// <summary>The name of the room the player is in.</summary>
    public string Level;
    public Vector2? RespawnPoint;
    public HashSet<string> VisitedRooms = new HashSet<string>();
}

public class Level : Scene
{
    public Session Session;

    /// <summary>Unloads the level, as the game does when it is left.</summary>
    public override void End()
    {
        Player player = Tracker.GetEntity<Player>();
        if (player != null)
        {
            player.level = null;
            player.triggersInside?.Clear();
            player.temp?.Clear();
        }

        foreach (Entity entity in Entities)
        {
            entity.Scene = null;
        }

        Entities.entities.Clear();
    }
}

public class Player : Entity
{
    public HashSet<Trigger> triggersInside = new HashSet<Trigger>();
    public List<Entity> temp = new List<Entity>();
    public Level level;

    public override void Added(Scene scene)
    {
        base.Added(scene);
        level = scene as Level;
    }
}

public class Trigger : Entity
{
}

public class Overworld : Scene
{
    public HiresSnow Snow;
}

public class HiresSnow
{
    public HiresSnow(float overlayAlpha)
    {
    }
}

public static class Input
{
    public static readonly VirtualButton ESC = new VirtualButton(Keys.Escape);
    public static readonly VirtualButton MenuConfirm = new VirtualButton(Keys.Enter);
    public static readonly VirtualButton MenuCancel = new VirtualButton(Keys.Back);
    public static readonly VirtualIntegerAxis MoveX = new VirtualIntegerAxis(Keys.Left, Keys.Right);
    public static readonly VirtualIntegerAxis MoveY = new VirtualIntegerAxis(Keys.Up, Keys.Down);
    public static int Gamepad = 0;
}

public static class Audio
{
    /// <summary>The paths of the sounds played, in order.</summary>
    public static readonly List<string> Played = new List<string>();

    public static void Play(string path) => Played.Add(path);
}
