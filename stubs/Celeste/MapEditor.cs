// Stand-in for the game's debug map editor: only the members the add-on calls. The rooms of each area
// come from Rooms, which the host fills as the game would read them from the map file.
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Monocle;

namespace Celeste.Editor;

public enum LevelTemplateType
{
    Level,
    Unvisited
}

public class LevelTemplate
{
    public string Name;
    public LevelTemplateType Type;
    public int X;
    public int Y;
    public int Width;
    public int Height;

    public LevelTemplate(string name, LevelTemplateType type, Rectangle bounds)
    {
        Name = name;
        Type = type;
        X = bounds.X;
        Y = bounds.Y;
        Width = bounds.Width;
        Height = bounds.Height;
    }

    /// <summary>
    /// The game's template draws this highlight; this stub only records one line, and ignores the
    /// camera and both flags.
    /// </summary>
    public void RenderHighlight(Camera camera, bool showRespawn, bool drawCountText) => Record($"Highlight {Name}");

    /// <summary>Records what is drawn over the room's rectangle.</summary>
    internal void Record(string what) => Draw.Record(what, new Vector2(X, Y), new Vector2(X + Width, Y + Height));
}

public class MapEditor : Scene
{
    /// <summary>The map units of the editor are tiles of this many pixels.</summary>
    private const int TileSize = 8;

    /// <summary>Each area's rooms: name and bounds in pixels.</summary>
    public static readonly Dictionary<AreaKey, List<(string Name, Rectangle Bounds)>> Rooms = new();

    public const int ZoomIntervalFrames = 6;

    public enum MouseModes
    {
        Idle,
        Panning
    }

    public Session CurrentSession;
    public Camera Camera;
    public List<LevelTemplate> levels = new List<LevelTemplate>();
    public HashSet<LevelTemplate> hovered = new HashSet<LevelTemplate>();
    public Vector2 mousePosition;
    public Vector2 lastMouseScreenPosition;
    public int zoomWaitFrames;
    public MouseModes mouseMode = MouseModes.Idle;

    public MapEditor(AreaKey area, bool reloadMapData = true)
    {
        if (Engine.Scene is Level level)
        {
            CurrentSession = level.Session;
        }

        if (Engine.Scene is Overworld overworld)
        {
            // the editor takes the overworld's snow for its own background
            overworld.Snow = null;
        }

        Camera = new Camera { Zoom = 6f };
        // The game's editor builds its rooms from the area's loaded map data. This stub takes them
        // from Rooms instead, where an area that is missing gives no rooms. As in the game, it
        // turns pixel bounds into 8-pixel tiles.
        foreach ((string name, Rectangle bounds) in Rooms.GetValueOrDefault(area, new()))
        {
            bool visited = CurrentSession == null || CurrentSession.VisitedRooms.Contains(name);
            levels.Add(new LevelTemplate(name, visited ? LevelTemplateType.Level : LevelTemplateType.Unvisited,
                new Rectangle(bounds.X / TileSize, bounds.Y / TileSize, bounds.Width / TileSize, bounds.Height / TileSize)));
        }
    }

    public void UpdateMouse()
    {
        mousePosition = Vector2.Transform(MInput.Mouse.Position, Matrix.Invert(Camera.Matrix));
    }

    public LevelTemplate TestCheck(Vector2 point) => levels.Find(level =>
        point.X >= level.X && point.X < level.X + level.Width && point.Y >= level.Y && point.Y < level.Y + level.Height);

    public void CenterViewOnCurrentRespawn()
    {
        if (CurrentSession?.RespawnPoint != null)
        {
            Camera.Position = CurrentSession.RespawnPoint.Value / TileSize;
        }
    }

    public void orig_Render()
    {
        BeginWithCamera();
        foreach (LevelTemplate level in levels)
        {
            string marks = (hovered.Contains(level) ? " hovered" : "") + (level.Type == LevelTemplateType.Unvisited ? " unvisited" : "");
            level.Record($"Room {level.Name}{marks}");
        }

        Draw.SpriteBatch.End();
    }

    public void RenderHighlightCurrentRoom()
    {
        LevelTemplate current = levels.Find(level => level.Name == CurrentSession?.Level);
        if (current != null)
        {
            BeginWithCamera();
            current.RenderHighlight(Camera, showRespawn: true, drawCountText: false);
            Draw.SpriteBatch.End();
        }
    }

    private void BeginWithCamera() => Draw.SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend,
        SamplerState.PointClamp, DepthStencilState.None, RasterizerState.CullNone, null, Camera.Matrix * Engine.ScreenMatrix);
}
