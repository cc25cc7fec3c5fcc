using UnityEngine;

/// <summary>
/// Position reset does nothing; only the start hook is present.
/// </summary>
public class LetterCursor : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void ResetPoisition(){
    
    }
}
