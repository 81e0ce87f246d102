using UnityEngine;

/// <summary>
/// Referenced by GameManager and the upgrade scripts; each of them saves its own values to
/// PlayerPrefs, so this holds nothing.
/// </summary>
public class SaveScript : MonoBehaviour
{
}
