// Stand-in for the game's engine (Monocle): only the members the add-on calls. There is no window and
// no renderer: what would be drawn is recorded as lines of text in Draw.Screen, and the host hands in
// the device states and runs each frame itself.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Monocle;

public static class Engine
{
    private static Scene scene;

    public static Scene Scene
    {
        get => scene;
        set
        {
            // Monocle's engine only stores the scene it is given and switches at the end of the
            // frame, running End and Begin then. This stub switches at once, so the getter returns
            // the new scene straight after the set.
            scene?.End();
            scene = value;
            scene?.Begin();
        }
    }

    /// <summary>
    /// This is fixed at one sixtieth of a second here, while the engine's DeltaTime follows the
    /// frame time and the time rate.
    /// </summary>
    public static float DeltaTime => 1f / 60f;
    public static float RawDeltaTime => 1f / 60f;
    public static int ViewWidth => 1920;
    public static int ViewHeight => 1080;
    public static Matrix ScreenMatrix => Matrix.Identity;
}

public class Scene
{
    public EntityList Entities { get; }
    public Tracker Tracker { get; }

    public Scene()
    {
        Entities = new EntityList(this);
        Tracker = new Tracker(this);
    }

    public virtual void Begin() { }
    public virtual void End() { }
    public virtual void Update() { }
    public virtual void Render() { }
}

public class Entity
{
    public Scene Scene { get; set; }

    public virtual void Added(Scene scene)
    {
        Scene = scene;
    }
}

public class EntityList : IEnumerable<Entity>
{
    private readonly Scene scene;
    public readonly List<Entity> entities = new List<Entity>();

    public EntityList(Scene scene)
    {
        this.scene = scene;
    }

    /// <summary>
    /// Monocle queues an added entity, skips one that is already there, and adds it and calls Added
    /// when the lists are next updated. This stub adds it and calls Added at once, with no check
    /// for duplicates.
    /// </summary>
    public void Add(Entity entity)
    {
        entities.Add(entity);
        entity.Added(scene);
    }

    public IEnumerator<Entity> GetEnumerator() => entities.GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}

public class Tracker
{
    private readonly Scene scene;

    public Tracker(Scene scene)
    {
        this.scene = scene;
    }

    public T GetEntity<T>() where T : Entity => scene.Entities.OfType<T>().FirstOrDefault();
}

public static class MInput
{
    public static readonly KeyboardData Keyboard = new KeyboardData();
    public static readonly MouseData Mouse = new MouseData();
    public static readonly GamePadData[] GamePads = { new GamePadData() };

    /// <summary>Counts the updates, so that a consumed press lasts for the rest of its frame only.</summary>
    internal static int Frame;

    /// <summary>Hands in the devices' states of the next frame.</summary>
    public static void Update(KeyboardState keyboard, MouseState mouse, GamePadState gamePad)
    {
        Frame++;
        (Keyboard.PreviousState, Keyboard.CurrentState) = (Keyboard.CurrentState, keyboard);
        (Mouse.PreviousState, Mouse.CurrentState) = (Mouse.CurrentState, mouse);
        (GamePads[0].PreviousState, GamePads[0].CurrentState) = (GamePads[0].CurrentState, gamePad);
    }

    public class KeyboardData
    {
        public KeyboardState PreviousState;
        public KeyboardState CurrentState;

        public bool Check(Keys key) => CurrentState.IsKeyDown(key);
        public bool Pressed(Keys key) => CurrentState.IsKeyDown(key) && !PreviousState.IsKeyDown(key);
    }

    public class MouseData
    {
        public MouseState PreviousState;
        public MouseState CurrentState;

        public Vector2 Position => new Vector2(CurrentState.X, CurrentState.Y);
        public int WheelDelta => CurrentState.ScrollWheelValue - PreviousState.ScrollWheelValue;
        public bool CheckLeftButton => CurrentState.LeftButton == ButtonState.Pressed;
        public bool CheckRightButton => CurrentState.RightButton == ButtonState.Pressed;
        public bool CheckMiddleButton => CurrentState.MiddleButton == ButtonState.Pressed;
        public bool PressedLeftButton => CheckLeftButton && PreviousState.LeftButton == ButtonState.Released;
        public bool PressedRightButton => CheckRightButton && PreviousState.RightButton == ButtonState.Released;
        public bool PressedMiddleButton => CheckMiddleButton && PreviousState.MiddleButton == ButtonState.Released;
    }

    public class GamePadData
    {
        public GamePadState PreviousState;
        public GamePadState CurrentState;
    }
}

public class VirtualButton
{
    private readonly Keys[] keys;
    private int consumedFrame = -1;

    public VirtualButton(params Keys[] keys)
    {
        this.keys = keys;
    }

    public bool Pressed => consumedFrame != MInput.Frame && keys.Any(MInput.Keyboard.Pressed);

    public void ConsumePress() => consumedFrame = MInput.Frame;
    public void ConsumeBuffer() => consumedFrame = MInput.Frame;
}

public class VirtualIntegerAxis
{
    private readonly Keys negative;
    private readonly Keys positive;
    public bool Inverted;

    public VirtualIntegerAxis(Keys negative, Keys positive)
    {
        this.negative = negative;
        this.positive = positive;
    }

    public static implicit operator int(VirtualIntegerAxis axis) =>
        (MInput.Keyboard.Check(axis.positive) ? 1 : 0) - (MInput.Keyboard.Check(axis.negative) ? 1 : 0);
}

public class Camera
{
    public Vector2 Position;
    public float Zoom = 1f;

    /// <summary>Maps a world point to the screen: Position lands at the centre of the view.</summary>
    public Matrix Matrix => Matrix.CreateTranslation(-Position.X, -Position.Y, 0f) * Matrix.CreateScale(Zoom)
        * Matrix.CreateTranslation(Engine.ViewWidth / 2f, Engine.ViewHeight / 2f, 0f);
}

public static class Draw
{
    /// <summary>What was drawn, one line a call: what, and where on the screen.</summary>
    public static readonly List<string> Screen = new List<string>();
    public static readonly RecordingSpriteBatch SpriteBatch = new RecordingSpriteBatch();
    public static readonly CellFont DefaultFont = new CellFont();

    public static void Rect(float x, float y, float width, float height, Color color) =>
        Record("Rect", new Vector2(x, y), new Vector2(x + width, y + height));

    public static void Line(Vector2 from, Vector2 to, Color color) => Record("Line", from, to);

    internal static void Record(string what, Vector2 from, Vector2 to)
    {
        Vector2 a = Vector2.Transform(from, SpriteBatch.Matrix);
        Vector2 b = Vector2.Transform(to, SpriteBatch.Matrix);
        Screen.Add($"{what} {a.X:0},{a.Y:0} to {b.X:0},{b.Y:0}");
    }
}

/// <summary>Keeps the matrix of the batch begun and records the strings drawn.</summary>
public class RecordingSpriteBatch
{
    public Matrix Matrix = Matrix.Identity;

    public void Begin() => Matrix = Matrix.Identity;

    public void Begin(SpriteSortMode sortMode, BlendState blendState, SamplerState samplerState,
        DepthStencilState depthStencilState, RasterizerState rasterizerState, Effect effect, Matrix matrix) =>
        Matrix = matrix;

    public void End() => Matrix = Matrix.Identity;

    public void DrawString(CellFont font, string text, Vector2 position, Color color) =>
        Draw.Record($"Text \"{text}\"", position, position + font.MeasureString(text));
}

/// <summary>A font whose characters all take one cell of the same size.</summary>
public class CellFont
{
    public const float CellWidth = 10f;
    public const float CellHeight = 20f;

    public Vector2 MeasureString(string text)
    {
        string[] lines = text.Split('\n');
        return new Vector2(lines.Max(line => line.Length) * CellWidth, lines.Length * CellHeight);
    }
}
