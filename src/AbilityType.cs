/// <summary>
/// The members' numeric order indexes AbilitiesHolder.values and the saved abilitiesData list, so
/// they match by position.
/// </summary>
public enum AbilityType { boomerang, rockBall, magicBall }
