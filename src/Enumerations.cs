////////////////////////////////
//
//  Some enumerations for external control
//   scripts (PLEASE DO NOT CHANGE)
//
///////////////////////////////
using System;

/// <summary>
/// Enum members have no explicit values, so each one takes its number from its position, counting
/// up from 0. Inserting or reordering members changes the numbers of the existing ones.
/// </summary>
public enum InputMode { Desktop, Mobile }
public enum FireMode  { Auto, Semi, Burst, Shotgun_Semi, Shotgun_Auto, Knife }
public enum MoveStates { Idle, Crouched, Walking, Running, Flying }
public enum ReloadStyle {  BulletByBullet, Magzines }
public enum CrossHairs { None, Cross, Circle, Point }
public enum DemageMode { DemageByDistance, ConstantDemange }
public enum Alignment { None, LeftTop, RightTop, LeftBot, RightBot, MiddleTop, MiddleBot }
public enum TargetBehavior { Static, Moving, Flying }

//////// below enum for navigation 
public enum NavMode { Third, Cockpit, None }
public enum TouchPosition { Top, Middle, Bottom, TopLeft, TopRight, MiddleLeft, MiddleRight, BottomLeft, BottomRight }
/// <summary>
/// Alignment_new has the same members as Alignment, but it is a separate type, so a value needs a
/// cast to pass between the two.
/// </summary>
public enum Alignment_new { None, LeftTop, RightTop, LeftBot, RightBot, MiddleTop, MiddleBot }
public enum ShadowVolumeBackend { StencilBuffer, StencilBufferNoTwoSided, AlphaChannel, AlphaChannelNoBlendOp }

public enum AnimationTime { Forward, Reverse, Random };

public enum AIState{
    Idle,
    Patrol,
    Attacking,
    TurnPosition
}

/// <summary>
/// casthit has the default internal accessibility. A default instance has index 0, distance 0 and a
/// null name.
/// </summary>
struct casthit
{
    public int index;
    public float distance;
    public string name;
}
