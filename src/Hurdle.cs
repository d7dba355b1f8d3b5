/*
 * Pairs a name with a scene transform and a HurdleState, which the constructor starts at Idle.
 */
using System;
using UnityEngine;


[Serializable]
public class Hurdle
{
    public string name;
    public Transform @object;
    public HurdleState state;
    public Hurdle(string name, Transform @object) : base()
    {
        this.name = name;
        this.@object = @object;
        this.state = HurdleState.Idle;
    }
}
