/*
 * Holds Animator parameter and state names next to their integer ids, which Animator.StringToHash
 * computes once when the class is first touched. Callers can then set parameters or compare states
 * by int instead of hashing a string every frame. The first group exposes both the name and the
 * hash. The OpenBox group keeps its names private and exposes only the hashes.
 */
using UnityEngine;

public static class AnimConstants
{
    /// <summary>
    /// Each name must match the Animator Controller's parameter or state name exactly, case
    /// included. A mismatch hashes to an id the Animator does not know.
    /// </summary>
    public const string S_MOVE_SPEED            = "MoveSpeed";
    public const string S_GROUNDED              = "Jump";
    public const string S_JUMP                  = "Jump";
    public const string S_SLIDE                 = "Slide";
    public const string S_FLY                   = "Fly";
    public const string S_GRAVITY               = "GravityMag";
    public const string S_DEAD                  = "IsDead";
    public const string S_SUDDEN_STOP           = "SuddenlyStop";
    public const string S_MOVING                = "Moving";
    public const string S_DANCE                 = "IsDance";
    public const string S_HILL_ANGLE            = "HillAngle";
    public const string S_ON_FOOT               = "OnFoot";
    public const string S_IS_USE_FLY_CRAFT      = "IsUseFlyCraft";
    public const string S_RECALL                = "Recall";
    public const string S_FLY_CRAFT_DOWN        = "IsUseFlyCraftDown";
    public const string S_FLY_CRAFT_UP          = "IsUseFlyCraftUp";
    public const string S_DISAPEAR              = "Disapear";
    public const string S_STATE_FLY_DOWN        = "FlyCraftDown";
    public const string S_STATE_FLY_UP          = "FlyCraftUp";
    public const string S_STATE_DANCE           = "DanceIn";
    public const string S_STATE_PREVIEW_FLY_CRAFT     = "PreviewFlyCraft";
    public const string S_SHOW_UP_HERO_OPEN_BOX       = "ShowUp";
    public const string S_PREVIEW_BACKBLING           = "PreviewBackbling";
    public const string S_IS_FACE_UP_HILL             = "FaceUpHill";
    public const string S_MOVE_DIR_MAG                = "MoveDirMag";

    /// <summary>
    /// These hashes read only const strings, which have no initialization order, so the order of
    /// the lines below is free.
    /// </summary>
    public static int I_MOVE_SPEED = Animator.StringToHash(S_MOVE_SPEED);
    public static int I_GROUNDED = Animator.StringToHash(S_GROUNDED);
    public static int I_JUMP = Animator.StringToHash(S_JUMP);
    public static int I_SLIDE = Animator.StringToHash(S_SLIDE);
    public static int I_Fly= Animator.StringToHash(S_FLY);
    public static int I_GRAVITY = Animator.StringToHash(S_GRAVITY);
    public static int I_DEAD = Animator.StringToHash(S_DEAD);
    public static int I_SUDDEN_STOP = Animator.StringToHash(S_SUDDEN_STOP);
    public static int I_MOVING = Animator.StringToHash(S_MOVING);
    public static int I_DANCE = Animator.StringToHash(S_DANCE);
    public static int I_HILL_ANGLE = Animator.StringToHash(S_HILL_ANGLE);
    public static int I_ON_FOOT = Animator.StringToHash(S_ON_FOOT);
    public static int I_IS_USE_FLY_CRAFT = Animator.StringToHash(S_IS_USE_FLY_CRAFT);
    public static int I_RECALL = Animator.StringToHash(S_RECALL);
    public static int I_FLY_CRAFT_DOWN = Animator.StringToHash(S_FLY_CRAFT_DOWN);
    public static int I_FLY_CRAFT_UP = Animator.StringToHash(S_FLY_CRAFT_UP);
    public static int I_DISAPPEAR = Animator.StringToHash(S_DISAPEAR);
    public static int I_PREVIEW_FLY_CRAFT = Animator.StringToHash(S_STATE_PREVIEW_FLY_CRAFT);
    public static int I_PREVIEW_BACK_BLING = Animator.StringToHash(S_PREVIEW_BACKBLING);
    public static int I_IS_FACE_UP_HILL = Animator.StringToHash(S_IS_FACE_UP_HILL);
    
    /// <summary>
    /// This name includes the layer and state machine path, so its hash matches a state's full-path
    /// hash rather than its short name.
    /// </summary>
    public const string S_STATE_CRAWLING = "Base Layer.CharacterMovement.CrawlUpHill";
    public static int I_STATE_CRAWLING = Animator.StringToHash(S_STATE_CRAWLING);
    public static int I_MOVE_DIR_MAG = Animator.StringToHash(S_MOVE_DIR_MAG);

    /// <summary>
    /// These are hashes of bare state names without a layer path, unlike the crawling state above.
    /// </summary>
    public static int I_STATE_FLY_DOWN = Animator.StringToHash(S_STATE_FLY_DOWN);
    public static int I_STATE_FLY_UP = Animator.StringToHash(S_STATE_FLY_UP);
    public static int I_STATE_DANCE = Animator.StringToHash(S_STATE_DANCE);
    public static int I_SHOW_UP_HERO_OPEN_BOX = Animator.StringToHash(S_SHOW_UP_HERO_OPEN_BOX);

    #region OpenBox

    /// <summary>
    /// These names are static fields, not consts, and static initializers run in text order. Each
    /// name must stay declared above the hash that reads it, or that hash would be computed before
    /// the name is assigned.
    /// </summary>
    private static string S_STATE_BOX_DROP = "Anim_OpenBox_Drop";
    public static int I_STATE_BOX_DROP = Animator.StringToHash(S_STATE_BOX_DROP);

    /// <summary>
    /// Box animator parameters: a bool to start, a trigger to open, and two triggers that signal
    /// stages of item display.
    /// </summary>
    private static string S_BOOL_START_BOX = "start";
    public static int I_BOOL_START_BOX = Animator.StringToHash(S_BOOL_START_BOX);
    private static string S_TRIGGER_OPEN_BOX = "open";
    public static int I_TRIGGER_OPEN_BOX = Animator.StringToHash(S_TRIGGER_OPEN_BOX);
    private static string S_TRIGGER_ITEM_DONE_SET_UP  = "DoneSetUp";
    public static int I_TRIGGER_ITEM_DONE_SET_UP  = Animator.StringToHash(S_TRIGGER_ITEM_DONE_SET_UP);
    private static string S_TRIGGER_DONE_ITEM_HIGHLIGHT  = "DoneItemHighlight";
    public static int I_TRIGGER_DONE_ITEM_HIGHLIGHT  = Animator.StringToHash(S_TRIGGER_DONE_ITEM_HIGHLIGHT);
    #endregion
}
