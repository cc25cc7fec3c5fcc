/*
 * Runs the two-stage tracing activity for the current letter, with the capital form first and then
 * the lower-case form. SetLetter pushes the letter's sprites, trace colour and stroke count into
 * the child LetterTracePainter and its renderers. LetterCompletedAction, expected on the painter's
 * completion, moves from capital to lower case and raises ActivityCompleted after the second form.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class LetterGame : MonoBehaviour
{
    public LettersData data;
    public UnityEvent CapCompleted;
    public UnityEvent ActivityCompleted;
    
    public Image Letter;
    public Image LetterFilled;

    public GameObject LetterPoint;

    private LetterTracePainter painter ;

    private bool isCap;


    public void SetLetter(int index, bool isCap){
        LettersData.Letter letter= data.Data[index];

        foreach (var item in painter.TracesRenderer)
        {
            item.CurrentLetterIndex = index;
            item.IsCurrentLetterCap = isCap;
            item.color = letter.LetterTraceColor;
            item.SetupTrace();
        }

        if(isCap){
            Letter.sprite = letter.LetterCapImage;
            LetterFilled.sprite = letter.LetterCapFillImage;
            // MaxTraces must match the stroke count, because the painter ends the letter when its
            // stroke counter reaches it.
            painter.MaxTraces = letter.LetterCapTrace.Count;
            
        }else{
            Letter.sprite = letter.LetterLowerImage;
            LetterFilled.sprite = letter.LetterLowFillImage;
            painter.MaxTraces = letter.LetterLowerTrace.Count;
        }
        LetterFilled.gameObject.SetActive(false);
        // Resetup runs after the renderers are configured, because it places the cursor from the
        // first renderer's points.
        painter.Resetup();

    }

    void Awake()
    {
        painter = GetComponentInChildren<LetterTracePainter>();
        
    }

    private void OnEnable() {
        isCap = true;
        
        SetLetter( SPermanetVariables.LetterIndex ,isCap);
    }


    public void ActivateCursor(){
        LetterPoint.SetActive(true);
    }

    public void LetterCompletedAction(){
        if(isCap){
            isCap = false;
            CapCompleted.Invoke();
            SetLetter(SPermanetVariables.LetterIndex , isCap);
        }else{
            LetterPoint.SetActive(false);
            painter.LetterCursor.gameObject.SetActive(false);
            ActivityCompleted.Invoke();
        }
        
    }

    
}
