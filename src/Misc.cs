using UnityEngine;

/// <summary>
/// Position of pivot.
/// </summary>
public enum OBJ_POS
{
    /// <summary>
    /// Unity saves enum fields as their integer values, so inserting or reordering members here
    /// changes what saved scenes and prefabs select.
    /// </summary>
    CENTER,
    TOP_LEFT,
    TOP_RIGHT,
    BOTTOM_RIGHT,
    BOTTOM_LEFT
};

/// <summary>
/// Direction used by text animations
/// </summary>
public enum TextDisplayAxis
{
    HORIZONTAL,
    VERTICAL
};

/// <summary>
/// Eased/Easing values.
/// </summary>
public enum ValueProgression
{
    /// <summary>
    /// Constant is 0, the value a new field of this type starts with.
    /// </summary>
    Constant,
    Random,
    Eased,
    EasedCustom
};

/// <summary>
/// Transform space.
/// </summary>
public enum TRANSFORM_SPACE { LOCAL, WORLD };

/// <summary>
/// Letters to animate.
/// </summary>
public enum LETTERS_TO_ANIMATE
{
    /// <summary>
    /// New members belong at the end, so existing numeric values and saved selections stay the
    /// same.
    /// </summary>
    ALL_LETTERS,
    FIRST_LETTER,
    FIRST_LETTER_WORDS,
    FIRST_LETTER_LINES,
    LAST_LETTER,
    LAST_LETTER_WORDS,
    LAST_LETTER_LINES,
    CUSTOM,
    FIRST_WORD,
    LAST_WORD,
    NTH_WORD,
    FIRST_LINE,
    LAST_LINE,
    NTH_LINE
};

/// <summary>
/// Target letter colour.
/// </summary>
public enum TARGET_COLOUR { BLUE, GREEN, RED };

/// <summary>
/// Actions that can be triggered by particular events.
/// </summary>
public enum ON_FINISH_ACTION
{
    /// <summary>
    /// Nothing
    /// </summary>
    NONE,
    /// <summary>
    /// Disable object the animation is subscribed to.
    /// </summary>
    DISABLE_OBJECT,
    /// <summary>
    /// Destroy object the animation it is subscribed to.
    /// </summary>
    DESTROY_OBJECT,
    /// <summary>
    /// Reset animation.
    /// </summary>
    RESET_ANIMATION
};

/// <summary>
/// Options to apply animation to each different letter, word, line.
/// </summary>
public enum AnimatePerOptions
{
    LETTER,
    WORD,
    LINE
};

/// <summary>
/// Types of loop.
/// </summary>
public enum LOOP_TYPE
{
    /// <summary>
    /// LOOP is 0 and is the default for fields of this type.
    /// </summary>
    LOOP,
    LOOP_REVERSE
};


/// <summary>
/// Receives messages sent by other objects.
/// </summary>
public interface IReceiver
{
    void OnReceiveMessage(GameObject sender, string message, float[] param);
}

/// <summary>
/// How letters should be animated on each iteration of an animation.
/// </summary>
/// 
/// <description>
/// GAME_TIME uses Time.time.\n
/// REAL_TIME uses Time.realTime.
/// </description>
public enum AnimationTime { GAME_TIME, REAL_TIME };

/// <summary>
/// Action to apply after playing an sequence
/// 
/// ANIM_SEQUENCE: Repeat last used sequence
/// 
/// BREAK: Stop the execution and set the current animation state to idle
/// </summary>
public enum ACTION_TYPE { ANIM_SEQUENCE, BREAK };

/// <summary>
/// Type of particle effect.
/// </summary>
public enum PARTICLE_EFFECT_TYPE { SHURIKEN, LEGACY };

/// <summary>
/// How particles's texture are assigned.
/// 
/// PER_LETTER: Particles use the texture of the letter they're bound to they have been assigned
/// to 
/// 
/// CUSTOM: Particles will use the texture assigned to them
/// </summary>
public enum PLAY_ITEM_ASSIGNMENT
{
    /// <summary>
    /// The trailing comma is legal C# and adds no member.
    /// </summary>
    PER_LETTER,
    CUSTOM,
};

/// <summary>
/// Use to determine timing for event
/// </summary>
/// ON_START: Execute the event at the start of an event
/// <br /><br />
/// ON_FINISH: Execute the event after the last frame in an event has been played
public enum PLAY_ITEM_EVENTS { ON_START, ON_FINISH };

/// <summary>
/// State of the animation used to match actions (particular animation ID) applied to a single letter particular letter that is currently being animated.
/// </summary>
public enum LETTER_ANIMATION_STATE
{
    /// <summary>
    /// Animation is playing.
    /// </summary>
    PLAYING,
    /// <summary>
    /// Animation has stopped playing.
    /// </summary>
    STOPPED,
    /// <summary>
    /// Waiting for other letters or lines before this letter can play the animation.
    /// </summary>
    WAITING
};
