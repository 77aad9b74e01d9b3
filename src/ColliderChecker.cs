/*
 * When an object tagged Rabbit enters this trigger, passes that object's Rabbit component to every
 * OnRabbitEnter subscriber.
 */
using System;
using UnityEngine;

public class ColliderChecker : MonoBehaviour {
    /// <summary>
    /// Starts as an empty delegate, so invoking it with no subscribers does not throw.
    /// </summary>
    public System.Action<Rabbit> OnRabbitEnter = delegate { };

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Rabbit"))
        {
            OnRabbitEnter(other.gameObject.GetComponent<Rabbit>());
        }
    }
}
