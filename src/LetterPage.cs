/*
 * Drives the page for one letter: it tracks the selected letter, records completion of its five
 * activities as flag bits in the saved page status, plays matching audio and particles, and grants
 * achievements. Page status is indexed as 27 * language + letter and achievements as language *
 * SIZE + badge, with language 0 in English mode and 1 otherwise. ActivityCompleted marks the page,
 * runs the per-activity and global achievement checks, saves, and then pops one queued achievement
 * through UnlockBeattle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Serializable subclass so that an int-carrying event can be wired in the Inspector; UnlockBeattle
/// passes achievement ids through it.
/// </summary>
[System.Serializable]
public class BeattleEvent: UnityEvent<int>{}

public class LetterPage : MonoBehaviour
{
    /// <summary>
    /// The horizontal pages; the chosen letter's flag shows on the letter page.
    /// </summary>
    public enum Pages { PAGE_FLAG = 2 }
    
    /// <summary>
    /// It is hidden from the Inspector but still public, and StartBeattle only mirrors it onto
    /// beattleObject's active state.
    /// </summary>
    [HideInInspector]
    public bool _isBeattle;
    public StaticPageObjects staticObjects;
    public Map map;
    public BadgetControl badges;

    public LettersData data;

    public GameObject beattleObject;

    public Animator PhotoAnimator;

    public GameObject BackActivityBtn;

    [Header("particle Systems")]
    public GameObject LetterPS;
    public GameObject CircularPS;
    public GameObject FlagPS;

    [Header("Unlock Cap")]
    public UnityEvent UnlockCurrentCap;
    public BeattleEvent UnlockBeattle;

    [Header("Letter Cursor")]
    public GameObject LetterCursor;

    [Header("Main Audio")]
    public SoundManager.UISound MainSound;

    

    private Animator _animator;
    private AudioSource _audio;

    /// <summary>
    /// A value of -1 means no activity is open. ActivityStarted sets it to 0–4, and
    /// BackFromActivity uses it to pick the reverse animation before resetting it.
    /// </summary>
    private int OpenActivityId = -1;

    private int _currentLetterIndex;

    /// <summary>
    /// Records whether the current page was already COMPLETED when selected, so that
    /// BackFromActivity fires UnlockCurrentCap only on the change to COMPLETED.
    /// </summary>
    private bool prevUnlock;

    /// <summary>
    /// Holds achievement ids waiting for a popup. Each ShowAchievementPopup call raises at most
    /// one, so achievements unlocked together are shown in order across calls.
    /// </summary>
    private Queue<int> AchievementsQueue ;

    void Awake()
    {
        _animator = GetComponent<Animator>();
        _audio = GetComponent<AudioSource>();
        BackActivityBtn.SetActive(false);

        AchievementsQueue = new Queue<int>();
    }

    public void StartBeattle(){
        beattleObject.SetActive(_isBeattle);
    }

    public void SetLetter(int index){

        _currentLetterIndex = index;
        staticObjects.SetupLetter(index);
        // The activity components read this shared index on enable, and the *GameFinished methods
        // use it as the page slot.
        SPermanetVariables.LetterIndex = index;

        var language = SGamePackageSave.GetInstance().m_IsEnglishMode?0:1;
        // For example, Spanish (language 1) letter 4 reads slot 31. The test is exact equality
        // with COMPLETED, not a check of single bits.
        prevUnlock = SGamePackageSave.GetInstance().m_PageStatus[27 * language + index] == SGamePackageSave.PageStatus.COMPLETED ;
    }

    public void NextLetter(){
        int index = _currentLetterIndex + 1;
        // Wraps from the last index to 0. In English mode it then steps over one OnlySpanish
        // entry, so it goes to 1 if entry 0 is OnlySpanish, wrapping again if needed.
        if(index >= data.Data.Count ){
            index = 0;
        }
        
        if(SGamePackageSave.GetInstance().m_IsEnglishMode ){

            if( data.Data[index].OnlySpanish ){
                index++;   

                if(index >= data.Data.Count ){
                    index = 0;
                }
            }

        }

        SetLetter(index);
    }

    public void PrevLetter(){
        int index = _currentLetterIndex - 1;
        if(index < 0 ){
            index = data.Data.Count - 1;
        }
        
        // Mirrors NextLetter: from 0 it wraps to the last index, and in English mode it steps one
        // further back over an OnlySpanish entry, wrapping to the end if that passes 0.
        if(SGamePackageSave.GetInstance().m_IsEnglishMode ){
            if( data.Data[index].OnlySpanish ){
                index--;   

                if(index < 0 ){
                    index = data.Data.Count -1 ;
                }
            } 
        }

        SetLetter(index);
    }

    public void ChangeLanguage(bool isSPanish){
        // Takes true for Spanish and stores the inverse, because the save keeps an English flag;
        // every language index read afterwards follows it.
        SGamePackageSave.GetInstance().m_IsEnglishMode = !isSPanish;
    }

    public void CapLetterEnded(){
        var language = SGamePackageSave.GetInstance().m_IsEnglishMode?0:1;
        var letter = data.Data[_currentLetterIndex];
        var page = letter.page[language];
        _audio.PlayOneShot(page.LetterAudio);
 
    }


    /// <summary>
    /// Each id matches one block below. Any other id still runs the language and overall checks,
    /// saves and shows a queued popup.
    /// </summary>
    public void ActivityCompleted(int id){
        var language = SGamePackageSave.GetInstance().m_IsEnglishMode?0:1;
        var letter = data.Data[_currentLetterIndex];
        var page = letter.page[language];

        //Letter Completed
        if(id == 0){
            if(LetterPS != null ){
                LetterPS.SetActive(true);
            }
            _audio.PlayOneShot(page.LetterAudio);
            LetterGameFinished();
            // The win sound is delayed by the clip length so that it follows the letter audio.
            // Invoke takes the method name as a string, so renaming PlayWinSound means updating
            // these strings.
            Invoke("PlayWinSound",page.LetterAudio.length);

            CheckAllLetterAchivement();
        }
        //Circular Completed
        if(id == 1){
            if(CircularPS != null ){
                CircularPS.SetActive(true);
            }

            _audio.PlayOneShot(page.CircularAudio);
            CirculrGameFinished();
            Invoke("PlayWinSound",page.CircularAudio.length);

            CheckAllCircularAchivement();
        }

        //Audio Recorder Completed
        if(id == 2){
            _audio.PlayOneShot(page.StampAudio);
            RecorderGameFinished();
            Invoke("PlayWinSound",page.StampAudio.length);

            CheckAllAudioAchivement();
        }

        //Flag Completed
        if(id == 3){
            if(FlagPS != null ){
                FlagPS.SetActive(true);
            }

            // Flag audio starts half a second later through PlayDelayFlagAudio, which then chains
            // PlayWinSound after the country clip.
            Invoke("PlayDelayFlagAudio",.5f);
            FlagGameFinished();

            CheckAllFlagsAchivement();
        }

        //Photo Shoot Completed
        if(id == 4){
            _audio.PlayOneShot(page.PhotoAudio);
            PhotoGameFinished();

            CheckAllPhotoAchivement();
        }

        //Language achivement
        CheckLanguageAchivement();
        //all achivements
        CheckAllAchivement();

        // Saves after all checks, so page bits and any newly set achievements are written
        // together.
        SSaveLoad.save();

        // Pops only the first queued achievement; the others wait for later ShowAchievementPopup
        // calls.
        ShowAchievementPopup();
    }

    private void PlayWinSound(){
        MainSound.Play(2);
    }

    private void PlayDelayFlagAudio(){
        var language = SGamePackageSave.GetInstance().m_IsEnglishMode?0:1;
        var letter = data.Data[_currentLetterIndex];
        var page = letter.page[language];
        _audio.PlayOneShot(page.CountryAudio);

        Invoke("PlayWinSound",page.CountryAudio.length);

    }

    public void ActivityStarted(int id){
        
        // Repeated starts of the activity that is already open are ignored, and only id 0 turns
        // the letter cursor on.
        if(OpenActivityId == id){return;}

        if(id == 0)
            LetterCursor.SetActive(true);


        OpenActivityId = id;
    }

    public void BackFromActivity(){
        
        // Only when an activity is open does it hide the particle effects, play that id's reverse
        // animation and clear the id; the unlock check below runs either way.
        if(OpenActivityId != -1){
            if(LetterPS != null ){
                LetterPS.SetActive(false);
            }

            if(CircularPS != null ){
                CircularPS.SetActive(false);
            }

            if(FlagPS != null ){
                FlagPS.SetActive(false);
            }

            switch(OpenActivityId){
            case 0: _animator.Play("Trace Inv");
            break;
            case 1: _animator.Play("Circular Inv");
            break;
            case 2: _animator.Play("Audio Inv");
            break;
            case 3: _animator.Play("Flag Inv");
            break;
            case 4: _animator.Play("Photo Inv");
            break;
            }

            OpenActivityId = -1;
        }

        BackActivityBtn.SetActive(false);

        var language = SGamePackageSave.GetInstance().m_IsEnglishMode?0:1;
        bool currentUnlock =  SGamePackageSave.GetInstance().m_PageStatus[27 * language + SPermanetVariables.LetterIndex] == SGamePackageSave.PageStatus.COMPLETED ;
        // Fires once per selection, on the first return after the page becomes COMPLETED;
        // prevUnlock stays true until SetLetter recomputes it.
        if(currentUnlock && !prevUnlock){
            prevUnlock = true;
            UnlockCurrentCap.Invoke();
        }


    }

    public void LetterGameFinished(){
        int language = SGamePackageSave.GetInstance().m_IsEnglishMode?0:1;
        // The |= adds one PageStatus bit without clearing the others, so finishing an activity
        // again changes nothing. For example, Spanish letter 2 updates slot 29.
        SGamePackageSave.GetInstance().m_PageStatus[ 27 * language + SPermanetVariables.LetterIndex ] |= SGamePackageSave.PageStatus.TRACE;

        badges.SetupBadgeStatus();
        staticObjects.SetupTrace(SPermanetVariables.LetterIndex);

    }

    public void CirculrGameFinished(){
        int language = SGamePackageSave.GetInstance().m_IsEnglishMode?0:1;
        SGamePackageSave.GetInstance().m_PageStatus[ 27 * language + SPermanetVariables.LetterIndex ] |= SGamePackageSave.PageStatus.CIRCULAR;

        badges.SetupBadgeStatus();
        staticObjects.SetupCircular(SPermanetVariables.LetterIndex);
    }

    public void RecorderGameFinished(){
        int language = SGamePackageSave.GetInstance().m_IsEnglishMode?0:1;
        SGamePackageSave.GetInstance().m_PageStatus[ 27 * language + SPermanetVariables.LetterIndex ] |= SGamePackageSave.PageStatus.AUDIO;

        badges.SetupBadgeStatus();
        staticObjects.SetupRecorder(SPermanetVariables.LetterIndex);
    }

    public void FlagGameFinished(){
        int language = SGamePackageSave.GetInstance().m_IsEnglishMode?0:1;
        SGamePackageSave.GetInstance().m_PageStatus[ 27* language + SPermanetVariables.LetterIndex ] |= SGamePackageSave.PageStatus.FLAGS;

        // Unlike the other finish methods, this one also raises the map's flagOpened event.
        map.flagOpened.Invoke();
        staticObjects.SetupFlag(SPermanetVariables.LetterIndex);
        badges.SetupBadgeStatus();

    }

    public void PhotoGameFinished(){
        int language = SGamePackageSave.GetInstance().m_IsEnglishMode?0:1;
        SGamePackageSave.GetInstance().m_PageStatus[ 27*language + SPermanetVariables.LetterIndex ] |= SGamePackageSave.PageStatus.PHOTO;

        staticObjects.SetupCamera(SPermanetVariables.LetterIndex);
        badges.SetupBadgeStatus();
    }

    public void StartPhotoAnimation(){
        PhotoAnimator.Play("PhotoClicked");
    }

    /// <summary>
    /// Sets the id in both language blocks (id and SIZE + id). Ids that are already set are ignored
    /// and nothing is queued for them.
    /// </summary>
    public void AchivementCompleted(int id){
        if(!SGamePackageSave.GetInstance().m_AchivmentsStatus[id]){
            SGamePackageSave.GetInstance().m_AchivmentsStatus[id] = true;
            SGamePackageSave.GetInstance().m_AchivmentsStatus[(int)BadgetControl.Achivements.SIZE+id] = true ;

            AchievementsQueue.Enqueue(id);
            // Checks the combined badge before popping, so if it unlocks, it queues behind id.
            CheckAllBeatlesAchivement();
            ShowAchievementPopup();
        }
    }

    public void ShowAchievementPopup(){
        if(AchievementsQueue.Count < 1 ){
            return;
        }

        var id = AchievementsQueue.Dequeue();

        UnlockBeattle.Invoke(id);
    }

    public void CheckAllLetterAchivement(){
        var language = SGamePackageSave.GetInstance().m_IsEnglishMode?0:1;
        for (int i = 0; i < data.Data.Count; i++)
        {
            // Returns at the first counted letter that lacks the TRACE bit. In English mode
            // (language 0), OnlySpanish letters are skipped, so they never block the badge.
            if(data.Data[i].OnlySpanish && language == 0){continue;}

            var stats = SGamePackageSave.GetInstance().m_PageStatus[ language* 27 + i ] ;
            if(( stats & SGamePackageSave.PageStatus.TRACE ) == 0 ){
                return;
            }
        }

        // Badge 3 of this language block, queued for the popup.
        if(!SGamePackageSave.GetInstance().m_AchivmentsStatus[ language*(int)BadgetControl.Achivements.SIZE+(int)BadgetControl.Achivements.ALL_TRACES ]){
            SGamePackageSave.GetInstance().m_AchivmentsStatus[ language*(int)BadgetControl.Achivements.SIZE+(int)BadgetControl.Achivements.ALL_TRACES ] = true;
            // Queues the plain badge id, not the language-offset slot, so listeners get the same
            // id in either language.
            AchievementsQueue.Enqueue((int)BadgetControl.Achivements.ALL_TRACES);
        }




    }

    /// <summary>
    /// Same scan as CheckAllLetterAchivement but for the CIRCULAR bit; it grants ALL_PUZZLES in
    /// this language block.
    /// </summary>
    public void CheckAllCircularAchivement(){
        var language = SGamePackageSave.GetInstance().m_IsEnglishMode?0:1;
        for (int i = 0; i < data.Data.Count; i++)
        {
            if(data.Data[i].OnlySpanish && language == 0){continue;}
            
            var stats = SGamePackageSave.GetInstance().m_PageStatus[ language* 27 + i ] ;
            if(( stats & SGamePackageSave.PageStatus.CIRCULAR ) == 0 ){
                return;
            }
        }

        if(!SGamePackageSave.GetInstance().m_AchivmentsStatus[ language*(int)BadgetControl.Achivements.SIZE+(int)BadgetControl.Achivements.ALL_PUZZLES ]){
            SGamePackageSave.GetInstance().m_AchivmentsStatus[ language*(int)BadgetControl.Achivements.SIZE+(int)BadgetControl.Achivements.ALL_PUZZLES ] = true;
            AchievementsQueue.Enqueue((int)BadgetControl.Achivements.ALL_PUZZLES);
        }

    }

    /// <summary>
    /// Same scan for the AUDIO bit, granting ALL_RECORD.
    /// </summary>
    public void CheckAllAudioAchivement(){
        var language = SGamePackageSave.GetInstance().m_IsEnglishMode?0:1;
        for (int i = 0; i < data.Data.Count; i++)
        {
            if(data.Data[i].OnlySpanish && language == 0){continue;}

            var stats = SGamePackageSave.GetInstance().m_PageStatus[ language* 27 + i ] ;
            if(( stats & SGamePackageSave.PageStatus.AUDIO ) == 0 ){
                return;
            }
        }

        if(!SGamePackageSave.GetInstance().m_AchivmentsStatus[ language*(int)BadgetControl.Achivements.SIZE+(int)BadgetControl.Achivements.ALL_RECORD ]){
            SGamePackageSave.GetInstance().m_AchivmentsStatus[ language*(int)BadgetControl.Achivements.SIZE+(int)BadgetControl.Achivements.ALL_RECORD ] = true;
            AchievementsQueue.Enqueue((int)BadgetControl.Achivements.ALL_RECORD);
        }
        
    }

    /// <summary>
    /// Same scan for the FLAGS bit. The stored slot is language * SIZE, the block's first slot, and
    /// ALL_FLAGS is the id queued.
    /// </summary>
    public void CheckAllFlagsAchivement(){
        var language = SGamePackageSave.GetInstance().m_IsEnglishMode?0:1;
        for (int i = 0; i < data.Data.Count; i++)
        {
            if(data.Data[i].OnlySpanish && language == 0){continue;}
            
            var stats = SGamePackageSave.GetInstance().m_PageStatus[ language* 27 + i ] ;
            if(( stats & SGamePackageSave.PageStatus.FLAGS ) == 0 ){
                return;
            }
        }

        if(!SGamePackageSave.GetInstance().m_AchivmentsStatus[ language*(int)BadgetControl.Achivements.SIZE ]){
            SGamePackageSave.GetInstance().m_AchivmentsStatus[ language*(int)BadgetControl.Achivements.SIZE ] = true;
            AchievementsQueue.Enqueue((int)BadgetControl.Achivements.ALL_FLAGS);
        }
        
    }

    /// <summary>
    /// Same scan for the PHOTO bit, granting ALL_PHOTOS; once that is set, CameraCtrl's rare
    /// Beattle roll stops for this language.
    /// </summary>
    public void CheckAllPhotoAchivement(){
        var language = SGamePackageSave.GetInstance().m_IsEnglishMode?0:1;
        for (int i = 0; i < data.Data.Count; i++)
        {
            if(data.Data[i].OnlySpanish && language == 0){continue;}

            var stats = SGamePackageSave.GetInstance().m_PageStatus[ language* 27 + i ] ;
            if(( stats & SGamePackageSave.PageStatus.PHOTO ) == 0 ){
                return;
            }
        }

        if(!SGamePackageSave.GetInstance().m_AchivmentsStatus[ language*(int)BadgetControl.Achivements.SIZE+(int)BadgetControl.Achivements.ALL_PHOTOS ]){
            SGamePackageSave.GetInstance().m_AchivmentsStatus[ language*(int)BadgetControl.Achivements.SIZE+(int)BadgetControl.Achivements.ALL_PHOTOS ] = true;
            AchievementsQueue.Enqueue((int)BadgetControl.Achivements.ALL_PHOTOS);
        }
        
    }

    public void CheckLanguageAchivement(){
        var language = SGamePackageSave.GetInstance().m_IsEnglishMode?0:1;
        // Requires every slot from 0 through ALL_PHOTOS in this language block. Only then does it
        // set ALL_ENGLISH + language in both blocks; for example, Spanish sets ALL_ENGLISH + 1 and
        // SIZE + ALL_ENGLISH + 1.
        for (int i = 0; i <= (int)BadgetControl.Achivements.ALL_PHOTOS; i++)
        {
            if(!SGamePackageSave.GetInstance().m_AchivmentsStatus[language*(int)BadgetControl.Achivements.SIZE + i]){
                return;
            }
        }

        int index = (int)BadgetControl.Achivements.ALL_ENGLISH+language;

        if(!SGamePackageSave.GetInstance().m_AchivmentsStatus[index]){
            SGamePackageSave.GetInstance().m_AchivmentsStatus[index] = true;
            SGamePackageSave.GetInstance().m_AchivmentsStatus[(int)BadgetControl.Achivements.SIZE+index] = true;
            AchievementsQueue.Enqueue(index);
        }
    }

    public void CheckAllBeatlesAchivement(){
        // Requires every id from GOLDEN up to, but not including, ALL_BEATLES, and looks only in
        // the first block.
        for (int i = (int)BadgetControl.Achivements.GOLDEN; i < (int)BadgetControl.Achivements.ALL_BEATLES; i++)
        {
            if(!SGamePackageSave.GetInstance().m_AchivmentsStatus[i])
                return;
        }

        if(!SGamePackageSave.GetInstance().m_AchivmentsStatus[(int)BadgetControl.Achivements.ALL_BEATLES]){
            SGamePackageSave.GetInstance().m_AchivmentsStatus[(int)BadgetControl.Achivements.ALL_BEATLES] = true;
            SGamePackageSave.GetInstance().m_AchivmentsStatus[(int)BadgetControl.Achivements.SIZE+(int)BadgetControl.Achivements.ALL_BEATLES] = true;
            AchievementsQueue.Enqueue((int)BadgetControl.Achivements.ALL_BEATLES);
        }
    }

    public void CheckAllAchivement(){
        // Likewise requires ids 0 up to ALL_ACHIVEMENTS, scanning only the first block (language
        // 0).
        for (int i = 0; i < (int)BadgetControl.Achivements.ALL_ACHIVEMENTS; i++)
        {
            if(!SGamePackageSave.GetInstance().m_AchivmentsStatus[i])
                return;
        }

        if(!SGamePackageSave.GetInstance().m_AchivmentsStatus[(int)BadgetControl.Achivements.ALL_ACHIVEMENTS]){
            SGamePackageSave.GetInstance().m_AchivmentsStatus[(int)BadgetControl.Achivements.ALL_ACHIVEMENTS] = true;
            SGamePackageSave.GetInstance().m_AchivmentsStatus[(int)BadgetControl.Achivements.SIZE+(int)BadgetControl.Achivements.ALL_ACHIVEMENTS] = true;
            AchievementsQueue.Enqueue((int)BadgetControl.Achivements.ALL_ACHIVEMENTS);
        }
    }

}
