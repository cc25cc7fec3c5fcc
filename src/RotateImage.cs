/*
 * Drives a puzzle of three concentric rings on one image: a press picks a ring by its distance
 * from the centre, and while the pointer is held, Update turns that ring by the angle the pointer
 * has swept around the centre. A ring within 10 degrees of zero snaps to exactly zero and fires
 * the parent CiclePuzzle's MagnetClack. When all three rings sit at zero, the puzzle's
 * ActivityEnded is called. RandomizeAngles sets up a fresh puzzle.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class RotateImage : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public RectTransform InnerCircle;
    public RectTransform MidCircle;
    public RectTransform OuterCircle;

    RectTransform rectTransform;
    CiclePuzzle ciclePuzzle;
    Canvas parentCanvas;

    bool isDragging = false;
    /// <summary>
    /// 0 is the inner ring, 1 the middle and 2 the outer; any larger value turns no ring.
    /// </summary>
    private int CircleNumber;
    private float startAngle;
    private Vector3 startEulerAngles;
    /// <summary>
    /// Armed whenever the dragged ring is outside the snap zone, so the click sounds once per entry
    /// into the zone rather than every frame; all three rings share this flag.
    /// </summary>
    private bool NeedMagnetSignal = false;

    void Start ()
    {
        rectTransform = GetComponent<RectTransform> ();
        parentCanvas = GetComponentInParent<Canvas> ();
        ciclePuzzle = GetComponentInParent<CiclePuzzle>();
    }

    void OnDisable()
    {
        // Clears the drag so that, after the component is re-enabled, no ring follows the pointer
        // until a new press.
        isDragging = false;
    }

    public void RandomizeAngles()
    {
        // Random start angles lie between 10 and 350, so no ring begins inside the 10-degree snap
        // zone and a fresh puzzle is never already solved.
        InnerCircle.eulerAngles = new Vector3 (InnerCircle.eulerAngles.x, InnerCircle.eulerAngles.y, UnityEngine.Random.Range(10.0f,350.0f));
        MidCircle.eulerAngles = new Vector3 (MidCircle.eulerAngles.x, MidCircle.eulerAngles.y, UnityEngine.Random.Range(10.0f,350.0f));
        OuterCircle.eulerAngles = new Vector3 (OuterCircle.eulerAngles.x, OuterCircle.eulerAngles.y, UnityEngine.Random.Range(10.0f,350.0f));
    }

    // This function is called when the user clicks on the circle
    public void OnPointerDown(PointerEventData eventData)
    {
        // Convert the clicked point to a point relative to the RectTransform
        Vector2 currentPoint;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(rectTransform, eventData.position, parentCanvas.worldCamera, out currentPoint);

        // Calculate the initial angle between the clicked point and the pivot of the circle
        this.CircleNumber = (int)(currentPoint.magnitude / (rectTransform.rect.width * 0.5f * 0.33f));
        // Pointer angle around the pivot in degrees, measured from the local x axis; it is paired
        // with the ring's own angle, which is saved below.
        this.startAngle = Mathf.Atan2(currentPoint.y, currentPoint.x) * Mathf.Rad2Deg;
        if (this.CircleNumber == 0)
        {
            this.startEulerAngles = InnerCircle.eulerAngles;
        }

        if (this.CircleNumber == 1)
        {
            this.startEulerAngles = MidCircle.eulerAngles;
        }

        if (this.CircleNumber == 2)
        {
            this.startEulerAngles = OuterCircle.eulerAngles;
        }
        
        // Start dragging
        isDragging = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        isDragging = false;
    }

    void Update()
    {
        if (isDragging)
        {
            // Convert the clicked point to a point relative to the RectTransform
            Vector2 currentPoint;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(rectTransform, Input.mousePosition, GetComponentInParent<Canvas>().worldCamera, out currentPoint);            // Calculate the current angle of the image relative to the pivot
            // Deltas are taken from the press angle rather than the last frame, so the ring stays
            // locked to the pointer without drift; DeltaAngle wraps the result, so a press at 170
            // degrees dragged to -170 gives +20, not -340.
            float currentAngle = Mathf.Atan2(currentPoint.y, currentPoint.x) * Mathf.Rad2Deg;

            // Calculate the difference in angle between the clicked point and the current rotation of the image
            float deltaAngle = Mathf.DeltaAngle(startAngle, currentAngle);

            if (this.CircleNumber == 0)
            {
                InnerCircle.eulerAngles = startEulerAngles + new Vector3(0, 0, deltaAngle);

                // Converts the stored 0..360 angle to -180..180, so 355 reads as -5 and snaps just
                // as 5 does.
                float angle = Mathf.DeltaAngle(0, InnerCircle.eulerAngles.z);

                if (Mathf.Abs(angle) < 10)
                {
                    InnerCircle.eulerAngles = new Vector3(InnerCircle.eulerAngles.x, InnerCircle.eulerAngles.y, 0);
                    
                    if (NeedMagnetSignal == true)
                    {
                        this.ciclePuzzle.MagnetClack.Invoke();

                        NeedMagnetSignal = false;
                    }

                }
                else
                {
                    NeedMagnetSignal = true;
                }
            }

            if (this.CircleNumber == 1)
            {
                // Same rotate, snap and click steps as the inner ring.
                MidCircle.eulerAngles = startEulerAngles + new Vector3(0, 0, deltaAngle);

                float angle = Mathf.DeltaAngle(0, MidCircle.eulerAngles.z);

                if (Mathf.Abs(angle) < 10)
                {
                    MidCircle.eulerAngles = new Vector3(MidCircle.eulerAngles.x, MidCircle.eulerAngles.y, 0);

                    if (NeedMagnetSignal == true)
                    {
                        this.ciclePuzzle.MagnetClack.Invoke();

                        NeedMagnetSignal = false;
                    }

                }
                else
                {
                    NeedMagnetSignal = true;
                }
            }

            if (this.CircleNumber == 2)
            {
                OuterCircle.eulerAngles = startEulerAngles + new Vector3(0, 0, deltaAngle);
                float angle = Mathf.DeltaAngle(0, OuterCircle.eulerAngles.z);

                if (Mathf.Abs(angle) < 10)
                {
                    OuterCircle.eulerAngles = new Vector3(OuterCircle.eulerAngles.x, OuterCircle.eulerAngles.y, 0);

                    if (NeedMagnetSignal == true)
                    {
                        this.ciclePuzzle.MagnetClack.Invoke();

                        NeedMagnetSignal = false;
                    }

                }
                else
                {
                    NeedMagnetSignal = true;
                }
            }

            // An exact zero is reachable because the snap writes 0; this check runs on every frame
            // of a drag.
            if (InnerCircle.eulerAngles.z == 0)
            {
                if (MidCircle.eulerAngles.z == 0)
                {
                    if (OuterCircle.eulerAngles.z == 0)
                    {
                        ciclePuzzle.ActivityEnded();
                    }
                }
            }
        }
    }


}
