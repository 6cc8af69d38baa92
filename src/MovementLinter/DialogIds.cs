/*
 * Holds the dialog keys the mod uses for its menu and warning text, plus two helpers that turn a
 * game side into a side key. Every key except the five portrait tags is built at compile time from
 * the MOVEMENT_LINTER prefix with constant string interpolation, so changing the prefix changes
 * every key derived from it. The groups cover the main options, the response modes and their
 * choices (characters, sounds, colors, hazards), the labels and warnings for each lint, bulk
 * enable, disable and default actions, and the per-side, per-room override screens. Nothing here
 * holds state, and no call order is required.
 */
namespace Celeste.Mod.MovementLinter;

/// <summary>
/// The class is static and holds only constants and two pure methods. Because the fields are const,
/// their values are copied into any other assembly that references them when that assembly is
/// compiled, so such assemblies must be rebuilt to pick up a changed key.
/// </summary>
public static class DialogIds
{
    // base ID
    public const string MovementLinter = "MOVEMENT_LINTER";

    // main options
    public const string Enabled = $"{MovementLinter}_ENABLED";
    /// <summary>
    /// Shared option words used across the menus, each just the prefix plus a suffix; for example,
    /// Cancel becomes MOVEMENT_LINTER_CANCEL.
    /// </summary>
    public const string Off = $"{MovementLinter}_OFF";
    public const string Confirm = $"{MovementLinter}_CONFIRM";
    public const string Apply = $"{MovementLinter}_APPLY";
    public const string Cancel = $"{MovementLinter}_CANCEL";
    public const string Mode = $"{MovementLinter}_MODE";
    public const string None = $"{MovementLinter}_NONE";

    // mode options
    public const string LintResponse = $"{MovementLinter}_RESPONSE";
    /// <summary>
    /// These response-mode keys extend the _RESPONSE key rather than the bare prefix, so they nest
    /// one level deeper; for example, LintResponseKill is MOVEMENT_LINTER_RESPONSE_KILL and
    /// LintResponseHiccup is MOVEMENT_LINTER_RESPONSE_HICCUP.
    /// </summary>
    public const string LintResponseTooltip = $"{LintResponse}_TOOLTIP";
    public const string LintResponseDialog = $"{LintResponse}_DIALOG";
    public const string LintResponseKill = $"{LintResponse}_KILL";
    public const string LintResponseSFX = $"{LintResponse}_SFX";
    public const string LintResponseSpriteColor = $"{LintResponse}_SPRITE_COLOR";
    public const string LintResponseHairColor = $"{LintResponse}_HAIR_COLOR";
    public const string LintResponseHiccup = $"{LintResponse}_HICCUP";
    public const string LintResponseHazard = $"{LintResponse}_HAZARD";
    public const string LintResponseMemorialText = $"{LintResponse}_MEMORIAL_TEXT";

    // characters
    public const string CharacterSelect = $"{MovementLinter}_CHARACTER_SELECT";
    /// <summary>
    /// Names for the characters offered by the character select, one key per character; each has a
    /// matching portrait tag further down.
    /// </summary>
    public const string Madeline = $"{MovementLinter}_MADELINE";
    public const string Badeline = $"{MovementLinter}_BADELINE";
    public const string Granny = $"{MovementLinter}_GRANNY";
    public const string Theo = $"{MovementLinter}_THEO";
    public const string Oshiro = $"{MovementLinter}_OSHIRO";
    /// <summary>
    /// Unlike every other constant in the class, these are literal portrait tags in the game's
    /// dialog markup, not lookup keys. Each names a speaker and an expression inside braces and
    /// does not use the MOVEMENT_LINTER prefix.
    /// </summary>
    public const string MadelinePortrait = "{portrait MADELINE distracted}";
    public const string BadelinePortrait = "{portrait BADELINE freakA}";
    public const string GrannyPortrait = "{portrait GRANNY mock}";
    public const string TheoPortrait = "{portrait THEO thinking}";
    public const string OshiroPortrait = "{portrait OSHIRO worried}";

    // SFX
    public const string SFXSelect = $"{MovementLinter}_SFX_SELECT";
    /// <summary>
    /// Sound choice keys use an _SFX_ infix on the base prefix, not the response key, so SFXCaw is
    /// MOVEMENT_LINTER_SFX_CAW while the sound response mode itself is
    /// MOVEMENT_LINTER_RESPONSE_SFX. The two must not be confused.
    /// </summary>
    public const string SFXCaw = $"{MovementLinter}_SFX_CAW";
    public const string SFXBerryEscape = $"{MovementLinter}_SFX_BERRY_ESCAPE";
    public const string SFXDeath = $"{MovementLinter}_SFX_DEATH";
    public const string SFXDingDong = $"{MovementLinter}_SFX_DING_DONG";
    public const string SFXConsole = $"{MovementLinter}_SFX_CONSOLE";
    public const string SFXBirdBros = $"{MovementLinter}_SFX_BIRDBROS";
    public const string SFXBoop = $"{MovementLinter}_SFX_BOOP";
    public const string SFXFlag = $"{MovementLinter}_SFX_FLAG";
    public const string SFXFishSplode = $"{MovementLinter}_SFX_FISHSPLODE";
    public const string SFXPicoFlag = $"{MovementLinter}_SFX_PICOFLAG";
    public const string SFXSecret = $"{MovementLinter}_SFX_SECRET";
    public const string SFXSpring = $"{MovementLinter}_SFX_SPRING";
    public const string SFXKevin = $"{MovementLinter}_SFX_KEVIN";
    public const string SFXBumper = $"{MovementLinter}_SFX_BUMPER";
    public const string SFXBonk = $"{MovementLinter}_SFX_BONK";
    public const string SFXHey = $"{MovementLinter}_SFX_HEY";
    public const string SFXGitGud = $"{MovementLinter}_SFX_GIT_GUD";
    public const string SFXUhoh = $"{MovementLinter}_SFX_UHOH";
    public const string SFXAlert = $"{MovementLinter}_SFX_ALERT";
    public const string SFXOhMyGott = $"{MovementLinter}_SFX_OHMYGOTT";
    public const string SFXIncorrect = $"{MovementLinter}_SFX_INCORRECT";
    public const string SFXBoom = $"{MovementLinter}_SFX_BOOM";

    // colors
    public const string ColorSelect = $"{MovementLinter}_COLOR_SELECT";
    /// <summary>
    /// Named color choices, each a bare suffix on the prefix; for example, Red is
    /// MOVEMENT_LINTER_RED.
    /// </summary>
    public const string Red = $"{MovementLinter}_RED";
    public const string Green = $"{MovementLinter}_GREEN";
    public const string Blue = $"{MovementLinter}_BLUE";
    public const string Purple = $"{MovementLinter}_PURPLE";
    public const string Orange = $"{MovementLinter}_ORANGE";
    public const string Yellow = $"{MovementLinter}_YELLOW";
    public const string White = $"{MovementLinter}_WHITE";
    public const string Gray = $"{MovementLinter}_GRAY";
    public const string Black = $"{MovementLinter}_BLACK";
    /// <summary>
    /// A hint shown alongside the color choices, kept separate from the color names themselves.
    /// </summary>
    public const string CustomColorHint = $"{MovementLinter}_CUSTOM_COLOR_HINT";
    /// <summary>
    /// Two separate headers let the sprite-color and hair-color pickers share the same color keys
    /// above while showing different titles.
    /// </summary>
    public const string SpriteColorHeader = $"{MovementLinter}_SPRITE_COLOR_HEADER";
    public const string HairColorHeader = $"{MovementLinter}_HAIR_COLOR_HEADER";

    // hazards
    public const string HazardSelect = $"{MovementLinter}_HAZARD_SELECT";
    /// <summary>
    /// Hazard choice keys carry a _HAZARD_ infix, so Snowball is MOVEMENT_LINTER_HAZARD_SNOWBALL,
    /// distinct from the hazard response mode key MOVEMENT_LINTER_RESPONSE_HAZARD.
    /// </summary>
    public const string BadelineChaser = $"{MovementLinter}_HAZARD_BADELINE_CHASER";
    public const string AngryOshiro = $"{MovementLinter}_HAZARD_ANGRY_OSHIRO";
    public const string Snowball = $"{MovementLinter}_HAZARD_SNOWBALL";
    public const string Seeker = $"{MovementLinter}_HAZARD_SEEKER";

    // add/remove responses
    public const string AddResponse = $"{MovementLinter}_ADD_RESPONSE";
    /// <summary>
    /// Keys for adding a response to a lint and for the hint about removing one.
    /// </summary>
    public const string RemoveResponseHint = $"{MovementLinter}_REMOVE_RESPONSE_HINT";

    // lints
    // releaseJump
    public const string JumpReleaseJump = $"{MovementLinter}_JUMP_RELEASE_JUMP";
    /// <summary>
    /// Each lint below follows the same pattern: a name key, a _HINT key, a _FRAMES key for its
    /// frame setting, and warning keys split into _SINGULAR and _PLURAL variants.
    /// </summary>
    public const string JumpReleaseJumpHint = $"{MovementLinter}_JUMP_RELEASE_JUMP_HINT";
    public const string JumpReleaseJumpFrames = $"{MovementLinter}_JUMP_RELEASE_JUMP_FRAMES";
    public const string JumpReleaseJumpWarnSingular = $"{MovementLinter}_JUMP_RELEASE_JUMP_WARN_SINGULAR";
    public const string JumpReleaseJumpWarnPlural = $"{MovementLinter}_JUMP_RELEASE_JUMP_WARN_PLURAL";
    /// <summary>
    /// Auto-jump has its own singular and plural warnings under this lint, separate from the
    /// ordinary jump-release warnings above.
    /// </summary>
    public const string JumpReleaseAutoJumpWarnSingular = $"{MovementLinter}_JUMP_RELEASE_AUTOJUMP_WARN_SINGULAR";
    public const string JumpReleaseAutoJumpWarnPlural = $"{MovementLinter}_JUMP_RELEASE_AUTOJUMP_WARN_PLURAL";

    // lint dash
    public const string JumpReleaseDash = $"{MovementLinter}_JUMP_RELEASE_DASH";
    /// <summary>
    /// Keys for the jump-release check that applies to dashes.
    /// </summary>
    public const string JumpReleaseDashHint = $"{MovementLinter}_JUMP_RELEASE_DASH_HINT";
    public const string JumpReleaseDashFrames = $"{MovementLinter}_JUMP_RELEASE_DASH_FRAMES";
    public const string JumpReleaseDashWarnSingular = $"{MovementLinter}_JUMP_RELEASE_DASH_WARN_SINGULAR";
    public const string JumpReleaseDashWarnPlural = $"{MovementLinter}_JUMP_RELEASE_DASH_WARN_PLURAL";

    // lint exit
    public const string JumpReleaseExit = $"{MovementLinter}_JUMP_RELEASE_EXIT";
    /// <summary>
    /// Keys for the jump-release check that applies to exits. Besides the usual name, hint and
    /// frames keys, this lint has a direction setting.
    /// </summary>
    public const string JumpReleaseExitHint = $"{MovementLinter}_JUMP_RELEASE_EXIT_HINT";
    public const string JumpReleaseExitFrames = $"{MovementLinter}_JUMP_RELEASE_EXIT_FRAMES";
    /// <summary>
    /// The direction setting's label key, followed by its three choices: up, not down and any.
    /// </summary>
    public const string JumpReleaseExitDirection = $"{MovementLinter}_JUMP_RELEASE_EXIT_DIRECTION";
    public const string JumpReleaseExitUp = $"{MovementLinter}_JUMP_RELEASE_EXIT_UP";
    public const string JumpReleaseExitNotDown = $"{MovementLinter}_JUMP_RELEASE_EXIT_NOT_DOWM";
    public const string JumpReleaseExitAny = $"{MovementLinter}_JUMP_RELEASE_EXIT_ANY";
    public const string JumpReleaseExitWarnSingular = $"{MovementLinter}_JUMP_RELEASE_EXIT_WARN_SINGULAR";
    public const string JumpReleaseExitWarnPlural = $"{MovementLinter}_JUMP_RELEASE_EXIT_WARN_PLURAL";

    // moveAfterLand
    public const string MoveAfterLand = $"{MovementLinter}_MOVE_AFTER_LAND";
    /// <summary>
    /// Besides the usual keys, this lint has a mode setting with three choices (dash only, dash or
    /// jump, jump only) and a separate ignore-ultras option.
    /// </summary>
    public const string MoveAfterLandMode = $"{MovementLinter}_MOVE_AFTER_LAND_MODE";
    public const string MoveAfterLandDashOnly = $"{MovementLinter}_MOVE_AFTER_LAND_DASH_ONLY";
    public const string MoveAfterLandDashOrJump = $"{MovementLinter}_MOVE_AFTER_LAND_DASH_OR_JUMP";
    public const string MoveAfterLandJumpOnly = $"{MovementLinter}_MOVE_AFTER_LAND_JUMP_ONLY";
    public const string MoveAfterLandIgnoreUltras = $"{MovementLinter}_MOVE_AFTER_LAND_IGNORE_ULTRAS";
    public const string MoveAfterLandHint = $"{MovementLinter}_MOVE_AFTER_LAND_HINT";
    public const string MoveAfterLandFrames = $"{MovementLinter}_MOVE_AFTER_LAND_FRAMES";
    /// <summary>
    /// Warnings come in dash and jump forms, each with singular and plural variants, giving four
    /// keys instead of the usual two.
    /// </summary>
    public const string MoveAfterLandWarnDashSingular = $"{MovementLinter}_MOVE_AFTER_LAND_WARN_DASH_SINGULAR";
    public const string MoveAfterLandWarnDashPlural = $"{MovementLinter}_MOVE_AFTER_LAND_WARN_DASH_PLURAL";
    public const string MoveAfterLandWarnJumpSingular = $"{MovementLinter}_MOVE_AFTER_LAND_WARN_JUMP_SINGULAR";
    public const string MoveAfterLandWarnJumpPlural = $"{MovementLinter}_MOVE_AFTER_LAND_WARN_JUMP_PLURAL";

    // moveAfterGainControl
    public const string MoveAfterGainControl = $"{MovementLinter}_MOVE_AFTER_GAIN_CONTROL";
    /// <summary>
    /// Follows the same pattern as move-after-land, with dash and jump warnings that each have
    /// singular and plural variants, but with no mode or ultra option.
    /// </summary>
    public const string MoveAfterGainControlHint = $"{MovementLinter}_MOVE_AFTER_GAIN_CONTROL_HINT";
    public const string MoveAfterGainControlFrames = $"{MovementLinter}_MOVE_AFTER_GAIN_CONTROL_FRAMES";
    public const string MoveAfterGainControlWarnDashSingular = $"{MovementLinter}_MOVE_AFTER_GAIN_CONTROL_WARN_DASH_SINGULAR";
    public const string MoveAfterGainControlWarnDashPlural = $"{MovementLinter}_MOVE_AFTER_GAIN_CONTROL_WARN_DASH_PLURAL";
    public const string MoveAfterGainControlWarnJumpSingular = $"{MovementLinter}_MOVE_AFTER_GAIN_CONTROL_WARN_JUMP_SINGULAR";
    public const string MoveAfterGainControlWarnJumpPlural = $"{MovementLinter}_MOVE_AFTER_GAIN_CONTROL_WARN_JUMP_PLURAL";

    // dashAfterUpEntry
    public const string DashAfterUpEntry = $"{MovementLinter}_DASH_AFTER_UP_ENTRY";
    /// <summary>
    /// The standard name, hint, frames and singular/plural warning set.
    /// </summary>
    public const string DashAfterUpEntryHint = $"{MovementLinter}_DASH_AFTER_UP_ENTRY_HINT";
    public const string DashAfterUpEntryFrames = $"{MovementLinter}_DASH_AFTER_UP_ENTRY_FRAMES";
    public const string DashAfterUpEntryWarnSingular = $"{MovementLinter}_DASH_AFTER_UP_ENTRY_WARN_SINGULAR";
    public const string DashAfterUpEntryWarnPlural = $"{MovementLinter}_DASH_AFTER_UP_ENTRY_WARN_PLURAL";

    // fastBubble
    public const string FastBubble = $"{MovementLinter}_FAST_BUBBLE";
    /// <summary>
    /// The standard five-key set for the fast-bubble lint.
    /// </summary>
    public const string FastBubbleHint = $"{MovementLinter}_FAST_BUBBLE_HINT";
    public const string FastBubbleFrames = $"{MovementLinter}_FAST_BUBBLE_FRAMES";
    public const string FastBubbleWarnSingular = $"{MovementLinter}_FAST_BUBBLE_WARN_SINGULAR";
    public const string FastBubbleWarnPlural = $"{MovementLinter}_FAST_BUBBLE_WARN_PLURAL";

    // releaseWBeforeExit
    public const string ReleaseWBeforeExit = $"{MovementLinter}_RELEASE_W_BEFORE_EXIT";
    /// <summary>
    /// The standard five-key set; the _W_ segment appears in every key of this group.
    /// </summary>
    public const string ReleaseWBeforeExitHint = $"{MovementLinter}_RELEASE_W_BEFORE_EXIT_HINT";
    public const string ReleaseWBeforeExitFrames = $"{MovementLinter}_RELEASE_W_BEFORE_EXIT_FRAMES";
    public const string ReleaseWBeforeExitWarnSingular = $"{MovementLinter}_RELEASE_W_BEFORE_EXIT_WARN_SINGULAR";
    public const string ReleaseWBeforeExitWarnPlural = $"{MovementLinter}_RELEASE_W_BEFORE_EXIT_WARN_PLURAL";

    // releaseWBeforeDash
    public const string ReleaseWBeforeDash = $"{MovementLinter}_RELEASE_W_BEFORE_DASH";
    /// <summary>
    /// The standard five-key set, paired with the release-before-exit group above.
    /// </summary>
    public const string ReleaseWBeforeDashHint = $"{MovementLinter}_RELEASE_W_BEFORE_DASH_HINT";
    public const string ReleaseWBeforeDashFrames = $"{MovementLinter}_RELEASE_W_BEFORE_DASH_FRAMES";
    public const string ReleaseWBeforeDashWarnSingular = $"{MovementLinter}_RELEASE_W_BEFORE_DASH_WARN_SINGULAR";
    public const string ReleaseWBeforeDashWarnPlural = $"{MovementLinter}_RELEASE_W_BEFORE_DASH_WARN_PLURAL";

    // fastfallGlitchBeforeDash
    public const string FastfallGlitchBeforeDash = $"{MovementLinter}_FASTFALL_GLITCH_BEFORE_DASH";
    /// <summary>
    /// The standard five-key set for the fastfall-glitch check.
    /// </summary>
    public const string FastfallGlitchBeforeDashHint = $"{MovementLinter}_FASTFALL_GLITCH_BEFORE_DASH_HINT";
    public const string FastfallGlitchBeforeDashFrames = $"{MovementLinter}_FASTFALL_GLITCH_BEFORE_DASH_FRAMES";
    public const string FastfallGlitchBeforeDashWarnSingular = $"{MovementLinter}_FASTFALL_GLITCH_BEFORE_DASH_WARN_SINGULAR";
    public const string FastfallGlitchBeforeDashWarnPlural = $"{MovementLinter}_FASTFALL_GLITCH_BEFORE_DASH_WARN_PLURAL";

    // turnBeforeWallkick
    public const string TurnBeforeWallkick = $"{MovementLinter}_TURN_BEFORE_WALLKICK";
    /// <summary>
    /// The standard five-key set for the turn-before-wallkick check.
    /// </summary>
    public const string TurnBeforeWallkickHint = $"{MovementLinter}_TURN_BEFORE_WALLKICK_HINT";
    public const string TurnBeforeWallkickFrames = $"{MovementLinter}_TURN_BEFORE_WALLKICK_FRAMES";
    public const string TurnBeforeWallkickWarnSingular = $"{MovementLinter}_TURN_BEFORE_WALLKICK_WARN_SINGULAR";
    public const string TurnBeforeWallkickWarnPlural = $"{MovementLinter}_TURN_BEFORE_WALLKICK_WARN_PLURAL";

    // shortWallboost
    public const string ShortWallboost = $"{MovementLinter}_SHORT_WALLBOOST";
    /// <summary>
    /// The standard five-key set for the short-wallboost check.
    /// </summary>
    public const string ShortWallboostHint = $"{MovementLinter}_SHORT_WALLBOOST_HINT";
    public const string ShortWallboostFrames = $"{MovementLinter}_SHORT_WALLBOOST_FRAMES";
    public const string ShortWallboostWarnSingular = $"{MovementLinter}_SHORT_WALLBOOST_WARN_SINGULAR";
    public const string ShortWallboostWarnPlural = $"{MovementLinter}_SHORT_WALLBOOST_WARN_PLURAL";

    // bufferedUltra
    public const string BufferedUltra = $"{MovementLinter}_BUFFERED_ULTRA";
    /// <summary>
    /// This lint has no frames key. Its setting instead chooses between the two options that
    /// follow, only when it mattered or always.
    /// </summary>
    public const string BufferedUltraHint = $"{MovementLinter}_BUFFERED_ULTRA_HINT";
    public const string BufferedUltraOnlyWhenMattered = $"{MovementLinter}_BUFFERED_ULTRA_ONLY_WHEN_MATTERED";
    public const string BufferedUltraAlways = $"{MovementLinter}_BUFFERED_ULTRA_ALWAYS";
    /// <summary>
    /// The field name has no number suffix, but its value ends in _WARN_SINGULAR. No plural key is
    /// defined for this lint.
    /// </summary>
    public const string BufferedUltraWarn = $"{MovementLinter}_BUFFERED_ULTRA_WARN_SINGULAR";

    // enabling/disabling lint responses
    public const string EnableDisableAllButton = $"{MovementLinter}_ENABLE_DISABLE_ALL_BUTTON";
    /// <summary>
    /// Keys for the bulk enable and disable screen: a button, a header, a hint and a selector
    /// label, then three choices.
    /// </summary>
    public const string EnableDisableAllHeader = $"{MovementLinter}_ENABLE_DISABLE_ALL_HEADER";
    public const string EnableDisableAllHint = $"{MovementLinter}_ENABLE_DISABLE_ALL_HINT";
    public const string EnableDisableAllSelect = $"{MovementLinter}_ENABLE_DISABLE_ALL_SELECT";
    public const string DisableAll = $"{MovementLinter}_DISABLE_ALL";
    /// <summary>
    /// Recommended and max are two enable-all choices, and each has its own hint key, defined just
    /// below.
    /// </summary>
    public const string EnableAllRecommended = $"{MovementLinter}_ENABLE_ALL_RECOMMENDED";
    public const string EnableAllMax = $"{MovementLinter}_ENABLE_ALL_MAX";
    public const string EnableAllRecommendedHint = $"{MovementLinter}_ENABLE_ALL_RECOMMENDED_HINT";
    public const string EnableAllMaxHint = $"{MovementLinter}_ENABLE_ALL_MAX_HINT";

    /// <summary>
    /// Keys for setting default responses, as a button, header and hint trio.
    /// </summary>
    public const string SetDefaultResponsesButton = $"{MovementLinter}_SET_DEFAULT_RESPONSES_BUTTON";
    public const string SetDefaultResponsesHeader = $"{MovementLinter}_SET_DEFAULT_RESPONSES_HEADER";
    public const string SetDefaultResponsesHint = $"{MovementLinter}_SET_DEFAULT_RESPONSES_HINT";

    /// <summary>
    /// Keys for resetting to defaults, using the same button, header and hint trio shape.
    /// </summary>
    public const string ResetToDefaultsButton = $"{MovementLinter}_RESET_TO_DEFAULTS_BUTTON";
    public const string ResetToDefaultsHeader = $"{MovementLinter}_RESET_TO_DEFAULTS_HEADER";
    public const string ResetToDefaultsHint = $"{MovementLinter}_RESET_TO_DEFAULTS_HINT";

    /// <summary>
    /// Labels for the level set, chapter and side, followed by short and full side names for each
    /// of the A, B and C sides. The two helpers below choose between these keys.
    /// </summary>
    public const string LevelSet = $"{MovementLinter}_LEVEL_SET";
    public const string Chapter = $"{MovementLinter}_CHAPTER";
    public const string Side = $"{MovementLinter}_SIDE";
    public const string SideAShort = $"{MovementLinter}_SIDE_A_SHORT";
    public const string SideBShort = $"{MovementLinter}_SIDE_B_SHORT";
    public const string SideCShort = $"{MovementLinter}_SIDE_C_SHORT";
    public const string ASideFull = $"{MovementLinter}_A_SIDE_FULL";
    public const string BSideFull = $"{MovementLinter}_B_SIDE_FULL";
    public const string CSideFull = $"{MovementLinter}_C_SIDE_FULL";
    public const string ChapterWithSideFormat = $"{MovementLinter}_CHAPTER_WITH_SIDE_FORMAT"; // {0} == chapter, {1} == side (full ID)

    /// <summary>
    /// Maps a side to its short key; for example, AreaMode.BSide gives
    /// MOVEMENT_LINTER_SIDE_B_SHORT. The Normal mode counts as the A side. Any other value, such as
    /// an integer cast to AreaMode, falls to the discard arm and returns an empty string rather
    /// than a key. The result is a key, not display text.
    /// </summary>
    public static string ShortIdForSide(AreaMode side) => side switch
    {
        AreaMode.Normal => SideAShort,
        AreaMode.BSide => SideBShort,
        AreaMode.CSide => SideCShort,
        _ => ""
    };

    /// <summary>
    /// Same mapping as ShortIdForSide but returning the full key; for example, AreaMode.CSide gives
    /// MOVEMENT_LINTER_C_SIDE_FULL, and unmatched values give an empty string. Use this one
    /// wherever a placeholder note asks for "side (full ID)".
    /// </summary>
    public static string FullIdForSide(AreaMode side) => side switch
    {
        AreaMode.Normal => ASideFull,
        AreaMode.BSide => BSideFull,
        AreaMode.CSide => CSideFull,
        _ => ""
    };

    // per-side, per-room overrides
    public const string OverridesButton = $"{MovementLinter}_OVERRIDES_BUTTON";
    /// <summary>
    /// Keys for the override screens, covering adding an override for the current room or a chosen
    /// room, and listing existing overrides.
    /// </summary>
    public const string OverridesHeader = $"{MovementLinter}_OVERRIDES_HEADER";
    public const string AddOverrideSubheader = $"{MovementLinter}_ADD_OVERRIDE_SUBHEADER";
    public const string CurrentRoomButton = $"{MovementLinter}_CURRENT_ROOM_BUTTON";
    /// <summary>
    /// These override strings take the side's short key, from ShortIdForSide, rather than the full
    /// one.
    /// </summary>
    public const string CurrentRoomHint = $"{MovementLinter}_CURRENT_ROOM_HINT"; // {0} == chapter ID, {1} == side short ID, {2} == room name
    public const string ChooseRoom = $"{MovementLinter}_CHOOSE_ROOM"; // {0} == chapter ID, {1} = side short ID
    public const string OverridesListSubheader = $"{MovementLinter}_OVERRIDES_LIST_SUBHEADER";
    /// <summary>
    /// Active and inactive entries share one placeholder layout, so the same three arguments can
    /// fill either key.
    /// </summary>
    public const string OverrideActive = $"{MovementLinter}_OVERRIDE_ACTIVE"; // {0} == chapter ID, {1} == side short ID, {2} = room name
    public const string OverrideInactive = $"{MovementLinter}_OVERRIDE_INACTIVE"; // {0} == chapter ID, {1} == side short ID, {2} = room name

    /// <summary>
    /// Button and header for clearing every override at once.
    /// </summary>
    public const string OverridesClearAllButton = $"{MovementLinter}_OVERRIDES_CLEAR_ALL_BUTTON";
    public const string OverridesClearAllHeader = $"{MovementLinter}_OVERRIDES_CLEAR_ALL_HEADER";

    public const string DeleteOverridesButton = $"{MovementLinter}_DELETE_OVERRIDES_BUTTON";
    /// <summary>
    /// Two hint variants depend on whether a level set is involved.
    /// </summary>
    public const string DeleteOverridesHintNoLevelSet = $"{MovementLinter}_DELETE_OVERRIDES_HINT_NO_LEVEL_SET";
    public const string DeleteOverridesHintWithLevelSet = $"{MovementLinter}_DELETE_OVERRIDES_HINT_WITH_LEVEL_SET";
    public const string DeleteOverridesHeader = $"{MovementLinter}_DELETE_OVERRIDES_HEADER";
    public const string DeleteLevelSetPrompt = $"{MovementLinter}_DELETE_LEVEL_SET_PROMPT";
    /// <summary>
    /// The room name's placeholder index depends on the variant: DeleteRoomPromptNoSide puts it at
    /// {1}, while DeleteRoomPromptWithSide moves it to {2} because the side takes {1}. Arguments
    /// must be ordered to match whichever key is chosen.
    /// </summary>
    public const string DeleteChapterPromptNoSide = $"{MovementLinter}_DELETE_CHAPTER_PROMPT_NO_SIDE"; // {0} == chapter
    public const string DeleteChapterPromptWithSide = $"{MovementLinter}_DELETE_CHAPTER_PROMPT_WITH_SIDE"; // {0} == chapter, {1} == side (full ID)
    public const string DeleteRoomPromptNoSide = $"{MovementLinter}_DELETE_ROOM_PROMPT_NO_SIDE"; // {0} == chapter, {1} == room name
    public const string DeleteRoomPromptWithSide = $"{MovementLinter}_DELETE_ROOM_PROMPT_WITH_SIDE"; // {0} == chapter, {1} == side (full ID), {2} = room name
}
