using UnityEngine;

/// <summary>
/// Keyboard-driven car. Move hands steering and throttle on to the TractorController wheels; a
/// handbrake above 0 holds the front wheels.
/// </summary>
public class Farming_CarController : TractorController
{
    public void Move(float steering, float accel, float footbrake, float handbrake)
    {
        Steer(steering);
        Thrust(accel);
        if (handbrake > 0f)
        {
            BreakWheel();
        }
    }
}
