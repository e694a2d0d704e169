/*
 * Empty abstract base that Player stores as Control for its controller component.
 */
using UnityEngine;

public abstract class PlayerControl : MonoBehaviour {
}
