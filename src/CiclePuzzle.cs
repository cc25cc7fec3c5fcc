/*
 * Sets up a rotating-image puzzle for the current letter each time it is enabled. Every puzzle
 * image gets the letter's circular sprite, or the Beattle sprite on a rare roll, and the child
 * RotateImage scrambles the angles. ActivityEnded stops the rotation and raises Achieved or
 * Finished, depending on that roll.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class CiclePuzzle : MonoBehaviour
{
    public LettersData data;
    public Image[] PuzzleImages;
    public Sprite Beattle;

    public UnityEvent MagnetClack;
    public UnityEvent Finished;
    public UnityEvent Achieved;

    private RotateImage _rotateImage;
    private bool _isBettle;
    private void Awake() {
        _rotateImage =  GetComponentInChildren<RotateImage>();
    }

    private void OnEnable() {
        _rotateImage.enabled = true;

        Setup(SPermanetVariables.LetterIndex);
    }

    public void Setup(int index){
        int language = SGamePackageSave.GetInstance().m_IsEnglishMode?0:1;
        bool notFound = !SGamePackageSave.GetInstance().m_AchivmentsStatus[ language*(int)BadgetControl.Achivements.SIZE+(int)BadgetControl.Achivements.RUBI ];

        // This is a 5% roll (values 0 to 4 of Random.Range(0,100)), and it is skipped once
        // ALL_PUZZLES or RUBI is set in this language block.
        _isBettle = !SGamePackageSave.GetInstance().m_AchivmentsStatus[ language*(int)BadgetControl.Achivements.SIZE+(int)BadgetControl.Achivements.ALL_PUZZLES ] && Random.Range(0,100) < 5 && notFound;

        foreach (var item in PuzzleImages)
        {
            item.overrideSprite = _isBettle? Beattle : data.Data[index].page[language].Circular;
        }

        _rotateImage.RandomizeAngles();
    }

    public void ActivityEnded(){
        _rotateImage.enabled = false;

        if(_isBettle){
            Achieved.Invoke();
            _isBettle = false;
        }else{
            Finished.Invoke();
        }
    }
}
