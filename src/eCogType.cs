/*
 * Cog sizes logged by GameManager; INVALID (-1) marks an empty slot.
 */
using UnityEngine;

public enum eCogType
{
    SMALL,
    BIG,
    MAX,
    INVALID = -1
}
