using System.Collections;
using UnityEngine;

/// <summary>
/// Runs a coroutine on a runner kept across scene loads, so it outlives an inactive caller.
/// </summary>
public static class Job
{
    private static Runner _runner;

    public static void Make(IEnumerator routine)
    {
        if (_runner == null)
        {
            GameObject runnerObject = new GameObject("JobRunner");
            Object.DontDestroyOnLoad(runnerObject);
            _runner = runnerObject.AddComponent<Runner>();
        }
        _runner.StartCoroutine(routine);
    }

    private class Runner : MonoBehaviour
    {
    }
}
