using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// This is basically just UnityEvent with an extra constructor and serializable
/// </summary> 
[System.Serializable]
public class CustomEvent : UnityEvent
{
    /// <summary>
    /// Public parameterless constructor, so fields can be initialized with new CustomEvent().
    /// </summary>
    public CustomEvent() : base() { }
}
