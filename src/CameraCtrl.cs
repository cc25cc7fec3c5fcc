/*
 * Shows the current letter's photo and caption when enabled, or on a rare roll the Beattle sprite
 * instead. An animation is expected to call PlayPhotoShot and then AnimationEnded, which raises
 * OnAchieved for the rare case and OnPhotoShowed otherwise. The language index is 0 in English
 * mode and 1 otherwise, and it picks both the page and the achievement block.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class CameraCtrl : MonoBehaviour
{
    public LettersData data;

    public Image Photo;
    public Text Name;
    public Image Black;
    public Sprite Beattle;

    public UnityEvent OnPhotoShowed;
    public UnityEvent OnAchieved;

    private bool _isBettle;

    private TrString _trString;
    private void Awake() {
        _trString = GetComponent<TrString>();
    }

    private void OnEnable() {
        var language = SGamePackageSave.GetInstance().m_IsEnglishMode?0:1;
        var index = SPermanetVariables.LetterIndex;

        var notFound = !SGamePackageSave.GetInstance().m_AchivmentsStatus[ language*(int)BadgetControl.Achivements.SIZE+(int)BadgetControl.Achivements.ESMERALD ];

        // Random.Range with ints excludes 100, so values 0 to 4 give a 5% roll, taken only while
        // neither ALL_PHOTOS nor ESMERALD is set for this language.
        _isBettle = !SGamePackageSave.GetInstance().m_AchivmentsStatus[ language*(int)BadgetControl.Achivements.SIZE+(int)BadgetControl.Achivements.ALL_PHOTOS ] && Random.Range(0,100) < 5 && notFound;

        Photo.overrideSprite = _isBettle? Beattle : data.Data[index].page[language].Photo ;

        if(_isBettle){
            _trString.UseIndex(0);
        }else{
            Name.text  = data.Data[index].page[language].PhotoName;
        }

        Black.color = Color.black;
    }

    public void PlayPhotoShot(){
        GetComponent<SoundManager.UISound>().Play();
    }

    public void AnimationEnded(){
        if(_isBettle){
            OnAchieved.Invoke();
            _isBettle = false;
        }else{
            OnPhotoShowed.Invoke();
        }
    }
}
