/*
 * Shows the game's map-editor view of an area as a room picker: a room chosen by click, confirm or
 * a typed exact name is passed to a callback, and the previous scene is then restored. EnterMap
 * swaps this object in as the active scene, and Update splits each frame between map navigation
 * and a text-entry mode that F1 or slash toggles. The text input handler is hooked in the
 * constructor and unhooked in ReturnToPrevScene, which both Cancel and Accept go through. When the
 * previous scene is a Level, its entities and two player fields are set aside on entry and put
 * back on exit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Celeste;
using Celeste.Editor;
using Monocle;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Celeste.Mod.MenuTools;

public class RoomChooserMap : MapEditor
{
    /// <summary>
    /// Shown in the corner while the session has a respawn point; it adds the F2 line that the
    /// other text leaves out.
    /// </summary>
    private const string loadedLevelManualText =
        "Left or Right Click: Select room\n" +
        "Confirm:             Select room\n" +
        "Cancel or ESC:       Cancel selection\n" +
        "F1 or /:             Type room name (nerd)\n" +
        "F2:                  Center on current respawn point";

    private const string otherLevelManualText =
        "Left or Right Click: Select room\n" +
        "Confirm:             Select room\n" +
        "Cancel or ESC:       Cancel selection\n" +
        "F1 or /:             Type room name (nerd)";

    private readonly Scene prevScene;
    private readonly Action<string> onAccept;
    private readonly string manualText;
    /// <summary>
    /// Snapshot of the level's entity list taken on entry, re-added to the level on exit.
    /// </summary>
    private readonly List<Entity> backupLevelEntities;
    private readonly HashSet<Trigger> backupPlayerTriggersInside;
    private readonly List<Entity> backupPlayerTemp;

    private const float cursorBlinkPeriod = 1f;
    /// <summary>
    /// Room whose name exactly matches the typed text; null when nothing matches.
    /// </summary>
    private LevelTemplate typedRoom;
    private bool nameEntryOpen = false;
    private string nameEntryText = "";
    private int cursorIndex = 0;
    private bool cursorBlink = true;
    private float cursorBlinkTimer = 0f;

    /// <summary>
    /// Picks the help text, subscribes to text input, and, if the previous scene is a Level, copies
    /// its entities and moves the player's triggersInside and temp into backups, nulling them on
    /// the player until exit.
    /// </summary>
    private RoomChooserMap(Scene prevScene, AreaKey area, Action<string> onAccept, bool reloadMapData) : base(area, reloadMapData)
    {
        this.prevScene = prevScene;
        this.onAccept = onAccept;
        manualText = (CurrentSession != null && CurrentSession.RespawnPoint != null)
            ? loadedLevelManualText
            : otherLevelManualText;
        TextInput.OnInput += HandleTextInput;

        if (prevScene is Level level)
        {
            backupLevelEntities = level.Entities.ToList();
            Player player = level.Tracker.GetEntity<Player>();
            if (player != null)
            {
                backupPlayerTriggersInside = player.triggersInside;
                backupPlayerTemp = player.temp;
                player.triggersInside = null;
                player.temp = null;
            }
        }
    }

    /// <summary>
    /// Whatever scene is active at the call becomes the scene to return to.
    /// </summary>
    public static void EnterMap(AreaKey area, Action<string> onAccept, bool reloadMapData = true)
    {
        Engine.Scene = new RoomChooserMap(Engine.Scene, area, onAccept, reloadMapData);
    }

    /// <summary>
    /// Single exit path: unsubscribes text input, gives an overworld without snow a new snow layer,
    /// restores the level's entities, points each back at the level and returns the player's level
    /// reference and backed-up fields before switching scenes.
    /// </summary>
    private void ReturnToPrevScene()
    {
        TextInput.OnInput -= HandleTextInput;

        if (prevScene is Overworld { Snow: null } overworld)
        {
            overworld.Snow = new HiresSnow(0.45f);
        }

        if (prevScene is Level level)
        {
            level.Entities.entities.AddRange(backupLevelEntities);
            foreach (Entity item in backupLevelEntities)
            {
                item.Scene = level;
            }

            Player player = level.Tracker.GetEntity<Player>();
            if (player != null)
            {
                player.level = level;
                player.triggersInside = backupPlayerTriggersInside;
                player.temp = backupPlayerTemp;
            }
        }

        Engine.Scene = prevScene;
    }

    private void Cancel()
    {
        ReturnToPrevScene();
    }

    /// <summary>
    /// The callback runs before the scene switch, and a null callback is allowed, which just closes
    /// the picker.
    /// </summary>
    private void Accept(string roomName)
    {
        onAccept?.Invoke(roomName);
        ReturnToPrevScene();
    }

    public override void Update()
    {
        // Counts down the delay between stick zoom steps, never going below zero.
        zoomWaitFrames = Math.Max(zoomWaitFrames - 1, 0);
        LevelTemplate hoveredLevel = base.TestCheck(mousePosition);

        if (nameEntryOpen)
        {
            HandleNameEntryKeyboardControls();
            cursorBlinkTimer += Engine.RawDeltaTime;
            // With a one-second period the cursor flips every half second; subtracting rather than
            // resetting keeps leftover time, and raw delta time keeps it ticking whatever the
            // game's time rate.
            if (cursorBlinkTimer >= cursorBlinkPeriod / 2)
            {
                cursorBlinkTimer -= cursorBlinkPeriod / 2;
                cursorBlink = !cursorBlink;
            }
        }
        else
        {
            // Mouse input is handled in both modes; only keyboard handling depends on whether the
            // name box is open.
            HandleMapKeyboardControls(hoveredLevel);
        }

        HandleMouseInputs(hoveredLevel);
    }

    private void HandleMapKeyboardControls(LevelTemplate hoveredLevel)
    {
        if (MInput.Keyboard.Pressed(Keys.F1) || MInput.Keyboard.Pressed(Keys.OemQuestion))
        {
            nameEntryOpen = true;
        }
        else
        {
            // Both cancel inputs are consumed so the same press is not seen again after the
            // previous scene comes back.
            if (Input.ESC.Pressed || Input.MenuCancel.Pressed)
            {
                Input.ESC.ConsumePress();
                Input.MenuCancel.ConsumePress();
                Audio.Play("event:/ui/main/button_back");
                Cancel();
            }

            if (Input.MenuConfirm.Pressed)
            {
                Input.MenuConfirm.ConsumePress();
                // Unvisited rooms cannot be chosen by any input.
                if (hoveredLevel != null && hoveredLevel.Type != LevelTemplateType.Unvisited)
                {
                    Audio.Play("event:/ui/main/button_select");
                    Accept(hoveredLevel.Name);
                }
            }

            if (Camera != null)
            {
                Vector2 cameraMoveVector = new Vector2(Input.MoveX * (Input.MoveX.Inverted ? -1 : 1),
                    Input.MoveY * (Input.MoveY.Inverted ? -1 : 1)) * 300f * Engine.DeltaTime;
                // Below zoom 6 the speed grows as zoom falls: at zoom 2 the base 300 units per
                // second is scaled by 1.3^4, about 2.86.
                if (Camera.Zoom < 6f)
                {
                    Camera.Position += cameraMoveVector * (float)Math.Pow(1.3, 6f - Camera.Zoom);
                }
                else
                {
                    Camera.Position += cameraMoveVector;
                }
            }

            if (MInput.Keyboard.Pressed(Keys.F2))
            {
                CenterViewOnCurrentRespawn();
            }

            // Ctrl+Space resets the view to zoom 6 at the map origin.
            if (MInput.Keyboard.Pressed(Keys.Space) && MInput.Keyboard.Check(Keys.LeftControl))
            {
                Camera.Zoom = 6f;
                Camera.Position = Vector2.Zero;
            }
        }
    }

    private void HandleNameEntryKeyboardControls()
    {
        // Closing the box clears the typed text and cursor; the ESC buffer is consumed so the key
        // does not also cancel the picker.
        if (MInput.Keyboard.Pressed(Keys.F1) || MInput.Keyboard.Pressed(Keys.OemQuestion) || Input.ESC.Pressed)
        {
            nameEntryText = "";
            cursorIndex = 0;
            nameEntryOpen = false;
            Input.ESC.ConsumeBuffer();
        }
        else
        {
            if (MInput.Keyboard.Pressed(Keys.Enter))
            {
                // Enter accepts only an exact, case-sensitive name match of a visited room;
                // anything else plays the invalid sound and leaves the box open.
                LevelTemplate level = levels.Find((LevelTemplate level) => level.Name == nameEntryText);

                if (level != null && level.Type != LevelTemplateType.Unvisited)
                {
                    Audio.Play("event:/ui/main/button_select");
                    Accept(nameEntryText);
                }
                else
                {
                    Audio.Play("event:/ui/main/button_invalid");
                }
            }

            if (MInput.Keyboard.Pressed(Keys.Back))
            {
                if (MInput.Keyboard.Check(Keys.LeftControl) || MInput.Keyboard.Check(Keys.RightControl))
                {
                    // ctrl+backspace should delete the rest of the string, per bash/zsh/etc. conventions
                    nameEntryText = nameEntryText.Substring(cursorIndex);
                    cursorIndex = 0;
                }
                else if (cursorIndex > 0)
                {
                    // Plain Backspace removes the character just left of the cursor: "abc" with
                    // the cursor at 2 becomes "ac" with the cursor at 1.
                    nameEntryText = nameEntryText.Substring(0, cursorIndex - 1) + nameEntryText.Substring(cursorIndex);
                    cursorIndex--;
                }

                UpdateTypedRoom();
            }
            if (MInput.Keyboard.Pressed(Keys.Delete))
            {
                if (MInput.Keyboard.Check(Keys.LeftControl) || MInput.Keyboard.Check(Keys.RightControl))
                {
                    // Ctrl+Delete cuts the text at the cursor and leaves the cursor where it is.
                    nameEntryText = nameEntryText.Substring(0, cursorIndex);
                }
                else if (cursorIndex < nameEntryText.Length)
                {
                    nameEntryText = nameEntryText.Substring(0, cursorIndex) + nameEntryText.Substring(cursorIndex + 1);
                }

                UpdateTypedRoom();
            }
            if (MInput.Keyboard.Pressed(Keys.Left))
            {
                cursorIndex = Math.Max(cursorIndex - 1, 0);
            }
            if (MInput.Keyboard.Pressed(Keys.Right))
            {
                cursorIndex = Math.Min(cursorIndex + 1, nameEntryText.Length);
            }
            // Up and Down act as Home and End, since the box holds a single line.
            if (MInput.Keyboard.Pressed(Keys.Home) || MInput.Keyboard.Pressed(Keys.Up))
            {
                cursorIndex = 0;
            }
            if (MInput.Keyboard.Pressed(Keys.End) || MInput.Keyboard.Pressed(Keys.Down))
            {
                cursorIndex = nameEntryText.Length;
            }
        }
    }

    private void HandleTextInput(char c)
    {
        if (!nameEntryOpen)
        {
            return;
        }

        // Printable characters are inserted at the cursor; control characters add nothing, but the
        // match is still recomputed.
        if (!char.IsControl(c))
        {
            nameEntryText = nameEntryText.Substring(0, cursorIndex) + c + nameEntryText.Substring(cursorIndex);
            cursorIndex++;
        }

        UpdateTypedRoom();
    }

    /// <summary>
    /// Called after every text change; a visited match moves the camera to the room's centre, e.g.
    /// X 100, Width 320 gives 260.
    /// </summary>
    private void UpdateTypedRoom()
    {
        typedRoom = levels.Find((LevelTemplate level) => level.Name == nameEntryText);

        if (typedRoom != null && typedRoom.Type != LevelTemplateType.Unvisited)
        {
            Camera.Position = new Vector2(typedRoom.X + typedRoom.Width / 2f, typedRoom.Y + typedRoom.Height / 2f);
        }
    }

    private void HandleMouseInputs(LevelTemplate hoveredLevel)
    {
        GamePadState gamepadState = MInput.GamePads[Input.Gamepad].CurrentState;
        // Right-stick X takes precedence over Y; each step changes zoom by one and then waits
        // ZoomIntervalFrames before the next.
        if (zoomWaitFrames <= 0 && Camera != null)
        {
            float? cameraZoom = null;
            if (Math.Abs(gamepadState.ThumbSticks.Right.X) >= 0.5f)
            {
                cameraZoom = Camera.Zoom + Math.Sign(gamepadState.ThumbSticks.Right.X);
            }
            else if (Math.Abs(gamepadState.ThumbSticks.Right.Y) >= 0.5f)
            {
                cameraZoom = Camera.Zoom + Math.Sign(gamepadState.ThumbSticks.Right.Y);
            }

            // A null result compares false, so no zoom happens when the stick is idle, and stick
            // zoom never goes below 1.
            if (cameraZoom >= 1)
            {
                Camera.Zoom = cameraZoom.Value;
                zoomWaitFrames = ZoomIntervalFrames;
            }
        }

        int mouseWheelZoomAmount = Math.Sign(MInput.Mouse.WheelDelta);
        // At zoom 1 and above the wheel steps by whole units; below it, and when scrolling down
        // from exactly 1, it steps by 0.25, so 1 goes to 0.75 and 0.75 back up to 1.
        if ((mouseWheelZoomAmount > 0 && Camera.Zoom >= 1f) || Camera.Zoom > 1f)
        {
            Camera.Zoom += mouseWheelZoomAmount;
        }
        else
        {
            Camera.Zoom += mouseWheelZoomAmount * 0.25f;
        }

        Camera.Zoom = Math.Max(0.25f, Math.Min(24f, Camera.Zoom));
        UpdateMouse();
        // The hover highlight is rebuilt every frame and filled only while idle and Space is not
        // held.
        hovered.Clear();
        if (mouseMode == MouseModes.Idle)
        {
            if (MInput.Mouse.PressedLeftButton || MInput.Mouse.PressedRightButton)
            {
                // Holding Space turns a left or right click into a pan instead of a selection.
                if (MInput.Keyboard.Check(Keys.Space))
                {
                    mouseMode = MouseModes.Panning;
                }
                else if (hoveredLevel != null && hoveredLevel.Type != LevelTemplateType.Unvisited)
                {
                    Audio.Play("event:/ui/main/button_select");
                    Accept(hoveredLevel.Name);
                }
            }
            else if (MInput.Mouse.PressedMiddleButton)
            {
                mouseMode = MouseModes.Panning;
            }
            else if (!MInput.Keyboard.Check(Keys.Space) && hoveredLevel != null)
            {
                hovered.Add(hoveredLevel);
            }
        }
        else if (mouseMode == MouseModes.Panning)
        {
            // The mouse movement since last frame is divided by zoom to turn screen pixels into
            // map units, and negated so the map follows the drag.
            Camera.Position += new Vector2((lastMouseScreenPosition.X - MInput.Mouse.Position.X) / Camera.Zoom,
                (lastMouseScreenPosition.Y - MInput.Mouse.Position.Y) / Camera.Zoom);
            // Panning lasts until all three buttons are released.
            if (!MInput.Mouse.CheckLeftButton && !MInput.Mouse.CheckRightButton && !MInput.Mouse.CheckMiddleButton)
            {
                mouseMode = MouseModes.Idle;
            }
        }

        // Stored every frame so the next pan delta is measured from this position.
        lastMouseScreenPosition = MInput.Mouse.Position;
    }

    public override void Render()
    {
        // Draw order puts the help panel, current-room highlight, typed-room highlight and text
        // box over the base map.
        base.orig_Render();
        RenderManualText();
        base.RenderHighlightCurrentRoom();
        RenderHighlightTypedRoom();
        RenderRoomNameTextBox();
    }

    private void RenderManualText()
    {
        Draw.SpriteBatch.Begin();
        Vector2 stringSize = Draw.DefaultFont.MeasureString(manualText);

        // The backing rectangle has a 10-pixel margin around the text and sits 10 pixels from the
        // bottom-right corner.
        Draw.Rect(Engine.ViewWidth - stringSize.X - 20f, Engine.ViewHeight - stringSize.Y - 20f,
            stringSize.X + 20f, stringSize.Y + 20f, Color.Black * 0.8f);
        Draw.SpriteBatch.DrawString(Draw.DefaultFont, manualText, new Vector2(
            Engine.ViewWidth - stringSize.X - 10f,
            Engine.ViewHeight - stringSize.Y - 10f
        ), Color.White);
        Draw.SpriteBatch.End();
    }

    private void RenderHighlightTypedRoom()
    {
        if (nameEntryOpen && typedRoom != null && typedRoom.Type != LevelTemplateType.Unvisited)
        {
            // Uses the camera matrix times the screen matrix so the highlight lines up with the
            // map.
            Draw.SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.PointClamp,
                DepthStencilState.None, RasterizerState.CullNone, null, Camera.Matrix * Engine.ScreenMatrix);
            typedRoom.RenderHighlight(Camera, showRespawn: false, drawCountText: true);
            Draw.SpriteBatch.End();
        }
    }

    private void RenderRoomNameTextBox()
    {
        if (!nameEntryOpen)
        {
            return;
        }

        Draw.SpriteBatch.Begin();
        // The box runs from x 10 to 10 pixels short of the help panel's left edge, so the two
        // never overlap.
        Draw.Rect(10f, Engine.ViewHeight - 50f,
            Engine.ViewWidth - 40f - Draw.DefaultFont.MeasureString(manualText).X, 40f, Color.Black * 0.8f);

        Vector2 origin = new Vector2(20f, Engine.ViewHeight - 42f);
        Draw.SpriteBatch.DrawString(Draw.DefaultFont, "/" + nameEntryText,
            origin, Color.White);
        if (cursorBlink)
        {
            // kinda hacky, but whatever
            Vector2 stringSize = Draw.DefaultFont.MeasureString("/" + nameEntryText.Substring(0, cursorIndex));
            stringSize.X += 1;
            Draw.Line(origin + new Vector2(stringSize.X, 0), origin + stringSize, Color.White);
        }

        Draw.SpriteBatch.End();
    }
}
