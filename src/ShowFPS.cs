/*
 * Counts frames and elapsed time in LateUpdate; once more than refreshRate seconds build up, OnGUI
 * turns them into a whole frames-per-second value drawn in the top-right corner.
 */
using UnityEngine;

public class ShowFPS : MonoBehaviour
{
   
    public float refreshRate=.5f;
	
	
    /// <summary>
    /// Shows 0 until the first refresh window passes.
    /// </summary>
    int fps;
	float timeCount;
	int frameCount;
	 void LateUpdate()
    {
		frameCount++;
		timeCount+= Time.deltaTime;


    }

	void OnGUI()
	{

	
		if(timeCount>refreshRate)
		{
		// For example, 30 frames over 0.5 s shows 60.
		fps=Mathf.FloorToInt(frameCount/timeCount);
        frameCount=0;
		timeCount=0;
		}

		
     
        // Area starts at 90% of screen width and 2% of height, one tenth of the screen wide and
        // tall.
        GUILayout.BeginArea(new Rect(Screen.width*0.9f,Screen.height*0.02f,Screen.width*0.1f,Screen.height*0.1f));

                      
                            GUILayout.Label(fps.ToString());
                       
                        GUILayout.EndArea();
                



		

		



}
}
