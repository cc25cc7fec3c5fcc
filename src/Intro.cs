/*
 * Startup scene: fixes frame rate and touch settings, creates the singletons and starts the
 * asynchronous save load. When SSaveLoad reports loadFinish, it loads scene 1 in the background.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Intro : MonoBehaviour {

    // Use this for initialization
    void Start () 
	{
        QualitySettings.vSyncCount = 0;  // VSync must be disabled
        // Unity ignores targetFrameRate while VSync is on, which is why VSync is turned off on the
        // line above.
        Application.targetFrameRate = 25;
        
		Input.multiTouchEnabled = false;        

		SAdsManager.GetInstance();				
		SGamePackageSave.GetInstance();		
		Translation.GetInstance();
        
		SSaveLoad.loadFinish += GotoNextScene;
		SSaveLoad.load(true); // async load
	}

    void unlockAchievements()
    {
        int size = SGamePackageSave.GetInstance().m_AchivmentsStatus.Length;
        
        for(int index = 0; index < size; index ++)
        {
            SGamePackageSave.GetInstance().m_AchivmentsStatus[index] = true;
        }
    }
    
	public void GotoNextScene()
	{
		StartCoroutine (AsynchronousLoad(1));
	}

    IEnumerator AsynchronousLoad(int sceneIndex)
    {
        yield return null;

        AsyncOperation ao = SceneManager.LoadSceneAsync(sceneIndex);
        ao.allowSceneActivation = false;

        while (!ao.isDone)
        {
            // While activation is held off, Unity stops the reported progress at 0.9, so reaching
            // 0.9 means the load is finished; isDone stays false until activation is allowed.
            if(ao.progress == 0.9f)
            {
                ao.allowSceneActivation = true;
            }

            yield return null;
        }
    }

}
