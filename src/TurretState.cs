/// <summary>
/// Turret shoots only when ready, and it returns to ready once its ball is inactive.
/// </summary>
public enum TurretState { ready, shooting }
