/*
 * A base for things the rabbit touches. When an object tagged Rabbit enters the 2D trigger, its
 * Rabbit component is passed to OnTriggerRabbit, which subclasses override.
 */
using UnityEngine;

public class RabbitTriggerable : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Rabbit"))
        {
            OnTriggerRabbit(other.gameObject.GetComponent<Rabbit>());
        }
    }

    protected virtual void OnTriggerRabbit(Rabbit rabbit)
    {
    }
}
