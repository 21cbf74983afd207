/*
 * Holds a RectTransform with a 2D offset, serializable so the Inspector can edit it.
 */
using System;
using UnityEngine;

[Serializable]
public class ButtonClass
{
    public RectTransform trans;
    public Vector2 offset;
}
