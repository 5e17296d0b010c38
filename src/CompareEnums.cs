/// <summary>
/// Comparison mode for OnAbilityLevel: level at least, or at most, threshold.
/// </summary>
public enum CompareEnums { greaterOrEqual, lessOrEqual }
