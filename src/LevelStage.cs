/*
 * Names six level stages, from cave spawn to win and lose.
 */
using UnityEngine;

public enum LevelStage { caveSpawn, caveEnded, bossSpawning, boss, win, lose }
