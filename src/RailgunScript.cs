using UnityEngine;
using System.Collections;

/// <summary>
/// Marks a rail weapon; PlayerController.SelectWeapon only looks it up.
/// </summary>
public class RailgunScript : MonoBehaviour {
}
