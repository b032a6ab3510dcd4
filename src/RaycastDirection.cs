/*
 * Lists four cast directions, with implicit values Left 0 through Down 3.
 */
using UnityEngine;

public enum RaycastDirection {
    Left,
    Right,
    Up,
    Down
}
