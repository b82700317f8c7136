/*
 * Declares shared enumerations for camera modes, performance levels, cursor types, easing,
 * character animation states, rotation directions and XML load sources.
 */
using System;

[Serializable]
public enum CameraModes
{
    Controllable,
    Fixed,
    Freeview,
    Animated,
    Walking,
    ThirdPerson,
}

[Serializable]
public enum PerformanceSettings
{
    /// <summary>
    /// Numeric values follow declaration order from 0, so Low is 0 and High is 2.
    /// </summary>
    Low,
    Medium,
    High,
}

[Serializable]
public enum CursorType
{
    Default,
    Handpoint,
}

[Serializable]
public enum EaseType
{
    None,
    In,
    Out,
    InOut,
}

[Serializable]
public enum CharacterAnimations
{
    None,
    Stand,
    Forward,
    Back,
    Left,
    Right,
    TurnLeft,
    TurnRight,
    Jump,
    Run,
}

[Serializable]
public enum RotationDirections
{
    Clockwise,
    AntiClockwise
}

[Serializable]
public enum XMLLoadFrom
{
    Resources,
    URL
}
