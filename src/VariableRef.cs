/*
 * Holds a getter and a setter delegate for some value; the implicit conversion calls the getter,
 * so an instance reads as a T wherever one is expected.
 */
using System;

public sealed class VariableRef<T>
{
    public Func<T> Get { get; private set; }
    public Action<T> Set { get; private set; } // Action returns void

    public VariableRef(Func<T> getter, Action<T> setter)
    {
        Get = getter;
        Set = setter;
    }

    public static implicit operator T(VariableRef<T> variableRef)
    {
        return variableRef.Get();
    }

    public override string ToString()
    {
        return "Get: " + Get + " | Set: " + Set;
    }
}
