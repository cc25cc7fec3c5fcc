using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One stroke of the letter being traced: the stroke at this renderer's place among the painter's
/// TracesRenderer, for the letter and case set. A renderer with no stroke draws nothing.
/// </summary>
public class MyLineRenderer : Graphic
{
    public int CurrentLetterIndex;
    public bool IsCurrentLetterCap;

    /// <summary>
    /// The part of the stroke drawn so far, 0 to 1.
    /// </summary>
    public float BezierSegmentsDraw;

    /// <summary>
    /// Points drawn on each segment between two points of the stroke.
    /// </summary>
    public int Segments = 10;

    private Vector2[] _points = new Vector2[0];

    public void SetupTrace()
    {
        LetterTracePainter painter = GetComponentInParent<LetterTracePainter>();
        LettersData.Letter letter = GetComponentInParent<LetterGame>().data.Data[CurrentLetterIndex];
        List<LettersData.Trace> traces = IsCurrentLetterCap ? letter.LetterCapTrace : letter.LetterLowerTrace;
        int stroke = System.Array.IndexOf(painter.TracesRenderer, this);

        BezierSegmentsDraw = 0;
        var points = new List<Vector2>();
        if (stroke < traces.Count)
        {
            List<Vector2> p = traces[stroke].points;
            points.Add(p[0]);
            for (int i = 1; i < p.Count; i++)
            {
                for (int s = 1; s <= Segments; s++)
                {
                    points.Add(p[i - 1] + (p[i] - p[i - 1]) * (s / (float)Segments));
                }
            }
        }
        _points = points.ToArray();
    }

    /// <summary>
    /// The stroke's points in the painter's local space.
    /// </summary>
    public Vector2[] PointsToDraw()
    {
        return _points;
    }
}
