// Stand-in for NGUI, the Unity UI add-on (not available here): the labels, textures, grid and tweens
// that the game's scripts use. Tweens move their value over frames and end exactly on "to".
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text;
}

public class UITexture : MonoBehaviour
{
    public Texture mainTexture;
}

/// <summary>Lays its children out in a row, cellWidth apart, on the update after repositionNow.</summary>
public class UIGrid : MonoBehaviour
{
    public float cellWidth = 200f;
    public bool repositionNow;

    void Update()
    {
        if (!repositionNow)
            return;
        repositionNow = false;
        for (int i = 0; i < transform.childCount; i++)
            transform.GetChild(i).localPosition = new Vector3(i * cellWidth, 0, 0);
    }
}

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    /// <summary>Called when a play reaches its end, as a scene wires it.</summary>
    public System.Action onFinished;
    private float factor;
    private float direction;

    public void ResetToBeginning()
    {
        factor = 0;
        Sample(0);
    }

    public void Play(bool forward)
    {
        direction = forward ? 1 : -1;
    }

    void Update()
    {
        if (direction == 0)
            return;
        factor = System.Math.Min(1f, System.Math.Max(0f, factor + direction * Time.deltaTime / duration));
        Sample(factor);
        if (factor == 0 || factor == 1)
        {
            direction = 0;
            if (onFinished != null)
                onFinished();
        }
    }

    protected abstract void Sample(float factor);

    protected static float Lerp(float from, float to, float factor)
    {
        return factor >= 1 ? to : factor <= 0 ? from : from + (to - from) * factor;
    }

    protected static Vector3 Lerp(Vector3 from, Vector3 to, float factor)
    {
        return new Vector3(Lerp(from.x, to.x, factor), Lerp(from.y, to.y, factor), Lerp(from.z, to.z, factor));
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;

    protected override void Sample(float factor)
    {
        transform.localPosition = Lerp(from, to, factor);
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one, to = Vector3.one;

    protected override void Sample(float factor)
    {
        transform.localScale = Lerp(from, to, factor);
    }
}

/// <summary>Nothing is drawn here, so the fade only takes its time.</summary>
public class TweenAlpha : UITweener
{
    public float from = 1f, to = 1f;

    protected override void Sample(float factor)
    {
    }
}
