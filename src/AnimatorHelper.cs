/*
 * Overloads let callers set a bool or int Animator parameter by name under a single method name.
 */
using UnityEngine;

public static class AnimatorHelper
{
    public static void SetParameter(this Animator animator, string name, bool value)
    {
        animator.SetBool(name, value);
    }

    public static void SetParameter(this Animator animator, string name, int value)
    {
        animator.SetInteger(name, value);
    }

    /// <summary>
    /// Not an extension, so call it as AnimatorHelper.SetTrigger(animator, name).
    /// </summary>
    public static void SetTrigger(Animator animator, string name)
    {
        animator.SetTrigger(name);
    }
}
