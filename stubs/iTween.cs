// A small working replacement for the iTween animation library (no registry serves it), written from
// its one caller here: PunchScale only.
using UnityEngine;

public class iTween : MonoBehaviour
{
    Vector3 restScale, amount;
    float duration, elapsed;

    /// <summary>
    /// Pushes the target's localScale out by amount and lets it swing back with a dying oscillation;
    /// after time seconds it is exactly the scale it had before. A new punch takes over the running
    /// one's rest scale.
    /// </summary>
    public static void PunchScale(GameObject target, Vector3 amount, float time)
    {
        iTween running = target.GetComponent<iTween>();
        Vector3 rest = running ? running.restScale : target.transform.localScale;
        if (running) Destroy(running);
        iTween punch = target.AddComponent<iTween>();
        punch.restScale = rest;
        punch.amount = amount;
        punch.duration = time;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float progress = elapsed / duration;
        if (progress >= 1f)
        {
            transform.localScale = restScale;
            Destroy(this);
            return;
        }
        // Two and a half swings, fading out linearly.
        float swing = Mathf.Sin(progress * 5f * 3.14159265f) * (1f - progress);
        transform.localScale = restScale + amount * swing;
    }
}
