/*
 * Plain pairing of a content item with a float priority value.
 */
using UnityEngine;

public class PriorityNode<T>
{
    public T Content { get; set; }
    public float Value { get; set; }

    public PriorityNode(T content, float value)
    {
        this.Content = content;
        this.Value = value;
    }
}
