/*
 * Follows the pointer along the letter's strokes one at a time. While the button is held, the
 * nearest sample point of the current renderer's path gives a progress value that only moves
 * forward in small steps, and the cursor and drawn part follow it. Releasing after the end moves
 * to the next stroke, and after MaxTraces strokes LetterCompleted fires. Resetup must run first
 * and needs at least two points.
 */
using UnityEngine;
using UnityEngine.Events;

public class LetterTracePainter : MonoBehaviour
{
    public MyLineRenderer[] TracesRenderer;

    public RectTransform LetterCursor ;

    [HideInInspector]
    public int  MaxTraces;

    public UnityEvent LetterCompleted;
    public UnityEvent LetterStep;

    private Canvas parentCanvas;

    private RectTransform rectTransform;

    private int CurrentTrace;
    private float prevLerp ;

    public float lerpThreshold = .2f;

    private bool GotoNext;

    // Start is called before the first frame update
    void Start()
    {
        parentCanvas = GetComponentInParent<Canvas>();
        rectTransform = GetComponent<RectTransform>();
    }

    public void Resetup(){
        CurrentTrace= 0;
        prevLerp = 0;
        
        Vector2[] points =  TracesRenderer[CurrentTrace].PointsToDraw();

        LetterCursor.anchoredPosition = points[0];
        LookAt(points[1]);
    }

    // Update is called once per frame
    void Update()
    {
        

        if(Input.GetMouseButton(0) && !GotoNext){

            Vector2 p;

            RectTransformUtility.ScreenPointToLocalPointInRectangle(rectTransform,Input.mousePosition,parentCanvas.worldCamera, out p);

            var points =  TracesRenderer[CurrentTrace].PointsToDraw();

            int MinTraceDrawIndex = -1;
            float MinTraceDetectedDistance = float.MaxValue;

            for (int i = 0; i < points.Length; i++)
            {
                var vec= p-points[i];
                if(vec.magnitude < MinTraceDetectedDistance){
                    MinTraceDrawIndex = i;
                    MinTraceDetectedDistance = vec.magnitude;
                }
            }

            if(MinTraceDrawIndex > -1 ){
                // Progress is the nearest point's share of the path. With 21 points, index 3 gives
                // 3/20 = 0.15, which is accepted from 0. Index 5 (0.25) is rejected as a jump not
                // below lerpThreshold 0.2.
                var lerp = MinTraceDrawIndex*1f/((points.Length-1)*1f) ;

                if(lerp > prevLerp && lerp - prevLerp < lerpThreshold){
                    LetterCursor.anchoredPosition = points[MinTraceDrawIndex];

                    if(MinTraceDrawIndex+1 < points.Length)
                        LookAt(points[MinTraceDrawIndex+1]);

                    TracesRenderer[CurrentTrace].BezierSegmentsDraw =  lerp  ;
                    prevLerp = lerp;
                    LetterStep.Invoke();
                    if(lerp >= 1){
                        GotoNext = true;
                    }
                }
            }

        }

        if(!Input.GetMouseButton(0)){
            
            // A finished stroke advances only after release, so one drag cannot run on into the
            // next stroke.
            if(GotoNext){    
                prevLerp= 0 ;
                GotoNext = false;

                
                CurrentTrace++;
                if(CurrentTrace >= MaxTraces){
                    LetterCompleted.Invoke();
                }else{
                    Vector2[] points =  TracesRenderer[CurrentTrace].PointsToDraw();

                    LetterCursor.anchoredPosition = points[0];
                    LookAt(points[1]);
                }

            }
                

        }



        
    }


    void  LookAt(Vector3 position){
        // Turns the cursor's right axis toward the target, so that it points along the stroke.
        LetterCursor.right = position - LetterCursor.anchoredPosition3D;


    }

}
