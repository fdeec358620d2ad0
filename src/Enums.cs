/*
 * Declares the enum option sets that other components can expose as inspector choices. Each member
 * takes the default underlying integer in declaration order, starting from zero.
 */
using System;
using UnityEngine;

[Serializable]
public enum ColorCorrectionMode
{
    Simple,
    Advanced
}

/// <summary>
/// ObjectiveTypeDirtLoad is 0 and ObjectiveTypeDirtUnload is 1.
/// </summary>
[Serializable]
public enum DestinationPointType
{
    ObjectiveTypeDirtLoad,
    ObjectiveTypeDirtUnload
}

[Serializable]
public enum DofQualitySetting
{
    Low,
    Medium,
    High
}

[Serializable]
public enum DofResolutionSetting
{
    Low,
    Normal,
    High
}

[Serializable]
public enum TweakMode
{
    Simple,
    Advanced
}

[Serializable]
public enum LensflareStyle
{
    Ghosting,
    Hollywood,
    Combined
}

[Serializable]
public enum SunShaftsResolution
{
    Low,
    Normal,
    High
}
