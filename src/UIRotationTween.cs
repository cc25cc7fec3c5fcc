/*
 * Rotates the object about its local z axis at DegreesPerSecond while PlayTween(true) is in
 * effect; stop works like PlayTween(false).
 */
using UnityEngine;

/// <summary>
/// Spins its RectTransform while playing.
/// </summary>
public class UIRotationTween : MonoBehaviour
{
    /// <summary>
    /// -180 gives half a turn per second.
    /// </summary>
    public float DegreesPerSecond = -180;

    private bool _playing;

    public void PlayTween(bool play)
    {
        _playing = play;
    }

    public void stop()
    {
        _playing = false;
    }

    void Update()
    {
        if (_playing)
        {
            transform.localEulerAngles += new Vector3(0, 0, DegreesPerSecond * Time.deltaTime);
        }
    }
}
