using UnityEngine;

/// <summary>
/// The chosen character's skill. TriggerGameOver stops its coroutines and disables it.
/// </summary>
public class SkillA : MonoBehaviour {
}
